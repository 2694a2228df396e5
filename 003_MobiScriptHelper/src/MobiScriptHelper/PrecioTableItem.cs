/*
 * Maps one row of the catalog's bloc-prices table: column 0 is Referencia, 1 Sentido and 2 the
 * price, which is kept as a string. Read also captures the whole row, both as one string and as a
 * list of strings, into PreciosString and Precios. Writes go column by column through the base
 * WriteColumn, with Write chaining the three fixed columns. WritePrecios covers every column from
 * 2 to the end of the table and reads its values from Precios.
 */
using System.Collections.Generic;
using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class PrecioTableItem : MobiScriptTableItem
    {
        private string _Referencia;
        private string _Sentido;
        private string _Precio;
        private string _PreciosString;
        private List<string> _Precios;
        private TablaPrecios _Parent;

        public PrecioTableItem(TablaPrecios parent) : base(CatalogEnum.TableId.eTableBlocPrices, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
        }
        public PrecioTableItem(string referencia, string sentido, string precio, TablaPrecios parent) : base(CatalogEnum.TableId.eTableBlocPrices, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Referencia = referencia;
            _Precio = precio;
            _Sentido = sentido;
            // A null price is stored as "", so Precio is never null right after this constructor.
            if (_Precio == null)
                _Precio = "";
        }
        public string Referencia { get => _Referencia; set => _Referencia = value; }
        public string Sentido { get => _Sentido; set => _Sentido = value; }
        public string Precio { get => _Precio; set => _Precio = value; }
        /// <summary>
        /// The TryParse result is ignored, so text that fails to parse, such as "" or "abc", yields
        /// 0; the parse uses the current culture's number format.
        /// </summary>
        public double PrecioDbl
        {
            get
            {
                double precio;
                double.TryParse(_Precio, out precio);
                return precio;
            }
        }

        public string PreciosString { get => _PreciosString; set => _PreciosString = value; }
        public List<string> Precios { get => _Precios; set => _Precios = value; }

        public void ReadByName(string referencia)
        {
            int line = LineRank(referencia, -1, 0, true, false);
            Read(-1, line, false);
        }
        public void Read(int rank = -1, int line = -2, bool loadPrices = false)
        {
            _Referencia = ReadReferencia(rank, line);
            _Sentido = ReadSentido(rank, line);
            _Precio = ReadPrecio(rank, line);

            // Whole-row copies; these are the values that WritePrecios writes back.
            _PreciosString = ReadLineStr(rank, line);
            _Precios = ReadLine(rank, line);
        }

        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }
        public string ReadSentido(int rank, int line)
        {
            return ReadColumnString(rank, line, 1);
        }

        public string ReadPrecio(int rank, int line)
        {
            return ReadColumnString(rank, line, 2);
        }

        /// <summary>
        /// If LineRank returns 0 or less, column 0 of that line is compared with Referencia and a
        /// new line is inserted when they differ; the write then targets the chosen line.
        /// </summary>
        public bool WriteByReferencia(int rank, int line)
        {
            int ln = LineRank(_Referencia, rank, line, true, false);
            if (ln <= 0)
            {
                string referencia = ReadColumnString(rank, ln, 0);
                if (referencia != Referencia)
                    ln = InsertLine(rank, line);
            }
            return Write(rank, ln);
        }

        /// <summary>
        /// Stops at the first column write that fails, leaving earlier columns already written.
        /// </summary>
        public bool Write(int rank, int line)
        {
            return WriteReferencia(rank, line) &&
                    WriteSentido(rank, line) &&
                    WritePrecio(rank, line);
        }

        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
        }

        public bool WriteSentido(int rank, int line)
        {
            return WriteSentido(_Sentido, rank, line);
        }

        public bool WritePrecio(int rank, int line)
        {
            return WritePrecio(_Precio, rank, line);
        }

        public bool WriteReferencia(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 0, false, false);
        }

        public bool WriteSentido(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 1, false, false);
        }


        public bool WritePrecio(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 2, false, false);
        }

        /// <summary>
        /// Writes columns 2 up to the table's column count from _Precios, using "-1" for any null
        /// or empty entry; with 5 columns it writes 2, 3 and 4. _Precios must hold at least that
        /// many entries, or indexing throws. It returns true whatever the individual writes return.
        /// </summary>
        public bool WritePrecios(string value, int rank, int line)
        {
            int columns = _Parent.CurrentCatalog.TableGetColumnsNb(CatalogEnum.TableId.eTableBlocPrices);
            for(int i=2; i< columns; i++)
            {
                WriteColumn((string.IsNullOrEmpty(_Precios[i]) ? "-1" : _Precios[i]), rank, line, i, false, false);
            }
            return true;
        }
        /// <summary>
        /// Writes any single column chosen by index, which lets a caller set one price column at a
        /// time.
        /// </summary>
        public bool WritePrecio(string value, int rank, int line, int index)
        {
            return WriteColumn(value, rank, line, index, false, false);
        }
    }
}
