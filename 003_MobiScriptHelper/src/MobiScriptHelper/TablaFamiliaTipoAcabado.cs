/*
 * Loads TipoAcabadoTable lines into a list together with the article-table lines that belong to
 * each one. TablaFamiliaTiposAcabado creates one FamiliaTipoAcabado per line and reads it. It then
 * calls that entry's CargaAcabados with a rank derived from the article table, which fills the
 * entry's own TablaFamiliaAcabados with FamiliaAcabado items. The application, catalog, file and
 * key held by the list flow down to every entry and sub-table, so all of them work on one catalog
 * object.
 */
using System.Collections.Generic;

using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaFamiliaTiposAcabado : List<FamiliaTipoAcabado>
    {
        /// <summary>
        /// Leaves the application, catalog, file and key null. NFamiliasTiposAcabado then returns
        /// 0, and entries built from this list get a null catalog.
        /// </summary>
        public TablaFamiliaTiposAcabado() { }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="appli">Referencia a la instancia actual de KalosDesign</param>
        /// <param name="ficheroCatalogo">Fichero del catalogo a usar</param>
        /// <param name="claveCatalogo">Clave del catalogo a usar</param>
        public TablaFamiliaTiposAcabado(Appli appli, 
            string ficheroCatalogo, string claveCatalogo)
        {
            
            this._Catalog = appli.Catalog;
            this._Appli = appli;
            this._FicheroCatalogo = ficheroCatalogo;
            this._ClaveCatalogo = claveCatalogo;
        }

        KD.SDK.Appli _Appli;
        public KD.SDK.Appli CurrentAppli
        {
            get { return _Appli; }
        }
        KD.SDK.Catalog _Catalog;
        public KD.SDK.Catalog CurrentCatalog
        {
            get { return _Catalog; }
        }
        int _Rank;
        string _FicheroCatalogo;
        string _ClaveCatalogo;

        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
            set { _FicheroCatalogo = value; }
        }
        public string ClaveCatalogo
        {
            get { return _ClaveCatalogo; }
            set { _ClaveCatalogo = value; }
        }
        /// <summary>
        /// Counts TipoAcabadoTable lines at rank -1 through the application's catalog, or returns 0
        /// when there is no application.
        /// </summary>
        public int NFamiliasTiposAcabado
        {
            get
            {
                return _Appli == null ? 0 :
                    this._Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.TipoAcabadoTable, -1);
            }
        }

        /// <summary>
        /// Carga la tabla en esta clase
        /// </summary>
        /// <param name="rank">Rank al que pertenece </param>
        /// <param name="line">Linea inicial del block</param>
        public void CargaTiposAcabados(int rank = -1, int line = -2)
        {
            
        }
        /// <summary>
        /// This overload is reached only when nBloques is passed, since a call with just rank and
        /// line binds to the overload above.
        /// </summary>
        public void CargaTiposAcabados(int rank = -1, int line = -2, int nBloques = 0)
        {
            for (int f = 0; f < nBloques; f++)
            {
                FamiliaTipoAcabado ta = new FamiliaTipoAcabado(this);
                if(rank <= 0)
                    rank = -1;
                if (line <= 0)
                    line = 0;
                
                ta.Read(rank, line + f);
                this.Add(ta);
                int xRank = 0;
                if(rank >0)
                    xRank = CurrentCatalog.TableGetFirstLineRankFromClusterRank(CatalogEnum.TableId.ArticleTable, rank);
                else
                    xRank = CurrentCatalog.TableGetClusterRankFromLineRank(CatalogEnum.TableId.ArticleTable, line + f);
                ta.CargaAcabados(xRank, 0, ta.Nb);
            }
        }
    }

    /// <summary>
    /// Representa una familia en la tabla de Familias de Losa de Ceramica
    /// </summary>
    public class FamiliaTipoAcabado : MobiScriptTableItem
    {
        /// <summary>
        /// Each entry gets its own empty TablaFamiliaAcabados, built from the parent's application,
        /// file and key.
        /// </summary>
        public FamiliaTipoAcabado(TablaFamiliaTiposAcabado parent)
            : base(CatalogEnum.TableId.TipoAcabadoTable, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            this._Parent = parent;
            _FamiliaAcabados = new TablaFamiliaAcabados(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo);
        }
        TablaFamiliaTiposAcabado _Parent;

        string _Familia;
        string _Referencia;
        string _Num;
        string _Seleccion;
        string _Enlazadas;
        string _CodAcabadoAddRef;
        /// <summary>
        /// Number of FamiliaAcabado lines to load for this entry, read from column 6.
        /// </summary>
        int _Nb;
        TablaFamiliaAcabados _FamiliaAcabados;

        public string Familia
        {
            get { return _Familia; }
            set { _Familia = value; }
        }
        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }
        public string Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        public string Seleccion
        {
            get { return _Seleccion; }
            set { _Seleccion = value; }
        }
        public string Enlazadas
        {
            get { return _Enlazadas; }
            set { _Enlazadas = value; }
        }
        public string CodAcabadoAddRef
        {
            get { return _CodAcabadoAddRef; }
            set { _CodAcabadoAddRef = value; }
        }
        public int Nb
        {
            get { return _Nb; }
            set { _Nb = value; }
        }
        public TablaFamiliaAcabados FamiliaAcabados
        {
            get { return _FamiliaAcabados; }
            set { _FamiliaAcabados = value; }
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="familia">Familia </param>
        /// <param name="referencia">Referencia </param>
        /// <param name="num">Num</param>
        /// <param name="seleccion">Selección</param>
        /// <param name="enlazadas">Enlazadas </param>
        /// <param name="codAcabadoAddRef">codigo de acabado referencia</param>
        /// <param name="nb">numero de acabados</param>
        public FamiliaTipoAcabado(string familia, string referencia, string num,
            string seleccion, string enlazadas, string codAcabadoAddRef,
            int nb, TablaFamiliaTiposAcabado parent)
            : base(CatalogEnum.TableId.TipoAcabadoTable, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            // This constructor does not create _FamiliaAcabados; CargaAcabados creates it on first
            // use.
            this._Parent = parent;
            this._Familia = familia;
            this._Referencia = referencia;
            this._Num = num;
            this._Seleccion = seleccion;
            this._Enlazadas = enlazadas;
            this._CodAcabadoAddRef = codAcabadoAddRef;
            this._Nb = nb;
        }

        /// <summary>
        /// Saca los datos de la cerámica
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        public void Read(int rank = -1, int line = -2)
        {
            // Reads columns 0 to 6 in order. A non-numeric column 6 gives Nb 0, so no article
            // lines are loaded afterwards.
            this._Familia = ReadFamilia(rank, line);
            this._Referencia = ReadReferencia(rank, line);
            this._Num = ReadNum(rank, line);
            this._Seleccion = ReadSeleccion(rank, line);
            this._Enlazadas = ReadEnlazadas(rank, line);
            this._CodAcabadoAddRef = ReadCodAcabadoRef(rank, line);
            this._Nb = ReadNBloques(rank, line);
        }

        public void CargaAcabados()
        {
            if (_FamiliaAcabados == null)
                _FamiliaAcabados = new TablaFamiliaAcabados(this._Parent.CurrentAppli, 
                    this._Parent.FicheroCatalogo, this._Parent.ClaveCatalogo);
            for (int a = 0; a < this.Nb; a++)
            {
                FamiliaAcabado acabado = new FamiliaAcabado(_FamiliaAcabados);
                acabado.Read(this.Rank, a);
                _FamiliaAcabados.Add(acabado);
            }
        }
        public void CargaAcabados(int rank = -1, int line = -1, int nb = 0)
        {
            if (this._FamiliaAcabados == null)
                this._FamiliaAcabados = new TablaFamiliaAcabados(this._Parent.CurrentAppli,
                    this._Parent.FicheroCatalogo, this._Parent.ClaveCatalogo);
            if (rank <= 0)
                rank = -1;
            if (line <= 0)
                line = 0;
            for (int a = 0; a < nb; a++)
            {
                FamiliaAcabado acabado = new FamiliaAcabado(_FamiliaAcabados);
                acabado.Read(rank, line + a);
                _FamiliaAcabados.Add(acabado);
            }
        }


        public string ReadFamilia(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 0);
        }
        public string ReadReferencia(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 1);
        }
        public string ReadNum(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 2);
        }
        public string ReadSeleccion(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 3);
        }
        public string ReadEnlazadas(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 4);
        }
        public string ReadCodAcabadoRef(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 5);
        }
        public int ReadNBloques(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 6);
        }

        /// <summary>
        /// Escribe los datos de la cerámica
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        public bool WriteReferencia(int rank, int line)
        {
            return this.WriteReferencia(this._Referencia, rank, line);
        }
        public bool WriteNum(int rank, int line)
        {
            return this.WriteNum(this._Num, rank, line);
        }
        public bool WriteSeleccion(int rank, int line)
        {
            return this.WriteSeleccion(this._Seleccion, rank, line);
        }
        public bool WriteEnlazadas(int rank, int line)
        {
            return this.WriteEnlazadas(this._Enlazadas, rank, line);
        }
        public bool WriteCodAcabadoRef(int rank, int line)
        {
            return this.WriteCodAcabadoRef(this._CodAcabadoAddRef, rank, line);
        }
        public bool WriteNBloques(int rank, int line)
        {
            return this.WriteNBloques(this._Nb, rank, line);
        }

        /// <summary>
        /// These writers go through the base WriteColumn, so a failed set inserts a line and
        /// retries. Column 0 (Familia) has no writer here.
        /// </summary>
        public bool WriteReferencia(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 1);
        }
        public bool WriteNum(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 2);
        }
        public bool WriteSeleccion(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 3);
        }
        public bool WriteEnlazadas(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 4);
        }
        public bool WriteCodAcabadoRef(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 5);
        }
        /// <summary>
        /// Writes Nb as decimal text into column 6, the column that ReadNBloques parses.
        /// </summary>
        public bool WriteNBloques(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 6);
        }

    }

}
