/*
 * Maps one line of the catalog's _3DPRIMCODES table onto fifteen fields, one per column from 0 to
 * 14. Read fills every field from a line through the base class's ReadColumnString and
 * ReadColumnInt, and Write sends every field back through the base WriteColumn helpers. Each
 * column has a Read method, a Write method that writes the stored field, and a Write overload that
 * writes a value passed in. Only the code column is translated on its way out: WriteCodigo looks
 * its value up in a fixed name-to-index dictionary and in the catalog before writing it.
 */
using MelbeRo;
using KD.SDK;
using System.Collections.Generic;

namespace MelbeRo.MobiScriptHelper
{
    public class Primitiva3D : MobiScriptTableItem
    {
        #region Campos
        /// <summary>
        /// Name of the line that WriteCodigo looks up in the _3DPRIMENT table; the rank found there
        /// is used to read the stored code for a known entity name.
        /// </summary>
        private const string ENTIDAD_LLAMADAS_3D = "_3DPRIMCODES";
        /// <summary>
        /// Supplies the catalog, catalog file and key that both constructors pass to the base
        /// class.
        /// </summary>
        private TablaPrimitivas3D _Parent;
        private string _Codigo;
        private string _Entidad3D;
        private string _TipoColor;
        private string _Textura;
        private int _Intensidad;
        private int _Sin;
        private int _Texturizado;
        private string _Sentido;
        private string _SentidoTransmitido;
        private string _AbiertoCerrado;
        private int _Detalle;
        private int _No;
        private string _ListaEntidades;
        private string _Entidad2D;
        private string _TablaPuntosMedidas;

        /// <summary>
        /// Backing store for the name-to-index map, built on first use by
        /// _ValoresIndiceEntidades3DProp and then kept for the life of this instance.
        /// </summary>
        private Dictionary<string, int> _ValoresIndiceEntidades3D;
        /// <summary>
        /// Maps each entity name to the line index read by WriteCodigo, for example "Frente
        /// giratorio" to 2. Keys must match exactly: the indented ones such as "  Decorado" keep
        /// their two leading spaces, so "Decorado" with no spaces finds nothing and is written
        /// unchanged.
        /// </summary>
        private Dictionary<string, int> _ValoresIndiceEntidades3DProp
        {
            get
            {
                if (_ValoresIndiceEntidades3D == null)
                {
                    _ValoresIndiceEntidades3D = new Dictionary<string, int>();
                    _ValoresIndiceEntidades3D.Add("Frente", 0);
                    _ValoresIndiceEntidades3D.Add("Frente doble cara", 1);
                    _ValoresIndiceEntidades3D.Add("Frente giratorio", 2);
                    _ValoresIndiceEntidades3D.Add("Frente de elevación", 3);
                    _ValoresIndiceEntidades3D.Add("  Posición de decoración", 4);
                    _ValoresIndiceEntidades3D.Add("  Decorado", 5);
                    _ValoresIndiceEntidades3D.Add("  Textura uv", 6);
                    _ValoresIndiceEntidades3D.Add("  Polígono", 7);
                    _ValoresIndiceEntidades3D.Add("  Polilínea", 8);
                    _ValoresIndiceEntidades3D.Add("  Agujero", 9);
                    _ValoresIndiceEntidades3D.Add("  Segmento de cota", 10);
                    _ValoresIndiceEntidades3D.Add("  Puntos de cota h.", 11);
                    _ValoresIndiceEntidades3D.Add("  Puntos de cota v.", 12);
                    _ValoresIndiceEntidades3D.Add("Llamada 3D", 13);
                    _ValoresIndiceEntidades3D.Add("Llamada 3D (Inicio-final)", 14);
                    _ValoresIndiceEntidades3D.Add("Llamada 3D matrice", 15);
                    _ValoresIndiceEntidades3D.Add("Lineal", 16);
                    _ValoresIndiceEntidades3D.Add("Plano", 17);
                    _ValoresIndiceEntidades3D.Add("Puntos magneticos internos", 18);
                    _ValoresIndiceEntidades3D.Add("Puntos magneticos externos", 19);
                    _ValoresIndiceEntidades3D.Add("Luz puntual", 20);
                    _ValoresIndiceEntidades3D.Add("Luz \"suave\"", 21);
                }
                return _ValoresIndiceEntidades3D;
            }
        }
        #endregion Campos

