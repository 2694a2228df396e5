/*
 * Maps one row of the 3D entities catalog table onto typed fields and owns a table of the 3D
 * primitives that belong to it. Read copies columns 0 to 11 from a rank and line position into the
 * fields through the base class's column readers. Write sends them back in the same column order
 * and then writes each loaded primitive under the same rank, one line per primitive. Every
 * constructor builds its own primitives table from the parent's catalog, file and key.
 * CargaPrimitivas fills that table before Write needs it, falling back to Rank when no rank is
 * given.
 */
using KD.SDK;
using System.Windows.Forms;

namespace MelbeRo.MobiScriptHelper
{
    public class Entidad3D : MobiScriptTableItem
    {
        /// <summary>
        /// The fields follow the column order used by Read and Write: Referencia is column 0, then
        /// Ancho 1, Profundidad 2, Altura 3, Alisado 4, No 5, Angulo 6, AnguloV 7, Apertura 8,
        /// Izquierda 9, Cerrado 10 and NBloques 11.
        /// </summary>
        string _Referencia;
        int _Ancho;
        int _Profundidad;
        int _Altura;
        /// <summary>
        /// Alisado, No, Izquierda and Cerrado are held as int and read back with ReadColumnInt, but
        /// they are written through WriteColumnBool rather than as text.
        /// </summary>
        int _Alisado;
        int _No;
        int _Angulo;
        int _AnguloV;
        int _Apertura;
        int _Izquierda;
        int _Cerrado;
        int _NBloques;
        /// <summary>
        /// Only the rank constructor and the setter assign this; CargaPrimitivas uses it when it is
        /// called without a rank or with a negative one.
        /// </summary>
        int _Rank;
        public int Rank
        {
            get => _Rank;
            set => _Rank = value;
        }
        

        /// <summary>
        /// The parent supplies the catalog file name and key that the primitives table is built
        /// with.
        /// </summary>
        TablaEntidades3D _Parent;
        /// <summary>
        /// Each entity gets its own primitives table; Write walks it and CargaPrimitivas fills it.
        /// </summary>
        TablaPrimitivas3D _Primitivas3D;
        public string Referencia
        {
            get => _Referencia;
            set => _Referencia = value;
        }

        public int Ancho
        {
            get => _Ancho;
            set => _Ancho = value;
        }

        public int Profundidad
        {
            get => _Profundidad;
            set => _Profundidad = value;
        }

        public int Altura
        {
            get => _Altura;
            set => _Altura = value;
        }

        public int Alisado
        {
            get => _Alisado;
            set => _Alisado = value;
        }

        public int No
        {
            get => _No;
            set => _No = value;
        }

        public int Angulo
        {
            get => _Angulo;
            set => _Angulo = value;
        }

        public int AnguloV
        {
            get => _AnguloV;
            set => _AnguloV = value;
        }

        public int Apertura
        {
            get => _Apertura;
            set => _Apertura = value;
        }

        public int Izquierda
        {
            get => _Izquierda;
            set => _Izquierda = value;
        }

        public int Cerrado
        {
            get => _Cerrado;
            set => _Cerrado = value;
        }

        public int NBloques
        {
            get => _NBloques;
            set => _NBloques = value;
        }

        public TablaPrimitivas3D Primitivas3D
        {
            get { return _Primitivas3D; }
            set { _Primitivas3D = value; }
        }

        /// <summary>
        /// The base item is bound to the Entidades3D table with the parent's catalog, file and key;
        /// all column fields keep their defaults (null reference, zeros) until Read or the setters
        /// fill them.
        /// </summary>
        public Entidad3D(TablaEntidades3D parent) : base(CatalogEnum.TableId.Entidades3D, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Primitivas3D = new TablaPrimitivas3D(CurrentCatalog, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo);
            
        }

