/*
 * A list of Entidad3D that also keeps the Catalog taken from an Appli, along with the catalogue
 * file name and key passed in. The constructor adds no entries, and those three values cannot
 * change after construction.
 */
using System.Collections.Generic;

using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class TablaEntidades3D : List<Entidad3D>
    {
        private Catalog _Catalog;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;
        public TablaEntidades3D(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            // Stores the Catalog object that appli returns at this moment; the Appli itself is not
            // kept.
            _Catalog = appli.Catalog;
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
