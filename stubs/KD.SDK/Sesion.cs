// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
// The host session: what the one running KitchenDraw holds, shared by every Appli of the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace KD.SDK
{
    /// <summary>
    /// Sesión del programa anfitrión (una por proceso): catálogo cargado, escena, objeto activo,
    /// idioma, bloques de parámetros de llamada y elementos de menú insertados.
    /// </summary>
    public static class Sesion
    {
        #region Campos

        private static string _Idioma = "ESP";
        private static List<ElementoMenuContextual> _ElementosMenu = new List<ElementoMenuContextual>();
        private static Dictionary<int, Dictionary<AppliEnum.CallParamId, string>> _BloquesParametros = new Dictionary<int, Dictionary<AppliEnum.CallParamId, string>>();
        private static DatosCatalogo _Catalogo;
        private static List<ObjetoEscena> _Objetos = new List<ObjetoEscena>();
        private static Dictionary<string, string> _CustomInfos = new Dictionary<string, string>();
        private static List<int> _Seleccion = new List<int>();
        private static int _ObjetoActivo = -1;
        private static int _SiguienteId = 1;
        private static string _RutaInsercion = string.Empty;

        #endregion

        #region Anfitrión

        /// <summary>
        /// Idioma de la sesión ("ESP" si el anfitrión no pone otro).
        /// </summary>
        public static string Idioma
        {
            get { return _Idioma; }
            set { _Idioma = value; }
        }

        /// <summary>
        /// Elementos insertados en el menú contextual del objeto activo, para que el anfitrión los muestre y llame.
        /// </summary>
        public static List<ElementoMenuContextual> ElementosMenu
        {
            get { return _ElementosMenu; }
        }

        /// <summary>
        /// Crea un bloque de parámetros de llamada para el objeto dado; devuelve su número.
        /// </summary>
        public static int CrearBloqueParametros(int idObjeto, string modoAplicacion = "")
        {
            int bloque = _BloquesParametros.Count + 1;
            _BloquesParametros[bloque] = new Dictionary<AppliEnum.CallParamId, string>
            {
                { AppliEnum.CallParamId.ObjectId, idObjeto.ToString() },
                { AppliEnum.CallParamId.OSAppMode, modoAplicacion ?? string.Empty }
            };
            return bloque;
        }

        /// <summary>
        /// Informaciones con nombre de un objeto, para que el anfitrión las muestre; vacías si no existe.
        /// </summary>
        public static IDictionary<string, string> InformacionesConNombre(int idObjeto)
        {
            ObjetoEscena objeto = Objeto(idObjeto);
            return objeto != null ? objeto.CustomInfos : new Dictionary<string, string>();
        }

        /// <summary>
        /// Vuelve a la sesión recién abierta: sin catálogo, escena vacía, idioma "ESP", sin menús ni bloques.
        /// </summary>
        public static void Reiniciar()
        {
            _Idioma = "ESP";
            _ElementosMenu.Clear();
            _BloquesParametros.Clear();
            _Catalogo = null;
            _Objetos.Clear();
            _CustomInfos.Clear();
            _Seleccion.Clear();
            _ObjetoActivo = -1;
            _SiguienteId = 1;
            _RutaInsercion = string.Empty;
        }

        #endregion

        #region Estado interno

        /// <summary>
        /// Carpeta del programa.
        /// </summary>
        internal static string Directorio
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        /// <summary>
        /// Catálogo cargado; null si no hay.
        /// </summary>
        internal static DatosCatalogo Catalogo
        {
            get { return _Catalogo; }
            set { _Catalogo = value; }
        }

        /// <summary>
        /// Objetos de la escena, en orden de creación.
        /// </summary>
        internal static List<ObjetoEscena> Objetos
        {
            get { return _Objetos; }
        }

        /// <summary>
        /// Informaciones con nombre de la escena.
        /// </summary>
        internal static Dictionary<string, string> CustomInfos
        {
            get { return _CustomInfos; }
        }

        /// <summary>
        /// Ids de los objetos seleccionados.
        /// </summary>
        internal static List<int> Seleccion
        {
            get { return _Seleccion; }
        }

        /// <summary>
        /// Id del objeto activo; -1 si no hay.
        /// </summary>
        internal static int ObjetoActivo
        {
            get { return _ObjetoActivo; }
            set { _ObjetoActivo = value; }
        }

        /// <summary>
        /// Fichero de catálogo de la última inserción.
        /// </summary>
        internal static string RutaInsercion
        {
            get { return _RutaInsercion; }
            set { _RutaInsercion = value; }
        }

        /// <summary>
        /// Nuevo id de objeto.
        /// </summary>
        internal static int NuevoId()
        {
            return _SiguienteId++;
        }

        /// <summary>
        /// Valores de un bloque de parámetros; null si no existe.
        /// </summary>
        internal static Dictionary<AppliEnum.CallParamId, string> BloqueParametros(int bloque)
        {
            Dictionary<AppliEnum.CallParamId, string> valores;
            return _BloquesParametros.TryGetValue(bloque, out valores) ? valores : null;
        }

        /// <summary>
        /// Objeto por id (-2: el activo); null si no existe.
        /// </summary>
        internal static ObjetoEscena Objeto(int id)
        {
            if (id == -2)
            {
                id = _ObjetoActivo;
            }
            return _Objetos.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Datos del catálogo de un fichero: el cargado si es ese fichero (o su nombre), si no el fichero leído.
        /// </summary>
        internal static DatosCatalogo CatalogoDeFichero(string fichero)
        {
            if (_Catalogo != null && !string.IsNullOrEmpty(fichero))
            {
                string nombre = Path.GetFileName(fichero.Replace('\\', Path.DirectorySeparatorChar));
                if (string.Equals(fichero, _Catalogo.Fichero, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(nombre, Path.GetFileName(_Catalogo.Fichero), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(nombre, _Catalogo.Nombre, StringComparison.OrdinalIgnoreCase))
                {
                    return _Catalogo;
                }
            }
            return DatosCatalogo.Leer(fichero);
        }

        #endregion
    }
}