        /// <summary>
        /// Same as the constructor above, but also records the rank that CargaPrimitivas falls back
        /// to.
        /// </summary>
        public Entidad3D(TablaEntidades3D parent, int rank) : base(CatalogEnum.TableId.Entidades3D, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Rank = rank;
            _Primitivas3D = new TablaPrimitivas3D(CurrentCatalog, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo);

        }

        /// <summary>
        /// Fills every column field from the arguments, but leaves Rank at 0, so CargaPrimitivas
        /// called without a rank loads rank 0.
        /// </summary>
        public Entidad3D(string referencia, int ancho, int profundidad, int altura, int alisado, int no, int angulo, int anguloV,
            int apertura, int izquierda, int cerrado, int nBloques, TablaEntidades3D parent) : base(CatalogEnum.TableId.Entidades3D, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Referencia = referencia;
            _Ancho = ancho;
            _Profundidad = profundidad;
            _Altura = altura;
            _Alisado = alisado;
            _No = no;
            _Angulo = angulo;
            _AnguloV = anguloV;
            _Apertura = apertura;
            _Izquierda = izquierda;
            _Cerrado = cerrado;
            _NBloques = nBloques;
            _Parent = parent;
            _Primitivas3D = new TablaPrimitivas3D(CurrentCatalog, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo);
        }

        //Read and Write methods
        public void ReadByReferencia()
        {
            int line = LineRank(_Referencia, -1, 0, true, false);
            Read(-1, line);
        }
        /// <summary>
        /// The rank and line pair is passed unchanged to every column reader, so the defaults -1
        /// and -2 keep whatever meaning the base readers give them; the twelve fields are
        /// overwritten in column order.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Referencia = ReadReferencia(rank, line);
            _Ancho = ReadAncho(rank, line);
            _Profundidad = ReadProfundidad(rank, line);
            _Altura = ReadAltura(rank, line);
            _Alisado = ReadAlisado(rank, line);
            _No = ReadNo(rank, line);
            _Angulo = ReadAngulo(rank, line);
            _AnguloV = ReadAnguloV(rank, line);
            _Apertura = ReadApertura(rank, line);
            _Izquierda = ReadIzquierda(rank, line);
            _Cerrado = ReadCerrado(rank, line);
            _NBloques = ReadNBloques(rank, line);


        }
        /// <summary>
        /// Column 0 is the only column read as a string; columns 1 to 11 are read as integers.
        /// </summary>
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public int ReadAncho(int rank, int line)
        {
            return ReadColumnInt(rank, line, 1);
        }

        public int ReadProfundidad(int rank, int line)
        {
            return ReadColumnInt(rank, line, 2);
        }

        public int ReadAltura(int rank, int line)
        {
            return ReadColumnInt(rank, line, 3);
        }

        public int ReadAlisado(int rank, int line)
        {
            return ReadColumnInt(rank, line, 4);
        }

