/*
 * Loads every line of the catalog's ARTICLESLIE_1 table into ModeloAcabado objects and links each
 * one to a model code. TablaModeloAcabado caches the line count until Recarga is set. Its Carga
 * reads each line, assigns the line's cluster rank, then takes the first COMPO_ARTICLESLIE_1 line
 * of that cluster and uses it to fetch a value from the model table as ModeloCodigo. TablaModelos
 * creates this list and filters it by Rank or ModeloCodigo. ModeloAcabado maps the columns of one
 * line to fields, and its write methods push them back column by column, stopping at the first
 * typed write that reports failure.
 */
using KD.SDK;
using System.Collections.Generic;

namespace MelbeRo.MobiScriptHelper
{    
    public class TablaModeloAcabado : List<ModeloAcabado>
    {
        private Appli _Appli;
        private Catalog _Catalog;
        private int _Rank;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;

        /// <summary>
        /// -1 marks the count as not yet fetched; NModelosAcabados fills it on demand and Recarga
        /// resets it.
        /// </summary>
        private int _NModelosAcabados;

        /// <summary>
        /// No application is set, so NModelosAcabados yields 0 and Carga adds nothing.
        /// </summary>
        public TablaModeloAcabado()
        {
            _NModelosAcabados = -1; // El nº de Acabados debe calcularse cada vez
        }

        public TablaModeloAcabado(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _NModelosAcabados = -1; // El nº de Acabados debe calcularse cada vez
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }

        public Appli CurrentAppli { get { return _Appli; } }
        public Catalog CurrentCatalog { get { return _Catalog; } }
        public int Rank { get => _Rank; set => _Rank = value; }
        public string FicheroCatalogo { get => _FicheroCatalogo; set => _FicheroCatalogo = value; }
        public string ClaveCatalogo { get => _ClaveCatalogo; set => _ClaveCatalogo = value; }
        /// <summary>
        /// Reads true while the count is uncached; setting true clears the cache, setting false
        /// does nothing.
        /// </summary>
        public bool Recarga { get { return _NModelosAcabados < 0; } set { if (value) _NModelosAcabados = -1; } }
        /// <summary>
        /// Example: a first get with 12 lines in the catalog stores and returns 12, and later gets
        /// keep returning 12 even if lines are added, until Recarga = true forces a fresh count;
        /// without an application the cached value becomes 0.
        /// </summary>
        public int NModelosAcabados
        {
            get
            {
                if (_NModelosAcabados < 0)
                {
                    _NModelosAcabados = (_Appli == null ? 0 : _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.ARTICLESLIE_1, -1));
                }
                return _NModelosAcabados;
            }
        }