        #region Constructores

        /// <summary>
        /// Leaves every column field at its default, so Read must be called before Write if the
        /// catalog values are to be kept.
        /// </summary>
        public Primitiva3D(TablaPrimitivas3D parent)
            : base(KD.SDK.CatalogEnum.TableId._3DPRIMCODES, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
        }

        /// <summary>
        /// Builds an item from values already in memory, ready for Write; the parent only supplies
        /// the catalog context given to the base class.
        /// </summary>
        public Primitiva3D(
            string codigo,
            string entidad3D,
            string tipoColor,
            string textura,
            int intensidad,
            int sin,
            int texturizado,
            string sentido,
            string sentidoTransmitido,
            string abiertoCerrado,
            int detalle,
            int no,
            string listaEntidades,
            string entidad2D,
            string tablaMedidas,
            TablaPrimitivas3D parent)
            : base(KD.SDK.CatalogEnum.TableId._3DPRIMCODES, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Codigo = codigo;
            _Entidad3D = entidad3D;
            _TipoColor = tipoColor;
            _Textura = textura;
            _Intensidad = intensidad;
            _Sin = sin;
            _Texturizado = texturizado;
            _Sentido = sentido;
            _SentidoTransmitido = sentidoTransmitido;
            _AbiertoCerrado = abiertoCerrado;
            _Detalle = detalle;
            _No = no;
            _ListaEntidades = listaEntidades;
            _Entidad2D = entidad2D;
            _TablaPuntosMedidas = tablaMedidas;
            _Parent = parent;
        }

        #endregion Constructores

        #region Propiedades

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Entidad3D
        {
            get { return _Entidad3D; }
            set { _Entidad3D = value; }
        }

        public string TipoColor
        {
            get { return _TipoColor; }
            set { _TipoColor = value; }
        }

        public string Textura
        {
            get { return _Textura; }
            set { _Textura = value; }
        }

        public int Intensidad
        {
            get { return _Intensidad; }
            set { _Intensidad = value; }
        }

        public int Sin
        {
            get { return _Sin; }
            set { _Sin = value; }
        }

        public int Texturizado
        {
            get { return _Texturizado; }
            set { _Texturizado = value; }
        }

        public string Sentido
        {
            get { return _Sentido; }
            set { _Sentido = value; }
        }

        public string SentidoTransmitido
        {
            get { return _SentidoTransmitido; }
            set { _SentidoTransmitido = value; }
        }

        public string AbiertoCerrado
        {
            get { return _AbiertoCerrado; }
            set { _AbiertoCerrado = value; }
        }

        public int Detalle
        {
            get { return _Detalle; }
            set { _Detalle = value; }
        }

        public int No
        {
            get { return _No; }
            set { _No = value; }
        }

        public string ListaEntidades
        {
            get { return _ListaEntidades; }
            set { _ListaEntidades = value; }
        }

        public string Entidad2D
        {
            get { return _Entidad2D; }
            set { _Entidad2D = value; }
        }

        public string TablaPuntosMedidas
        {
            get { return _TablaPuntosMedidas; }
            set { _TablaPuntosMedidas = value; }
        }

        #endregion Propiedades

        #region Métodos

        /// <summary>
        /// Fills each field from the same rank and line, passing the defaults -1 and -2 through
        /// unchanged to every column reader.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Codigo = ReadCodigo(rank, line);
            _Entidad3D = ReadEntidad3D(rank, line);
            _TipoColor = ReadTipoColor(rank, line);
            _Textura = ReadTextura(rank, line);
            _Intensidad = ReadIntensidad(rank, line);
            _Sin = ReadSin(rank, line);
            _Texturizado = ReadTexturizado(rank, line);
            _Sentido = ReadSentido(rank, line);
            _SentidoTransmitido = ReadSentidoTransmitido(rank, line);
            _AbiertoCerrado = ReadAbiertoCerrado(rank, line);
            _Detalle = ReadDetalle(rank, line);
            _No = ReadNo(rank, line);
            _ListaEntidades = ReadListaEntidades(rank, line);
            _Entidad2D = ReadEntidad2D(rank, line);
            _TablaPuntosMedidas = ReadTablaMedidas(rank, line);
        }

