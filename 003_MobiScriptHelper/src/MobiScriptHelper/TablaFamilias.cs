/*
 * Keeps the Familia rows of the catalog in a list, together with the application, catalog, file
 * name and key that each Familia takes from it. Carga reads the code in column 0 of every Familias
 * line and loads a full Familia for each through CargaFamiliaByCode. AddNueva places a new family
 * at rank NFamilias and writes it by reference or by code before adding it. Rank is shared with
 * the families: the add methods set it from the family, and Familia.WriteByCodigo overwrites it.
 * WriteAll writes every listed family by reference under one rank.
 */
using System.Collections.Generic;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaFamilias : List<Familia>
    {
        /// <summary>
        /// Read as the line by the string AddWriteByReferencia overload and as the rank by
        /// WriteAll, so its value depends on which write ran last.
        /// </summary>
        private int _Rank;
        string _FicheroCatalogo;
        string _ClaveCatalogo;

        Appli _Appli;
        Catalog _Catalog;

        public int Rank
        {
            get => _Rank;
            set => _Rank = value;
        }

        public string FicheroCatalogo
        {
            get => _FicheroCatalogo;
            set => _FicheroCatalogo = value;
        }

        public string ClaveCatalogo
        {
            get => _ClaveCatalogo;
            set => _ClaveCatalogo = value;
        }

        public TablaFamilias()
        {

        }

        public TablaFamilias(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }

        public KD.SDK.Appli CurrentAppli => _Appli;

        public KD.SDK.Catalog CurrentCatalog => _Catalog;

        /// <summary>
        /// obtiene el numero de lineas de la tabla de Familias, abre la tabla si no esta abierta
        /// </summary>
        public int NFamilias
        {
            get
            {
                int result = 0;
                if (_Appli != null)
                    result = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.Familias, -1);

                return result;
            }
        }

        public void Carga()
        {
            // The line count is queried from the catalog on every pass, and each line's code is
            // read from column 0 with rank -1.
            for (int i = 0; i < NFamilias; i++)
            {
                var codigo = _Catalog.TableGetLineInfo(CatalogEnum.TableId.Familias, -1, i, 0);
                var f = new Familia(this);
                f.CargaFamiliaByCode(codigo);
                this.Add(f);
            }
        }

        /// <summary>
        /// Only adds to the list; nothing is written to the catalog.
        /// </summary>
        public void Add(string codigo, string referencia, int nb)
        {
            Familia f = new Familia(codigo, referencia, nb, this);
            this.Add(f);
        }
        public void AddNueva(string codigo, string referencia, int nb, bool insert = false)
        {
            Familia f = new Familia(codigo, referencia, nb, this);
            f.Rank = NFamilias;

            if (!insert)
                AddWriteByReferencia(f);
            else
            {
                AddWriteByCodigo(f);
            }

        }

        public void AddWriteByReferencia(Familia familia)
        {
            // The table takes the family's rank, and the family is then written with rank 0 and
            // that value as the line.
            Rank = familia.Rank;
            familia.WriteByReferencia(0, Rank);
            this.Add(familia);
        }

        public void AddWriteByCodigo(Familia familia)
        {
            Rank = familia.Rank;
            familia.WriteByCodigo(0, Rank);
            this.Add(familia);
        }

        public void AddWriteByReferencia(string codigo, string referencia, int nb)
        {
            Familia f = new Familia(codigo, referencia, nb, this);
            // Uses the table's current Rank as the line, left over from the previous add or write.
            f.WriteByReferencia(0, Rank);
            this.Add(f);
        }

        public void WriteAll(int rank = -1)
        {
            if (rank >= 0)
                Rank = rank; //asigna rango para la escritura por referencia

            foreach (var item in this)
            {
                item.WriteByReferencia(Rank, 0);
                foreach (var ia in item.TiposAcabado)
                {
                }

            }
        }
    }
}
