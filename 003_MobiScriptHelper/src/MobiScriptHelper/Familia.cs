/*
 * Represents one row of the Familias catalog table (code, reference, seven integer model columns
 * and a count Nb) plus its child table of tipos de acabado. ReadByCode finds a line from the code
 * through the catalog, reads the ten columns and sets Rank. CargaFamiliaByCode then loads Nb tipos
 * rows under that Rank, and each tipo loads its own acabados. The write methods mirror columns 0
 * to 9. WriteByReferencia and WriteByCodigo first locate or insert a line, and WriteByCodigo
 * shares its result with the parent table through the parent's Rank. WriteColumn and
 * WriteColumnInt are redeclared here so that every column write records the line in Line, which
 * Write also sets at the end.
 */
using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class Familia : MobiScriptTableItem
    {
        /// <summary>
        /// The parent provides the catalog, file name, key and application used by the base item
        /// and by the tipos table, and its Rank is overwritten by WriteByCodigo.
        /// </summary>
        private TablaFamilias _Parent;
        private string _Codigo;
        private string _Referencia;
        private int _FrenteDeModelo; // qué entidad va en el frente del modelo
        private int _CarcasaDeModelo; // qué entidad va en la parte de alante y atrás del modelo
        private int _TiradorDeModelo; // qué entidad va como tirador del modelo
        private int _CajonDeModelo; // qué entidad va como cajón del modelo
        private int _Lado; // qué entidad va en el lado del modelo
        private int _TipoDeVidrio;
        private int _PrecioPorModelo;
        /// <summary>
        /// Nb is stored in column 9 through ReadNBloques and WriteNBloques and sets how many tipos
        /// rows the parameterless CargaTiposAcabados reads.
        /// </summary>
        private int _Nb; // Numero de tiposAcabados

        /// <summary>
        /// Every constructor creates this table; the three-argument CargaTiposAcabados recreates it
        /// if it has been set to null.
        /// </summary>
        private TablaFamiliaTiposAcabado _TiposAcabado; //Tabla de Tipos de Acabados




        public string Codigo
        {
            get => _Codigo;
            set => _Codigo = value;
        }

        public string Referencia
        {
            get => _Referencia;
            set => _Referencia = value;
        }

        public int FrenteDeModelo
        {
            get => _FrenteDeModelo;
            set => _FrenteDeModelo = value;
        }

        public int CarcasaDeModelo
        {
            get => _CarcasaDeModelo;
            set => _CarcasaDeModelo = value;
        }

        public int TiradorDeModelo
        {
            get => _TiradorDeModelo;
            set => _TiradorDeModelo = value;
        }

        public int CajonDeModelo
        {
            get => _CajonDeModelo;
            set => _CajonDeModelo = value;
        }

        public int Lado
        {
            get => _Lado;
            set => _Lado = value;
        }

        public int TipoDeVidrio
        {
            get => _TipoDeVidrio;
            set => _TipoDeVidrio = value;
        }

        public int PrecioPorModelo
        {
            get => _PrecioPorModelo;
            set => _PrecioPorModelo = value;
        }

        public int Nb
        {
            get => _Nb;
            set => _Nb = value;
        }

        public TablaFamiliaTiposAcabado TiposAcabado
        {
            get
            { return _TiposAcabado; }
            set
            { _TiposAcabado = value; }
        }

        /// <summary>
        /// Only the parent and an empty tipos table are set; the column fields stay at their
        /// defaults until Read or ReadByCode.
        /// </summary>
        public Familia(TablaFamilias parent) : base(CatalogEnum.TableId.Familias, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _TiposAcabado = new TablaFamiliaTiposAcabado(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo);
        }

        /// <summary>
        /// The seven model columns start at 0 and the tipos table is left empty; nothing is read
        /// from or written to the catalog here.
        /// </summary>
        public Familia(string codigo, string referencia, int nb, TablaFamilias parent) : base(CatalogEnum.TableId.Familias, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Codigo = codigo;
            _Referencia = referencia;
            _FrenteDeModelo = 0;
            _CarcasaDeModelo = 0;
            _TiradorDeModelo = 0;
            _CajonDeModelo = 0;
            _Lado = 0;
            _TipoDeVidrio = 0;
            _PrecioPorModelo = 0;
            _Nb = nb; //Numero de tiposAcabado de la familia -> Numero de lineas del catalogo FamiliaTiposAcabado que debe tener cada familia.
            _TiposAcabado = new TablaFamiliaTiposAcabado(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo);
        }


        /// <summary>
        /// Unlike the other constructors, this one ends by loading Nb tipos rows, using whatever
        /// Rank the base item holds, since this constructor does not set it.
        /// </summary>
        public Familia(string codigo, string referencia, int frenteModelo, int carcasaModelo, int tiradorModelo, int cajonModelo, int lado, int tipoVidrio, int precioPorModelo, int nb, TablaFamilias parent) : base(CatalogEnum.TableId.Familias, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Codigo = codigo;
            _Referencia = referencia;
            _FrenteDeModelo = frenteModelo;
            _CarcasaDeModelo = carcasaModelo;
            _TiradorDeModelo = tiradorModelo;
            _CajonDeModelo = cajonModelo;
            _Lado = lado;
            _TipoDeVidrio = tipoVidrio;
            _PrecioPorModelo = precioPorModelo;
            _Nb = nb;
            _TiposAcabado = new TablaFamiliaTiposAcabado(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo);
            CargaTiposAcabados();

        }

        //Metodos Carga

        public void CargaTiposAcabados()
        {
            int pos = Rank;
            KD.SDK.Catalog cat = _Parent.CurrentCatalog;

            for (int i = 0; i < Nb; i++)
            {
                //_Nb -> Numero de tiposAcabado de la familia -> Numero de lineas del catalogo FamiliaTiposAcabado que debe tener cada familia.
                FamiliaTipoAcabado tipoAc = new FamiliaTipoAcabado(_TiposAcabado);
                tipoAc.Read(pos, i);
                _TiposAcabado.Add(tipoAc);

            }
        }

        /// <summary>
        /// A call with no arguments resolves to the parameterless overload above, because C#
        /// prefers the candidate that needs no default values; here nb == 0 also hands over to it,
        /// so the Nb field decides the count.
        /// </summary>
        public void CargaTiposAcabados(int rank = -1, int line = -2, int nb = 0)
        {
            if (nb == 0)
                CargaTiposAcabados();
            else
            {
                // A rank of 0 is treated like a negative one and becomes -1, and any line of 0 or
                // below becomes 0. Example: rank 0, line -2, nb 3 reads rows (-1,0), (-1,1) and
                // (-1,2).
                if (rank <= 0)
                    rank = -1;

                if (line <= 0)
                    line = 0;

                if (_TiposAcabado == null)
                    _TiposAcabado = new TablaFamiliaTiposAcabado(_Parent.CurrentAppli, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo);

                
                for (int i = 0; i < nb; i++)
                {
                    if (_TiposAcabado == null)
                        _TiposAcabado = new TablaFamiliaTiposAcabado(_Parent.CurrentAppli, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo);

                    FamiliaTipoAcabado tipoAc = new FamiliaTipoAcabado(_TiposAcabado);
                    tipoAc.Read(rank, line + i);
                    // Each tipo loads its acabados from the same rank and line it was read from,
                    // using the count that Read just placed in its Nb.
                    tipoAc.CargaAcabados(rank, line + i, tipoAc.Nb);
                    _TiposAcabado.Add(tipoAc);
                }
            }
        }

        public bool CargaFamilias()
        {
            return true;
        }


        public bool CargaFamiliaByCode(string code)
        {

            // The tipos are loaded whether or not the code was found; the return value only tells
            // whether ReadByCode left a non-negative Rank.
            ReadByCode(code);
            CargaTiposAcabados(Rank, 0, Nb); //asumiendo que los tipos de acabado de la familia estan en la misma posicion del catalogo que las familias.
            return Rank >= 0;
        }

        public void ReadByCode(string code)
        {
            // The catalog lookup searches the Familias table for the code, and its result is used
            // as the line for Read with rank -1.
            var rank = CurrentCatalog.TableGetLineRankFromCode(CatalogEnum.TableId.Familias, -1, 0, code);
            Read(-1, rank);
            // On a hit, Rank comes from LineRank on the reference just read, starting at the found
            // line; on a miss Rank takes the negative lookup result, which CargaFamiliaByCode
            // tests.
            if (rank >= 0)
                Rank = LineRank(Referencia, -1, rank, true, false);
            else
                Rank = rank;

        }

        public void Read(int rank = -1, int line = -2)
        {
            // The ten columns are read in order with the same rank and line; Nb comes from column
            // 9.
            _Codigo = ReadCodigo(rank, line);
            _Referencia = ReadReferencia(rank, line);
            _FrenteDeModelo = ReadFrenteDeModelo(rank, line);
            _CarcasaDeModelo = ReadCarcasaDeModelo(rank, line);
            _TiradorDeModelo = ReadTiradorDeModelo(rank, line);
            _CajonDeModelo = ReadCajonDeModelo(rank, line);
            _Lado = ReadLado(rank, line);
            _TipoDeVidrio = ReadTipoDeVidrio(rank, line);
            _PrecioPorModelo = ReadPrecioPorModelo(rank, line);
            _Nb = ReadNBloques(rank, line);


        }
        public string ReadCodigo(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 1);
        }

        public int ReadFrenteDeModelo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 2);

        }

        public int ReadCarcasaDeModelo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 3);
        }

        public int ReadTiradorDeModelo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 4);
        }

        public int ReadCajonDeModelo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 5);
        }

        public int ReadLado(int rank, int line)
        {
            return ReadColumnInt(rank, line, 6);
        }

        public int ReadTipoDeVidrio(int rank, int line)
        {
            return ReadColumnInt(rank, line, 7);
        }

        public int ReadPrecioPorModelo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 8);
        }

        public int ReadNBloques(int rank, int line)
        {
            return ReadColumnInt(rank, line, 9);
        }

        public bool WriteByReferencia(int rank, int line)
        {
            // LineRank gives a position for the reference; when it is zero or negative, column 1
            // at that position is compared with Referencia, and a new line is inserted only if
            // they differ. Unlike Entidad3D, pos is passed on as the line while rank stays as
            // given. Example: pos 0 with a different stored reference gives Write(rank,
            // InsertLine(rank, line)).
            int pos = LineRank(_Referencia, rank, line, true, false);
            if (pos <= 0)
            {
                var refe = ReadColumnString(rank, pos, 1);
                if (refe != Referencia)
                    pos = InsertLine(rank, line);
            }
            return Write(rank, pos);
        }

        public bool WriteByCodigo(int rank, int line)
        {
            bool insertado = false;
            // The lookup result is stored in the parent's Rank rather than a local, so the parent
            // table sees the position this family used.
            _Parent.Rank = LineRank(_Codigo, rank, line, false, false);
            if (_Parent.Rank <= 0)
            {
                var codigo = ReadColumnString(rank, _Parent.Rank, 0);

                // When the code at that position differs, a line is inserted, and both the
                // parent's Rank and this item's Rank take the inserted position.
                if (codigo != _Codigo)
                {
                    _Parent.Rank = InsertLine(rank,line);
                    Rank = _Parent.Rank;
                    insertado = true;
                }
            }

            // After an insertion the row is written at the caller's line; otherwise it is written
            // at the position found by the lookup.
            return insertado ? Write(rank, line) : Write(rank, _Parent.Rank);
        }

        public bool Write(int rank, int line)
        {
            // Writing stops at the first failed column, in the same way as Read's column order.
            bool result = WriteCodigo(rank, line) && WriteReferencia(rank, line) && WriteFrenteDeModelo(rank, line) &&
                          WriteCarcasaDeModelo(rank, line) && WriteTiradorDeModelo(rank, line) && WriteCajonDeModelo(rank, line) &&
                          WriteLado(rank, line) && WriteTipoDeVidrio(rank, line) && WritePrecioPorModelo(rank, line) && WriteNBloques(rank, line);
            // Line is set to the target line even if a column write failed.
            Line = line;

            return result;
        }

        /// <summary>
        /// These overloads forward the current field to the value overloads, which choose the
        /// column.
        /// </summary>
        public bool WriteCodigo(int rank, int line)
        {
            return WriteCodigo(_Codigo, rank, line);
        }

        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
        }

        public bool WriteFrenteDeModelo(int rank, int line)
        {
            return WriteFrenteDeModelo(_FrenteDeModelo, rank, line);
        }

        public bool WriteCarcasaDeModelo(int rank, int line)
        {
            return WriteCarcasaDeModelo(_CarcasaDeModelo, rank, line);
        }

        public bool WriteTiradorDeModelo(int rank, int line)
        {
            return WriteTiradorDeModelo(_TiradorDeModelo, rank, line);
        }

        public bool WriteCajonDeModelo(int rank, int line)
        {
            return WriteCajonDeModelo(_CajonDeModelo, rank, line);
        }

        public bool WriteLado(int rank, int line)
        {
            return WriteLado(_Lado, rank, line);
        }

        public bool WriteTipoDeVidrio(int rank, int line)
        {
            return WriteTipoDeVidrio(_TipoDeVidrio, rank, line);
        }

        public bool WritePrecioPorModelo(int rank, int line)
        {
            return WritePrecioPorModelo(_PrecioPorModelo, rank, line);
        }

        public bool WriteNBloques(int rank, int line)
        {
            return WriteNBloques(_Nb, rank, line);
        }

        /// <summary>
        /// Codigo and Referencia go to columns 0 and 1 as text; columns 2 to 9 use this class's
        /// WriteColumnInt, so each write also updates Line.
        /// </summary>
        public bool WriteCodigo(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 0);
        }

        public bool WriteReferencia(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 1);
        }

        public bool WriteFrenteDeModelo(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 2);
        }

        public bool WriteCarcasaDeModelo(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 3);
        }

        public bool WriteTiradorDeModelo(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 4);
        }

        public bool WriteCajonDeModelo(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 5);
        }

        public bool WriteLado(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 6);
        }

        public bool WriteTipoDeVidrio(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 7);
        }

        public bool WritePrecioPorModelo(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 8);
        }

        public bool WriteNBloques(int value, int rank, int line)
        {
            return WriteColumnInt(value, rank, line, 9);
        }

        //oculta el metodo de la clase base para actualizar la propiedad Line (ver TablaFamilias.WriteAll)
        public bool WriteColumn(string value, int rank, int line, int column, bool insert = false, bool esLlamada3d = false)
        {
            // Line is set before delegating to the base writer, so after any column write it holds
            // the last line written. This only happens when the call is made through a
            // Familia-typed reference, because the method hides the base one rather than
            // overriding it.
            Line = line;

            return base.WriteColumn(value, rank, line, column, insert, esLlamada3d);
        }

        //oculta el metodo de la clase base para actualizar la propiedad Line (ver TablaFamilias.WriteAll)
        public bool WriteColumnInt(int value, int rank, int line, int column)
        {
            Line = line;

            return base.WriteColumnInt(value, rank, line, column);
        }

        public new int Delete(int rank = -1, int line = -1)
        {
            // Hides the base Delete and removes the line through DeleteLine instead; with no
            // arguments it passes rank -1 and line -1.
            return base.DeleteLine(rank, line);
        }

    }

}