        public int ReadNo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 5);
        }

        public int ReadAngulo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 6);
        }

        public int ReadAnguloV(int rank, int line)
        {
            return ReadColumnInt(rank, line, 7);
        }

        public int ReadApertura(int rank, int line)
        {
            return ReadColumnInt(rank, line, 8);
        }

        public int ReadIzquierda(int rank, int line)
        {
            return ReadColumnInt(rank, line, 9);
        }

        public int ReadCerrado(int rank, int line)
        {
            return ReadColumnInt(rank, line, 10);
        }

        public int ReadNBloques(int rank, int line)
        {
            return ReadColumnInt(rank, line, 11);
        }

        /// <summary>
        /// LineRank gives a position for Referencia; when it is zero or negative, the column-0 text
        /// found there is compared with Referencia, and a new line is inserted only if they differ.
        /// Example: pos 0, stored reference "A", Referencia "B" gives InsertLine(rank, line), whose
        /// result becomes pos. The row is then written with pos as the rank argument and the
        /// caller's line.
        /// </summary>
        public bool WriteByReferencia(int rank, int line)
        {
            int pos = LineRank(Referencia, rank, line, true, false);
            if (pos <= 0)
            {
                var refe = ReadColumnString(pos, line, 0);
                if (refe != Referencia)
                    pos = InsertLine(rank, line);
            }
            return Write(pos, line);
        }


        public bool Write(int rank, int line)
        {
            // The && chain stops at the first column that fails. For example, if WriteAltura
            // returns false, columns 4 to 11 are not written and result is false.
            bool result = WriteReferencia(rank, line) && WriteAncho(rank, line) && WriteProfundidad(rank, line) &&
                          WriteAltura(rank, line) && WriteAlisado(rank, line) && WriteNo(rank, line) &&
                          WriteAngulo(rank, line) && WriteAnguloV(rank, line) && WriteApertura(rank, line) &&
                          WriteIzquierda(rank, line) && WriteCerrado(rank, line) && WriteNBloques(rank, line);

            // Primitives are written whatever result is, and their own write results are ignored,
            // so the return value only reflects the entity's twelve columns.
            if (_Primitivas3D.Count > 0)
            {
                int i = 0;
                {
                    foreach (Primitiva3D primitiva in _Primitivas3D)
                    {
                        primitiva.Write(rank, i++);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// These overloads forward the current field value to the value overloads below, which pick
        /// the column.
        /// </summary>
        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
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

        public bool WriteAlisado(int rank, int line)
        {
            return WriteAlisado(_Alisado, rank, line);
        }

        public bool WriteNo(int rank, int line)
        {
            return WriteNo(_No, rank, line);
        }

        public bool WriteAngulo(int rank, int line)
        {
            return WriteAngulo(_Angulo, rank, line);
        }

        public bool WriteAnguloV(int rank, int line)
        {
            return WriteAnguloV(_AnguloV, rank, line);
        }

        public bool WriteApertura(int rank, int line)
        {
            return WriteApertura(_Apertura, rank, line);
        }

        public bool WriteIzquierda(int rank, int line)
        {
            return WriteIzquierda(_Izquierda, rank, line);
        }

        public bool WriteCerrado(int rank, int line)
        {
            return WriteCerrado(_Cerrado, rank, line);
        }

        public bool WriteNBloques(int rank, int line)
        {
            return WriteNBloques(_NBloques, rank, line);
        }


        /// <summary>
        /// Reference goes to column 0 as given; integer columns are turned into text with ToString,
        /// and the four flag-like columns use WriteColumnBool.
        /// </summary>
        public bool WriteReferencia(string value, int rank, int line)
        {
            return WriteColumn(value, rank, line, 0);
        }

        public bool WriteAncho(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 1);
        }

        public bool WriteProfundidad(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 2);
        }

        public bool WriteAltura(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 3);
        }

        /// <summary>
        /// The int value is handed to WriteColumnBool for column 4, the same as No, Izquierda and
        /// Cerrado on columns 5, 9 and 10.
        /// </summary>
        public bool WriteAlisado(int value, int rank, int line)
        {
            return WriteColumnBool(value, rank, line, 4);
        }

        public bool WriteNo(int value, int rank, int line)
        {
            return WriteColumnBool(value, rank, line, 5);
        }

        public bool WriteAngulo(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 6);
        }

        public bool WriteAnguloV(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 7);
        }

        public bool WriteApertura(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 8);
        }

        public bool WriteIzquierda(int value, int rank, int line)
        {
            return WriteColumnBool(value, rank, line, 9);
        }

        public bool WriteCerrado(int value, int rank, int line)
        {
            return WriteColumnBool(value, rank, line, 10);
        }

        public bool WriteNBloques(int value, int rank, int line)
        {
            return WriteColumn(value.ToString(), rank, line, 11);
        }



        //Metodos Primitivas

        public void CargaPrimitivas(int rank = -1)
        {
            // Only a negative rank falls back to Rank; 0 is used as given. Example:
            // CargaPrimitivas() with Rank 5 calls Carga(5) on the primitives table.
            if (rank<0)
                rank = Rank;

            _Primitivas3D.Carga(rank);
        }

    }
}