        /// <summary>
        /// Appends without clearing the list, so calling it twice holds each finish twice; returns
        /// the number of lines read, which equals the number added.
        /// </summary>
        public int Carga()
        {
            int n = NModelosAcabados;


            for (int i = 0; i < n; i++)
            {
                ModeloAcabado a = new ModeloAcabado(this);

                a.Read(-1, i);
                // Index 0 gets cluster rank 0 directly; any other index, say 5, is mapped by the
                // catalog to its cluster, so lines of one cluster share a Rank that
                // TablaModelos.AcabadosModelo(int) groups on.
                if (i > 0)
                    a.Rank = _Catalog.TableGetClusterRankFromLineRank(CatalogEnum.TableId.ARTICLESLIE_1, i);
                else
                    a.Rank = 0;

                // The first COMPO_ARTICLESLIE_1 line of that cluster gives a rank that is passed
                // to a model-table lookup; its result becomes ModeloCodigo, which
                // Modelo.AcabadosModelo matches against its own code.
                int rank = _Catalog.TableGetFirstLineRankFromClusterRank(CatalogEnum.TableId.COMPO_ARTICLESLIE_1, a.Rank);
                a.ModeloCodigo = _Catalog.TableGetLineInfo(CatalogEnum.TableId.MODELES, 0, rank, 0);

                this.Add(a);
            }
            return n;
        }

    }

    /// <summary>
    /// Representa los diferentes acabados de un modelo. Un modelo debe de tener al menos un acabado
    /// </summary>
    public class ModeloAcabado : MobiScriptTableItem
    {
        private TablaModeloAcabado _Parent;
        /// <summary>
        /// Set only by the two constructors that take a ModeloTipoAcabado; null otherwise.
        /// </summary>
        private ModeloTipoAcabado _ParentTipoAcabado;

        private string _Modelo;
        private string _Cod;
        private string _Codigo;
        private string _Referencia;

        private int _Colorido1;
        private int _Colorido2;
        private int _Colorido3;
        private bool _PrecioArticulo;
        private double _Precio;
        private int _Tarifacion;
        private bool _Anyadir;
        private bool _Hilo;
        private int _TipoAcabado1;
        private int _TipoAcabado2;
        private int _TipoAcabado3;

        /// <summary>
        /// Not read from any column: TablaModeloAcabado.Carga sets it from the model table, and
        /// Write does not write it back.
        /// </summary>
        private string _ModeloCodigo;

        public string Modelo { get => _Modelo; set => _Modelo = value; }
        public string ModeloCodigo { get => _ModeloCodigo; set => _ModeloCodigo = value; }
        public string Cod { get => _Cod; set => _Cod = value; }
        public string Codigo { get => _Codigo; set => _Codigo = value; }
        public string Referencia { get => _Referencia; set => _Referencia = value; }
        public int Colorido1 { get => _Colorido1; set => _Colorido1 = value; }
        public int Colorido2 { get => _Colorido2; set => _Colorido2 = value; }
        public int Colorido3 { get => _Colorido3; set => _Colorido3 = value; }
        public bool PrecioArticulo { get => _PrecioArticulo; set => _PrecioArticulo = value; }
        public double Precio { get => _Precio; set => _Precio = value; }
        public int Tarifacion { get => _Tarifacion; set => _Tarifacion = value; }
        public bool Anyadir { get => _Anyadir; set => _Anyadir = value; }
        public bool Hilo { get => _Hilo; set => _Hilo = value; }
        public int TipoAcabado1 { get => _TipoAcabado1; set => _TipoAcabado1 = value; }
        public int TipoAcabado2 { get => _TipoAcabado2; set => _TipoAcabado2 = value; }
        public int TipoAcabado3 { get => _TipoAcabado3; set => _TipoAcabado3 = value; }

        /// <summary>
        /// Inicicaliza sólo los atributos del objeto, pero no los lee del catálogo. 
        /// </summary>
        /// <param name="parent"></param>
        public ModeloAcabado(TablaModeloAcabado parent) : base(CatalogEnum.TableId.ARTICLESLIE_1, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
        }

        /// <summary>
        /// Inicicaliza los atributos del objeto con los valores indicados, sin leerlos del catálogo. 
        /// </summary>
        /// <param name="parent"></param>
        public ModeloAcabado(string codigo, string referencia, int colorido1, int colorido2, int colorido3, bool precioArticulo, double precio, int tarifacion, bool anyadir, bool hilo, int tipoAcabado1, int tipoAcabado2, int tipoAcabado3, TablaModeloAcabado parent) : base(CatalogEnum.TableId.ARTICLESLIE_1, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Codigo = codigo;
            _Referencia = referencia;
            _Colorido1 = colorido1;
            _Colorido2 = colorido2;
            _Colorido3 = colorido3;
            _PrecioArticulo = precioArticulo;
            _Precio = precio;
            _Tarifacion = tarifacion;
            _Anyadir = anyadir;
            _Hilo = hilo;            
            _TipoAcabado1 = tipoAcabado1;
            _TipoAcabado2 = tipoAcabado2;
            _TipoAcabado3 = tipoAcabado3;
        }

        /// <summary>
        /// Inicicaliza sólo los atributos del objeto, pero no los lee del catálogo. 
        /// </summary>
        /// <param name="parent"></param>
        public ModeloAcabado(TablaModeloAcabado parent, ModeloTipoAcabado tipoAcabado) : base(CatalogEnum.TableId.ARTICLESLIE_1, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {            
            _Parent = parent;
            _ParentTipoAcabado = tipoAcabado;
        }

        /// <summary>
        /// Inicicaliza los atributos del objeto con los valores indicados, sin leerlos del catálogo. 
        /// </summary>
        /// <param name="parent"></param>
        public ModeloAcabado(string codigo, string referencia, int colorido1, int colorido2, int colorido3, bool precioArticulo, double precio, int tarifacion, bool anyadir, bool hilo, int tipoAcabado1, int tipoAcabado2, int tipoAcabado3, TablaModeloAcabado parent, ModeloTipoAcabado tipoAcabado) : base(CatalogEnum.TableId.ARTICLESLIE_1, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {            
            _Parent = parent;
            _Codigo = codigo;
            _Referencia = referencia;
            _Colorido1 = colorido1;
            _Colorido2 = colorido2;
            _Colorido3 = colorido3;
            _PrecioArticulo = precioArticulo;
            _Precio = precio;
            _Tarifacion = tarifacion;
            _Anyadir = anyadir;
            _Hilo = hilo;            
            _TipoAcabado1 = tipoAcabado1;
            _TipoAcabado2 = tipoAcabado2;
            _TipoAcabado3 = tipoAcabado3;

            _ParentTipoAcabado = tipoAcabado;
        }

        /// <summary>
        /// Column map: 0 into Modelo, 1 into both Cod and Referencia, 4 to 6 into the three
        /// Colorido values, 12 to 19 into price, pricing and type fields; _Codigo and _ModeloCodigo
        /// are left as they were.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Modelo = ReadModelo(rank, line);
            _Cod = ReadCod(rank, line);
            _Referencia = ReadReferencia(rank, line);

            _Colorido1 = ReadColorido1(rank, line);
            _Colorido2 = ReadColorido2(rank, line);
            _Colorido3 = ReadColorido3(rank, line);
            _PrecioArticulo = ReadPrecioArticulo(rank, line);
            _Precio = ReadPrecio(rank, line);
            _Tarifacion = ReadTarifacion(rank, line);
            _Anyadir = ReadAnyadir(rank, line);
            _Hilo = ReadHilo(rank, line);
            _TipoAcabado1 = ReadTipoAcabado1(rank, line);
            _TipoAcabado2 = ReadTipoAcabado2(rank, line);
            _TipoAcabado3 = ReadTipoAcabado3(rank, line);
        }

        public string ReadModelo(int rank, int line) { return ReadColumnString(rank, line, 0); }
        public string ReadCod(int rank, int line) { return ReadColumnString(rank, line, 1); }
        public string ReadReferencia(int rank, int line) { return ReadColumnString(rank, line, 1); }
        public int ReadColorido1(int rank, int line) { return ReadColumnInt(rank, line, 4); }
        public int ReadColorido2(int rank, int line) { return ReadColumnInt(rank, line, 5); }
        public int ReadColorido3(int rank, int line) { return ReadColumnInt(rank, line, 6); }
        public bool ReadPrecioArticulo(int rank, int line) { return ReadColumnBool(rank, line, 12); }
        public double ReadPrecio(int rank, int line) { return ReadColumnDouble(rank, line, 13); }
        public int ReadTarifacion(int rank, int line) { return ReadColumnInt(rank, line, 14); }
        public bool ReadAnyadir(int rank, int line) { return ReadColumnBool(rank, line, 15); }
        public bool ReadHilo(int rank, int line) { return ReadColumnBool(rank, line, 16); }
        public int ReadTipoAcabado1(int rank, int line) { return ReadColumnInt(rank, line, 17); }
        public int ReadTipoAcabado2(int rank, int line) { return ReadColumnInt(rank, line, 18); }
        public int ReadTipoAcabado3(int rank, int line) { return ReadColumnInt(rank, line, 19); }

        /// <summary>
        /// Escribe el modelo dentro de la tabla activa, buscándolo mediante la referencia, donde lo encuentra lo sustituye, y sino lo añade al final pero inmediatamente después del bloque rank-line
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public bool WriteByReferencia(int rank = -1, int line = -1)
        {
            // Same scheme as Modelo.WriteByReferencia, but the stored reference is compared in
            // column 1: when LineRank gives 0 or less and that row's column 1 differs, a line is
            // inserted at (rank, line) and written instead.
            int r = LineRank(Referencia, rank, line, true, false);
            if (r <= 0)
            {                
                string referencia = ReadColumnString(rank, r, 1);
                if (referencia != Referencia)
                    r = InsertLine(rank, line);
            }

            return Write(rank, r);
        }

        public bool Write(int rankN = -1, int lineN = -1)
        {
            // When both arguments are negative, as with the defaults, the item's own Rank and Line
            // are used; for example Write() targets (Rank, Line), while Write(-1, 3) uses -1 and 3
            // as given.
            int rank = rankN;
            int line = lineN;
            if (rank < 0 && line < 0)
            {
                rank = Rank;
                line = Line;
            }

            // Writes columns 2 (Codigo), 1, 4 to 6 and 12 to 19 in that order and stops at the
            // first false; column 0 is not written.
            return WriteCodigo(rank, line) && WriteReferencia(rank, line) && WriteColorido1(rank, line) && WriteColorido2(rank, line) && WriteColorido3(rank, line) && WritePrecioArticulo(rank, line) && WritePrecio(rank, line) && WriteTarifacion(rank, line) && WriteAnyadir(rank, line) && WriteHilo(rank, line) && WriteTipoAcabado1(rank, line) && WriteTipoAcabado2(rank, line) && WriteTipoAcabado3(rank, line);
        }

        public bool WriteCodigo(int rank, int line) { return WriteCodigo(_Codigo, rank, line); }        
        public bool WriteReferencia(int rank, int line) { return WriteReferencia(_Referencia, rank, line); }        
        public bool WriteColorido1(int rank, int line) { return WriteColorido1(_Colorido1, rank, line); }
        public bool WriteColorido2(int rank, int line) { return WriteColorido2(_Colorido2, rank, line); }
        public bool WriteColorido3(int rank, int line) { return WriteColorido3(_Colorido3, rank, line); }
        public bool WritePrecioArticulo(int rank, int line) { return WritePrecioArticulo(_PrecioArticulo, rank, line); }
        public bool WritePrecio(int rank, int line) { return WritePrecio(_Precio, rank, line); }
        public bool WriteTarifacion(int rank, int line) { return WriteTarifacion(_Tarifacion, rank, line); }
        public bool WriteAnyadir(int rank, int line) { return WriteAnyadir(_Anyadir, rank, line); }
        public bool WriteHilo(int rank, int line) { return WriteHilo(_Hilo, rank, line); }
        public bool WriteTipoAcabado1(int rank, int line) { return WriteTipoAcabado1(_TipoAcabado1, rank, line); }
        public bool WriteTipoAcabado2(int rank, int line) { return WriteTipoAcabado2(_TipoAcabado2, rank, line); }
        public bool WriteTipoAcabado3(int rank, int line) { return WriteTipoAcabado3(_TipoAcabado3, rank, line); }



        public bool WriteCodigo(string value, int rank, int line) { return WriteColumn(value, rank, line, 2, false, false); }        
        public bool WriteReferencia(string value, int rank, int line) { return WriteColumn(value, rank, line, 1, false, false); }       
        /// <summary>
        /// Colour and type columns are written as text through WriteColumnWithOutError, whose
        /// result is discarded, so these always return true and never stop the chain in Write.
        /// </summary>
        public bool WriteColorido1(int value, int rank, int line) { WriteColumnWithOutError(value.ToString(), rank, line, 4, false, false); return true; }
        public bool WriteColorido2(int value, int rank, int line) { WriteColumnWithOutError(value.ToString(), rank, line, 5, false, false); return true; }
        public bool WriteColorido3(int value, int rank, int line) { WriteColumnWithOutError(value.ToString(), rank, line, 6, false, false); return true; }
        /// <summary>
        /// Boolean, double and integer columns use typed writers whose result is returned, so a
        /// failure here ends Write.
        /// </summary>
        public bool WritePrecioArticulo(bool value, int rank, int line) { return WriteColumnBool(value, rank, line, 12); }
        public bool WritePrecio(double value, int rank, int line) { return WriteColumnDouble(value, rank, line, 13); }
        public bool WriteTarifacion(int value, int rank, int line) { return WriteColumnInt(value, rank, line, 14); }
        public bool WriteAnyadir(bool value, int rank, int line) { return WriteColumnBool(value, rank, line, 15); }
        public bool WriteHilo(bool value, int rank, int line) { return WriteColumnBool(value, rank, line, 16); }
        public bool WriteTipoAcabado1(int value, int rank, int line) { WriteColumnWithOutError(value.ToString(), rank, line, 17, false, false); return true; }
        public bool WriteTipoAcabado2(int value, int rank, int line) { WriteColumnWithOutError(value.ToString(), rank, line, 18, false, false); return true; }
        public bool WriteTipoAcabado3(int value, int rank, int line) { WriteColumnWithOutError(value.ToString(), rank, line, 19, false, false); return true; }
    }

}
