/*
 * Item models a catalog line with references, descriptions, prices, dimensions, supplier data, a
 * model, a list of finishes and a tree of sub-items linked back through Parent. Descriptions are
 * built on each read: a base text is extended with model and finish lines, and a child drops any
 * finish line its parent's description already shows, so reading a child's Descripcion also builds
 * every ancestor's. ItemUngroup splits one item of quantity N into N items of quantity 1 and keeps
 * the old value in CantidadPerdida so that ReGroup can restore it. Clone and FromItem copy items
 * recursively, giving each copy its own model and sub-item tree while sharing the finish objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneRix
{
    public class Item : ICloneable
    {
        private string _Referencia;
        private string _ReferenciaClave;
        private string _ReferenciaArticulo;
        private string _Codigo;
        private string _Apertura;

        private string _ItemId;
        private string _Descripcion;
        private string _DescripcionModificada;
        private string _DescripcionSimple;
        private string _FirstObjectDesciption;

        /// <summary>
        /// The value -1 marks items built by the parent-taking constructors or by
        /// CloneItemForUngroup, which is what ItemUngroupForAdd filters on; Inicializa sets it to
        /// 0.
        /// </summary>
        private int _Number;/*Id para GroupLine*/
        private int _NbFacto;

        private double _Cantidad;
        /// <summary>
        /// Holds the quantity saved by SetCantidadForUnGroup before it is cut to 1; ReGroup reads
        /// it back, and zero means there is nothing to restore.
        /// </summary>
        private double _CantidadPerdida;
        private double _Puntos;
        private double _PurchasePrice;
        private double _PrecioVentaSinIva;
        private double _PrecioVentaConIva;
        private double _PrecioVentaConIvaConDescuento;
        private string _Proveedor;

        private double _Ancho;
        private double _Alto;
        private double _Fondo;
        /// <summary>
        /// Holds the product of the three dimensions, refreshed only when all three are positive;
        /// otherwise the last computed or copied value stays.
        /// </summary>
        private double _Volumen;

        private double _AnchoEnCatalogo;
        private double _AltoEnCatalogo;
        private double _FondoEnCatalogo;

        private string _ParentItemId = string.Empty;
        private bool _ModeloDistintoDelPadre = false;

        private string _Topic;
        private string _Layer;

        private string _CatalogName;
        private string _CatalogFileName;
        private string _CatalogCode;
        private string _CatalogGenId;
        private string _BlockCode;
        private string _SupplierId;
        private string _SupplierCode;
        private string _SupplierName;

        private string _EcoMobCode;

        private Heading _Heading;
        private Model _Modelo;
        private List<FinishModel> _Acabados;
        private List<Item> _SubItems;
        private List<FinishModel> _TiposCristal;

        private Item _Parent;
        private Supplier _Supplier;
        #region CONSTRUCTOR

        /// <summary>
        /// Inicializa runs after Number is set here, so an item built this way ends with Number 0,
        /// while the other constructors leave it at -1.
        /// </summary>
        public Item()
        {
            _Number = -1;
            _Parent = null;
            Inicializa();
        }

        /// <summary>
        /// Copies the parent's supplier id, code and name even when they are empty, unlike
        /// InitFromHeading, which copies only non-empty values.
        /// </summary>
        public Item(Item parent)
        {
            Inicializa();
            _Number = -1;
            _Parent = parent;
            if (_Parent != null)
            {
                SupplierId = _Parent.SupplierId;
                SupplierCode = _Parent.SupplierCode;
                SupplierName = _Parent.SupplierName;
            }
        }

        public Item(Heading heading, Item parent)
        {
            InitFromHeading(heading, parent);
        }

        /// <summary>
        /// Shared by the heading constructor and FromItem. It resets all fields, takes the given
        /// heading or falls back to the parent's heading when that is null, and then copies only
        /// the non-empty supplier values from the parent.
        /// </summary>
        private void InitFromHeading(Heading heading, Item parent)
        {
            Inicializa();
            _Number = -1;
            _Parent = parent;
            _Heading = heading;
            if (heading == null && _Parent != null)
            {
                _Heading = _Parent._Heading;
            }
            if (_Parent != null)
            {
                if(!string.IsNullOrEmpty(parent.SupplierId))
                    SupplierId = parent.SupplierId;
                if(!string.IsNullOrEmpty(parent.SupplierCode))
                    SupplierCode = parent.SupplierCode;
                if(!string.IsNullOrEmpty(parent.SupplierName))
                    SupplierName = parent.SupplierName;
            }
        }
       

        #endregion

        #region METHODS
        public Supplier Supplier
        {
            get
            {
                // The object is created once and reused, but its name, id and code are overwritten
                // from the item's fields on every read, so values set directly on the returned
                // Supplier are replaced on the next read.
                if (_Supplier == null)
                    _Supplier = new Supplier();
                {
                    _Supplier.Nombre = _SupplierName;
                    _Supplier.Identificador = _SupplierId;
                    _Supplier.Codigo = _SupplierCode;
                }
                return _Supplier;
            }
        }

        /// <summary>
        /// Resets every string field to empty and every number to zero, including Number and the
        /// cached simple description. The heading, parent, model, finish and sub-item lists,
        /// CatalogGenId and the cached supplier object are left as they are.
        /// </summary>
        public void Inicializa()
        {
            _Referencia = string.Empty;
            _ReferenciaClave = string.Empty;
            _ReferenciaArticulo = string.Empty;
            _Codigo = string.Empty;
            _Apertura = string.Empty;

            _ItemId = string.Empty;
            _Descripcion = string.Empty;
            _DescripcionModificada = string.Empty;
            _DescripcionSimple = string.Empty;
            _FirstObjectDesciption = string.Empty;
            _Proveedor = string.Empty;
            _Topic = string.Empty;
            _Layer = string.Empty;
            _CatalogName = string.Empty;
            _CatalogFileName = string.Empty;
            _CatalogCode = string.Empty;
            _BlockCode = string.Empty;

            _SupplierId = string.Empty;
            _SupplierCode = string.Empty;
            _SupplierName = string.Empty;

            _EcoMobCode = string.Empty;
            _Number = 0;
            _NbFacto = 0;
            _Cantidad = 0;
            _CantidadPerdida = 0;
            _Puntos = 0;
            _PurchasePrice = 0;
            _PrecioVentaSinIva = 0;
            _PrecioVentaConIva = 0;
            _PrecioVentaConIvaConDescuento = 0;

            _Ancho = 0;
            _Alto = 0;
            _Fondo = 0;
            _Volumen = 0;

            _AnchoEnCatalogo = 0;
            _AltoEnCatalogo = 0;
            _FondoEnCatalogo = 0;
            _ModeloDistintoDelPadre = false;
            _ParentItemId = string.Empty;
        }

        /// <summary>
        /// Drops the references to the model and the lists when the object is finalized.
        /// </summary>
        ~Item()
        {
            _Modelo = null;
            _Acabados = null;
            _SubItems = null;
            _TiposCristal = null;
        }

        public string Referencia
        {
            get { return _Referencia == null ? string.Empty : _Referencia; }
            set { _Referencia = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string ReferenciaClave
        {
            get { return _ReferenciaClave == null ? string.Empty : _ReferenciaClave; }
            set { _ReferenciaClave = value; }
        }

        /// <summary>
        /// Returns ReferenciaClave cut before its last underscore, so "A_B_7" gives "A_B"; text
        /// without an underscore comes back whole. The setter writes the same field as
        /// ReferenciaClave.
        /// </summary>
        public string ReferenciaClaveScriptTemporal
        {
            get
            {
                string _return = _ReferenciaClave;
                if (_return.Contains("_"))
                {
                    int pos = _return.LastIndexOf("_");
                    _return = _return.Substring(0, pos);
                }
                return _return;
            }
            set { _ReferenciaClave = value; }
        }

        public string ReferenciaArticulo
        {
            get { return _ReferenciaArticulo; }
            set { _ReferenciaArticulo = value; }
        }

        public string Apertura
        {
            get { return _Apertura; }
            set { _Apertura = value; }
        }

        public string ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }

        public string Descripcion
        {
            get
            {
                string _return = "";

                // The base text is taken in this order: DescripcionModificada, then
                // FirstObjectDesciption, then the plain description. DescripcionResumida uses the
                // same order.
                if (!string.IsNullOrEmpty(_DescripcionModificada))
                    _return = _DescripcionModificada;
                else if (!string.IsNullOrEmpty(_FirstObjectDesciption))
                    _return = _FirstObjectDesciption;
                else _return = _Descripcion;

                string auxAcbado = "";
                
                // For a child item, each finish is rendered as "Titulo : Nombre (Codigo)", for
                // example "Frente : Roble (R1)". The line is appended when the text lacks it and
                // the heading is null or has no finish with the same code, name and title.
                if (_Parent != null)
                {
                    // This call is recursive: the parent's full description is built first, so
                    // every read in a deep tree rebuilds each ancestor's text.
                    string descripcionParent = _Parent.Descripcion;
                    //Mantendrá los acabados que no esten en la capitulo
                    if (_Acabados != null)
                    {
                        foreach (FinishModel acabado in _Acabados)
                        {
                            auxAcbado = String.Format("{0} : {1} ({2})", acabado.Titulo, acabado.Nombre, acabado.Codigo);
                            if (!_return.Contains(auxAcbado))
                                if (_Heading == null || !_Heading.Acabados.Where(x => x.Codigo == acabado.Codigo && x.Nombre == acabado.Nombre && x.Titulo == acabado.Titulo).Any())
                                    _return += Environment.NewLine + auxAcbado;

                            //Si lo añadido existe en el parent lo elimnamos
                            if (descripcionParent.Contains(auxAcbado))
                                _return = _return.Replace(Environment.NewLine + auxAcbado, "");
                        }
                    }
                }
                else 
                {
                    // For a root item, a "Modelo : Nombre (Codigo)" line is added when the model
                    // code differs from the heading's, is not empty and is not already shown in
                    // parentheses. The Modelo getter creates a model when none is set, so its null
                    // check always passes.
                    if (_Heading != null)
                    {
                        if (_Heading.Modelo != null && Modelo != null)
                        {
                            if (_Heading.Modelo.Codigo != Modelo.Codigo)
                            {
                                if (!string.IsNullOrEmpty(Modelo.Codigo))
                                    if (!_return.Contains("(" + Modelo.Codigo + ")"))
                                        _return += Environment.NewLine + String.Format("Modelo : {0} ({1})", Modelo.Nombre, Modelo.Codigo);
                            }
                        }
                    }
                    
                    // At root level, finish lines are added only when a heading with a finish list
                    // exists, so a root item without a heading shows just its base text and model
                    // line.
                    if (_Acabados != null)
                    {
                        foreach (FinishModel acabado in _Acabados)
                        {
                            auxAcbado = String.Format("{0} : {1} ({2})", acabado.Titulo, acabado.Nombre, acabado.Codigo);
                            if (!_return.Contains(auxAcbado))
                            {
                                if (_Heading != null)
                                {
                                    if (_Heading.Acabados != null)
                                        if (!_Heading.Acabados.Where(x => x.Codigo == acabado.Codigo && x.Nombre == acabado.Nombre && x.Titulo == acabado.Titulo).Any())
                                            _return += Environment.NewLine + auxAcbado;
                                }
                            }
                        }
                    }
                }
                return _return;
            }
            // The setter writes only the plain description, which the getter ignores while
            // DescripcionModificada or FirstObjectDesciption is non-empty.
            set { _Descripcion = value; }
        }

        public string DescripcionResumida
        {
            get
            {
                string _return = "";

                if (!string.IsNullOrEmpty(_DescripcionModificada))
                    _return = _DescripcionModificada;
                else if (!string.IsNullOrEmpty(_FirstObjectDesciption))
                    _return = _FirstObjectDesciption;
                else _return = _Descripcion;

                // The text is split on "\n" only and empty lines are dropped, so a "\r" before
                // each break stays at the end of its line.
                var lineasDesc = _return.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                bool tieneMasDeUnaLinea = lineasDesc.Count() > 1;

                // When there are several lines, every line that contains or starts with one of the
                // listed labels is dropped, compared in lower case. For example, "Armario\nAcabado
                // frentes : Roble" becomes "Armario".
                if (tieneMasDeUnaLinea)
                {
                    var descAux = "";
                    foreach (var a in lineasDesc.ToList())
                    {
                        if (!a.ToLower().Contains("acabado frentes :") && 
                            !a.ToLower().Contains("acabado cascos :") && 
                            !a.ToLower().Contains("opción cajones :") &&
                            !a.ToLower().Contains("posición tirador :") &&
                            !a.ToLower().Contains("tiradores :") &&
                            !a.ToLower().StartsWith("colorido ") && 
                            !a.ToLower().StartsWith("acabado ") &&
                            !a.ToLower().StartsWith("opción ") &&
                            !a.ToLower().StartsWith("altura ") &&
                            !a.ToLower().StartsWith("cajón ") &&
                            !a.ToLower().StartsWith("cornisa") &&
                            !a.ToLower().StartsWith("zócalo") &&
                            !a.ToLower().StartsWith("encimera") &&
                            !a.ToLower().StartsWith("tipo") &&
                            !a.ToLower().StartsWith("cristal"))
                        {
                            descAux += a + "\n";
                        }
                    }
                    // If every line was filtered out, the unfiltered text is kept so the result is
                    // not empty.
                    if (!string.IsNullOrEmpty(descAux))
                        _return = descAux;
                }
                // Removes the single trailing "\n" left by the loop that joins the lines.
                if (_return.EndsWith("\n"))
                {
                    _return = _return.Substring(0, _return.Length - 1);
                }
                return _return;
            }
            // Like Descripcion, the setter writes only the plain description field.
            set { _Descripcion = value; }
        }

        public string CatalogName
        {
            get { return _CatalogName; }
            set { _CatalogName = value; }
        }

        public string CatalogFileName
        {
            get { return _CatalogFileName; }
            set { _CatalogFileName = value; }
        }

        public string CatalogCode
        {
            get { return _CatalogCode; }
            set { _CatalogCode = value; }
        }

        public string CatalogGenId
        {
            get { return _CatalogGenId; }
            set { _CatalogGenId = value; }
        }

        public string SupplierId
        {
            get { return _SupplierId; }
            set { _SupplierId = value; }
        }

        public string SupplierCode
        {
            get { return _SupplierCode; }
            set { _SupplierCode = value; }
        }

        public string SupplierName
        {
            get { return _SupplierName; }
            set { _SupplierName = value; }
        }

        public string DescripcionModificada
        {
            get { return _DescripcionModificada; }
            set { _DescripcionModificada = value; }
        }

        public string DescripcionSimple
        {
            get
            {
                // The value is built from the full Descripcion on the first read and cached. It is
                // not refreshed when the descriptions, finishes or width change later, unless
                // Inicializa clears it or the stored result was empty.
                if (string.IsNullOrEmpty(_DescripcionSimple))
                {
                    _DescripcionSimple = GeneraDescripcionSimple(Descripcion);
                }
                return _DescripcionSimple;
            }
        }

        public string FirstObjectDesciption
        {
            get { return _FirstObjectDesciption; }
            set { _FirstObjectDesciption = value; }
        }

        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public int NbFacto
        {
            get { return _NbFacto; }
            set { _NbFacto = value; }
        }

        public double Cantidad
        {
            get { return _Cantidad; }
            set { _Cantidad = value; }
        }

        public double CantidadPerdida
        {
            get { return _CantidadPerdida; }
            set {_CantidadPerdida = value; }
        }

        public double Puntos
        {
            get { return _Puntos; }
            set { _Puntos = value; }
        }

        public double PurchasePrice
        {
            get { return _PurchasePrice; }
            set { _PurchasePrice = value; }
        }

        public double PrecioVentaSinIva
        {
            get { return _PrecioVentaSinIva; }
            set { _PrecioVentaSinIva = value; }
        }

        /// <summary>
        /// Reads and writes the supplier id field; the _Proveedor field is only reset by Inicializa
        /// and copied by Clone and FromItem.
        /// </summary>
        public string Proveedor
        {
            get { return _SupplierId; }
            set { _SupplierId = value; }
        }

        public string BlockCode
        {
            get { return _BlockCode; }
            set { _BlockCode = value; }
        }

        public string EcoMobCode
        {
            get { return _EcoMobCode; }
            set { _EcoMobCode = value; }
        }

        public Model Modelo
        {
            // Never returns null: an empty Model is created and kept on the first read.
            get
            {
                if (_Modelo == null)
                {
                    _Modelo = new Model();
                }
                return _Modelo;
            }
            // Stores the given reference; null is accepted, and the getter then creates a fresh
            // empty model.
            set
            {
                if (_Modelo != null)
                {
                    _Modelo = null;
                }
                _Modelo = value;
            }
        }

        public List<FinishModel> Acabados
        {
            // Never returns null on read. A list passed to the setter is stored by reference, so
            // the caller and the item share the same list object.
            get
            {
                if (_Acabados == null)
                {
                    _Acabados = new List<FinishModel>();
                }
                return _Acabados;
            }
            set
            {
                if (_Acabados != null)
                {
                    _Acabados = null;
                }
                _Acabados = value;
            }
        }

        /// <summary>
        /// ColorPuerta and Frente both look up finish type "26"; AcabadoPorTipo explains what
        /// happens when the match is marked Empty or no match exists.
        /// </summary>
        public FinishModel ColorPuerta
        {
            get { return AcabadoPorTipo("26"); }
        }

        public FinishModel Frente
        {
            get { return AcabadoPorTipo("26"); }
        }

        public FinishModel Casco
        {
            get { return AcabadoPorTipo("3"); }
        }
        public FinishModel Tirador
        {
            get { return AcabadoPorTipo("5"); }
        }
        /// <summary>
        /// Takes the last finish of type "5" directly, without the Empty check that Tirador
        /// applies.
        /// </summary>
        public FinishModel TiradorLast
        {
            get { return AcabadoPorTipoLast("5"); }
        }

        public List<Item> SubItems
        {
            // Never returns null; an empty list is created on the first read.
            get
            {
                if (_SubItems == null)
                {
                    _SubItems = new List<Item>();
                }
                return _SubItems;
            }
            set
            {
                if (_SubItems != null)
                {
                    _SubItems = null;
                }
                _SubItems = value;
            }
        }

        public double PrecioVentaConIva
        {
            get { return _PrecioVentaConIva; }
            set { _PrecioVentaConIva = value; }
        }

        public double PrecioVentaConIvaConDescuento
        {
            get { return _PrecioVentaConIvaConDescuento; }
            set { _PrecioVentaConIvaConDescuento = value; }
        }

        public double Ancho
        {
            get { return _Ancho; }
            // Each dimension setter recomputes the volume once all three are positive, so 60, 70
            // and 50 give 210000; setting one of them to zero keeps the previous volume.
            set { _Ancho = value;
                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
            }
        }

        public double Alto
        {
            get { return _Alto; }
            set { _Alto = value;
                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
            }
        }

        public double Fondo
        {
            get { return _Fondo; }
            set { _Fondo = value;
                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
            }
        }

        public double Volumen
        {
            // This property is read-only and returns the stored value when any dimension is not
            // positive; that value may have been copied from another item.
            get {
                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
                return _Volumen;
            }
        }

        public double AnchoEnCatalogo
        {
            get { return _AnchoEnCatalogo; }
            set { _AnchoEnCatalogo = value; }
        }

        public double AltoEnCatalogo
        {
            get { return _AltoEnCatalogo; }
            set { _AltoEnCatalogo = value; }
        }

        public double FondoEnCatalogo
        {
            get { return _FondoEnCatalogo; }
            set { _FondoEnCatalogo = value; }
        }

        public string ParentItemId
        {
            get { return _ParentItemId; }
            set { _ParentItemId = value; }
        }

        public bool ModeloDistintoDelPadre
        {
            get { return _ModeloDistintoDelPadre; }
            set { _ModeloDistintoDelPadre = value; }
        }

        public string Topic
        {
            get { return _Topic; }
            set { _Topic = value; }
        }

        public string Layer
        {
            get { return _Layer; }
            set { _Layer = value; }
        }
        public List<FinishModel> TiposCristal
        {
            get {
                if (_TiposCristal == null)
                    _TiposCristal = new List<FinishModel>();
                // The list is filled lazily with the finishes of type "30" or "58". FindAll
                // returns a list and never null, so the check always passes, and while no such
                // finish exists the search repeats on every read. Once the list is filled, later
                // changes to the finishes are not seen.
                if (_TiposCristal.Count == 0)
                {
                    if(Acabados.FindAll(x => x.Tipo.Equals("30") || x.Tipo.Equals("58")) != null)
                    {
                        _TiposCristal = null;
                        _TiposCristal = Acabados.FindAll(x => x.Tipo.Equals("30") || x.Tipo.Equals("58"));
                    }
                }
                return _TiposCristal;
            }
        }

        #endregion

        #region METHODS

        public List<Item> ItemUngroup
        {
            // Reading this property changes the item. It returns this item followed by Cantidad
            // minus one clones, each with quantity 1 and Number -1, and then cuts this item's
            // quantity to 1. For example, Cantidad 3 gives three items, and this one ends with
            // Cantidad 1 and CantidadPerdida 3.
            get
            {
                List<Item> itemsResult = new List<Item>();

                itemsResult.Add(this);
                if (Cantidad > 1)
                {
                    // The cast truncates, so a quantity of 2.5 yields two items. A second read
                    // after ungrouping sees Cantidad 1 and returns only this item.
                    int contador = (int)Cantidad;
                    for (int i = 0; i < contador - 1; ++i)
                    {
                        var item = CloneItemForUngroup();
                        itemsResult.Add(item);
                        item.SetCantidadForUnGroup();
                    }
                    // This runs after the loop, so the clones copy the original sub-item
                    // quantities before this item's own tree is reduced.
                    SetCantidadForUnGroup();
                }

                return itemsResult;
            }
        }

        public List<Item> ItemUngroupForAdd
        {
            get
            {
                // Runs ItemUngroup, including its quantity changes, and keeps only the items whose
                // Number is -1. The clones always pass, and this item passes only if its own
                // Number is -1.
                return ItemUngroup.Where(x => x.Number == -1).ToList();
            }
        }

        public Item Parent
        {
            get
            {
                return _Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        public Heading Heading
        {
            get
            {
                return _Heading;
            }
            set
            {
                _Heading = value;
            }
        }

        public bool AddSubItem(Item add)
        {
            // Adds the item unless a sub-item with the same ItemId already exists, and reports
            // whether it was added. The Parent of the added item is not changed.
            bool _addSubItem = false;
            if (!SubItems.Where(x => x.ItemId == add.ItemId).Any())
            {
                SubItems.Add(add);
                _addSubItem = true;
            }
            return _addSubItem;
        }
        private void SetCantidadForUnGroup(bool subItem = false)
        {
            // Saves the current quantity and sets it to 1 at the top level. For sub-items, a
            // quantity above 1 is divided by the parent's NbFacto, so 6 with NbFacto 3 gives 2,
            // and a quantity of 1 or less becomes 1. Such sub-items need Parent set, and the
            // method recurses through the whole tree.
            _CantidadPerdida = _Cantidad;
            _Cantidad = (subItem && _Cantidad > 1) ? _Cantidad / _Parent.NbFacto : 1;

            for (int i = 0; i < SubItems.Count; i++)
            {
                SubItems[i].SetCantidadForUnGroup(true);
            }
        }

        public void ReGroup()
        {
            // Restores the saved quantity only when one above zero was stored. The saved value is
            // kept, so a second call sets the same quantity again.
            if (_CantidadPerdida > 0)
            {
                _Cantidad = _CantidadPerdida;
            }
            for (int i = 0; i < SubItems.Count; i++)
            {
                SubItems[i].ReGroup();
            }
        }

        public FinishModel AcabadoPorTitulo(string titulo)
        {
            // Finds the first finish whose title matches, ignoring case. If that one is marked
            // Empty, the last match is used instead, and when nothing matches a new FinishModel is
            // returned rather than null.
            var retCol = Acabados.Where(x => x.Titulo.ToLower() == titulo.ToLower()).FirstOrDefault();
            if(retCol != null)
            {
                if(retCol.Empty)
                {
                    retCol = AcabadoPorTituloLast(titulo);
                }
            }
            return retCol == null ? new FinishModel() : retCol;
        }

        public FinishModel AcabadoPorTituloLast(string titulo)
        {
            var retCol = Acabados.Where(x => x.Titulo.ToLower() == titulo.ToLower()).LastOrDefault();
            return retCol == null ? new FinishModel() : retCol;
        }

        public FinishModel AcabadoPorTipo(string tipo)
        {
            // Follows the same rules as AcabadoPorTitulo but matches the type code exactly.
            var retCol = Acabados.Where(x => x.Tipo == tipo).FirstOrDefault();
            if (retCol != null)
            {
                if (retCol.Empty)
                {
                    retCol = AcabadoPorTipoLast(tipo);
                }
            }
            return retCol == null ? new FinishModel() : retCol;
        }

        public FinishModel AcabadoPorTipoLast(string tipo)
        {
            var retCol = Acabados.Where(x => x.Tipo == tipo).LastOrDefault();
            return retCol == null ? new FinishModel() : retCol;
        }
        public Item CloneItemForUngroup()
        {
            // The copy gets quantity 1 and Number -1, the marker that ItemUngroupForAdd filters
            // on.
            var item = CloneItem();
            item.Cantidad = 1;
            item.Number = -1;
            return item;
        }

        public Item CloneItem()
        {
            return ((Item)Clone());
        }

        public object Clone()
        {
            // The copy is built through the heading constructor, so it shares this item's heading
            // and parent, and the copied fields then overwrite the supplier values taken from the
            // parent. CantidadPerdida, the cached simple description, the glass list and the
            // supplier object are not copied, so the copy starts with zero or rebuilds them on
            // demand.
            Item item = new Item(_Heading, _Parent);

            item._Referencia = _Referencia;
            item._ReferenciaClave = _ReferenciaClave;
            item._ReferenciaArticulo = _ReferenciaArticulo;
            item._Codigo = _Codigo;
            item._Apertura = _Apertura;
            item._ItemId = _ItemId;
            item._Descripcion = _Descripcion;
            item._DescripcionModificada = _DescripcionModificada;
            item._FirstObjectDesciption = _FirstObjectDesciption;
            item._Number = _Number;
            item._NbFacto = _NbFacto;
            item._Cantidad = _Cantidad;
            item._Puntos = _Puntos;
            item._PurchasePrice = _PurchasePrice;
            item._PrecioVentaSinIva = _PrecioVentaSinIva;
            item._PrecioVentaConIva = _PrecioVentaConIva;
            item._PrecioVentaConIvaConDescuento = _PrecioVentaConIvaConDescuento;
            item._Proveedor = _Proveedor;
            item._Ancho = _Ancho;
            item._Alto = _Alto;
            item._Fondo = _Fondo;
            item._Volumen = _Volumen;
            item._AnchoEnCatalogo = _AnchoEnCatalogo;
            item._AltoEnCatalogo = _AltoEnCatalogo;
            item._FondoEnCatalogo = _FondoEnCatalogo;
            item._ParentItemId = _ParentItemId;
            item._ModeloDistintoDelPadre = _ModeloDistintoDelPadre;
            item._Topic = _Topic;
            item._Layer = _Layer;
            item._CatalogName = _CatalogName;
            item._CatalogFileName = _CatalogFileName;
            item._CatalogCode = _CatalogCode;
            item._CatalogGenId = _CatalogGenId;
            item._BlockCode = _BlockCode;
            item._SupplierId = _SupplierId;
            item._SupplierCode = _SupplierCode;
            item._SupplierName = _SupplierName;

            item._EcoMobCode = _EcoMobCode;

            //Completamos las "listas"
            item._Modelo = Modelo.Clonar();
            // The finish list is new but holds the same FinishModel objects, so a change to one
            // finish shows in both items.
            item._Acabados = new List<FinishModel>();
            item._Acabados.AddRange(Acabados);
            item._SubItems = new List<Item>();
            foreach (var subItem in SubItems)
            {
                Item subItemClon = (Item)subItem.Clone();
                // The recursive Clone gave the copy the source item as its parent; without this
                // line the copied tree would point back into the source tree.
                subItemClon._Parent = item;
                item._SubItems.Add(subItemClon);
            }

            return item;
        }

        public void FromItem(Item item)
        {
            // Overwrites this item with a copy of another. InitFromHeading resets all fields and
            // takes the other item's heading and parent, and the fields are then copied as in
            // Clone.
            InitFromHeading(item._Heading, item._Parent);
            _Referencia = item._Referencia;
            _ReferenciaClave = item._ReferenciaClave;
            _ReferenciaArticulo = item._ReferenciaArticulo;
            _Codigo = item._Codigo;
            _Apertura = item._Apertura;
            _ItemId = item._ItemId;
            _Descripcion = item._Descripcion;
            _DescripcionModificada = item._DescripcionModificada;
            _FirstObjectDesciption = item._FirstObjectDesciption;
            _Number = item._Number;
            _NbFacto = item._NbFacto;
            _Cantidad = item._Cantidad;
            _Puntos = item._Puntos;
            _PurchasePrice = item._PurchasePrice;
            _PrecioVentaSinIva = item._PrecioVentaSinIva;
            _PrecioVentaConIva = item._PrecioVentaConIva;
            _PrecioVentaConIvaConDescuento = item._PrecioVentaConIvaConDescuento;
            _Proveedor = item._Proveedor;
            _Ancho = item._Ancho;
            _Alto = item._Alto;
            _Fondo = item._Fondo;
            _Volumen = item._Volumen;
            _AnchoEnCatalogo = item._AnchoEnCatalogo;
            _AltoEnCatalogo = item._AltoEnCatalogo;
            _FondoEnCatalogo = item._FondoEnCatalogo;
            _ParentItemId = item._ParentItemId;
            _ModeloDistintoDelPadre = item._ModeloDistintoDelPadre;
            _Topic = item._Topic;
            _Layer = item._Layer;
            _CatalogName = item._CatalogName;
            _CatalogFileName = item._CatalogFileName;
            _CatalogCode = item._CatalogCode;
            _CatalogGenId = item._CatalogGenId;
            _BlockCode = item._BlockCode;
            _SupplierId = item._SupplierId;
            _SupplierCode = item._SupplierCode;
            _SupplierName = item._SupplierName;

            _EcoMobCode = item._EcoMobCode;

            _Acabados = new List<FinishModel>();
            _Acabados.AddRange(item.Acabados);
            _Modelo = item.Modelo.Clonar();
            _SubItems = new List<Item>();
            foreach (var subItem in item.SubItems)
            {
                // Each sub-item is rebuilt by a recursive FromItem and then re-parented to this
                // item, while the finish objects stay shared with the source.
                Item itemSub = new Item(subItem._Heading, subItem._Parent);
                itemSub.FromItem(subItem);
                itemSub._Parent = this;
                _SubItems.Add(itemSub);
            }
        }

        private string GeneraDescripcionSimple(string descripcion = "")
        {
            // Returns the first line of the text, with the width appended in parentheses when
            // there are more lines, so "Armario\nFrente : Roble (R1)" with Ancho 60 gives "Armario
            // (60)". An empty argument falls back to Descripcion, and empty text is returned as it
            // is.
            string _descripcionSimple = string.IsNullOrEmpty(descripcion) ? Descripcion : descripcion;
            string _return = _descripcionSimple;
            if (!string.IsNullOrEmpty(_return))
            {
                string[] separators = { Environment.NewLine, "\r\n", "\n\r", "\n", "\r" };
                string[] words = _return.Split(separators,StringSplitOptions.RemoveEmptyEntries);
                _return = words[0];
                int numLineas = words.Count();
                if (numLineas > 1)
                {
                    // Ancho.ToString() follows the current culture, so a fractional width may
                    // print with a comma.
                    _return += string.Format(" ({0})", Ancho.ToString());
                }
            }


            return _return;
        }

        #endregion
    }
}
