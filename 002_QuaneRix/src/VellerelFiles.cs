/*
 * Keeps three source strings (scene, site and supplier) and gives each one a matching XML helper
 * built from that string. The three-argument constructor builds helpers at once for non-empty
 * values. Otherwise each helper is created on the first read of its property, from whatever string
 * is current then, and is kept afterwards.
 */
using QuaneRix.Utilities;
using QuaneRix.Application;


namespace QuaneRix
{
    public class VellerelFiles
    {
        private string _Scene;
        private string _Site;
        private string _Supplier;

        private SceneXmlHelper _SceneXml;
        private SiteXmlHelper _SiteXml;
        private SupplierXmlHelper _SupplierXml;

        private Environment _Entorno;

        
        public VellerelFiles()
        {
            _Scene = string.Empty;
            _Site = string.Empty;
            _Supplier = string.Empty;
        }

        public VellerelFiles(string scene, string site, string supplier)
        {
            this.Scene = scene;
            this.Site = site;
            this.Supplier = supplier;

            // A null or empty input gets no helper here; the matching property builds one later
            // and passes it that null or empty string.
            if (!string.IsNullOrEmpty(scene)) _SceneXml = new SceneXmlHelper(scene);
            if (!string.IsNullOrEmpty(site)) _SiteXml = new SiteXmlHelper(site);
            if (!string.IsNullOrEmpty(supplier)) _SupplierXml = new SupplierXmlHelper(supplier);
        }

        ~VellerelFiles()
        {
            _SceneXml = null;
        _SiteXml = null;
        _SupplierXml = null;
        }

        public string Scene
        {
            get { return _Scene; }
            set { _Scene = value; }
        }

        public string Site
        {
            get { return _Site; }
            set { _Site = value; }
        }

        public string Supplier
        {
            get { return _Supplier; }
            set { _Supplier = value; }
        }

        public SceneXmlHelper EscenaXml
        {
            get
            {
                // Once built, the helper is kept even if Scene changes later, so the new value is
                // not picked up.
                if (_SceneXml == null)
                    _SceneXml = new SceneXmlHelper(_Scene);

                return _SceneXml;
            }
        }

        public SiteXmlHelper SiteXml
        {
            get
            {
                if (_SiteXml == null)
                    _SiteXml = new SiteXmlHelper(_Site);

                return _SiteXml;
            }
        }

        public SupplierXmlHelper SupplierXml
        {
            get
            {
                if (_SupplierXml == null)
                    _SupplierXml = new SupplierXmlHelper(_Supplier);

                return _SupplierXml;
            }
        }

    }
}
