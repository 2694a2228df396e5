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

        public VellerelFiles(string _Scene, string _Site, string _Supplier)
        {
            this.Scene = _Scene;
            this.Site = _Site;
            this.Supplier = _Supplier;

            if (!string.IsNullOrEmpty(_Scene)) _SceneXml = new SceneXmlHelper(_Scene);
            if (!string.IsNullOrEmpty(_Site)) _SiteXml = new SiteXmlHelper(_Site);
            if (!string.IsNullOrEmpty(_Supplier)) _SupplierXml = new SupplierXmlHelper(_Supplier);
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
