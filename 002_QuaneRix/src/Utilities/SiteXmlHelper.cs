/*
 * Loads the sites and users listed under the document's Setup element into lists of Site and
 * Seller objects, and looks up single ones by key. Setting Ruta passes the path to the XmlHelper
 * base and then reloads both lists at once. The constructor sets Ruta, so a new instance is
 * already loaded. Each list getter also loads on demand when its field is null, so assigning null
 * through a setter forces a fresh read on the next access. Site and seller addresses share
 * CargarDireccion, and a site's delivery address goes through CargarDireccionEntrega first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QuaneRix.Utilities
{
    public class SiteXmlHelper : XmlHelper
    {
        /// <summary>
        /// Null means not loaded; the getters test for null to decide whether to read the document
        /// again.
        /// </summary>
        private List<Seller> _Vendedores;
        private List<Site> _Almacenes;

        public SiteXmlHelper(string ruta) : base(ruta)
        {
            // Assigning through the overridden setter runs Inicializa, so both lists are read
            // before the constructor returns.
            Ruta = ruta;
        }

        public override string Ruta
        {
            set
            {
                // The base gets the new path before Inicializa runs, because the loaders read
                // nodes through the base helpers.
                base.Ruta = value;
                Inicializa();
            }
        }

        public List<Seller> Vendedores
        {
            get
            {
                // A null list, for example after Vendedores = null, is rebuilt from the document
                // before it is returned.
                if (_Vendedores == null) CargarVendedores();
                return _Vendedores;
            }
            set { _Vendedores = value; }
        }

        public List<Site> Almacenes
        {
            get
            {
                if (_Almacenes == null) CargarAlmacenes();
                return _Almacenes;
            }
            set { _Almacenes = value; }
        }

        ~SiteXmlHelper()
        {
            _Almacenes = null;
            _Vendedores = null;
        }

        private void Inicializa()
        {
            CargarAlmacenes();
            CargarVendedores();
        }

        private void CargarAlmacenes()
        {
            //Comprobar si no hemos inicializado datos anteriormente
            if (_Almacenes != null)
            {
                _Almacenes = null;
            }

            _Almacenes = new List<Site>();

            // Walks from Setup to its Sites child and then to every Site child of that, so Site
            // elements elsewhere in the document are not read.
            List<XElement> sitio =
                ObtenerNodosPorNombreEnElement("Site", ObtenerNodoPorNombreEnElement("Sites", ObtenerNodoPorNombre("Setup")));

            //Trabajar con cada uno:
            Site site = null;
            foreach (XElement se in sitio)
            {
                site = new Site();
                //Cogemos el valor del atributo
                site.Codigo = ObtenerAtributoPorNombre("Code", se);
                site.Identificador = ObtenerAtributoPorNombre("Identifier", se);
                site.Empresa = ValorDeNodoPorNombreEnElement("Company", se);
                site.Telefono = ValorDeNodoPorNombreEnElement("Phone", se);
                site.Fax = ValorDeNodoPorNombreEnElement("Fax", se);
                site.TipoSociedad = ValorDeNodoPorNombreEnElement("CorporateStatus", se);
                site.CapitalSocial = ValorDeNodoPorNombreEnElement("ShareCapital", se);
                site.CodigoActividad = ValorDeNodoPorNombreEnElement("ActivityCode", se);
                site.NumeroIdentificacion = ValorDeNodoPorNombreEnElement("CompanyRegistrationNumber", se);
                site.Cif = ValorDeNodoPorNombreEnElement("IntracommunityVATNumber", se);
                site.Url = ValorDeNodoPorNombreEnElement("InternetSite", se);
                site.Email = ValorDeNodoPorNombreEnElement("Email", se);
                site.Extra1 = ValorDeNodoPorNombreEnElement("Extra1", se);
                // CargarDireccion writes into the Address object the new Site already holds, so
                // Site must create Direccion and DireccionEntrega itself; if either were null,
                // this would throw.
                XElement dir = ObtenerNodoPorNombreEnElement("Address", se);
                CargarDireccion(site.Direccion, dir);
                XElement dirEnt = ObtenerNodoPorNombreEnElement("DeliveryAddress", se);
                CargarDireccionEntrega(site.DireccionEntrega, dirEnt);

                //Salvar
                _Almacenes.Add(site);
            }
        }
        private void CargarVendedores()
        {
            //Comprobar si no hemos inicializado datos anteriormente
            if (_Vendedores != null)
            {
                _Vendedores = null;
            }

            _Vendedores = new List<Seller>();

            //Los Vendedores
            List<XElement> users =
                ObtenerNodosPorNombreEnElement("User", ObtenerNodoPorNombreEnElement("Users", ObtenerNodoPorNombre("Setup")));

            //Trabajar con cada uno:
            Seller seller = null;
            // Follows the same Setup path as the sites, but through Users and User.
            foreach (XElement u in users)
            {
                seller = new Seller();
                //Guardar
                seller.Identificador = ObtenerAtributoPorNombre("Identifier", u);
                seller.Iniciales = ValorDeNodoPorNombreEnElement("Initials", u);
                seller.Telefono = ValorDeNodoPorNombreEnElement("Phone", u);
                seller.CodigoAlmacen = ValorDeNodoPorNombreEnElement("SiteCode", u);
                // The Name element is stored as Apellidos and FirstName as Nombre.
                seller.Apellidos = ValorDeNodoPorNombreEnElement("Name", u);
                seller.Nombre = ValorDeNodoPorNombreEnElement("FirstName", u);
                seller.Email = ValorDeNodoPorNombreEnElement("Email", u);
                XElement dir = ObtenerNodoPorNombreEnElement("Address", u);
                CargarDireccion(seller.Direccion, dir);

                //Salvar
                _Vendedores.Add(seller);
            }
        }
        /// <summary>
        /// Reads the contact fields directly from the DeliveryAddress element and the street lines
        /// from its nested Address child. A site's main address differs: its Address element itself
        /// is passed to CargarDireccion.
        /// </summary>
        private void CargarDireccionEntrega(DeliveryAddress direccion, XElement elem)
        {
            //Cargar cada uno de los datos
            XElement dir = ObtenerNodoPorNombreEnElement("Address", elem);
            // Looked up under the element name TittleId exactly as written.
            direccion.TitleId = ValorDeNodoPorNombreEnElement("TittleId", elem);
            direccion.Nombre = ValorDeNodoPorNombreEnElement("Name", elem);
            direccion.Telefono = ValorDeNodoPorNombreEnElement("Phone", elem);
            direccion.Extension = ValorDeNodoPorNombreEnElement("Ext", elem);
            CargarDireccion(direccion, dir);
        }
        /// <summary>
        /// Fills the six address fields from the children of dir; used for site, seller and
        /// delivery addresses.
        /// </summary>
        private void CargarDireccion(Address direccion, XElement dir)
        {
            //Cargar cada uno de los datos
            direccion.Direccion1 = ValorDeNodoPorNombreEnElement("Address1", dir);
            direccion.Direccion2 = ValorDeNodoPorNombreEnElement("Address2", dir);
            direccion.Direccion3 = ValorDeNodoPorNombreEnElement("Address3", dir);
            direccion.CodigoPostal = ValorDeNodoPorNombreEnElement("ZipCode", dir);
            direccion.Ciudad = ValorDeNodoPorNombreEnElement("City", dir);
            direccion.Pais = ValorDeNodoPorNombreEnElement("Country", dir);
        }

        public Seller RecuperarVendedor(string id)
        {
            // Matches on Identificador and returns the first seller in document order, or null
            // when none matches; going through Vendedores loads the list if needed.
            return Vendedores.Where(x => x.Identificador == id).FirstOrDefault();
        }

        public Site RecuperarAlmacen(string id)
        {
            // Matches on Codigo, taken from the Code attribute, not on Identificador; returns the
            // first match or null.
            return Almacenes.Where(x => x.Codigo == id).FirstOrDefault();
        }

    }
}
