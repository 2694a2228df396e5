/*
 * Loads a scene XML file into typed objects: scene-level values, the customer, headings with their
 * finishes and nested items, and the set of catalog files the scene uses. The constructor first
 * rewrites the file on disk so that certain description elements carry CDATA sections. It then
 * assigns Ruta, whose setter runs Inicializa to read the scene values, the customer, the headings
 * and the catalog list in that order. Articulos builds a flat item list on first read and uses an
 * SDK assembly loaded at runtime to link accessory items to parent items. The supplier methods
 * take supplier lists from the caller, and RecuperarProveedoresEnEscena must run before
 * HeadingsBySupplier filters anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using QuaneRix.Application;
using QuaneRix.Utilities.DynamicDllCalls;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// Inherits the XML lookups (ObtenerNodoPorNombre, ObtenerAtributoPorNombre,
    /// ValorDeNodoPorNombreEnElement and similar) and the Ruta property from XmlHelper, and every
    /// load method here reads through them.
    /// </summary>
    public class SceneXmlHelper : XmlHelper
    {
        #region Variables

        /// <summary>
        /// Holds the raw Name attribute of the Scene element; Nombre formats it each time it is
        /// read.
        /// </summary>
        private string _Nombre;

        private string _RutaSetupFullFileName;
        private string _RutaSupplierFullFileName;
        private string _CodigoVendedor;
        private Double _Iva;
        private Double _PurchasePriceScene;
        private string _SiteExtra1;
        private string _SceneFullFileName;
        private string _CustomerComment;
        private string _Comment;
        private string _CreationDate;

        /// <summary>
        /// Filled by CargarHeadings in document order, and Articulos depends on that order when it
        /// looks for accessory parents.
        /// </summary>
        private List<Heading> _Headings;
        /// <summary>
        /// Cache for the Heading property, computed on its first read and not recomputed
        /// afterwards.
        /// </summary>
        private Heading _Heading;

        /// <summary>
        /// Flat item list built lazily by the Articulos getter; CargarHeadings leaves it empty so
        /// the next read rebuilds it.
        /// </summary>
        private List<Item> _Articulos;

        /// <summary>
        /// Holds catalog file names (FicheroCatalogo) taken from the headings, without duplicates,
        /// rather than supplier objects.
        /// </summary>
        private List<string> _ProveedoresEnEscena;

        /// <summary>
        /// Result of the last RecuperarProveedorGeneral call.
        /// </summary>
        private Supplier _ProveedorGeneral;

        /// <summary>
        /// Accumulated by RecuperarProveedoresEnEscena and read by HeadingsBySupplier, which
        /// returns every heading while this is null or empty.
        /// </summary>
        private List<Supplier> _ProveedoresEnEscenaSup;

        #endregion

        #region constructor

        /// <summary>
        /// Rewrites the file at ruta in place before any parsing, so the path must be writable
        /// whenever a rewrite is needed.
        /// </summary>
        public SceneXmlHelper(string ruta)
        {
            // Corrección del fichero
            Encoding enc = Extensions.GetEncoding(ruta);
            String alltext;
            // The whole text is read with the detected encoding, and the same encoding is used for
            // every write back so the file keeps it.
            alltext = System.IO.File.ReadAllText(ruta, enc);
            bool salva = false;
            // The check covers the whole file: if any FirstObjectDesciption is already wrapped in
            // CDATA, no occurrence is touched, even unwrapped ones.
            if (!alltext.Contains("<FirstObjectDesciption><![CDATA["))
            {
                if (alltext.Contains("<FirstObjectDesciption>"))
                {
                    // String.Replace changes every occurrence, so all such elements in the file
                    // are wrapped at once.
                    alltext = alltext.Replace("<FirstObjectDesciption>", "<FirstObjectDesciption><![CDATA[");
                    alltext = alltext.Replace("</FirstObjectDesciption>", "]]></FirstObjectDesciption>");
                    salva = true;
                }
            }

            // Same whole-file rule and wrapping as above, applied to FinalObjectDesciption.
            if (!alltext.Contains("<FinalObjectDesciption><![CDATA["))
            {
                if (alltext.Contains("<FinalObjectDesciption>"))
                {
                    alltext = alltext.Replace("<FinalObjectDesciption>", "<FinalObjectDesciption><![CDATA[");
                    alltext = alltext.Replace("</FinalObjectDesciption>", "]]></FinalObjectDesciption>");
                    salva = true;
                }
            }

            // This write has to happen before the line pass below, because that pass reads the
            // file again from disk and would otherwise lose the CDATA wrapping.
            if (salva)
                System.IO.File.WriteAllText(ruta, alltext, enc);

            if (alltext.Contains("PPKD_PLBEC_ARTL_"))
            {
                // Reads the file a second time as separate lines so each matching element can be
                // handled on its own line.
                List<string> dataList = File.ReadAllLines(ruta, enc).ToList();

                for (int i = 0; i < dataList.Count(); i++)
				{
                    string data = dataList[i];
                    // Only lines that contain the marker and have no CDATA yet are changed; every
                    // other line is written back as it was.
                    if (data.Contains("PPKD_PLBEC_ARTL_") && !data.Contains("<![CDATA["))
                    {
                        // For a line like <X>v</X>, the first Replace gives
                        // <X><![CDATA[v</X><![CDATA[ and the second gives
                        // <X><![CDATA[v]]></X><![CDATA[, because the closing tag's ">" was also
                        // replaced.
                        data = data.Replace(">", "><![CDATA[");
                        data = data.Replace("</", "]]></");
                        // Nine is the length of "<![CDATA[", so this cuts the piece appended after
                        // the closing tag and leaves <X><![CDATA[v]]></X>; it relies on the line
                        // ending with that closing tag's ">".
                        data = data.Substring(0, data.Length - 9);
                        salva = true;
                    }
                    dataList[i] = data;
				}

                // salva may already be true from the CDATA step, in which case the lines are
                // written back even if none changed here.
                if (salva)
                    File.WriteAllLines(ruta, dataList.ToArray(),enc);
            }

            // Going through the Ruta setter runs Inicializa(), so all scene values are loaded
            // here.
            this.Ruta = ruta;
            Inicializa(ruta);

        }

        // Finalizador
        ~SceneXmlHelper()
        {
            _Cliente = null;
            _Headings = null;
            _Articulos = null;
        }

        #endregion

        #region Metodos de acceso a variables

        /// <summary>
        /// The base path is set first because Inicializa reads through the base lookups; each new
        /// path reloads the scene values, customer, headings and catalog list, and empties the item
        /// list.
        /// </summary>
        public override string Ruta
        {
            set
            {
                base.Ruta = value;
                Inicializa();
            }
        }

        public string Nombre
        {
            // The name is reformatted on every read, so slashes, commas, semicolons and quotes in
            // the stored name never reach the caller.
            get { return FormateaNombreEscena(_Nombre); }
        }

        public string RutaSetupFullFileName
        {
            get { return _RutaSetupFullFileName; }
        }

        public string RutaSuppliersFullFileName
        {
            get { return _RutaSupplierFullFileName; }
        }

        public string CodigoVendedor
        {
            get { return _CodigoVendedor; }
        }

        private Customer _Cliente;
        /// <summary>
        /// Inicializa already loads the customer, so the getter only reloads it from the scene when
        /// the field is null.
        /// </summary>
        public Customer Cliente
        {
            get
            {
                if (_Cliente == null)
                {
                    CargarCliente();
                }

                return _Cliente;
            }
        }

        /// <summary>
        /// Never returns null: a missing list is replaced by an empty one, which is then kept.
        /// </summary>
        public List<Heading> Headings
        {
            get
            {
                if (_Headings == null)
                {
                    _Headings = new List<Heading>();
                }
                return _Headings;
            }
            set
            {
                _Headings = value;
            }
        }

        /// <summary>
        /// Returns the headings whose catalog file belongs to a supplier found by
        /// RecuperarProveedoresEnEscena, ordered by supplier and then by catalog; with no such
        /// suppliers it returns the _Headings list itself, not a copy.
        /// </summary>
        public List<Heading> HeadingsBySupplier
        {
            get {

                List<Heading> headings = new List<Heading>();

                if (_ProveedoresEnEscenaSup != null && _ProveedoresEnEscenaSup.Count>0)
                {
                    foreach (Supplier s in _ProveedoresEnEscenaSup)
                    {
                        foreach (string cat in s.Catalogos)
                        {
                            // A catalog shared by two suppliers adds its headings only once,
                            // because headings for that catalog are already in the result.
                            bool exists = headings.Where(x => x.FicheroCatalogo == cat).Any();
                            if (!exists)
                            {
                                List<Heading> hAux = _Headings.Where(x => x.FicheroCatalogo == cat).ToList();
                                if (hAux != null)
                                    headings.AddRange(hAux);
                            }
                        }
                    }
                }
                else
                    headings = _Headings;

                return headings;

            }
            set
            {
                _Headings = value;
            }
        }

        /// <summary>
        /// On first read the list is flattened from the headings: ordinary headings contribute
        /// their items directly, and accessory headings are linked to parents through the SDK
        /// scene.
        /// </summary>
        public List<Item> Articulos
        {
            get
            {
                if (_Articulos == null)
                {
                    _Articulos = new List<Item>();
                }

                // The rebuild depends on the count, not on null, so an empty list left by
                // CargarHeadings, or an empty list set from outside, triggers it.
                if (_Articulos.Count == 0)
                {
                    DynamicDllCalls.Appli appli = null;
                    try
                    {
                        // If not have KDDll installations in Pkugins => legacy  version
                        appli = new DynamicDllCalls.Appli(Path.Combine(QuaneRix.Application.Environment.PluginLocation, "KDDll", "kd.sdk.dll"), "KD.SDK.Appli", null, true);
                        // When the plugin copy cannot be processed (OKProcess false), the SDK is
                        // loaded from the application location instead.
                        if (!appli.OKProcess)
                        {
                            appli = null;
                            appli = new DynamicDllCalls.Appli(QuaneRix.Application.Environment.Location + "kd.sdk.dll", "KD.SDK.Appli", null, true);    // legacy version
                        }
                    }
                    // Si no existe KDDll en Plugins
                    catch (System.IO.FileLoadException)
                    {
                        // Only FileLoadException falls back to the application copy; any other
                        // exception from the plugin load propagates out of the getter.
                        appli = new DynamicDllCalls.Appli(QuaneRix.Application.Environment.Location + "kd.sdk.dll", "KD.SDK.Appli", null, true);    // legacy version
                    }



                    // Headings are walked in document order, so an accessory can only be linked to
                    // a parent item added by an earlier heading or by earlier items of its own
                    // heading.
                    for (int i = 0; i < _Headings.Count; i++)
                    {
                        Heading h = _Headings[i];
                        bool iniKD = true;
                        // Only each heading's top-level items are added; their SubItems stay
                        // nested inside them.
                        if (h.TopicCode != QuaneRix.Scene.TOPIC_ACCESORIOS)
                        {
                            _Articulos.AddRange(h.Articulos);
                        }
                        else
                        {
                            if (appli != null)
                            {
                                if (iniKD)
                                    appli.StartSessionFromCallParams(1);
                                else
                                    iniKD = false;

                                for (int j = 0; j < h.Articulos.Count; j++)
                                {
                                    Item art = h.Articulos[j];
                                    int groupId;
                                    // When ItemId does not parse, TryParse leaves groupId at 0,
                                    // and that 0 is passed to the SDK as the object id.
                                    int.TryParse(art.ItemId, out groupId);
                                    int idParent = appli.Scene.ObjectGetParentId(groupId);
                                    if (idParent > 0)
                                    {
                                        Item artPadre = null;
                                        // Walks up the SDK parent chain until an ancestor is
                                        // already in the list. Example: item 42 has parent 17,
                                        // which is not in the list, and 17 has parent 5, which is;
                                        // ParentItemId becomes "5". The walk stops at an id of 0
                                        // or less.
                                        while (idParent > 0 && artPadre == null)
                                        {
                                            if (_Articulos.Where(x => x.ItemId == idParent.ToString()).Any())
                                            {
                                                artPadre = _Articulos.Where(x => x.ItemId == idParent.ToString()).First();
                                                art.ParentItemId = artPadre.ItemId;
                                            }
                                            else
                                                idParent = appli.Scene.ObjectGetParentId(idParent);
                                        }

                                    }
                                    // The accessory is added whether or not an ancestor was found;
                                    // without one it keeps the ParentItemId read from
                                    // XmlParentItemId.
                                    _Articulos.Add(art);
                                }
                            }
                        }
                    }
                }

                return _Articulos;
            }
            set
            {
                _Articulos = value;
            }
        }

        public List<string> ProveedoresEnEscena
        {
            get
            {
                if (_ProveedoresEnEscena == null)
                {
                    _ProveedoresEnEscena = new List<string>();
                }
                return _ProveedoresEnEscena;
            }
            set
            {
                _ProveedoresEnEscena = value;
            }
        }

        /// <summary>
        /// Picks the first heading that has a SupplierId shared by at least one flattened item,
        /// falls back to the first heading, and returns null when there are no headings; the choice
        /// is cached in _Heading.
        /// </summary>
        public Heading Heading
        {
            get
            {
                if (_Heading == null)
                {
                    if (_Headings.Count > 0)
                    {

                        foreach (Heading heading in _Headings)
                        {
                            if (heading.Articulos != null)
                            {
                                if (!string.IsNullOrEmpty(heading.SupplierId))
                                {
                                    // Reads the _Articulos field directly rather than the
                                    // Articulos property, so it finds matches only once that list
                                    // has been built.
                                    Item articuloAux = _Articulos.Where(x => x.SupplierId == heading.SupplierId).FirstOrDefault();
                                    if (articuloAux != null)
                                    {
                                        // Looking up by the same SupplierId returns the first
                                        // heading with that id, which may come before the heading
                                        // being examined.
                                        _Heading = _Headings.Where(x => x.SupplierId == articuloAux.SupplierId).FirstOrDefault();
                                        if (_Heading != null)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (_Heading == null)
                            _Heading = _Headings.First();
                    }
                }
                return _Heading;
            }
        }

        public Double Iva
        {
            get { return _Iva; }
            set { _Iva = value; }
        }

        public Double PurchasePriceScene
        {
            get { return _PurchasePriceScene; }
            set { _PurchasePriceScene = value; }
        }

        public string SiteExtra1
        {
            get { return _SiteExtra1; }
            set { _SiteExtra1 = value; }
        }

        public string SceneFullFileName
        {
            get { return _SceneFullFileName; }
            set { _SceneFullFileName = value; }
        }

        public string CustomerComment
        {
            get { return _CustomerComment; }
            set { _CustomerComment = value; }
        }

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        public string CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        #endregion

        #region Metodos de acceso a datos

        /// <summary>
        /// The order matters: CargarProveedoresEnEscena reads the headings, so CargarHeadings must
        /// run first; missing scene nodes come back as empty strings.
        /// </summary>
        public void Inicializa()
        {
            _Nombre = ObtenerAtributo("Name", "Scene");
            _RutaSetupFullFileName = ValorDeNodoPorNombreEnEscena("SetupFullFileName");
            _RutaSupplierFullFileName = ValorDeNodoPorNombreEnEscena("SuppliersFullFileName");
            _CodigoVendedor = ValorDeNodoPorNombreEnEscena("SellerId");
            string iva = ValorDeNodoPorNombreEnEscena("VATRate");
            iva = Extensions.cultureNumberFormat(iva);
            // Double.TryParse sets _Iva to 0 when the node is missing or does not parse, and the
            // same holds for _PurchasePriceScene below.
            Double.TryParse(iva, out _Iva);

            _SiteExtra1 = ValorDeNodoPorNombreEnEscena("SiteExtra1");
            _SceneFullFileName = ValorDeNodoPorNombreEnEscena("SceneFullFileName");
            _Comment = ValorDeNodoPorNombreEnEscena("Comment");
            _CustomerComment = ValorDeNodoPorNombreEnEscena("CustomerComment");

            string prPur = ValorDeNodoPorNombreEnEscena("PurchasePrice");
            prPur = Extensions.cultureNumberFormat(prPur);
            Double.TryParse(prPur, out _PurchasePriceScene);

            _CreationDate = ValorDeNodoPorNombreEnEscena("CreationDate");

            CargarCliente();
            CargarHeadings();

            CargarProveedoresEnEscena();
        }

        /// <summary>
        /// Always builds a new Customer from the Scene child nodes, and each missing node becomes
        /// an empty string through ValorDeNodoPorNombreEnEscena.
        /// </summary>
        private void CargarCliente()
        {
            if (_Cliente != null)
            {
                _Cliente = null;
            }
            _Cliente = new Customer();
            _Cliente.EmpresaNegocio = ValorDeNodoPorNombreEnEscena("CustomerBusiness");
            _Cliente.Empresa = ValorDeNodoPorNombreEnEscena("CustomerCompany");
            _Cliente.Apellidos = ValorDeNodoPorNombreEnEscena("CustomerFirstName");
            _Cliente.Nombre = ValorDeNodoPorNombreEnEscena("CustomerName");
            _Cliente.Direccion1 = ValorDeNodoPorNombreEnEscena("CustomerAddress1");
            _Cliente.Direccion2 = ValorDeNodoPorNombreEnEscena("CustomerAddress2");
            _Cliente.Direccion3 = ValorDeNodoPorNombreEnEscena("CustomerAddress3");
            _Cliente.CodigoPostal = ValorDeNodoPorNombreEnEscena("CustomerZipCode");
            _Cliente.Ciudad = ValorDeNodoPorNombreEnEscena("CustomerCity");
            _Cliente.Telefono = ValorDeNodoPorNombreEnEscena("CustomerTel1");
            _Cliente.Fax = ValorDeNodoPorNombreEnEscena("CustomerFax");
            _Cliente.Movil = ValorDeNodoPorNombreEnEscena("CustomerTel3");
            _Cliente.Email = ValorDeNodoPorNombreEnEscena("CustomerEmail");

            _Cliente.DireccionEntrega.Nombre = ValorDeNodoPorNombreEnEscena("DeliveryName");
            _Cliente.DireccionEntrega.Direccion1 = ValorDeNodoPorNombreEnEscena("DeliveryAddress1");
            _Cliente.DireccionEntrega.Direccion2 = ValorDeNodoPorNombreEnEscena("DeliveryAddress2");
            _Cliente.DireccionEntrega.Direccion3 = ValorDeNodoPorNombreEnEscena("DeliveryAddress3");
            _Cliente.DireccionEntrega.Ciudad = ValorDeNodoPorNombreEnEscena("DeliveryCity");
            _Cliente.DireccionEntrega.CodigoPostal = ValorDeNodoPorNombreEnEscena("DeliveryZipCode");

        }

        /// <summary>
        /// Rebuilds the headings from Scene/Headings/Heading and resets the item list, so any
        /// earlier items and headings are discarded.
        /// </summary>
        private void CargarHeadings()
        {

            if (_Articulos != null)
            {
                // Leaving _Articulos as a new empty list (set just below) makes the Articulos
                // getter rebuild the flat list from the new headings on its next read.
                _Articulos.Clear();
                _Articulos = null;
            }
            _Headings = null;
            _Articulos = new List<Item>();

            _Headings = new List<Heading>();
            IEnumerable<XElement> elements = ObtenerNodosPorNombreEnElement("Heading", ObtenerNodoPorNombreEnElement("Headings", ObtenerNodoPorNombre("Scene")));

            foreach (XElement elem in elements)
            {
                Heading h = new Heading();
                h.NombreModelo = ObtenerAtributoPorNombre("Name", elem);
                h.TopicCode = ObtenerAtributoPorNombre("TopicCode", elem);

                // A price that does not parse leaves the heading's PurchasePrice unassigned.
                Double purPri = 0;
                string prpu = ValorDeNodoPorNombreEnElement("PurchasePrice", elem);
                prpu = Extensions.cultureNumberFormat(prpu);
                if (Double.TryParse(prpu, out purPri))
                {
                    h.PurchasePrice = purPri;
                }

                // SellPrice nodes are chosen by their Type and WithTax attributes: Gross with
                // WithTax 0 and Gross with WithTax 1 give the two heading prices.
                string tipo = "Gross";
                string tax = "0";
                string node = "SellPrice";
                h.PrecioVentaSinIva = ObtenerPrecio(tipo, tax, node, elem);
                tax = "1";
                h.PrecioVentaConIva = ObtenerPrecio(tipo, tax, node, elem);

                // Only set when the DeliveryDate node has text; otherwise DeliveryDate keeps its
                // default.
                DateTime? deliveryDa = ObtenerFechaEntrega("DeliveryDate", elem);
                if (deliveryDa.HasValue)
                {
                    h.DeliveryDate = deliveryDa.Value;
                }

                // Model code, price column and name come from attributes of the heading's Model
                // child, and the description from the first Model element's Description node.
                h.Modelo.Codigo = ObtenerAtributoEnElement("Code", "Model", elem);
                h.Modelo.ColumnaPuntos = ObtenerAtributoEnElement("PriceColumn", "Model", elem);
                h.Modelo.Nombre = ObtenerAtributoEnElement("Name", "Model", elem);
                h.Modelo.Descripcion = ValorDeNodoPorNombreEnElement("Description", ObtenerNodosPorNombreEnElement("Model", elem).FirstOrDefault());

                h.FicheroCatalogo = ValorDeNodoPorNombreEnElement("CatalogFileName", elem);

                h.CatalogCode = ValorDeNodoPorNombreEnElement("CatalogCode", elem);

                h.CatalogGenId = ValorDeNodoPorNombreEnElement("CatalogGenId", elem);
                // Whitespace is trimmed from CatalogGenId here and for items, so later comparisons
                // see the bare value.
                h.CatalogGenId = h.CatalogGenId.Trim();

                IEnumerable<XElement> eleDetail = null;
                eleDetail = ObtenerNodosPorNombreEnElement("Detail", elem);
                if (elem != null)
                {
                    foreach (XElement eleAcabado in eleDetail)
                    {
                        h.Acabados.Add(CargarAcabado(eleAcabado));
                    }
                }

                // Each Items/Item becomes an Item with this heading as its heading and no parent;
                // its SubItems are loaded recursively inside CargarArticulo.
                IEnumerable<XElement> eleItems = ObtenerNodosPorNombreEnElement("Item", ObtenerNodoPorNombreEnElement("Items", elem));
                foreach (XElement eleArticulo in eleItems)
                {
                    h.Articulos.Add(CargarArticulo(eleArticulo, h.TopicCode, null, h));
                    if (string.IsNullOrEmpty(h.SupplierId))
                    {
                        // The method is looked up by reflection before being called, and it
                        // receives the supplier of the heading's first item, whichever item is
                        // currently being loaded.
                        if (FileExtensions.MethodExists(typeof(Heading), "SetSuplierByChild"))
                        {
                            h.SetSuplierByChild(h.Articulos[0].Supplier);
                        }
                    }
                }
                _Headings.Add(h);
            }

        }

        /// <summary>
        /// Returns the value of the first nodoStr child whose Type and WithTax attributes match,
        /// run through cultureNumberFormat; it returns 0 when no node matches or the text does not
        /// parse.
        /// </summary>
        private Double ObtenerPrecio(string type, string tax, string nodoStr, XElement elem)
        {
            List<XAttribute> nombres = new List<XAttribute>();
            nombres.Clear();
            nombres.Add(new XAttribute("Type", type));
            nombres.Add(new XAttribute("WithTax", tax));

            XElement nodoElement = ObtenerNodoPorValoresDeAtributosEnElement(nodoStr, elem, nombres);
            Double price = 0;
            if (nodoElement != null)
            {
                string pri = nodoElement.Value;
                pri = Extensions.cultureNumberFormat(pri);
                if (!Double.TryParse(pri, out price))
                {
                    price = 0;
                }
            }

            return price;
        }

        /// <summary>
        /// Reads a date whose first dash-separated part starts with yyyyMMdd; anything after the
        /// first dash is ignored.
        /// </summary>
        public DateTime? ObtenerFechaEntrega(string nombre, XElement elemento)
        {
            DateTime? fecha = null;
            string str = ValorDeNodoPorNombreEnElement(nombre, elemento);
            if (!string.IsNullOrEmpty(str))
            {
                // RemoveEmptyEntries makes a leading dash skip to the next non-empty part instead
                // of yielding an empty first part.
                string[] partes = str.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                str = partes[0];
                int dia = 0;
                int mes = 0;
                int año = 0;
                // The year is taken from characters 0 to 3, the month from 4 and 5, and the day
                // from 6 and 7; a part shorter than eight characters makes Substring throw.
                int.TryParse(str.Substring(0, 4), out año);
                int.TryParse(str.Substring(4, 2), out mes);
                int.TryParse(str.Substring(6, 2), out dia);

                // A part that fails to parse leaves 0, and DateTime rejects a zero year, month or
                // day with an exception.
                fecha = new DateTime(año, mes, dia);
            }
            return fecha;
        }

        /// <summary>
        /// Maps one Detail element to a FinishModel: Type, Title and Model come from attributes,
        /// Code and Name from child nodes.
        /// </summary>
        private FinishModel CargarAcabado(XElement element)
        {
            FinishModel ac = new FinishModel();
            ac.Tipo = ObtenerAtributoPorNombre("Type", element);
            ac.Titulo = ObtenerAtributoPorNombre("Title", element);

            ac.Modelo = ObtenerAtributoPorNombre("Model", element);
            ac.Codigo = ValorDeNodoPorNombreEnElement("Code", element);
            ac.Nombre = ValorDeNodoPorNombreEnElement("Name", element);

            return ac;
        }

        /// <summary>
        /// Builds one item and, recursively, all of its SubItems; padre is the enclosing item and
        /// is null for top-level items.
        /// </summary>
        private Item CargarArticulo(XElement element, string topic, Item padre = null, Heading heading = null)
        {

            Item it = new Item(heading, padre);

            it.Referencia = ObtenerAtributoPorNombre("Reference", element);
            it.Codigo = ObtenerAtributoPorNombre("Code", element);
            it.ReferenciaClave = ObtenerAtributoPorNombre("KeyRef", element);
            it.ReferenciaArticulo = ObtenerAtributoPorNombre("ArticleRef", element);
            it.Apertura = ObtenerAtributoPorNombre("Direction", element);

            it.ItemId = ValorDeNodoPorNombreEnElement("ItemId", element);
            it.BlockCode = ValorDeNodoPorNombreEnElement("BlockCode", element);
            it.CatalogName = ValorDeNodoPorNombreEnElement("CatalogName", element);
            // CatalogFileName is taken from the heading only when the item's CatalogCode equals
            // the heading's; otherwise it is left unassigned.
            if (heading != null)
            {
                if (ValorDeNodoPorNombreEnElement("CatalogCode", element) == heading.CatalogCode)
                    it.CatalogFileName = heading.FicheroCatalogo;
            }
            it.CatalogCode = ValorDeNodoPorNombreEnElement("CatalogCode", element);

            it.CatalogGenId = ValorDeNodoPorNombreEnElement("CatalogGenId", element);
            it.CatalogGenId = it.CatalogGenId.Trim();

            it.Descripcion = Extensions.ArrobaClean(ValorDeNodoPorNombreEnElement("Description", element));
            it.DescripcionModificada = Extensions.ArrobaClean(ValorDeNodoPorNombreEnElement("ModifiedDescription", element));

            it.FirstObjectDesciption = ValorDeNodoPorNombreEnElement("FirstObjectDesciption", element);
            it.ParentItemId = ValorDeNodoPorNombreEnElement("XmlParentItemId", element);

            it.SupplierId = ValorDeNodoPorNombreEnElement("SupplierId", element);
            it.SupplierCode = ValorDeNodoPorNombreEnElement("SupplierCode", element);
            it.SupplierName = ValorDeNodoPorNombreEnElement("SupplierName", element);
            it.EcoMobCode = ValorDeNodoPorNombreEnElement("EcoMobCode", element);


            // Number and NbFacto are assigned only when their text parses as an integer; otherwise
            // the item keeps its default.
            int num = -1;
            string numStr = ValorDeNodoPorNombreEnElement("Number", element);
            if (Int32.TryParse(numStr, out num))
            {
                it.Number = num;

            }

            int nbf = -1;
            string nbfStr = ValorDeNodoPorNombreEnElement("NbFacto", element);
            if (Int32.TryParse(nbfStr, out nbf))
            {
                it.NbFacto = nbf;

            }

            // Quantity and Points go through cultureNumberFormat before parsing, and each is
            // assigned only on success.
            Double canti = 0;
            string canStr = ValorDeNodoPorNombreEnElement("Quantity", element);
            canStr = Extensions.cultureNumberFormat(canStr);
            if (Double.TryParse(canStr, out canti))
            {
                it.Cantidad = canti;

            }

            Double pts = 0;
            string ptsStr = ValorDeNodoPorNombreEnElement("Points", element);
            ptsStr = Extensions.cultureNumberFormat(ptsStr);
            if (Double.TryParse(ptsStr, out pts))
            {
                it.Puntos = pts;

            }
            // Dx, Dy and Dz fill Ancho, Fondo and Alto, and DxOrder, DyOrder and DzOrder fill the
            // EnCatalogo counterparts; they are parsed with the current culture and assigned only
            // when parsing succeeds.
            Double dim = 0;
            string dimStr = ValorDeNodoPorNombreEnElement("Dx", element);
            if (Double.TryParse(dimStr, out dim))
            {
                it.Ancho = dim;
            }
            dimStr = ValorDeNodoPorNombreEnElement("Dy", element);
            if (Double.TryParse(dimStr, out dim))
            {
                it.Fondo = dim;
            }
            dimStr = ValorDeNodoPorNombreEnElement("Dz", element);
            if (Double.TryParse(dimStr, out dim))
            {
                it.Alto = dim;
            }

            Double dimCat = 0;
            string dimStrCat = ValorDeNodoPorNombreEnElement("DxOrder", element);
            if (Double.TryParse(dimStrCat, out dimCat))
            {
                it.AnchoEnCatalogo = dimCat;
            }
            dimStrCat = ValorDeNodoPorNombreEnElement("DyOrder", element);
            if (Double.TryParse(dimStrCat, out dimCat))
            {
                it.FondoEnCatalogo = dimCat;
            }
            dimStrCat = ValorDeNodoPorNombreEnElement("DzOrder", element);
            if (Double.TryParse(dimStrCat, out dimCat))
            {
                it.AltoEnCatalogo = dimCat;
            }

            Double purPri = 0;
            string prpu = ValorDeNodoPorNombreEnElement("PurchasePrice", element);
            prpu = Extensions.cultureNumberFormat(prpu);
            if (Double.TryParse(prpu, out purPri))
            {
                it.PurchasePrice = purPri;
            }

            // Three SellPrice variants are read: Gross without tax, Gross with tax, and Net with
            // tax for the discounted price.
            string tipo = "Gross";
            string tax = "0";
            string node = "SellPrice";
            it.PrecioVentaSinIva = ObtenerPrecio(tipo, tax, node, element);
            tax = "1";
            it.PrecioVentaConIva = ObtenerPrecio(tipo, tax, node, element);
            tipo = "Net";
            it.PrecioVentaConIvaConDescuento = ObtenerPrecio(tipo, tax, node, element);

            // Uses the Code attribute of the item's Topic child, falling back to the heading's
            // TopicCode when it is empty.
            it.Topic = ObtenerAtributoEnElement("Code", "Topic", element);
            if (heading != null)
            {
                if (string.IsNullOrEmpty(it.Topic))
                {
                    it.Topic = heading.TopicCode;
                }
            }

            it.Layer = ObtenerAtributoEnElement("Code", "Layer", element);
            it.Proveedor = ValorDeNodoPorNombreEnElement("SupplierId", element);
            it.Modelo.Codigo = ObtenerAtributoEnElement("Code", "Model", element);
            it.Modelo.ColumnaPuntos = ObtenerAtributoEnElement("PriceColumn", "Model", element);
            it.Modelo.Nombre = ObtenerAtributoEnElement("Name", "Model", element);
            it.Modelo.Descripcion = ValorDeNodoPorNombreEnElement("Description", ObtenerNodosPorNombreEnElement("Model", element).FirstOrDefault());
            // A subitem is marked as differing when its model code differs from its parent's or
            // from its heading's.
            if (padre != null)
            {
                if(heading!=null)
                    if (padre.Modelo.Codigo != it.Modelo.Codigo || it.Modelo.Codigo != heading.Modelo.Codigo)
                        it.ModeloDistintoDelPadre = true;
            }

            IEnumerable<XElement> eleDetail = null;
            eleDetail = ObtenerNodosPorNombreEnElement("Detail", element);
            foreach (XElement eleAcabado in eleDetail)
            {
                FinishModel fimo = CargarAcabado(eleAcabado);
                // Once the item is marked it stays marked, and finishes are then added without
                // comparison.
                if (!it.ModeloDistintoDelPadre)
                {
                    if (padre != null)
                    {
                        // A finish of the same type with a different code marks the item unless
                        // the parent's finish type is "5"; a parent with no finishes marks any
                        // subitem that has a finish.
                        if (padre.Acabados.Count > 0)
                        {
                            FinishModel fimoPadre = padre.AcabadoPorTipo(fimo.Tipo);
                            if (fimo.Tipo == fimoPadre.Tipo && fimo.Codigo != fimoPadre.Codigo && fimoPadre.Tipo!="5")
                                it.ModeloDistintoDelPadre = true;
                        }
                        else
                            it.ModeloDistintoDelPadre = true;
                    }
                }
                it.Acabados.Add(fimo);
            }

            // Si el elemento tiene SubItems
            XElement eleSubItems = ObtenerNodoPorNombreEnElement("SubItems", element);
            // Recursion runs once per SubItems/SubItem, passing this item as parent and the same
            // heading and topic, so nesting depth follows the XML.
            IEnumerable<XElement> elementsSubItem = eleSubItems == null ? null : ObtenerNodosPorNombreEnElement("SubItem", eleSubItems);
            if (elementsSubItem != null)
            {
                foreach (XElement eleSubItem in elementsSubItem)
                {
                    it.SubItems.Add(CargarArticulo(eleSubItem, topic, it, heading));
                }
            }


            return it;
        }

        /// <summary>
        /// Looks only at direct children of Scene, and returns an empty string instead of null when
        /// the node is missing.
        /// </summary>
        private string ValorDeNodoPorNombreEnEscena(string nombre)
        {
            XElement node = ObtenerNodoPorNombreEnElement(nombre, ObtenerNodoPorNombre("Scene"));

            return node == null ? "" : node.Value;


        }

        /// <summary>
        /// Appends each heading's catalog file name to any existing list, then removes duplicates;
        /// a null FicheroCatalogo is kept as one entry.
        /// </summary>
        private void CargarProveedoresEnEscena()
        {
            if (_ProveedoresEnEscena == null)
                _ProveedoresEnEscena = new List<string>();
            foreach (Heading heading in Headings)
            {
                _ProveedoresEnEscena.Add(heading.FicheroCatalogo);
            }

            _ProveedoresEnEscena = _ProveedoresEnEscena.Select(c => c).Distinct().ToList();
        }

        /// <summary>
        /// Adds every supplier whose Identificador matches the SupplierId of some top-level heading
        /// item, once per identifier; the list persists across calls, so later calls only add to
        /// it.
        /// </summary>
        public List<Supplier> RecuperarProveedoresEnEscena(List<Supplier> proveedoresEnXML)
        {
            if (_ProveedoresEnEscenaSup == null)
                _ProveedoresEnEscenaSup = new List<Supplier>();

            foreach (Supplier sup in proveedoresEnXML)
            {
                foreach (Heading heading in Headings)
                {
                    foreach (Item art in heading.Articulos)
                    {
                        if (art.SupplierId == sup.Identificador)
                        {
                            if (!_ProveedoresEnEscenaSup.Where(x => x.Identificador == art.SupplierId).Any())
                                _ProveedoresEnEscenaSup.Add(sup);
                        }
                    }
                }

            }

            return _ProveedoresEnEscenaSup;
        }

        /// <summary>
        /// Returns suppliers with a catalog whose name equals one of the scene's catalog file
        /// names. There is no duplicate check, so a supplier with two matching catalogs is returned
        /// twice.
        /// </summary>
        public List<Supplier> RecuperarProveedoresEnEscenaPorPvSup(List<Supplier> proveedoresEnXML)
        {
            List<Supplier> provEnEscena = new List<Supplier>();

            foreach (Supplier sup in proveedoresEnXML)
            {
                foreach (string cat in sup.Catalogos.ToList())
                {
                    foreach (string provCat in ProveedoresEnEscena)
                    {
                        if (provCat != null)
                        {
                            if (provCat.CompareTo(cat) == 0)
                            {
                                provEnEscena.Add(sup);
                            }
                        }
                    }
                }
            }

            return provEnEscena;
        }

        public Supplier RecuperarProveedorGeneral(List<Supplier> proveedoresEnEscena, Heading heading)
        {
            if (proveedoresEnEscena != null)
            {
                Supplier supplierEnEscena = null;

                foreach (Supplier prvEsc in proveedoresEnEscena)
                {
                    foreach (string cat in prvEsc.Catalogos.ToList())
                    {
                        // The break only leaves the catalog loop, so when several suppliers list
                        // the heading's catalog, the last one in the list is the one kept.
                        if (cat.CompareTo(heading.FicheroCatalogo) == 0)
                        {
                            supplierEnEscena = new Supplier();
                            supplierEnEscena = prvEsc;
                            break;
                        }
                    }
                }

                _ProveedorGeneral = supplierEnEscena;
                supplierEnEscena = null;

                if (_ProveedorGeneral == null)
                {
                    foreach (Item art in heading.Articulos)
                    {
                        if (art.Topic == heading.TopicCode)
                        {
                            foreach (Supplier prvEsc in proveedoresEnEscena)
                            {
                                foreach (string cat in prvEsc.Catalogos.ToList())
                                {
                                    if (cat.CompareTo(heading.FicheroCatalogo) == 0)
                                    {
                                        supplierEnEscena = prvEsc;
                                        break;
                                    }
                                }
                                if (supplierEnEscena != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (supplierEnEscena != null)
                        {
                            break;
                        }
                    }
                    _ProveedorGeneral = supplierEnEscena;
                }

                return _ProveedorGeneral;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces each of / \ , ; and the double quote with a dash; for example, "A/B;C" becomes
        /// "A-B-C".
        /// </summary>
        public string FormateaNombreEscena(string nombre)
        {
            nombre = nombre.Replace("/", "-");
            nombre = nombre.Replace(@"\", "-");
            nombre = nombre.Replace(",", "-");
            nombre = nombre.Replace(";", "-");
            nombre = nombre.Replace("\"", "-");
            return nombre;
        }

        #endregion

    }
}
