using KD.SDK;
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeRo;
using System.Windows.Forms;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// helper para acceder a datos de un Articulo
    /// </summary>

    public class Articulo : MobiScriptTableItem
    {
        /// <summary>
        /// One row of the article table of a catalog. Columns are 0 Referencia, 1 Sentido, 2 Ancho,
        /// 3 Profundidad, 4 Altura, 5 Codigo, 7 CodigoDrameTra and 8 Peso.
        /// </summary>
        TablaArticulos _Parent;

        string _Referencia;
        string _Sentido;
        int _Ancho;
        int _Profundidad;
        int _Altura;
        string _Codigo;
        string _CodigoDrameTra;
        string _Peso;
        string _Precio;
        string _Referencias;
        List<string> _ReferenciasList;
        string _Precios;
        List<string> _PreciosList;
        string _Descripcion;
        string _DescripcionCorta;
        PrecioTableItem _PrecioItem;
        ArticuloPrecioHelper _ArticuloPrecio;

        public TablaArticulos TablaArticulosPadre { get { return _Parent; } set { _Parent = value; } }
        public Bloque BloquePadre
        {
            get
            {
                Bloque bloque = null;
                if (_Parent != null)
                {
                    bloque = _Parent.BloquePadre;
                }
                return bloque;
            }
            set { if (_Parent != null) _Parent.BloquePadre = value; }
        }

        /// <summary>
        /// Needs a parent. Every use of the catalog goes through _Parent.
        /// </summary>
        Catalog _CurrentCatalog { get { return _Parent.CurrentCatalog; } }
        public Appli CurrentAppli { get { if (TablaArticulosPadre != null) { return TablaArticulosPadre.CurrentAppli; } else return null; } }
        /// <summary>
        /// Referencia del articulo
        /// </summary>
        public string Referencia { get { return _Referencia; } set { _Referencia = value; } }
        /// <summary>
        /// Apertura que posee (I,D,PL...)
        /// </summary>
        public string Sentido { get { return _Sentido; } set { _Sentido = value; } }
        /// <summary>
        /// Ancho. Numerico siempre
        /// </summary>
        public int Ancho { get { return _Ancho; } set { _Ancho = value; } }
        /// <summary>
        /// Profundidad. Numerico siempre
        /// </summary>
        public int Profundidad { get { return _Profundidad; } set { _Profundidad = value; } }
        /// <summary>
        /// Altura. Numerico siempre
        /// </summary>
        public int Altura { get { return _Altura; } set { _Altura = value; } }
        /// <summary>
        /// Codigo del Articulo para servicio tecnico y pedidos de material
        /// </summary>
        public string Codigo { get { return _Codigo; } set { _Codigo = value; } }
        /// <summary>
        /// CodigoDrameTra, referecia con la que DrameTra tarifica de forma internas y desconocida para los clientes.
        /// </summary>
        public string CodigoDrameTra { get { return _CodigoDrameTra; } set { _CodigoDrameTra = value; } }
        /// <summary>
        /// Peso del articulo.
        /// </summary>
        public string Peso { get { return _Peso; } set { _Peso = value; } }
        /// <summary>
        /// Serie de referencias de tiradores que se pueden emplazar en el articulo.
        /// Antes de asignar un precio para el articulo debe compararse con la lista de precios de tirador para comprobar si realmente existe en esta y por tanto tiene un precio asociado.
        /// </summary>
        public string Referencias
        {
            get { return _Referencias; }
            set
            {
                _Referencias = value;
                // The value is split on tabs at once, so it must not be null.
                _ReferenciasList = _Referencias.Split('\t').ToList();
            }
        }

        /// <summary>
        /// Serie de precios de tiradores que se pueden emplazar en el articulo.
        /// </summary>
        public string Precios
        {
            get { return _Precios; }
            set
            {
                _Precios = value;
                _PreciosList = _Precios.Split('\t').ToList();
            }
        }

        /// <summary>
        /// Ordenación de las referencias de tiradores en un objeto lista
        /// </summary>
        public List<string> ReferenciasList { get { return _ReferenciasList == null ? new List<string>() : _ReferenciasList; } }

        /// <summary>
        /// Ordenación de los precios de tiradores en un objeto lista
        /// </summary>
        public List<string> PreciosList { get { return _PreciosList == null ? new List<string>() : _PreciosList; } }

        /// <summary>
        /// Descripcion larga. Por defecto muestra la descripcion del BLoque Padre
        /// </summary>
        public string Descripcion { get { if (string.IsNullOrEmpty(_Descripcion)) if (TablaArticulosPadre != null) _Descripcion = TablaArticulosPadre.BloquePadre.Descripcion; return _Descripcion; } set { _Descripcion = value; } }
        /// <summary>
        /// Descripcion corta. Por defecto muestra la descripcion corta del Bloque Padre
        /// </summary>
        public string DescripcionCorta { get { if (string.IsNullOrEmpty(_DescripcionCorta)) if (TablaArticulosPadre != null) _DescripcionCorta = TablaArticulosPadre.BloquePadre.DescripcionCorta; return _DescripcionCorta; } set { _DescripcionCorta = value; } }
        /// <summary>
        /// Precio del articulo segun la referencia del mismo que se inicializa desde el Bloque padre.
        /// La inicialización que el Bloque hace de este objeto es fundamental y necesaria para el correcto funcionamiento del mismo.
        /// Se ha puesto readonly para evitar cambios y se desaconseja utilizar la propiedad "Precio" del articulo. En todo caso su uso puede ser adecuado si se realiza tras haber inicializado este objeto.
        /// </summary>
        public PrecioTableItem PrecioItem
        {
            get
            {
                // Looks up the block price by Referencia once. A null result is tried again on the
                // next read.
                if (_PrecioItem == null)
                {
                    if (BloquePadre != null)
                    {
                        _PrecioItem = BloquePadre.Precios.Where(x => x.Referencia == _Referencia).FirstOrDefault();
                    }
                }
                return _PrecioItem;
            }
            set { _PrecioItem = value; }
        }

        public ArticuloPrecioHelper ArticuloPrecio
        {
            get
            {
                if(_ArticuloPrecio == null)
                {
                    _ArticuloPrecio = new ArticuloPrecioHelper(this, _CurrentCatalog);
                }
                return _ArticuloPrecio;
            }
        }

        /// <summary>
        /// Constructor vacio que permite inicializar luego a demanda
        /// </summary>
        public Articulo(TablaArticulos parent, string referencia = null, string sentido = null, int rank = -1, int line = -2)
            : base(CatalogEnum.TableId.Articulo, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            if (referencia != null) Referencia = referencia;
            if (sentido != null) Sentido = sentido;
            if (rank > 0 && line < 0) { line = rank; rank = -1; }
            // The table row is read only for a positive line and no referencia. A given referencia
            // wins over table data.
            if (line > 0 && string.IsNullOrEmpty(referencia))
            {
                Read(rank, line);
            }
            // Joins the parent only with both Referencia and Sentido set. A second article with
            // the same pair is not added.
            if (Referencia != null && Sentido != null) //Los datos tiene que tener información dentro para que metan la row en la lista
            {
                if (!_Parent.Where(x => x.Referencia == Referencia && x.Sentido == Sentido).Any())
                    _Parent.Add(this);
            }
        }

        /// <summary>
        /// Constructor relleno
        /// </summary>
        /// <param name="referencia"></param>
        /// <param name="sentido"></param>
        /// <param name="ancho"></param>
        /// <param name="profundidad"></param>
        /// <param name="altura"></param>
        /// <param name="parent"></param>
        /// <param name="codigo"></param>
        /// <param name="codigoDrameTra"></param>
        /// <param name="peso"></param>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        public Articulo(string referencia, string sentido, int ancho, int profundidad, int altura, string codigo, string codigoDrameTra, string peso, TablaArticulos parent, int rank = -1, int line = -2)
            : base(CatalogEnum.TableId.Articulo, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            // Fields are set directly, so the property setters do not run here.
            _Referencia = referencia; _Sentido = sentido; _Ancho = ancho; _Profundidad = profundidad; _Altura = altura;
            _Codigo = codigo; _CodigoDrameTra = codigoDrameTra; _Peso = peso;
            _Parent = parent;//es solo cuando se ha hecho una carga por loadByRank, por tanto en memoria.
            // Unlike the other constructor, this one swaps only for a line below -1, so an
            // explicit line of -1 keeps the rank.
            if (rank > 0 && line < -1) { line = rank; rank = -1; }
            if (line > 0 && string.IsNullOrEmpty(referencia))
            {
                Read(rank, line);
            }
            if (Referencia != null && Sentido != null) //Los datos tiene que tener información dentro para que metan la row en la lista
            {
                if (!_Parent.Where(x => x.Referencia == Referencia && x.Sentido == Sentido).Any())
                    _Parent.Add(this);
            }
        }

        /// <summary>
        /// Carga los datos del articulo desde una fuente especifica que suministra el script.
        /// Esto se ha provocado por que los scripts a veces suelen exigir referencias muy tontas, por ejemplo para armario de linea no nos sirve una referencia distinta al anverso, asi que hay que contemplar lecturas en la tabla de articulos con distintas referencias,
        /// </summary>
        /// <param name="referencia"></param>
        /// <param name="loadCatalog"></param>
        public void ReadByName(string referencia, bool loadCatalog = true)
        {
            if (loadCatalog)
                ReadByNameCatalog(referencia);
            else
                ReadByNameList(referencia);
        }

        /// <summary>
        /// Finds the line by reference and reads it with rank -1.
        /// </summary>
        private void ReadByNameCatalog(string referencia)
        {
            int line = LineRank(referencia, -1, 0, true);
            Read(-1, line);
        }

        private void ReadByNameList(string referencia)
        {
            if (_Parent != null)
            {
                if (_Parent.CurrentAppli != null)
                {
                    string articles = _Parent.CurrentAppli.CatalogGetArticlesList(_Parent.FicheroCatalogo, -1, true, ARTICLE_EXPORT);
                    string[] artxml = SplitForDataList(articles, "##");
                    string artsText = Seccion.Search(_Parent.CurrentAppli, _Parent.FicheroCatalogo, Seccion.TYPE_SEARCH_ARTICLE, referencia);
                    // Fields are expected as reference;width;depth;height;opening. A number that
                    // does not parse becomes 0.
                    if (!string.IsNullOrEmpty(artsText))
                    {
                        string[] descArt = SplitForDataList(artsText, ";");
                        this.Referencia = descArt[0];
                        int value;
                        int.TryParse(descArt[1], out value);
                        this.Ancho = value;
                        int.TryParse(descArt[2], out value);
                        this.Profundidad = value;
                        int.TryParse(descArt[3], out value);
                        this.Altura = value;
                        this.Sentido = descArt[4];
                    }
                }
            }
        }

        /// <summary>
        /// lee todos los datos de un articulo en la tabla correspondiente del catalogo.
        /// y establece la referencia del PrecioItem
        /// </summary>
        /// <param name="rank">la ordenacion de la fila en el conjunto de tablas</param>
        /// <param name="line">la linea de dentro de la table</param>
        public void Read(int rank = -1, int line = -2, bool loadPrices = false)
        {
            // Overwrites every field from the row. With loadPrices, BloquePadre must exist.
            _Referencia = ReadReferencia(rank, line);
            _Sentido = ReadSentido(rank, line);
            _Ancho = ReadAncho(rank, line);
            _Profundidad = ReadProfundidad(rank, line);
            _Altura = ReadAltura(rank, line);
            _Codigo = ReadCodigo(rank, line);
            _CodigoDrameTra = ReadCodigoDrameTra(rank, line);
            _Peso = ReadPeso(rank, line);
            if (loadPrices)
            {
                // The Acc and Precio tables are read at the same rank and line as the article.
                Referencias = _CurrentCatalog.TableGetLine(CatalogEnum.TableId.Acc, rank, line); //REFERENCIAS ACC
                Precios = _CurrentCatalog.TableGetLine(CatalogEnum.TableId.Precio, rank, line); //PRECIOS
                _PrecioItem = BloquePadre.Precios.Where(x => x.Referencia == _Referencia).FirstOrDefault();
                // The price helper is rebuilt only when a price was found. Otherwise the earlier
                // one is kept or created later on demand.
                if (_PrecioItem != null) _ArticuloPrecio = new ArticuloPrecioHelper(this, _CurrentCatalog);
            }
        }

        /// <summary>
        /// Uses the prices already loaded in the block when there are any. Otherwise reads a new
        /// price at the given position for a positive rank, or at the line found by Referencia.
        /// </summary>
        public void ReadPrice(int rank = -1, int line = -2)
        {
            if (BloquePadre.Precios.Any())
                _PrecioItem = BloquePadre.Precios.Where(x => x.Referencia == _Referencia).FirstOrDefault();
            else
                if (rank > 0)
            {
                _PrecioItem = new PrecioTableItem(BloquePadre.Precios);
                _PrecioItem.Read(rank, line, true);
            }
            else
            {
                _PrecioItem = new PrecioTableItem(BloquePadre.Precios);
                line = _CurrentCatalog.TableGetLineRankFromName(CatalogEnum.TableId.Precio, -1, 0, _Referencia);
                _PrecioItem.Read(-1, line, true);
            }

        }
        #region Read Agrupados
        /// <summary>
        /// Devuelve un valor de tipo string con la referencia del articulo.
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public string ReadReferencia(int rank, int line) { return ReadColumnString(rank, line, 0); }
        /// <summary>
        /// Devuelve un valor de tipo string de la apertura del articulo.
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public string ReadSentido(int rank, int line) { return ReadColumnString(rank, line, 1); }
        /// <summary>
        /// Devuelve un valor de tipo int representando el ancho del articulo
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public int ReadAncho(int rank, int line) { return ReadColumnInt(rank, line, 2); }
        /// <summary>
        /// Devuelve un valor de tipo int representado la profundidad del articulo
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public int ReadProfundidad(int rank, int line) { return ReadColumnInt(rank, line, 3); }
        /// <summary>
        /// Devuelve un valor de tipo int con la altura del articulo
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public int ReadAltura(int rank, int line) { return ReadColumnInt(rank, line, 4); }
        /// <summary>
        /// Devuelve un valor de tipo string con el Codigo del Articulo para servicio técnico y pedidos de material
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public string ReadCodigo(int rank, int line) { return ReadColumnString(rank, line, 5); }
        /// <summary>
        /// Devuelve un valor de tipo string con la referecia interna de tarificación.
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public string ReadCodigoDrameTra(int rank, int line) { return ReadColumnString(rank, line, 7); }
        /// <summary>
        /// Devuelve un valor de tipo string con el información del Peso.
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        
        public string ReadPeso(int rank, int line) { return ReadColumnString(rank, line, 8); }
        #endregion ReadAgrupados

        #region Write Agrupados
        /// <summary>
        /// Escribe el valor del objeto en la tabla de articulos del catalogo.
        /// Establece atencion al campo PrecioItem con la información.
        /// </summary>
        /// <param name="rank">Orden de prioridad de la tabla</param>
        /// <param name="linea">Linea de la tabla que se pretende modificar</param>
        /// <returns>Devuelve un estado de escritura correcta o incorrecta</returns>
        public bool Write(int rank, int linea, bool writePrices = false)
        {
            // All six column writes run even after a failure. The result is false if any of them
            // failed.
            bool retVal = true;
            bool currentIsOK = true;

            // Writes columns 0 to 5 only.
            currentIsOK = WriteReferencia(rank, linea);
            retVal = !currentIsOK ? currentIsOK : retVal;

            currentIsOK = WriteApertura(rank, linea);
            retVal = !currentIsOK ? currentIsOK : retVal;

            currentIsOK = WriteAncho(rank, linea);
            retVal = !currentIsOK ? currentIsOK : retVal;

            currentIsOK = WriteProfundidad(rank, linea);
            retVal = !currentIsOK ? currentIsOK : retVal;

            currentIsOK = WriteAltura(rank, linea);
            retVal = !currentIsOK ? currentIsOK : retVal;


            currentIsOK = WriteCodigo(rank, linea);
            retVal = !currentIsOK ? currentIsOK : retVal;

            // Reading PrecioItem here may trigger its lookup by Referencia in the block.
            if (writePrices && PrecioItem != null)
                PrecioItem.WritePrecios("", rank, linea);

            return retVal;
        }

        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
        }

        public bool WriteApertura(int rank, int line)
        {
            return WriteApertura(_Sentido, rank, line);
        }

        public bool WriteCodigo(int rank, int line)
        {
            return WriteCodigo(_Codigo, rank, line);
        }

        public bool WriteAncho(int rank, int line)
        {
            return WriteAncho(_Ancho, rank, line);
        }

        public bool WriteProfundidad(int rank, int line)
        {
            return WriteProfundidad(_Profundidad, rank, line);
        }

        public bool WriteAltura(int rank, int line)
        {
            return WriteAltura(_Altura, rank, line);
        }
        #endregion WriteAgrupados

        #region Write Unitarios
        /// <summary>
        /// Escribe una cadena de texto en formato string con la referencia del articulo.
        /// </summary>
        /// <param name="referencia">Cadena con la referencia</param>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns>El éxito o no de la escritura</returns>
        public bool WriteReferencia(string referencia, int rank, int line)
        {
            return WriteColumn(referencia, rank, line, 0, false);
        }

        /// <summary>
        /// Escribe una cadena de texto en formato string con la codigo Servicio Técnico.
        /// </summary>
        /// <param name="referencia">Cadena con la referencia</param>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns>El éxito o no de la escritura</returns>
        public bool WriteCodigo(string referencia, int rank, int line)
        {
            return WriteColumn(referencia, rank, line, 5, false);
        }

        /// <summary>
        /// Escribe una cadena de texto en formato string el tipo de apertura del articulo.
        /// </summary>
        /// <param name="apertura">Cadena con la apertura del articulo</param>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns>El éxito o no de la escritura</returns>
        public bool WriteApertura(string apertura, int rank, int line)
        {
            return WriteColumn(apertura, rank, line, 1, false);
        }

        /// <summary>
        /// Escribe una cadena de texto en formato int con el ancho del articulo.
        /// </summary>
        /// <param name="ancho">Cadena con el ancho del articulo</param>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns>El éxito o no de la escritura</returns>
        public bool WriteAncho(int ancho, int rank, int line)
        {
            return WriteColumn(ancho.ToString(), rank, line, 2, false);
        }

        /// <summary>
        /// Escribe una cadena de texto en formato int con la profundidad del articulo.
        /// </summary>
        /// <param name="prof">Cadena con la profundidad del articulo</param>
        /// <returns>El éxito o no de la escritura</returns>
        public bool WriteProfundidad(int prof, int rank, int line)
        {
            return WriteColumn(prof.ToString(), rank, line, 3, false);
        }

        /// <summary>
        /// Escribe una cadena de texto en formato int con la altura del articulo.
        /// </summary>
        /// <param name="altura">Cadena con la altura del articulo</param>
        /// <returns>El éxito o no de la escritura</returns>
        public bool WriteAltura(int altura, int rank, int line)
        {
            return WriteColumn(altura.ToString(), rank, line, 4, false);
        }
        #endregion WriteUnitarios

        
    }
}
