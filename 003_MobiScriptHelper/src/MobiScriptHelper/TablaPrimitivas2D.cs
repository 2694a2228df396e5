/*
 * Keeps a list of Primitiva2D items together with the catalog, file name and key they belong to.
 * Each Primitiva2D reads these three values from its list when it is constructed, so they are
 * fixed here and exposed read-only.
 */
using System.Collections.Generic;

using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class TablaPrimitivas2D : List<Primitiva2D>
    {
        private Catalog _Catalog;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;
        private string _FicheroCatalogoBase;
        public TablaPrimitivas2D(Catalog catalog, string ficheroCatalogo, string claveCatalogo)
        {
            _Catalog = catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }
        public Catalog CurrentCatalog
        {
            get
            {
                return _Catalog;
            }
        }
        public string FicheroCatalogo
        {
            get
            {
                return _FicheroCatalogo;
            }
        }
        public string ClaveCatalogo
        {
            get
            {
                return _ClaveCatalogo;
            }
        }
    }
}
