using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuaneRix.Application;

namespace AsistElemBajoEscalera.Utils
{
    /// <summary>
    /// Configuración del plugin. Se guarda en PluginConfig.ini, junto a la dll, sección [Config].
    /// </summary>
    public static class Config
    {
        #region Constantes

        private const string ARCHIVO_CONFIG = "PluginConfig.ini";
        private const string SECCION_IDIOMAS = "Idiomas";
        private const string CLAVE_CATALOG_FILE = "CatalogFile";
        private const string CLAVE_CATALOG_PASS = "CatalogPass";
        private const string CLAVE_CATALOG_PASSWORDS = "CatalogPasswords";
        private const string CLAVE_ELEM_ASISTENTE = "TypeConfigElemAsistente";

        #endregion

        #region Rutas

        /// <summary>
        /// Carpeta de la dll del plugin (la de origen, aunque se cargue una copia).
        /// </summary>
        public static string PathPlugin
        {
            // CodeBase is a file URI. LocalPath turns it back into a plain path before the folder
            // is taken.
            get { return Path.GetDirectoryName(new Uri(typeof(Config).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// Carpeta de las imágenes del plugin, acabada en separador.
        /// </summary>
        public static string PathImagenesResources
        {
            get { return Path.Combine(PathPlugin, "Resources") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Imagen de vista previa del elemento.
        /// </summary>
        public static string ImagenPreviewSaveConfig
        {
            get { return Path.Combine(PathPlugin, "ImagenPreview.png"); }
        }

        /// <summary>
        /// Imagen de vista previa de un encastre; {0} es el tipo de encastre.
        /// </summary>
        public static string ImagenPreviewEncastreConfig
        {
            // This is a format string, so pass it through string.Format with the encastre type
            // before use.
            get { return Path.Combine(PathPlugin, "ImagenPreviewEncastre{0}.png"); }
        }

        #endregion

        #region Catálogo

        /// <summary>
        /// Fichero del catálogo con el que trabaja el asistente.
        /// </summary>
        public static string CatalogFile
        {
            get { return Leer(CLAVE_CATALOG_FILE); }
            set { Escribir(CLAVE_CATALOG_FILE, value); }
        }

        /// <summary>
        /// Nombre del catálogo: su fichero sin extensión.
        /// </summary>
        public static string CatalogNick
        {
            // For example, a CatalogFile of "Cocinas.cat" gives "Cocinas".
            get { return Path.GetFileNameWithoutExtension(CatalogFile); }
        }

        /// <summary>
        /// Clave del catálogo actual (guardada cifrada).
        /// </summary>
        public static string CatalogPass
        {
            // An empty stored value decrypts to an empty string rather than throwing.
            get { return Encrypt.DecrypString(Leer(CLAVE_CATALOG_PASS)); }
            set { Escribir(CLAVE_CATALOG_PASS, Encrypt.EncrypString(value)); }
        }

        /// <summary>
        /// Claves fijas del fabricante. No están en estos archivos: la lista va vacía.
        /// </summary>
        public static List<string> PasswordsConst
        {
            get { return new List<string>(); }
        }

        /// <summary>
        /// Claves de catálogo guardadas por el usuario, descifradas.
        /// </summary>
        public static List<string> CatalogPasswords
        {
            // Each stored entry is decrypted on its own, in the order it was saved.
            get { return LeerLista(CLAVE_CATALOG_PASSWORDS).Select(Encrypt.DecrypString).ToList(); }
        }

        /// <summary>
        /// Guarda cifrada una clave de catálogo si no estaba ya guardada.
        /// </summary>
        public static void AddCatalogPassword(string password)
        {
            List<string> guardadas = LeerLista(CLAVE_CATALOG_PASSWORDS);
            string cifrada = Encrypt.EncrypString(password);
            // The comparison is made on cipher text. This works because EncrypString gives the
            // same output for the same input, so a password already stored is not written twice.
            if (!guardadas.Contains(cifrada))
            {
                guardadas.Add(cifrada);
                // Base64 output never contains a comma, so joining with commas reads back intact
                // through LeerLista.
                Escribir(CLAVE_CATALOG_PASSWORDS, string.Join(",", guardadas));
            }
        }

        #endregion

        #region Tipos compatibles

        public static List<string> TypeConfigCatalog
        {
            get { return LeerLista("TypeConfigCatalog"); }
        }

        public static List<string> TipeConfigCascos
        {
            get { return LeerLista("TipeConfigCascos"); }
        }

        public static List<string> TypeConfigEstantes
        {
            get { return LeerLista("TypeConfigEstantes"); }
        }

        public static List<string> TypeConfigRemates
        {
            get { return LeerLista("TypeConfigRemates"); }
        }

        public static List<string> TypeConfigElemAsistente
        {
            get { return LeerLista(CLAVE_ELEM_ASISTENTE); }
        }

        /// <summary>
        /// Capítulos de elementos del asistente separados por comas.
        /// </summary>
        public static string TypeConfigElemAsistenteStr
        {
            set { Escribir(CLAVE_ELEM_ASISTENTE, value); }
        }

        public static List<string> TypeConfigCorrederas
        {
            get { return LeerLista("TypeConfigCorrederas"); }
        }

        /// <summary>
        /// Nombres de tipo de acabado del frente, por orden de preferencia.
        /// </summary>
        public static List<string> AcabadoFrente
        {
            get { return LeerLista("AcabadoFrente"); }
        }

        /// <summary>
        /// Only the exact text "1" turns this on. "true", "0" or an empty value all read as false.
        /// </summary>
        public static bool HabilitarCambioTipoCasco
        {
            get { return Leer("HabilitarCambioTipoCasco") == "1"; }
        }

        #endregion

        #region Ayuda online

        public static string UrlAyudaOnline
        {
            get { return Leer("UrlAyudaOnline"); }
        }

        public static string UrlAyudaOnline2
        {
            get { return Leer("UrlAyudaOnline2"); }
        }

        public static string UrlAyudaOnline3
        {
            get { return Leer("UrlAyudaOnline3"); }
        }

        public static string UrlAyudaOnline4
        {
            get { return Leer("UrlAyudaOnline4"); }
        }

        public static string UrlAyudaOnline5
        {
            get { return Leer("UrlAyudaOnline5"); }
        }

        public static string UrlAyudaOnline6
        {
            get { return Leer("UrlAyudaOnline6"); }
        }

        public static string UrlAyudaOnline7
        {
            get { return Leer("UrlAyudaOnline7"); }
        }

        /// <summary>
        /// Parte de la url de ayuda propia del idioma de KitchenDraw (sección [Idiomas]).
        /// </summary>
        public static string GetAuxLanguageUrl(string lang)
        {
            // Reads from the [Idiomas] section with the language as key, unlike the other
            // settings, which all live in [Config].
            return Ini.GetConfigValue(SECCION_IDIOMAS, lang);
        }

        #endregion

        #region Fichero

        /// <summary>
        /// A new IniConfig is built on every access, so each read or write opens PluginConfig.ini
        /// again. Values written elsewhere are seen at once, and nothing is cached between calls.
        /// </summary>
        private static IniConfig Ini
        {
            get { return new IniConfig(Path.Combine(PathPlugin, ARCHIVO_CONFIG)); }
        }

        private static string Leer(string clave)
        {
            return Ini.GetConfigValue(clave);
        }

        private static void Escribir(string clave, string valor)
        {
            Ini.SetConfigValue(clave, valor);
        }

        private static List<string> LeerLista(string clave)
        {
            // Splits on commas and drops empty pieces, but does not trim them. "a,,b" gives [a,
            // b], while "a, b" gives [a, " b"]. An empty value gives an empty list.
            return Leer(clave).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        #endregion
    }
}
