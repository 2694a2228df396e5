using System;
using System.Security.Cryptography;
using System.Text;

namespace AsistElemBajoEscalera.Utils
{
    /// <summary>
    /// Cifrado reversible de las claves de catálogo guardadas en la configuración.
    /// </summary>
    public static class Encrypt
    {
        #region Declaraciones

        /// <summary>
        /// Key and IV are fixed, so the same text always gives the same output, and values saved by
        /// one install decrypt in another. AddCatalogPassword relies on this to compare stored
        /// entries.
        /// </summary>
        private static readonly byte[] _Clave = Encoding.UTF8.GetBytes("AsistElemBajoEsc");
        private static readonly byte[] _Vector = Encoding.UTF8.GetBytes("PluginConfig.ini");

        #endregion

        #region Metodos

        /// <summary>
        /// Cifra el texto (AES, en base64). El mismo texto da siempre el mismo resultado.
        /// </summary>
        public static string EncrypString(string texto)
        {
            // Null and empty map to an empty string in both directions, so an unset setting
            // round-trips without touching AES.
            if (string.IsNullOrEmpty(texto))
            {
                return string.Empty;
            }
            using (Aes aes = Aes.Create())
            using (ICryptoTransform cifrador = aes.CreateEncryptor(_Clave, _Vector))
            {
                byte[] datos = Encoding.UTF8.GetBytes(texto);
                return Convert.ToBase64String(cifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        /// <summary>
        /// Descifra un texto cifrado con EncrypString.
        /// </summary>
        public static string DecrypString(string texto)
        {
            if (string.IsNullOrEmpty(texto))
            {
                return string.Empty;
            }
            using (Aes aes = Aes.Create())
            using (ICryptoTransform descifrador = aes.CreateDecryptor(_Clave, _Vector))
            {
                // Input that is not valid base64, or was not made with this key, throws here, and
                // the exception reaches the caller.
                byte[] datos = Convert.FromBase64String(texto);
                return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        #endregion
    }
}
