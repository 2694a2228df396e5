using KD.SDK;

namespace GeneracionClavesCatalogos
{
    /// <summary>
    /// Clave de los catálogos protegidos.
    /// </summary>
    public static class GeneracionClave
    {
        /// <summary>
        /// Clave del catálogo del objeto indicado. El algoritmo del fabricante no está en estos archivos:
        /// devuelve la clave ya configurada (Config.CatalogPass), así que un catálogo protegido
        /// sin su clave configurada sigue bloqueado.
        /// </summary>
        public static string ClaveEnCatalogo(Appli appli, int idObjeto)
        {
            // Both arguments are ignored. Every object gets the same configured password, whatever
            // catalog it comes from.
            return AsistElemBajoEscalera.Utils.Config.CatalogPass;
        }
    }
}
