/*
 * Holds the models of the catalog's model table and owns two tables, finishes and finish types,
 * built with the same application, file and key. Carga(true) loads those two first so that finish
 * lookups by code or rank have data, then reads each model row into a Modelo. The Add and Borrar
 * methods write or delete rows through a Modelo built for the purpose, and Save writes the catalog
 * to the file. Rank is shared state: AddWriteByReferencia passes it as the target line and
 * Modelo.WriteByCodigo overwrites it.
 */
using KD.SDK;
using System.Collections.Generic;
using System.Linq;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaModelos : List<Modelo>
    {
        private Appli _Appli;
        private Catalog _Catalog;
        private int _Rank;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;

        private TablaModelosTipoAcabado _TiposAcabado;
        private TablaModeloAcabado _ModelosAcabados;

        /// <summary>
        /// Leaves the application and both sub-tables null; NModelos then returns 0.
        /// </summary>
        public TablaModelos()
        {

        }

        public TablaModelos(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;

            _TiposAcabado = new TablaModelosTipoAcabado(_Appli, ficheroCatalogo, claveCatalogo);
            _ModelosAcabados = new TablaModeloAcabado(_Appli, ficheroCatalogo, claveCatalogo);

        }

        public Appli CurrentAppli { get { return _Appli; } }
        public Catalog CurrentCatalog{ get { return _Catalog; } }
        public int Rank { get => _Rank; set => _Rank = value; }
        public string FicheroCatalogo { get => _FicheroCatalogo; set => _FicheroCatalogo = value; }
        public string ClaveCatalogo { get => _ClaveCatalogo; set => _ClaveCatalogo = value; }

        /// <summary>
        /// Unlike the cached counts of the sub-tables, this is asked of the catalog on every get.
        /// </summary>
        public int NModelos { get { return _Appli == null ? 0 : _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.MODELES, -1); } }
        public int NModelosAcabados
        {
            get
            {
                int n = 0;

                // The sub-table's cached count is preferred, so it can lag behind the catalog
                // until its Recarga is set; without a sub-table the catalog is asked directly.
                if (_ModelosAcabados != null)
                    n = _ModelosAcabados.NModelosAcabados;
                else
                    n = _Appli == null ? 0 : _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.ARTICLESLIE_1, -1);

                return n;
            }
        }

        public TablaModelosTipoAcabado TiposAcabado { get => _TiposAcabado; set => _TiposAcabado = value; }
        public TablaModeloAcabado ModelosAcabados { get => _ModelosAcabados; set => _ModelosAcabados = value; }

        public void Add(string codigo, int grupo, string referencia, string script, string descripcion, int nb, string useModelPrices)
        {
            Modelo modelo = new Modelo(codigo, grupo, referencia, script, descripcion, nb, useModelPrices, this);
            Add(modelo);
        }

        /// <summary>
        /// Escritura dentro de la tabla activa. No la guarda
        /// </summary>
        /// <param name="modelo"></param>
        public void AddWriteByReferencia(Modelo modelo)
        {
            // Copies the model's Rank into this table's Rank, which the overload below uses as the
            // line argument; the object passed in is not added, a new Modelo with the same values
            // is.
            Rank = modelo.Rank;
            AddWriteByReferencia(modelo.Codigo, modelo.Grupo, modelo.Referencia, modelo.Script, modelo.Descripcion, modelo.Nb, modelo.UseModelPrices);
        }

        /// <summary>
        /// Escritura dentro de la tabla activa. No la guarda
        /// </summary>
        /// <param name="codigo"></param>
        /// <param name="grupo"></param>
        /// <param name="referencia"></param>
        /// <param name="script"></param>
        /// <param name="descripcion"></param>
        /// <param name="nb"></param>
        public void AddWriteByReferencia(string codigo, int grupo, string referencia, string script, string descripcion, int nb, string useModelPrices)
        {
            // The constructor also loads this model's 2D entities; the write goes to block 0 at
            // line Rank.
            Modelo modelo = new Modelo(codigo, grupo, referencia, script, descripcion, nb, useModelPrices, this);
            modelo.WriteByReferencia(0, Rank);
            this.Add(modelo);
        }

        /// <summary>
        /// Escritura dentro de la tabla activa. No la guarda
        /// </summary>
        /// <param name="codigo"></param>
        /// <param name="grupo"></param>
        /// <param name="referencia"></param>
        /// <param name="script"></param>
        /// <param name="descripcion"></param>
        /// <param name="nb"></param>
        public void AddWrite(string codigo, int grupo, string referencia, string script, string descripcion, int nb, string useModelPrices, int rank, int line )
        {
            Modelo modelo = new Modelo(codigo, grupo, referencia, script, descripcion, nb, useModelPrices, this);
            // Writes at the given position with no search by reference or code.
            modelo.Write(rank, line);
            this.Add(modelo);
        }

        /// <summary>
        /// Elimina un modelo en la tabla activa.
        /// </summary>
        /// <param name="rank">Bloque</param>
        /// <param name="line">Línea</param>
        public void BorrarModelo(int rank, int line)
        {
            BorrarModelos(rank, line, 1);
        }

        /// <summary>
        /// Elimina modelos en la tabla activa.
        /// </summary>
        /// <param name="rank">Bloque</param>
        /// <param name="line">Línea</param>
        public void BorrarModelos(int rank, int line, int nModelos = 1)
        {
            // A throwaway Modelo gives access to DeleteLines; no row is read into it and this list
            // is not updated.
            Modelo modelo = new Modelo(this);
            modelo.DeleteLines(rank, line, nModelos);
            modelo = null;
        }

        /// <summary>
        /// Carga todos los Modelos de la tabla activa
        /// </summary>
        /// <returns>Número de Modelos</returns>
        public int Carga(bool completa = false)
        {
            int n = this.NModelos;

            if (completa)
            {
                // Finishes and types are loaded before the models so Modelo.AcabadosModelo and the
                // lookups below have data; without completa they stay as they are.
                _ModelosAcabados.Carga();
                _TiposAcabado.Carga();
            }

            for (int i = 0; i < n; i++)
            {
                Modelo m = new Modelo(this);

                // Read also loads each model's 2D entities, and Rank is then set to the line
                // index; the list is not cleared, so a second call appends again.
                m.Read(-1, i);
                m.Rank = i;

                this.Add(m);
            }

            return n;
        }

        #region TIPOS DE ACABADO DEL MODELO
        public List<ModeloTipoAcabado> TiposAcabadosModelo(ModeloTipoAcabado modeloTipoAcabado)
        {
            return TiposAcabadosModelo(modeloTipoAcabado.Rank);
        }

        public List<ModeloAcabado> AcabadosModelo(ModeloAcabado modeloAcabado)
        {
            return AcabadosModelo(modeloAcabado.Rank);
        }

        public List<ModeloTipoAcabado> TiposAcabadosModelo(int rank)
        {
            // Rank here is the cluster rank set by the sub-tables' Carga; the result is a new
            // list, so changing it leaves the table unchanged.
            return _TiposAcabado.Where(x => x.Rank == rank).ToList();
        }

        public List<ModeloAcabado> AcabadosModelo(int rank)
        {
            return _ModelosAcabados.Where(x => x.Rank == rank).ToList();
        }

        public List<ModeloAcabado> AcabadosModelo(string modeloCodigo)
        {
            // Matches the ModeloCodigo filled by TablaModeloAcabado.Carga; Modelo.AcabadosModelo
            // calls this with its own code.
            return _ModelosAcabados.Where(x => x.ModeloCodigo == modeloCodigo).ToList();
        }
        #endregion


        /// <summary>
        /// Guarda el catálogo del modelo
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Writes the whole catalog to the file given at construction and returns the catalog's
            // result.
            return _Appli.Catalog.FileSave(_FicheroCatalogo);
        }
    }
}