        /// <summary>
        /// Column layout, in order: 0 code, 1 3D entity, 2 colour type, 3 texture, 4 intensity, 5
        /// Sin, 6 textured, 7 direction, 8 passed-on direction, 9 open/closed, 10 detail, 11 No, 12
        /// entity list, 13 2D entity, 14 measure-points table.
        /// </summary>
        public string ReadCodigo(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public string ReadEntidad3D(int rank, int line)
        {
            return ReadColumnString(rank, line, 1);
        }

        public string ReadTipoColor(int rank, int line)
        {
            return ReadColumnString(rank, line, 2);
        }

        public string ReadTextura(int rank, int line)
        {
            return ReadColumnString(rank, line, 3);
        }

        /// <summary>
        /// Columns 4, 5, 6, 10 and 11 are read as ints. Only column 4 is written back with
        /// WriteColumnInt; the other four go through WriteColumnBool.
        /// </summary>
        public int ReadIntensidad(int rank, int line)
        {
            return ReadColumnInt(rank, line, 4);
        }

        public int ReadSin(int rank, int line)
        {
            return ReadColumnInt(rank, line, 5);
        }

        public int ReadTexturizado(int rank, int line)
        {
            return ReadColumnInt(rank, line, 6);
        }

        public string ReadSentido(int rank, int line)
        {
            return ReadColumnString(rank, line, 7);
        }

        public string ReadSentidoTransmitido(int rank, int line)
        {
            return ReadColumnString(rank, line, 8);
        }

        public string ReadAbiertoCerrado(int rank, int line)
        {
            return ReadColumnString(rank, line, 9);
        }

        public int ReadDetalle(int rank, int line)
        {
            return ReadColumnInt(rank, line, 10);
        }

        public int ReadNo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 11);
        }

        public string ReadListaEntidades(int rank, int line)
        {
            return ReadColumnString(rank, line, 12);
        }

        public string ReadEntidad2D(int rank, int line)
        {
            return ReadColumnString(rank, line, 13);
        }

        public string ReadTablaMedidas(int rank, int line)
        {
            return ReadColumnString(rank, line, 14);
        }

        /// <summary>
        /// Writes all fifteen columns in column order and returns true only if every write
        /// succeeded. Each step keeps isOK unless it is already true, in which case it takes the
        /// newest result, so one failure makes the result false for good. Every later column is
        /// still written after a failure.
        /// </summary>
        public bool Write(int rank, int line)
        {
            bool isOK = false;
            bool currentIsOK = false;
            isOK = WriteCodigo(rank, line);
            currentIsOK = isOK;
            var cLineInfo = CurrentCatalog.TableGetLineInfo(KD.SDK.CatalogEnum.TableId._3DPRIMCODES, rank, line, 1);

            currentIsOK = WriteEntidad3D(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteTipoColor(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteTextura(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteIntensidad(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteSin(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteTexturizado(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteSentido(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteSentidoTransmitido(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteAbiertoCerrado(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteDetalle(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteNo(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteListaEntidades(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteEntidad2D(rank, line);
            isOK = isOK ? currentIsOK : isOK;

            currentIsOK = WriteTablaPuntosMedidas(rank, line);
            isOK = isOK ? currentIsOK : isOK;
            return isOK;
        }

        /// <summary>
        /// Writes the stored field through the overload that takes a value. The other parameterless
        /// Write methods below work the same way for their columns.
        /// </summary>
        public bool WriteCodigo(int rank, int line)
        {
            return WriteCodigo(_Codigo, rank, line);
        }

        public bool WriteEntidad3D(int rank, int line)
        {
            return WriteEntidad3D(_Entidad3D, rank, line);
        }

        public bool WriteTipoColor(int rank, int line)
        {
            return WriteTipoColor(_TipoColor, rank, line);
        }

        public bool WriteTextura(int rank, int line)
        {
            return WriteTextura(_Textura, rank, line);
        }

        public bool WriteIntensidad(int rank, int line)
        {
            return WriteIntensidad(_Intensidad, rank, line);
        }

        public bool WriteSin(int rank, int line)
        {
            return WriteSin(_Sin, rank, line);
        }

        public bool WriteTexturizado(int rank, int line)
        {
            return WriteTexturizado(_Texturizado, rank, line);
        }

        public bool WriteSentido(int rank, int line)
        {
            return WriteSentido(_Sentido, rank, line);
        }

        public bool WriteSentidoTransmitido(int rank, int line)
        {
            return WriteSentidoTransmitido(_SentidoTransmitido, rank, line);
        }

        public bool WriteAbiertoCerrado(int rank, int line)
        {
            return WriteAbiertoCerrado(_AbiertoCerrado, rank, line);
        }

        public bool WriteDetalle(int rank, int line)
        {
            return WriteDetalle(_Detalle, rank, line);
        }

        public bool WriteNo(int rank, int line)
        {
            return WriteNo(_No, rank, line);
        }

        public bool WriteListaEntidades(int rank, int line)
        {
            return WriteListaEntidades(_ListaEntidades, rank, line);
        }

        public bool WriteEntidad2D(int rank, int line)
        {
            return WriteEntidad2D(_Entidad2D, rank, line);
        }

        public bool WriteTablaPuntosMedidas(int rank, int line)
        {
            return WriteTablaPuntosMedidas(_TablaPuntosMedidas, rank, line);
        }

        public bool WriteCodigo(string codigo, int rank, int line)
        {
            string primitiveCode = "";
            int ent3DLlamadasRank = CurrentCatalog.TableGetLineRankFromName(CatalogEnum.TableId._3DPRIMENT, -1, 0, ENTIDAD_LLAMADAS_3D, false);
            int index;
            // The rank must be non-negative, and the null check comes before the dictionary
            // lookup. If any condition fails, primitiveCode stays empty.
            if (ent3DLlamadasRank >= 0 && codigo != null && _ValoresIndiceEntidades3DProp.TryGetValue(codigo, out index))
            {
                primitiveCode = CurrentCatalog.TableGetLineInfo(KD.SDK.CatalogEnum.TableId._3DPRIMCODES, ent3DLlamadasRank, index, 0);
            }
            // An empty lookup result also falls back to the original codigo, so an unknown name is
            // written exactly as given.
            return WriteColumn(primitiveCode != "" ? primitiveCode : codigo, rank, line, 0, false, false);
        }

        public bool WriteEntidad3D(string ent3D, int rank, int line)
        {
            return WriteColumn(ent3D, rank, line, 1, false, false);
        }

        public bool WriteTipoColor(string tipoColor, int rank, int line)
        {
            return WriteColumn(tipoColor, rank, line, 2, false, false);
        }

        public bool WriteTextura(string textura, int rank, int line)
        {
            return WriteColumn(textura, rank, line, 3, false, false);
        }

        public bool WriteIntensidad(int intensidad, int rank, int line)
        {
            return WriteColumnInt(intensidad, rank, line, 4);
        }

        /// <summary>
        /// Writes the int field through the bool column writer, the same as Texturizado, Detalle
        /// and No below.
        /// </summary>
        public bool WriteSin(int sin, int rank, int line)
        {
            return WriteColumnBool(sin, rank, line, 5);
        }

        public bool WriteTexturizado(int texturizado, int rank, int line)
        {
            return WriteColumnBool(texturizado, rank, line, 6);
        }

        public bool WriteSentido(string sentido, int rank, int line)
        {
            return WriteColumn(sentido, rank, line, 7, false, false);
        }

        public bool WriteSentidoTransmitido(string sentidoTransmitido, int rank, int line)
        {
            return WriteColumn(sentidoTransmitido, rank, line, 8, false, false);
        }

        public bool WriteAbiertoCerrado(string abiertoCerrado, int rank, int line)
        {
            return WriteColumn(abiertoCerrado, rank, line, 9, false, false);
        }

        public bool WriteDetalle(int detalle, int rank, int line)
        {
            return WriteColumnBool(detalle, rank, line, 10);
        }

        public bool WriteNo(int no, int rank, int line)
        {
            return WriteColumnBool(no, rank, line, 11);
        }

        public bool WriteListaEntidades(string listaEntidades, int rank, int line)
        {
            return WriteColumn(listaEntidades, rank, line, 12, false, false);
        }

        public bool WriteEntidad2D(string entidad2D, int rank, int line)
        {
            return WriteColumn(entidad2D, rank, line, 13, false, false);
        }

        public bool WriteTablaPuntosMedidas(string puntos, int rank, int line)
        {
            return WriteColumn(puntos, rank, line, 14, false, false);
        }
        #endregion Métodos
    }
}
