/*
 * Maps one row of the catalog's models-finish table onto typed fields: column 0 is Modelo, 1
 * Referencia, 2 TipoAcabado, 3 Seleccion, 4 Enlazadas and 5 Nb. Read pulls all six columns into
 * the fields through the base class readers. Write pushes columns 1 through 5 back from those
 * fields, each through a one-column writer that forwards to a value-taking overload. The plain
 * properties change only the in-memory field, while the *Set properties also write their single
 * column at once.
 */
using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class ModeloTipoAcabado : MobiScriptTableItem
    {
        private TablaModelosTipoAcabado _Parent;
        private string _Modelo;
        private string _Referencia;
        private int _TipoAcabado;
        private int _Seleccion;
        private bool _Enlazadas;
        private int _Nb;

        public ModeloTipoAcabado(TablaModelosTipoAcabado parent) : base(CatalogEnum.TableId.eTableModelsFinish, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
        }
        /// <summary>
        /// Fills every field from the arguments; the table id and the catalog, file and key handed
        /// to the base come from the parent table.
        /// </summary>
        public ModeloTipoAcabado(string modelo, string referencia, int tipoAcabado, int seleccion, bool enlazadas, int nb, TablaModelosTipoAcabado parent) : base(CatalogEnum.TableId.eTableModelsFinish, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Modelo = modelo;
            _Referencia = referencia;
            _TipoAcabado = tipoAcabado;
            _Seleccion = seleccion;
            _Enlazadas = enlazadas;
            _Nb = nb;
        }
        public string Modelo { get => _Modelo; set => _Modelo = value; }
        public string Referencia { get => _Referencia; set => _Referencia = value; }
        public int TipoAcabado { get => _TipoAcabado; set => _TipoAcabado = value; }
        public int Seleccion { get => _Seleccion; set => _Seleccion = value; }
        public bool Enlazadas { get => _Enlazadas; set => _Enlazadas = value; }
        public int Nb { get => _Nb; set => _Nb = value; }

        /// <summary>
        /// Each *Set property stores the value and writes that one column immediately, passing -1
        /// for both rank and line straight to the column writer.
        /// </summary>
        public string ReferenciaSet {
            get => _Referencia;
            set
            {
                _Referencia = value;
                WriteReferencia(-1,-1);
            }
        }
        public int TipoAcabadoSet
        {
            get => _TipoAcabado;
            set
            {
                _TipoAcabado = value;
                WriteTipoAcabado(-1, -1);
            }
        }
        public int SeleccionSet
        {
            get => _Seleccion;
            set
            {
                _Seleccion = value;
                WriteSeleccion(-1, -1);
            }
        }
        public bool EnlazadasSet
        {
            get => _Enlazadas;
            set
            {
                _Enlazadas = value;
                WriteEnlazadas(-1, -1);
            }
        }
        public int NbSet
        {
            get => _Nb;
            set
            {
                _Nb = value;
                WriteNb(-1, -1);
            }
        }
        

        /// <summary>
        /// Rank and line are passed unchanged to each column reader, so the defaults of -1 and -2
        /// are left to the base class to interpret.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Modelo = ReadModelo(rank, line);
            _Referencia = ReadReferencia(rank, line);
            _TipoAcabado= ReadTipoAcabado(rank, line);
            _Seleccion= ReadSeleccion(rank, line);
            _Enlazadas= ReadEnlazadas(rank, line);
            _Nb = ReadNb(rank, line);
        }

        public string ReadModelo(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 1);
        }

        public int ReadTipoAcabado(int rank, int line)
        {
            return ReadColumnInt(rank, line, 2);
        }
        public int ReadSeleccion(int rank, int line)
        {
            return ReadColumnInt(rank, line, 3);
        }
        public bool ReadEnlazadas(int rank, int line)
        {
            return ReadColumnBool(rank, line, 4);
        }
        public int ReadNb(int rank, int line)
        {
            return ReadColumnInt(rank, line, 5);
        }
        /// <summary>
        /// Looks up the row by Referencia. When LineRank returns 0 or less, column 1 of that line
        /// is read and compared; if it differs, a new line is inserted at the given rank and line
        /// and the write goes there, otherwise the found line is reused.
        /// </summary>
        public bool WriteByReferencia(int rank = -1, int line=-1)
        {
            int ln = LineRank(Referencia, rank, line, true, false);
            if (ln <= 0)
            {
                string referencia = ReadColumnString(rank, ln, 1);
                if (referencia != Referencia)
                    ln = InsertLine(rank, line);
            }
            return Write(rank, ln);
        }
        public bool Write(int rankN = -1, int lineN = -1)
        {
            int rank = rankN,
                line = lineN;
            if (rank < 0 && line < 0)
            {
                rank = Rank;
                line = Line;
            }
            // The && chain stops at the first writer that returns false, so columns already
            // written stay changed and later ones are not attempted.
            return WriteReferencia(rank, line)
                        && WriteTipoAcabado(rank, line)
                        && WriteSeleccion(rank, line)
                        && WriteEnlazadas(rank, line)
                        && WriteNb(rank, line);
        }
        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
        }
        public bool WriteTipoAcabado(int rank, int line)
        {
            return WriteTipoAcabado(_TipoAcabado, rank, line);
        }
        public bool WriteSeleccion(int rank, int line)
        {
            return WriteSeleccion(_Seleccion, rank, line);
        }
        public bool WriteEnlazadas(int rank, int line)
        {
            return WriteEnlazadas(_Enlazadas, rank, line);
        }
        public bool WriteNb(int rank, int line)
        {
            return WriteNb(_Nb, rank, line);
        }
        public bool WriteReferencia(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 1, false, false);
        }
        public bool WriteTipoAcabado(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 2);
        }
        public bool WriteSeleccion(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 3);
        }
        /// <summary>
        /// The bool is turned into 1 or 0 before being handed to WriteColumnBool.
        /// </summary>
        public bool WriteEnlazadas(bool value, int rank, int line)
        {
            int intBool = (value == true ? 1 : 0);
            return WriteColumnBool(intBool, rank, line, 4);
        }
        /// <summary>
        /// Nb lives in column 5, the last column this class reads or writes.
        /// </summary>
        public bool WriteNb(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 5);
        }
    }
}
