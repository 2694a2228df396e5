/*
 * Wraps one row of the catalog's block table, reading and writing its nine columns (code, script,
 * reference, block count, installation type, installation height, pricing, family, long
 * description) at a given rank and line through the base table item. Every constructor builds a
 * TablaArticulos and a TablaPrecios tied to the block. The articles are filled either from
 * consecutive article lines starting at RankArticulos or from an exported text list, and are
 * written back after the header. Callers normally call Read or ReadLoad first so the fields hold a
 * row, then Write, WriteWithArticulos, WriteByCodigo or Duplicar to store them. Clonar copies the
 * header fields and the article and price items into a new block for duplication.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Clase que proporciona funcionalidades añadidas sobre la tabla de bloques de Mobiscript
    /// </summary>
    public class Bloque : MobiScriptTableItem, ICloneable
    {

        public const string FACTURACION_NO_FACTURADO = "-1";
        public const string FACTURACION_UNIDAD = "0";
        public const string FACTURACION_SUPERFICIE = "38";

        #region Propiedades

        /// <summary>
        /// The count is cached. The first read, while _NArticulos is still -1, stores
        /// Articulos.Count, and later reads return that stored value even if articles were added or
        /// cleared since.
        /// </summary>
        public int NArticulos
        {
            get
            {
                if (_NArticulos < 0)
                {
                    _NArticulos = Articulos.Count;
                }
                return _NArticulos;
            }
        }

        /// <summary>
        /// This property is read-only. Its value is set only by Read, the long constructor or
        /// Clonar, and it is written to column 6.
        /// </summary>
        public string Tarificacion
        {
            get { return _Tarificacion; }
        }

        public TablaBloques Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        public int TipoInstalacionInt
        {
            get { return _TipoInstalacionInt; }
            set { _TipoInstalacionInt = value; }
        }
        public int AlturaInstal
        {
            get { return _AlturaInstal; }
            set { _AlturaInstal = value; }
        }
        public int RankArticulos
        {
            get { return _RankArticulos; }
            set { _RankArticulos = value; }
        }
        public int NBloques
        {
            get { return _NBloques; }
            set { _NBloques = value; }
        }
        public TablaArticulos Articulos
        {
            get { return _Articulos; }
            set { _Articulos = value; }
        }
        public TablaPrecios Precios
        {
            get { return _Precios; }
            set { _Precios = value; }
        }

        /// <summary>
        /// Maps onto _Referencia, the value read from and written to column 2.
        /// </summary>
        public string DescripcionCorta
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        public string Descripcion
        {
            get { return _DescripcionLarga; }
            set { _DescripcionLarga = value; }
        }
        public string Script
        {
            get { return _Script; }
            set { _Script = value; }
        }

        public string Familia
        {
            get { return _Familia; }
            set { _Familia = value; }
        }
        #endregion
        #region Variables
        /// <summary>
        /// Start line of the article rows. It stays -1 until ReadLoad sets it to the block's line
        /// or to loadFrom.
        /// </summary>
        private int _RankArticulos = -1;
        /// <summary>
        /// -1 means the article count has not been taken yet; see NArticulos.
        /// </summary>
        private int _NArticulos = -1;

        private TablaBloques _Parent;
        private TablaArticulos _Articulos;
        private TablaPrecios _Precios;

        private string _Codigo;
        private string _Script;
        private string _Referencia;
        private int _NBloques;
        private int _TipoInstalacionInt;
        /// <summary>
        /// Raw text of column 4. Write stores this string, while _TipoInstalacionInt is only its
        /// parsed form.
        /// </summary>
        private string _TipoInstalacion;
        private int _AlturaInstal;
        private string _Tarificacion;
        private string _Familia;
        private string _DescripcionLarga;

        #endregion

        #region Constructores
        /// <summary>
        /// Uses the parent's catalog file and key, and builds the price and article tables tied to
        /// this block before any row is read.
        /// </summary>
        public Bloque(TablaBloques parent)
            : base(KD.SDK.CatalogEnum.TableId.TABLE_ENTITE_BLOCS, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            this._Parent = parent;
            this.Precios = new TablaPrecios(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo, this);
            this.Articulos = new TablaArticulos(this._Parent.CurrentAppli, this._Parent.FicheroCatalogo, this._Parent.ClaveCatalogo, this, true); //Siempre se carga
        }
        /// <summary>
        /// Works like the first constructor but passes an explicit catalog file and key to the base
        /// and to both tables.
        /// </summary>
        public Bloque(TablaBloques parent, string ficheroCatalogo, string claveCatalogo)
            : base(KD.SDK.CatalogEnum.TableId.TABLE_ENTITE_BLOCS, parent.CurrentCatalog, ficheroCatalogo, claveCatalogo)
        {
            this._Parent = parent;
            this.Precios = new TablaPrecios(parent.CurrentAppli, ficheroCatalogo, claveCatalogo, this);
            this.Articulos = new TablaArticulos(parent.CurrentAppli, ficheroCatalogo, claveCatalogo, this, true); //Siempre se carga

        }
        /// <summary>
        /// Fills the header fields directly without reading the catalog. _TipoInstalacionInt is not
        /// derived here and stays 0.
        /// </summary>
        public Bloque(string code, string script, string reference, int nBlocks, string instalType,
            int alturaInstal, string tarificacion, string familia, string longDescription, TablaBloques parent)
            : base(KD.SDK.CatalogEnum.TableId.TABLE_ENTITE_BLOCS, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            this._Codigo = code;
            this._Script = script;
            this._Referencia = reference;
            this._NBloques = nBlocks;
            this._TipoInstalacion = instalType;
            this._AlturaInstal = alturaInstal;
            this._Tarificacion = tarificacion;
            this._Familia = familia;
            this._DescripcionLarga = longDescription;
            this._Parent = parent;
            this.Precios = new TablaPrecios(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo, this);
            this.Articulos = new TablaArticulos(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo, this, true); //Carga siempre
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Reads every column of the row at (rank, line) into the fields in column order. The -1
        /// and -2 defaults are passed on unchanged to the base read calls.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Codigo = ReadCodigo(rank, line);
            _Script = ReadScript(rank, line);
            _Referencia = ReadReferencia(rank, line);
            _NBloques = ReadNBloques(rank, line);
            _TipoInstalacion = ReadTipoInstalacion(rank, line);
            _TipoInstalacionInt = ReadTipoInstalacionInt(rank, line);
            _AlturaInstal = ReadAlturaInstal(rank, line);
            _Tarificacion = ReadTarifacion(rank, line);
            _Familia = ReadFamilia(rank, line);
            _DescripcionLarga = ReadDescripcionLarga(rank, line);
        }

        /// <summary>
        /// No se pone el blok en la cola de su capitulo.
        /// </summary>
        /// <param name="rank"></param>
        public void LoadFromArticleRank(int rank)
        {
            int n = CurrentCatalog.TableGetLinesNb(KD.SDK.CatalogEnum.TableId.TABLE_ARTICLE, -1);
            int nBlocs = 0;
            int depnbBloc = 0;
            int depnbLine = 0;
            //Se busca la linea /bloque en el que está y ponerle Rank y line
            for (int i = 0; i < n; i++)
            {
                string ss = CurrentCatalog.TableGetLineInfo(KD.SDK.CatalogEnum.TableId.TABLE_ARTICLE, -1, i, 2);
                int N;
                // An unparsable count leaves N at 0, so that line contributes no block lines.
                int.TryParse(ss, out N);

                for (int j = 0; j < N; j++)
                {
                    depnbBloc = i;
                    depnbLine = j;

                    ss = CurrentCatalog.TableGetLineInfo(KD.SDK.CatalogEnum.TableId.TABLE_ENTITE_BLOCS, i, j, 3);
                    int ii;
                    int.TryParse(ss, out ii);
                    nBlocs += ii;
                    // This break only leaves the j loop; the same test after the loop is what
                    // stops the outer loop.
                    if (nBlocs > rank) { break; }
                }
                if (nBlocs > rank) { break; }
            }
            this.Rank = depnbBloc;
            this.Line = depnbLine;

            this.Read(depnbBloc, depnbLine);
        }

        /// <summary>
        ///  Rellena el bloque cabecera y el los articulos que contiene 
        /// </summary>
        public void ReadLoad(int rank, int line, bool loadPrices = false, int loadFrom = -1)
        {
            // The header is read before RankArticulos is set, because LoadArticulos needs both
            // _NBloques and the start line.
            this.Read(rank, line);
            this.Rank = rank;
            this.Line = line;
            RankArticulos = line;
            // Only a positive loadFrom overrides the start line; 0 and negative values keep line.
            if (loadFrom > 0) RankArticulos = loadFrom;
            this.LoadArticulos(loadPrices, true);
        }

        /// <summary>
        /// rellena la lista de articulos a partir del Catalogo activo (el que se lee no el que se gesitona) o de una lista de articulos (<paramref name="data"/>).
        /// Escoge el catalogo o la lista de acuerdo al valor de la variable <paramref name="loadCatalog"/>
        /// </summary>
        /// <param name="loadPrices"></param>
        /// <param name="loadCatalog">Si es true carga los articulos del catalogo escogido por el usuario (el activo) si es false carga los articulos de la lista pasada como parámetro (<paramref name="data"/>)</param>
        public void LoadArticulos(bool loadPrices = false, bool loadCatalog = true, string data = null)
        {
            if (loadCatalog)
                LoadArticulosCatalog(loadPrices);
            else
                LoadArticulosList(loadPrices, data);
        }

        private void LoadArticulosCatalog(bool loadPrices)
        {
            // Articles are always cleared, but prices only when they are about to be reloaded, so
            // loading without prices keeps the old price items.
            this._Articulos.Clear();
            if (loadPrices)
            {
                this._Precios.Clear();
            }
            for (int i = 0; i < _NBloques; i++)
            {
                //No usar this._Articulos.Add, se podria cambiar.
                Articulo newArt = new Articulo(_Articulos);
                // The null test runs before Read fills the item, so the item is added to
                // _Articulos only if its reference was still null right after construction.
                bool add = newArt.Referencia == null;
                newArt.Read(-1, RankArticulos + i, loadPrices);
                if (add)
                    _Articulos.Add(newArt);

                #region Carga los precios
                if (loadPrices)
                {
                    PrecioTableItem newP = new PrecioTableItem(_Precios);
                    // Each price item is read from the same line as its article. The article's
                    // price is initialised only after that item is in _Precios.
                    newP.Read(-1, RankArticulos + i, false);
                    _Precios.Add(newP);
                    if (newArt.PrecioItem != null)
                        newArt.ArticuloPrecio.Inicializa();
                }
                #endregion

            }
        }

        private void LoadArticulosList(bool loadPrices, string data = null)
        {
            this._Articulos.Clear();
            // On this path loadPrices only clears the price table; no prices are loaded from the
            // list.
            if (loadPrices)
            {
                this._Precios.Clear();
            }

            // When no data is given, the list is requested from the application for this block's
            // Rank in ARTICLE_EXPORT format.
            if (data == null)
                data = _Parent.CurrentAppli.CatalogGetArticlesList(_Parent.FicheroCatalogo, Rank, true, ARTICLE_EXPORT);

            //Hay un ## al final de la info.
            string[] depArt = SplitForDataList(data, "##");
            // The text ends with "##", so the last split piece is empty and is skipped by counting
            // one less.
            int n = depArt.Count() - 1;

            for (int i = 0; i < n; i++)
            {
                // Each entry is read as reference;width;depth;height;direction. An entry with a
                // single field is skipped, and numbers that fail to parse become 0.
                string[] line = SplitForDataList(depArt[i], ";");
                if (line.Count() > 1)
                {
                    //No usar this._Articulos.Add, se podria cambiar.
                    Articulo newArt = new Articulo(_Articulos);
                    bool add = newArt.Referencia == null;

                    newArt.Referencia = line[0];

                    int ii;
                    int.TryParse(line[1], out ii);
                    newArt.Ancho = ii;

                    int.TryParse(line[2], out ii);
                    newArt.Profundidad = ii;

                    int.TryParse(line[3], out ii);
                    newArt.Altura = ii;

                    newArt.Sentido = line[4];

                    if (add)
                        _Articulos.Add(newArt);
                }
            }
        }

        public void Duplicar(int rank, int line)
        {
            //Clonar
            Bloque newBlock = Clonar();
            newBlock.Rank = rank;
            newBlock.Line = line;
            newBlock.Write(rank, line, true);
            WriteArticulos(line, newBlock);
        }

        /// <summary>
        /// Every article is written with insert set to true, at rank line and at consecutive line
        /// numbers from 0 in list order.
        /// </summary>
        private void WriteArticulos(int line, Bloque bloque)
        {
            int depL = 0;
            foreach (Articulo art in bloque.Articulos)
            {
                art.Write(line, depL++, true);
            }
        }

        #region Lectura
        public string ReadCodigo(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 0);
        }
        public string ReadScript(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 1);
        }

        public string ReadReferencia(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 2);
        }

        public int ReadNBloques(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 3);
        }

        /// <summary>
        /// Derives the installation type from the column 4 text, compared in lower case. "1" or
        /// "debajo" give 1, while "0", "encima", "sobre" and any other text give 0.
        /// </summary>
        public int ReadTipoInstalacionInt(int rank, int line)
        {
            string tipoInstalacion = ReadTipoInstalacion(rank, line);

            int depInt = -1;
            switch (tipoInstalacion.ToLower())
            {
                default:
                case "0":
                case "encima":
                case "sobre":
                    depInt = 0;
                    break;

                case "1":
                case "debajo":
                    depInt = 1;
                    break;
            }
            return depInt;
        }
        public string ReadTipoInstalacion(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 4);
        }

        public int ReadAlturaInstal(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 5);
        }

        public string ReadTarifacion(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 6);
        }

        public string ReadFamilia(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 7);
        }

        public string ReadDescripcionLarga(int rank, int line)
        {

            return this.ReadColumnString(rank, line, 8);
        }
        #endregion

        /// <summary>
        /// Looks up the row holding _Codigo and stores the result in Parent.Rank, so this call
        /// changes shared state on the parent table. If the lookup gives 0 or less and the code at
        /// (rank, line) differs from _Codigo, a new line is inserted there, and its index becomes
        /// both the write line and this block's Line. If the code at (rank, line) matches, that row
        /// is written over. A positive lookup result is used as the line. In every case the header
        /// is then written without a further insert.
        /// </summary>
        public bool WriteByCodigo(int rank, int line)
        {
            this.Parent.Rank = this.LineRank(this._Codigo, rank, line, false, false);
            if (this.Parent.Rank <= 0)
            {
                // El codigo ha cambiado de posición
                string codigo = this.ReadColumnString(rank, line, 0);
                if (codigo != this._Codigo)
                {
                    line = this.InsertLine(rank, line);
                    this.Rank = rank;
                    this.Line = line;
                }
            }
            else
                line = this.Parent.Rank;

            return Write(rank, line, false);
        }

        public bool WriteWithArticulos(int rank, int line, bool insert = false)
        {
            bool correct = this.Write(rank, line, insert);
            int depRank = _Parent.CurrentCatalog.TableGetFirstLineRankFromClusterRank(KD.SDK.CatalogEnum.TableId.TABLE_ENTITE_BLOCS, rank);

            //Por donde empiezan los articulos?
            WriteArticulos(depRank + line, this);

            return correct;
        }
        #region Escritura del Bloque

        /// <summary>
        /// Escribe el bloc haciendo un insert si <see cref="insert"/> es true, 
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <param name="insert"></param>
        /// <returns></returns>
        public bool Write(int rank, int line, bool insert = false)
        {
            // The length is taken before any write, so the test uses the code as it stands when
            // Write is called.
            bool truncateCode = this._Codigo.Length > 10;

            // The line is inserted before the columns are filled, so the column writes land on the
            // new empty line.
            if (insert) InsertLine(rank, line);

            // Columns 0 to 8 are written in order, and && stops at the first write that returns
            // false, leaving the later columns unwritten and returning false. Column 4 takes the
            // raw _TipoInstalacion text, not TipoInstalacionInt.
            return this.WriteCode(rank, line, truncateCode) &&
                this.WriteScript(rank, line) &&
                this.WriteReference(rank, line) &&
                this.WriteNBloqs(rank, line) &&
                this.WriteColumn(this._TipoInstalacion, rank, line, 4) &&
                this.WriteAlturaInstal(rank, line) &&
                this.WriteTarifacion(rank, line) &&
                this.WriteFamilia(rank, line) &&
                this.WriteLongDescription(rank, line);
        }

        /// <summary>
        /// Truncation removes only the first character and also changes _Codigo itself, so later
        /// writes and Clonar use the shortened code. An 11-character code becomes 10 characters,
        /// and a 12-character one becomes 11.
        /// </summary>
        public bool WriteCode(int rank, int line, bool truncateCode = false)
        {
            if (truncateCode)
            {
                this._Codigo = this._Codigo.Substring(1); //La aplicacion, al insertar el bloque, le pone F al codigo para que no sea mayor que 10.                    
            }
            return this.WriteCode(this._Codigo, rank, line);
        }
        public bool WriteScript(int rank, int line)
        {
            return this.WriteScript(this._Script, rank, line);
        }
        public bool WriteReference(int rank, int line)
        {
            return this.WriteReference(this._Referencia, rank, line);
        }
        public bool WriteNBloqs(int rank, int line)
        {
            return this.WriteNBloqs(this._NBloques, rank, line);
        }
        public bool WriteAlturaInstal(int rank, int line)
        {
            return this.WriteAlturaInstal(this._AlturaInstal, rank, line);
        }
        public bool WriteTarifacion(int rank, int line)
        {
            return this.WriteTarifacion(this._Tarificacion, rank, line);
        }
        public bool WriteFamilia(int rank, int line)
        {
            return this.WriteFamilia(this._Familia, rank, line);
        }

        public bool WriteLongDescription(int rank, int line)
        {
            return WriteColumn(this._DescripcionLarga, rank, line, 8);
        }

        #endregion

        #region Escritura Columnas
        /// <summary>
        /// The column writers use these indexes: code 0, script 1, reference 2, block count 3,
        /// height 5, pricing 6, family 7 and long description 8. Numbers are stored with ToString.
        /// </summary>
        public bool WriteCode(string code, int rank, int line)
        {
            return this.WriteColumn(code, rank, line, 0);
        }
        public bool WriteScript(string script, int rank, int line)
        {
            return this.WriteColumn(script, rank, line, 1);
        }
        public bool WriteReference(string reference, int rank, int line)
        {
            return this.WriteColumn(reference, rank, line, 2);
        }
        public bool WriteNBloqs(int nBlocks, int rank, int line)
        {
            return this.WriteColumn(nBlocks.ToString(), rank, line, 3);
        }
        public bool WriteAlturaInstal(int alturaInstal, int rank, int line)
        {
            return this.WriteColumn(alturaInstal.ToString(), rank, line, 5);
        }
        public bool WriteTarifacion(string tarifacion, int rank, int line)
        {
            return this.WriteColumn(tarifacion, rank, line, 6);
        }
        public bool WriteFamilia(string familia, int rank, int line)
        {
            return this.WriteColumn(familia, rank, line, 7);
        }
        public bool WriteLongDescription(string longDesc, int rank, int line)
        {
            return this.WriteColumn(longDesc, rank, line, 8);
        }

        /// <summary>
        /// Añade un articulo a la lista de articulos del bloque, si <see cref="_Articulos"/> no es nula(inicializada)
        /// </summary>
        /// <param name="referencia"></param>
        /// <param name="sentido"></param>
        /// <param name="ancho"></param>
        /// <param name="profundidad"></param>
        /// <param name="altura"></param>
        /// <param name="rank"></param>
        /// <param name="linea"></param>
        public void AddWriteArticulo(string referencia, string sentido, int ancho, int profundidad, int altura, int rank, int linea)
        {
            // The new article is appended and then written over the existing line at (rank,
            // linea), with no insert.
            if (_Articulos != null)
            {
                AddArticulo(referencia, sentido, ancho, profundidad, altura);
                _Articulos.Last<Articulo>().Write(rank, linea, false);
            }
        }

        /// <summary>
        /// Añade un articulo a la lista de articulos del bloque, si <see cref="_Articulos"/> no es nula(inicializada)
        /// </summary>
        /// <param name="referencia"></param>
        /// <param name="sentido"></param>
        /// <param name="ancho"></param>
        /// <param name="profundidad"></param>
        /// <param name="altura"></param>
        public void AddArticulo(string referencia, string sentido, int ancho, int profundidad, int altura)
        {
            if (_Articulos != null)
                _Articulos.Add(referencia, sentido, ancho, profundidad, altura);
        }

        /// <summary>
        /// Returns null when there is no article table. An empty table makes LINQ Last throw
        /// InvalidOperationException.
        /// </summary>
        public Articulo LastArticulo()
        {
            return _Articulos == null ? null : _Articulos.Last<Articulo>();
        }


        #endregion

        /// <summary>
        /// Devuelve una copia del bloque con los datos de la cabecera(code, reference...)
        /// junto con sus articulos y sus precios
        /// </summary>
        /// <returns></returns>
        public Bloque Clonar()
        {
            // The new block gets fresh article and price tables from the constructor, and this
            // block's items are then added to them.
            Bloque bloqueCopia = new Bloque(this.Parent);
            bloqueCopia.AlturaInstal = this.AlturaInstal;
            bloqueCopia._Articulos.AddRange(this._Articulos);
            bloqueCopia.Codigo = this.Codigo;
            bloqueCopia.Descripcion = this.Descripcion;
            bloqueCopia.DescripcionCorta = this.DescripcionCorta;
            bloqueCopia.Familia = this.Familia;
            bloqueCopia.NBloques = this.NBloques;
            bloqueCopia._Precios.AddRange(this._Precios);
            bloqueCopia.Script = this.Script;
            bloqueCopia.TipoInstalacionInt = this.TipoInstalacionInt;
            // The installation type text and the pricing value are copied through the fields
            // because they have no setters. Rank, Line and RankArticulos are not copied.
            bloqueCopia._TipoInstalacion = this._TipoInstalacion;
            bloqueCopia._Tarificacion = this._Tarificacion;
            bloqueCopia.Parent = this.Parent;
            return bloqueCopia;
        }
        #endregion

    }

}
