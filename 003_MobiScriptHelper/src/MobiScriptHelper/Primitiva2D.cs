/*
 * Represents one row of the catalog's shape-primitives table in memory: a code, the 3D entity it
 * refers to, colour, texture and drawing flags, and the value passed as tablaMedidas. The
 * constructor passes the table id to MobiScriptTableItem, together with the owning
 * TablaPrimitivas2D's catalog, file name and key, so each item is bound to the same catalog as its
 * list. After construction the class only stores and exposes the values it was given.
 */
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class Primitiva2D : MobiScriptTableItem
    {
        private Entidad2D _EntidadPadre;
        private TablaPrimitivas2D _Parent;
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
        private string _TablaPuntosMedidas;

        /// <summary>
        /// The parent is dereferenced in the base call before the body runs, so a null parent
        /// throws NullReferenceException before any field is set. The table id passed to the base
        /// is always eTableShapePrimitives.
        /// </summary>
        public Primitiva2D(string codigo,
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
                        string tablaMedidas,
                        TablaPrimitivas2D parent)
                        : base(CatalogEnum.TableId.eTableShapePrimitives, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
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
            _Detalle =  detalle;
            _No = no;
            _TablaPuntosMedidas = tablaMedidas;
            // The parent reference is kept, but the constructor does not add the item to the
            // parent list; the caller has to append it.
            _Parent = parent;

        }

        /// <summary>
        /// These setters change only the in-memory fields; nothing in this class writes the values
        /// back to the catalog.
        /// </summary>
        public string Codigo { get => _Codigo; set => _Codigo = value; }
        public string Entidad3D { get => _Entidad3D; set => _Entidad3D = value; }
        public string TipoColor { get => _TipoColor; set => _TipoColor = value; }
        public string Textura { get => _Textura; set => _Textura = value; }
        public int Intensidad { get => _Intensidad; set => _Intensidad = value; }
        public int Sin { get => _Sin; set => _Sin = value; }
        public int Texturizado { get => _Texturizado; set => _Texturizado = value; }
        public string Sentido { get => _Sentido; set => _Sentido = value; }
        public string SentidoTransmitido { get => _SentidoTransmitido; set => _SentidoTransmitido = value; }
        public string AbiertoCerrado { get => _AbiertoCerrado; set => _AbiertoCerrado = value; }
        public int Detalle { get => _Detalle; set => _Detalle = value; }
        public int No { get => _No; set => _No = value; }
        public string TablaPuntosMedidas { get => _TablaPuntosMedidas; set => _TablaPuntosMedidas = value; }
    }
}
