/*
 * Wraps one table of a KD.SDK Catalog. The item keeps the table id, the catalog object, and the
 * file and key used to load it, and turns rank/line/column coordinates into catalog calls. Reads
 * return text, integers, doubles or flags, with parse failures mapped to 0. Writes fall back to
 * inserting a line when a plain set fails, and lookups reload the catalog first through
 * ResetTabla. The stored Rank and Line act as a default position that WriteColumn and DeleteLine
 * fall back on when given negative coordinates, so they must hold a real position before such
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class MobiScriptTableItem:ICloneable
    {
        //      @c;  @n;  ##
        public const string SECCION_EXPORT = ("@c;@n;##");

        //---------------------------------------------
        //Block de Articulos - Seccion de Articulos
        //      0    1    2     3       4  5   6    7  8    9 10 11 12 13 14  
        //      c    d    de    @r      s  i   ht   d  tm   g im lg ls fo wr
        //sep:@c;@n;@de;@r;@s##
        public const string BLOCK_EXPORT = ("@c;@n;@de;@r;@s##");

        //Articulos:
        //      0    1    2     3       4 5
        //      n    w     d  h    ht    ##
        //Sep: @n;@w;@d;@h;@ht##
        public const string ARTICLE_EXPORT = ("@n;@w;@d;@h;@ht##");

        KD.SDK.CatalogEnum.TableId _IdTabla;
        KD.SDK.Catalog _Catalog;
        string _FicheroCatalogo;
        /// <summary>
        /// Default position, used by WriteColumn when rank and line are both negative and by the
        /// parameterless DeleteLine. Both start at 0.
        /// </summary>
        int _Rank;
        int _Line;

        string _ClaveCatalogo = "";
        
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="tabla">Tabla del catalogo que representa</param>
        /// <param name="catalog">Referencia al catalogo de Kalos Design</param>
        /// <param name="ficheroCatalogo">Fichero del catalogo a usar</param>
        /// <param name="claveCatalogo">Clave del catalogo a usar</param>
        public MobiScriptTableItem(KD.SDK.CatalogEnum.TableId tabla, Catalog catalog,
             string ficheroCatalogo, string claveCatalogo)
        {
            this._IdTabla = tabla;
            this._FicheroCatalogo = ficheroCatalogo;
            this._ClaveCatalogo = claveCatalogo;
            this._Catalog = catalog;
        }
        public KD.SDK.CatalogEnum.TableId IdTabla
        {
            get { return _IdTabla; }
            set { _IdTabla = value; }
        }
        public KD.SDK.Catalog CurrentCatalog
        {
            get { return _Catalog; }
        }
        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        public int Line
        {
            get { return _Line; }
            set { _Line = value; }
        }

        public int ReadLineRankByName(string name, int rank = -1)
        {
            return LineRank(name, rank, 0);
        }
        public int ReadLineRankByCode(string code, int rank = -1)
        {
            return LineRank(code, rank, 0, false);
        }

        public string ReadColumnString(int rank, int line, int column)
        {
            return this.ReadColumn(rank, line, column).ToString();
        }
        /// <summary>
        /// Parse failures, including empty cells, yield 0, so a stored 0 and an unreadable cell
        /// look the same to callers.
        /// </summary>
        public int ReadColumnInt(int rank, int line, int column)
        {
            object data = this.ReadColumn(rank, line, column);
            int valor = 0;
            int.TryParse(data.ToString(), out valor);
            return valor;
        }
        public double ReadColumnDouble(int rank, int line, int column)
        {
            object data = this.ReadColumn(rank, line, column);            
            double valor = 0;
            double.TryParse(data.ToString(), out valor);
            return valor;
        }
        /// <summary>
        /// Only the integer 1 counts as true. "2", "true" and "1.5" all give false, because the
        /// last two fail to parse and become 0.
        /// </summary>
        public bool ReadColumnBool(int rank, int line, int column)
        {
            int r = this.ReadColumnInt(rank, line, column);
            return r == 1;
        }

        /// <summary>
        /// A negative line replaces rank with the table's active line rank, while the negative line
        /// itself is still passed on, as with Read's default line -2.
        /// </summary>
        public object ReadColumn(int rank, int line, int column)
        {
            if (line < 0)
                rank = _Catalog.TableGetActiveLineRank(this._IdTabla);
            return this._Catalog.TableGetLineInfo(this._IdTabla, rank, line, column);

        }
        /// <summary>
        /// Loads or reloads the catalog when needed, then asks it by name or by code and passes the
        /// returned rank straight back.
        /// </summary>
        public int LineRank(string value, int rank, int line, bool byName = true, bool backScan = false)
        {
            ResetTabla(_FicheroCatalogo, _ClaveCatalogo, CatalogEnum.TableId.NoSuchTable);
            return byName ?
                _Catalog.TableGetLineRankFromName(this._IdTabla, rank, line, value, backScan) :
                _Catalog.TableGetLineRankFromCode(this._IdTabla, rank, line, value, backScan);
        }
        public int LineRank(string value, int rank, int line, ref int outLine, bool byName = true, bool backScan = false)
        {
            ResetTabla(_FicheroCatalogo, _ClaveCatalogo, CatalogEnum.TableId.NoSuchTable);
            int xCol = -1;
            int sCol = -1;
            int sRank = -2;
            outLine = -1;
            int r = byName ?
                _Catalog.TableGetLineRankFromName(_IdTabla, rank, line, value, backScan) :
                _Catalog.TableGetLineRankFromCode(_IdTabla, rank, line, value, backScan);            
            // When the catalog lookup fails, this overload scans every line counted at rank -1 and
            // compares one column exactly with value. It reads sCol for name searches and xCol for
            // code searches, at rank sRank (-2, or 0 for the texture table). Example: ClusterTable
            // searched by code scans column 0, and by name column 1. The first match goes to
            // outLine, while the return value stays the negative lookup result.
            if (r < 0)
            {
                switch (IdTabla)
                {
                    case CatalogEnum.TableId.TechnicalTable:
                        sCol = 0;
                        break;
                    case CatalogEnum.TableId.TablaCaptura:
                        break;
                    case CatalogEnum.TableId.ClusterTable:
                        xCol = 0;
                        sCol = 1;
                        break;
                    case CatalogEnum.TableId.ArticleTable:
                        break;
                    case CatalogEnum.TableId.TipoAcabadoTable:
                        break;
                    case CatalogEnum.TableId.RelationRefArtTable:
                        xCol = 0;
                        sCol = 2;
                        break;
                    case CatalogEnum.TableId.RelationRefClTable:
                        xCol = 2;
                        sCol = 3;
                        break;
                    case CatalogEnum.TableId.ModelosCatalogoTable:
                        break;
                    case CatalogEnum.TableId.ArtDescriptionTable:
                        break;
                    case CatalogEnum.TableId.EnterpriseTable:
                        sCol = 0;
                        break;
                    case CatalogEnum.TableId.ArtClassificationTable:
                        sCol = 0;
                        break;
                    case CatalogEnum.TableId.TextureTable:
                        xCol = 0;
                        sCol = 2;
                        sRank = 0;
                        break;
                    default:
                        break;
                }
                int count = this._Catalog.TableGetLinesNb(this.IdTabla, -1);
                for (int a = 0; a < count; a++)
                {
                    // as string gives null for cells that are not text, so those cells match only
                    // a null value.
                    string res = this._Catalog.TableGetLineInfo(this.IdTabla, sRank, a, byName ? sCol : xCol) as string;
                    if (res == value)
                    {
                        outLine = a;
                        break;
                    }
                }
            }
            return r;
        }

        public int InsertLine(int rank, int line)
        {
            return this.InsertLines(rank, line, 1);
        }
        public int InsertLines(int rank, int line, int nLines = 1)
        {
            int maxLineRank = this._Catalog.TableGetLinesNb(this._IdTabla, rank);
            int outLine = -1;
            if (line >= maxLineRank
                || (line < 0 && rank > -1))
            {
                outLine = this._Catalog.TableAddLines(this._IdTabla, rank, nLines);
                line = outLine;
            }
            else
                outLine  = this._Catalog.TableInsertLines(this._IdTabla, rank, line, nLines);
            return outLine;
        }

        public int DeleteLineByCode(string code, bool backScan = false)
        {
            int lineRank = this._Catalog.TableGetLineRankFromCode(this._IdTabla, -1, 0, code, backScan);
            int clRank = this._Catalog.TableGetClusterRankFromLineRank(this._IdTabla, lineRank);
            Rank = clRank;
            return this.DeleteLine(lineRank);
        }
        /// <summary>
        /// Works as DeleteLineByCode, but looks the line up by name.
        /// </summary>
        public int DeleteLineByReference(string reference, bool backScan = false)
        {
            int lineRank = _Catalog.TableGetLineRankFromName(_IdTabla, -1, 0, reference, backScan);
            int clRank = this._Catalog.TableGetClusterRankFromLineRank(this._IdTabla, lineRank);
            Rank = clRank;
            return this.DeleteLine(lineRank);
        }
        public int DeleteLine()
        {
            return this.DeleteLine(Rank, Line);
        }
        public int DeleteLine(int line)
        {
            return this.DeleteLine(0, line);
        }
        public int DeleteLine(int rank, int line)
        {
            int outLine = -1;

            bool lineRank = (line >= 0 && rank < 0);
            if (lineRank)
            {
                outLine = DeleteLine(line > 0 ? line : Line);
            }
            else if(!lineRank && rank < 0 && (Rank >= 0 || Line >= 0))
            {
                outLine = DeleteLine();
            }
            else
            {
                outLine = this.DeleteLines(rank, line, 1);
            }
            return outLine;
        }

        public int DeleteLines(int rank, int line, int nLines = 1)
        {
             if (_IdTabla == CatalogEnum.TableId.RelationRefArtTable ||
                 _IdTabla == CatalogEnum.TableId.ClusterTable)
             {
                 if (rank > 0 && line <= 0)
                 {
                     line = rank;
                     rank = -1;
                 }
             }
             return this._Catalog.TableDeleteLines(this._IdTabla, rank, line, nLines);
        }

        /// <summary>
        /// Escribe valor tipo booleano
        /// </summary>
        /// <param name="value">Valor</param>
        /// <param name="rank">Indice de la tabla</param>
        /// <param name="line">Indice de la linea</param>
        /// <param name="column">Indice de la columna</param>
        /// <returns></returns>
        protected bool WriteColumnBool(int value, int rank, int line, int column)
        {
            // Negative values are written as "0" and others as their decimal text, so 2 stays "2"
            // rather than becoming 1.
            if (value < 0)
                return this.WriteColumn("0", rank, line, column);
            return this.WriteColumn(value.ToString(), rank, line, column);
        }
        protected bool WriteColumnBool(bool value, int rank, int line, int column)
        {
            return this.WriteColumnInt(value ? 1 : 0, rank, line, column);
        }
        protected bool WriteColumnDouble(double value, int rank, int line, int column)
        {
            return this.WriteColumn(value.ToString(), rank, line, column);
        }
        protected bool WriteColumnInt(int value, int rank, int line, int column)
        {
            return this.WriteColumn(value.ToString(), rank, line, column);
        }
        protected bool WriteColumn(string value, int rank, int line, int column, bool insert = false, bool esLlamada3d = false)
        {
            // When rank and line are both negative, the stored position is used.
            if(rank < 0 && line < 0)
            {
                rank = Rank;
                line = Line;
            }
            bool r = true;
            // The first set is skipped only when insert is true. Otherwise a failed set leads to
            // inserting one line, and the set is repeated below. For the material table, columns
            // 1, 3, 8, 12 and 13 get no insertion, and the result rests on the second set alone.
            if (insert || !CurrentCatalog.TableSetLineInfo(_IdTabla, rank, line, column, value))
            {
                bool noInserta = _IdTabla == CatalogEnum.TableId.MaterialTable && 
                    (column == 1 || column == 3 || column == 8 
                    || column == 12 || column==13);

                if (!noInserta)
                {
                    // rank is clamped to the last index of the line count at rank -1 before
                    // inserting. With 8 lines, rank 10 becomes 7, and the clamped rank is also
                    // used for the second set.
                    int maxlines = CurrentCatalog.TableGetLinesNb(IdTabla, -1);
                    if (rank >= maxlines)
                        rank = maxlines - 1;
                    r = this.InsertLines(rank, line, 1)>0;
                }
                else
                    r = false;
            }
            // A successful first set is followed by this second set as well. The result is true
            // when either this set or the earlier step succeeded.
            return CurrentCatalog == null ? false:
                ((this.CurrentCatalog.TableSetLineInfo(this._IdTabla, rank, line, column, value)) | r);
        }
        /// <summary>
        /// Makes a single set with the given coordinates: there is no stored-position fallback and
        /// no insertion, and the set's result is returned as is.
        /// </summary>
        public bool WriteColumnWithOutError(string value, int rank, int line, int column, bool insert = false, bool esLlamada3d = false)
        {
            return this.CurrentCatalog.TableSetLineInfo(this._IdTabla, rank, line, column, value);
        }
        public string ReadLineStr(int rank, int line)
        {
            return this._Catalog.TableGetLine(this._IdTabla, rank, line);
        }
        /// <summary>
        /// Splits the raw line on tabs. An empty or null line gives null, not an empty list.
        /// </summary>
        public List<string> ReadLine(int rank, int line)
        {
            List<string> lineData = null;
            string lineStr = this.ReadLineStr(rank, line);
            if(!string.IsNullOrEmpty(lineStr))
            {
                lineData = lineStr.Split('\t').ToList();
            }
            return lineData;
        }
        /// <summary>
        /// Graba el catálogo
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            return this._Catalog.FileSave(this._FicheroCatalogo);
        }

        /// <summary>
        /// Copies the table id, catalog, file, key, Rank and Line. The copy is always a plain
        /// MobiScriptTableItem, so fields of a subclass are not carried over.
        /// </summary>
        public object Clone()
        {
            MobiScriptTableItem cloned =new MobiScriptTableItem(this._IdTabla, this._Catalog, _FicheroCatalogo, _ClaveCatalogo);
            cloned._Line = this._Line;
            cloned._Rank = this._Rank;
            return cloned;
        }
        /// <summary>
        /// NoSuchTable stands for this item's own table. The file is loaded when the catalog has
        /// nothing loaded, or reloaded when the table shows no lines at rank -1; otherwise the
        /// catalog is left as it is.
        /// </summary>
        public void ResetTabla(string ficheroCatalogo, string claveCatalogo, CatalogEnum.TableId idTabla = CatalogEnum.TableId.NoSuchTable)
        {
            if(idTabla == CatalogEnum.TableId.NoSuchTable)
                idTabla = this._IdTabla;
            if (!this._Catalog.IsLoaded())
            {
                this._Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
            }
            else
            {
                int countEnterprise = this._Catalog.TableGetLinesNb(idTabla, -1);
                if (countEnterprise <= 0)
                {
                    this._Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
                }
            }
        }
        /// <summary>
        /// A one-character delimiter splits on that char, and a longer one splits on the whole
        /// string. Empty entries are kept either way: "a;;b" gives three parts.
        /// </summary>
        public static string[] SplitForDataList(string data, string delimiter = ";")
        {
            if (delimiter.Length == 1)
                return data.Split(delimiter[0]);
            return data.Split(new string[]{delimiter}, StringSplitOptions.None );

        }
    }
}
