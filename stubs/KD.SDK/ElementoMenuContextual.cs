// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.

namespace KD.SDK
{
    /// <summary>
    /// Elemento insertado en el menú contextual por un plug-in: texto y método a llamar.
    /// </summary>
    public class ElementoMenuContextual
    {
        #region Campos

        private string _Texto;
        private string _Dll;
        private string _Clase;
        private string _Metodo;
        private int _DespuesDe;

        #endregion

        #region Constructores

        /// <summary>
        /// Elemento con su texto, dll, clase y método, tras el elemento de menú con id <paramref name="despuesDe"/>.
        /// </summary>
        public ElementoMenuContextual(string texto, string dll, string clase, string metodo, int despuesDe)
        {
            _Texto = texto;
            _Dll = dll;
            _Clase = clase;
            _Metodo = metodo;
            _DespuesDe = despuesDe;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Texto del elemento.
        /// </summary>
        public string Texto
        {
            get { return _Texto; }
        }

        /// <summary>
        /// Dll del plug-in.
        /// </summary>
        public string Dll
        {
            get { return _Dll; }
        }

        /// <summary>
        /// Clase del plug-in.
        /// </summary>
        public string Clase
        {
            get { return _Clase; }
        }

        /// <summary>
        /// Método a llamar con el bloque de parámetros.
        /// </summary>
        public string Metodo
        {
            get { return _Metodo; }
        }

        /// <summary>
        /// Id del elemento de menú tras el que se inserta.
        /// </summary>
        public int DespuesDe
        {
            get { return _DespuesDe; }
        }

        #endregion
    }
}
