/*
 * Maps one line of the catalog's article table to typed fields and back. Read fills every field
 * from fixed column indices through the base column readers, and Write sends most of them back to
 * the same indices, so a column number changed on one side must be changed on the other.
 * WriteByReferencia and WriteByCodigo first look up the target line by value and insert a new line
 * when the lookup does not match. WriteByCodigo also leaves the line rank it settled on in the
 * parent table's Rank. The parent table given to either constructor supplies the catalog, file and
 * key.
 */
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Representa un articulo en la tabla de articulos
    /// </summary>
    public class FamiliaAcabado:MobiScriptTableItem
    {
        /// <summary>
        /// Parent table: it supplies the catalog, file and key to the base, and its Rank receives
        /// the line rank chosen by WriteByCodigo.
        /// </summary>
        TablaFamiliaAcabados _Parent;

        /// <summary>
        /// Saca una linea de la tabla de articulos
        /// </summary>
        /// <param name="parent">Tabla de Acabados</param>
        public FamiliaAcabado(TablaFamiliaAcabados parent)
            : base(CatalogEnum.TableId.ArticleTable, parent.CurrentCatalog, parent.FicheroCatalogo, 
            parent.ClaveCatalogo)
        {
            // -1 marks the three TipoAcabado values as unset, so Write skips their columns until
            // Read or a setter stores a value of 0 or more. Tarifacion also starts at -1, but
            // Write sends it regardless, so an item that was never read writes "-1" to column 14.
            _Tarifacion = -1;
            _TipoAcabado1 = -1;
            _TipoAcabado2 = -1;
            _TipoAcabado3 = -1;
            _Parent = parent;
        }

        /// <summary>
        /// Constructor con datos; solo se guarda la tabla padre
        /// </summary>
        /// <param name="familia">Familia </param>
        /// <param name="referencia">Referencia </param>
        /// <param name="num">Num</param>
        /// <param name="seleccion">Selección</param>
        /// <param name="enlazadas">Enlazadas </param>
        /// <param name="codAcabadoAddRef">codigo de acabado referencia</param>
        /// <param name="nb">numero de acabados</param>
        /// <param name="parent">Tabla de Acabados</param>
        public FamiliaAcabado(string familia, string referencia, string num,
            string seleccion, string enlazadas, string codAcabadoAddRef,
            int nb, TablaFamiliaAcabados parent)
            : base(CatalogEnum.TableId.ArticleTable, parent.CurrentCatalog, parent.FicheroCatalogo,
            parent.ClaveCatalogo)
        {
            _Tarifacion = -1;
            _TipoAcabado1 = -1;
            _TipoAcabado2 = -1;
            _TipoAcabado3 = -1;
            _Parent = parent;
        }
        string _Familia;
        string _Codigo;
        string _Cod;
        string _Referencia;
        string _Colorido1;
        string _Colorido2;
        int _Tarifacion;
        int _Precio;
        int _PrecioArticulo;

        int _Hilo;
        /// <summary>
        /// A negative value in any of these three is the "not set" marker that Write tests.
        /// </summary>
        int _TipoAcabado1;
        int _TipoAcabado2;
        int _TipoAcabado3;

        public string Familia
        {
            get { return _Familia; }
            set { _Familia = value; }
        }
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        public string Cod
        {
            get { return _Cod; }
            set { _Cod = value; }
        }
        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }
        public string Colorido1
        {
            get { return _Colorido1; }
            set { _Colorido1 = value; }
        }
        public string Colorido2
        {
            get { return _Colorido2; }
            set { _Colorido2 = value; }
        }
        public int Tarifacion
        {
            get { return _Tarifacion; }
            set { _Tarifacion = value; }
        }
        public int Precio
        {
            get { return _Precio; }
            set { _Precio = value; }
        }
        public int PrecioArticulo
        {
            get { return _PrecioArticulo; }
            set { _PrecioArticulo = value; }
        }
        public int Hilo
        {
            get { return _Hilo; }
            set { _Hilo = value; }
        }
        public int TipoAcabado1
        {
            get { return _TipoAcabado1; }
            set { _TipoAcabado1 = value; }
        }
        public int TipoAcabado2
        {
            get { return _TipoAcabado2; }
            set { _TipoAcabado2 = value; }
        }
        public int TipoAcabado3
        {
            get { return _TipoAcabado3; }
            set { _TipoAcabado3 = value; }
        }
                
        /// <summary>
        /// Saca los datos de la cerámica
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        public void Read(int rank = -1, int line = -2)
        {
            // With the defaults rank -1 and line -2, every read goes through ReadColumn with a
            // negative line, which swaps rank for the table's active line rank. Empty or
            // non-numeric integer cells come back as 0, so after a Read the TipoAcabado values are
            // 0 rather than -1 and Write includes them.
            this._Familia = ReadFamilia(rank, line);
            this._Codigo = ReadCodigo(rank, line);
            // Cod is column 1 and Codigo is column 2. Familia (column 0) and Cod are read here,
            // but Write has no step that sends either back.
            this._Cod = ReadCod(rank, line);
            this._Referencia = ReadReferencia(rank, line);
            this._Colorido1 = ReadColorido1(rank, line);
            this._Colorido2 = ReadColorido2(rank, line);
            this._Tarifacion = ReadTarifacion(rank, line);
            this._Hilo = ReadHilo(rank, line);
            this._Precio = ReadPrecio(rank, line);
            this._PrecioArticulo = ReadPrecioArticulo(rank, line);
            this._TipoAcabado1 = ReadTipoAcabado1(rank, line);
            this._TipoAcabado2 = ReadTipoAcabado2(rank, line);
            this._TipoAcabado3 = ReadTipoAcabado3(rank, line);
        }
        public string ReadFamilia(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 0);
        }
        public string ReadCod(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 1);
        }
        public string ReadCodigo(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 2);
        }
        public string ReadReferencia(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 3);
        }
        public string ReadColorido1(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 4);
        }
        public string ReadColorido2(int rank, int line)
        {
            return this.ReadColumnString(rank, line, 5);
        }
        public int ReadTarifacion(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 14);
        }

        /// <summary>
        /// Column 12 is written back by Write. Precio (column 13) is only read; Write has no step
        /// for it.
        /// </summary>
        public int ReadPrecioArticulo(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 12);
        }
        public int ReadPrecio(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 13);
        }

        /// <summary>
        /// Column 19 changes only through an explicit WriteHilo call; Write leaves it untouched.
        /// </summary>
        public int ReadHilo(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 19);
        }
        public int ReadTipoAcabado1(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 20);
        }
        public int ReadTipoAcabado2(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 21);
        }
        public int ReadTipoAcabado3(int rank, int line)
        {
            return this.ReadColumnInt(rank, line, 22);
        }

        /// <summary>
        /// Escribe la linea localizandola por referencia
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns>True si se ha escrito, False si no</returns>
        public bool WriteByReferencia(int rank, int line)
        {
            //Localiza rank por referencia
            int r = LineRank(_Referencia, rank, line);
            if (r <= 0)
            {
                string existRef = ReadColumnString(rank, r, 3);
                if (existRef != _Referencia)
                    r = InsertLine(rank, line);
            }
            // Write targets line r in the given rank and returns false as soon as one of its
            // required columns fails.
            return Write(rank, r);
        }
        /// <summary>
        /// Escribe la linea localizandola por código
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns>True si se ha escrito, False si no</returns>
        public bool WriteByCodigo(int rank, int line)
        {
            //Localiza rank por código
            _Parent.Rank = LineRank(_Codigo, rank, line, false);
            // Follows the same flow as WriteByReferencia, but searches by code and compares column
            // 0. The chosen or newly inserted line rank is kept in _Parent.Rank, so the parent
            // sees which line was written.
            if (_Parent.Rank <= 0)
            {
                string existCode = ReadColumnString(rank, _Parent.Rank, 0);
                if (existCode != _Codigo)
                {
                    _Parent.Rank = InsertLine(rank, line);
                    line = _Parent.Rank;
                }
            }
            return this.Write(rank, _Parent.Rank);
        }
        public bool Write(int rank, int line)
        {
            bool r = false;
            // Colorido2 goes first, through the non-inserting writer, and its result is ignored. A
            // failure on column 5 therefore neither creates a line nor makes Write return false.
            this.WriteColorido2(rank, line);
            // && stops at the first failing column. For example, if WriteReferencia fails, columns
            // 4, 14 and 12 are not written at all.
            r = this.WriteCodigo(rank, line) &&
                this.WriteReferencia(rank, line) &&
                this.WriteColorido1(rank, line) &&
                this.WriteTarifacion(rank, line) &&
                this.WritePrecioArticulo(rank, line);
            // Each TipoAcabado column is written only when its value is 0 or more. When it is
            // written, its result can turn a true result false but never false into true. Example:
            // the chain is true, TipoAcabado1 = 2 fails, so Write returns false; TipoAcabado2 =
            // -1, so column 21 is skipped.
            if (this._TipoAcabado1 >= 0)
            {
                bool ta1 = WriteTipoAcabado1(rank, line);
                if (r) r &= ta1;
            }
            if (this._TipoAcabado2 >= 0)
            {
                bool ta2 = WriteTipoAcabado2(rank, line);
                if (r) r &= ta2;
            }
            if (this._TipoAcabado3 >= 0)
            {
                bool ta3 = WriteTipoAcabado3(rank, line);
                if (r) r &= ta3;
            }
            return r;
        }
        public bool WriteCodigo(int rank, int line)
        {
            return this.WriteCodigo(this._Codigo, rank, line);
        }
        public bool WriteReferencia(int rank, int line)
        {
            return this.WriteReferencia(this._Referencia, rank, line);
        }
        public bool WriteColorido1(int rank, int line)
        {
            return this.WriteColorido1(this._Colorido1, rank, line);
        }
        public bool WriteColorido2(int rank, int line)
        {
            return this.WriteColorido2(this._Colorido2, rank, line);
        }
        public bool WriteColorido1ByCodeTextura(int rank, int line, string codeTextura="")
        {
            if (!string.IsNullOrEmpty(codeTextura))
            {
                int r = this.CurrentCatalog.TableGetLineRankFromCode(CatalogEnum.TableId.TextureTable, -1, 0,
                    codeTextura, false);
                if (r >= 0)
                    _Colorido1 = r.ToString();
            }
            return this.WriteColorido1(rank, line);
        }
        /// <summary>
        /// Works as the Colorido1 version, but targets Colorido2 (column 5) and goes through the
        /// non-inserting writer.
        /// </summary>
        public bool WriteColorido2ByCodeTextura(int rank, int line, string codeTextura="")
        {
            if (!string.IsNullOrEmpty(codeTextura))
            {
                int r = this.CurrentCatalog.TableGetLineRankFromCode(CatalogEnum.TableId.TextureTable, -1, 0,
                    codeTextura, false);
                if (r >= 0)
                    _Colorido2 = r.ToString();
            }
            return this.WriteColorido2(rank, line);
        }
        public bool WriteTarifacion(int rank, int line)
        {
            return this.WriteTarifacion(this._Tarifacion, rank, line);
        }
        public bool WritePrecioArticulo(int rank, int line)
        {
            return this.WritePrecioArticulo(this._PrecioArticulo, rank, line);
        }

        public bool WriteHilo(int rank, int line)
        {
            return this.WriteHilo(this._Hilo, rank, line);
        }
        public bool WriteTipoAcabado1(int rank, int line)
        {
            return this.WriteTipoAcabado1(this.TipoAcabado1, rank, line);
        }
        public bool WriteTipoAcabado2(int rank, int line)
        {
            return this.WriteTipoAcabado2(this.TipoAcabado2, rank, line);
        }
        public bool WriteTipoAcabado3(int rank, int line)
        {
            return this.WriteTipoAcabado3(this.TipoAcabado3, rank, line);
        }

        /// <summary>
        /// The value overloads map each field to the same column index that Read uses. Only
        /// Colorido2 bypasses the writer that inserts a line on failure.
        /// </summary>
        public bool WriteCodigo(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 2);
        }
        public bool WriteReferencia(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 3);
        }
        public bool WriteColorido1(string value, int rank, int line)
        {
            return this.WriteColumn(value, rank, line, 4);
        }
        public bool WriteColorido2(string value, int rank, int line)
        {
            return this.WriteColumnWithOutError(value, rank, line, 5);
        }
        public bool WriteTarifacion(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 14);
        }
        public bool WritePrecioArticulo(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 12);
        }
        public bool WriteHilo(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 19);
        }
        public bool WriteTipoAcabado1(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 20);
        }
        public bool WriteTipoAcabado2(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 21);
        }
        public bool WriteTipoAcabado3(int value, int rank, int line)
        {
            return this.WriteColumnInt(value, rank, line, 22);
        }

        /// <summary>
        /// Hides the base protected writer to make it public, and stores line in Line first. If
        /// rank and line are both negative, the base then substitutes the stored Rank and this same
        /// line.
        /// </summary>
        public new bool WriteColumn(string value, int rank, int line, int column, bool insert = false, bool esLlamada3d = false)
        {
            Line = line;
            return base.WriteColumn(value, rank, line, column, insert, esLlamada3d);
        }
        /// <summary>
        /// The integer version also sets Line first. The base turns the value into text and hands
        /// it to the base WriteColumn, not to the public version above.
        /// </summary>
        public new bool WriteColumnInt(int value, int rank, int line, int column)
        {
            Line = line;
            return base.WriteColumnInt(value, rank, line, column);
        }
    }
}
