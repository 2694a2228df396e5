/*
 * Reads every Supplier element under the document's Suppliers node into a list of Supplier
 * objects, each with its address fields and catalog names. As with the site loader, setting Ruta
 * hands the path to the base and reloads at once, and the constructor sets it. The Proveedores
 * getter reloads when the field has been set to null.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace QuaneRix.Utilities
{
    public class SupplierXmlHelper : XmlHelper
    {
        private List<Supplier> _Proveedores;

        public SupplierXmlHelper(string ruta) : base(ruta)
        {
            Ruta = ruta;
        }

        public override string Ruta
        {
            set
            {
                base.Ruta = value;
                Inicializa();
            }
        }

        public List<Supplier> Proveedores
        {
            get
            {
                if (_Proveedores == null) CargarProveedores();
                return _Proveedores;
            }
            set { _Proveedores = value; }
        }

        ~SupplierXmlHelper()
        {
            _Proveedores = null;
        }

        private void Inicializa()
        {
            CargarProveedores();
        }
        private void CargarProveedores()
        {
            //Comprobar si no hemos inicializado datos anteriormente
            if (_Proveedores == null)
            {
                _Proveedores = null;
            }

            // A new list replaces any previous one, so a reload drops the suppliers read earlier.
            _Proveedores = new List<Supplier>();

            //Suppliers
            List<XElement> suppliers =
                ObtenerNodosPorNombreEnElement("Supplier", ObtenerNodoPorNombre("Suppliers"));

            //Trabajar con cada uno:
            Supplier supplier = null;
            foreach (XElement sup in suppliers)
            {
                supplier = new Supplier();
                //Cogemos el valor del atributo
                supplier.Codigo = ObtenerAtributoPorNombre("Code", sup);
                supplier.Identificador = ObtenerAtributoPorNombre("Identifier", sup);
                supplier.Nombre = ValorDeNodoPorNombreEnElement("Name", sup);
                // Unlike a site, a supplier's address lines sit directly under the Supplier
                // element rather than in an Address child, and Country goes to supplier.Pais, not
                // into Direccion.
                supplier.Direccion.Direccion1 = ValorDeNodoPorNombreEnElement("Address1", sup);
                supplier.Direccion.Direccion2 = ValorDeNodoPorNombreEnElement("Address2", sup);
                supplier.Direccion.Direccion3 = ValorDeNodoPorNombreEnElement("Address3", sup);
                supplier.Direccion.CodigoPostal = ValorDeNodoPorNombreEnElement("ZipCode", sup);
                supplier.Direccion.Ciudad = ValorDeNodoPorNombreEnElement("City", sup);
                supplier.Pais = ValorDeNodoPorNombreEnElement("Country", sup);
                supplier.Telefono = ValorDeNodoPorNombreEnElement("Phone", sup);
                supplier.Email = ValorDeNodoPorNombreEnElement("Email", sup);

                //Obtener los catálogos
                List<XElement> catalogs = ObtenerNodosPorNombreEnElement("Catalog", ObtenerNodoPorNombreEnElement("Catalogs", sup));

                //Añadir uno por uno
                foreach (XElement catalog in catalogs)
                {
                    // Each Catalog under the supplier's Catalogs child adds its Name value, in
                    // document order; Catalogos must already exist on a new Supplier.
                    supplier.Catalogos.Add(ValorDeNodoPorNombreEnElement("Name", catalog));
                }
                //Salvar
                _Proveedores.Add(supplier);
            }
        }

    }
}
