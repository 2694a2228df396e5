/*
 * Gathers one heading's data: model name, catalog identifiers, prices, delivery date, finishes and
 * items. It also works out which supplier applies to the heading. The model and the lists are
 * created on first read, so their getters never return null. The supplier is read from a cached
 * selection; when none is set and the items carry exactly one distinct supplier id, that supplier
 * is adopted. The SupplierId, SupplierCode and SupplierName setters create a selection on demand
 * and write into it. SetSuplierByChild copies a given supplier into the selection and records it
 * once per id in Suppliers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneRix
{
    public class Heading
    {
        #region Private Vars

        private string _NombreModelo;
        private string _TopicCode;
        private double _PurchasePrice;
        private double _PrecioVentaSinIva;
        private double _PrecioVentaConIva;
        private DateTime _DeliveryDate;

        private Model _Modelo;
        private Supplier _SelectedSupplier;

        private int _CurrentSupplier;

        private string _FicheroCatalogo;
        private string _CatalogCode;
        private string _CatalogName;
        private string _CatalogGenId;

        private List<FinishModel> _Acabados;
        private List<Item> _Articulos;
        private List<Supplier> _Suppliers;
        public List<Supplier> Suppliers
        {
            get
            {
                if (_Suppliers == null)
                {
                    _Suppliers = new List<Supplier>();
                }
                return _Suppliers;
            }
        }
        #endregion



        public Heading()
        { }

        ~Heading()
        {
            _Articulos = null;
            _Acabados = null;
        }

        #region Properties

        public string NombreModelo
        {
            get { return _NombreModelo; }
            set { _NombreModelo = value; }
        }


        public string TopicCode
        {
            get { return _TopicCode; }
            set { _TopicCode = value; }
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

        public double PrecioVentaConIva
        {
            get { return _PrecioVentaConIva; }
            set { _PrecioVentaConIva = value; }
        }
 
        public DateTime DeliveryDate
        {
            get { return _DeliveryDate; }
            set { _DeliveryDate = value; }
        }

        public Model Modelo
        {
            get {
                if (_Modelo == null)
                {
                    _Modelo = new Model();
                }

                return _Modelo; 
            }
            set { _Modelo = value; }
        }

        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
            set { _FicheroCatalogo = value; }
        }

        /// <summary>
        /// Codigo Catalogo
        /// </summary>
        public string CatalogCode
        {
            get { return _CatalogCode; }
            set { _CatalogCode = value; }
        }

        /// <summary>
        /// Nombre Catalogo
        /// </summary>
        public string CatalogName
        {
            get { return _CatalogName; }
            set { _CatalogName = value; }
        }

        /// <summary>
        /// Id Catalogo
        /// </summary>
        public string CatalogGenId
        {
            get { return _CatalogGenId; }
            set { _CatalogGenId = value; }
        }

        public List<Supplier> SuppliersFromItems 
        { 
            get 
            {
                // With no items the result is a new empty list, never null.
                if(_Articulos == null || _Articulos.Count == 0)
                    return new List<Supplier>();

                // Items with a null or empty supplier id are dropped and the rest are grouped by
                // id, taking code and name from each group's first item. For example, items with
                // ids A, A, B and "" give two suppliers, A and B. New Supplier objects are built
                // on every read, so edits to them are not kept.
                return _Articulos
                        .Where(a=> !string.IsNullOrEmpty(a.SupplierId))
	                    .GroupBy(a => a.SupplierId)
	                    .Select(g => new Supplier() 
	                    { 
	                        Identificador = g.Key,
	                        Codigo = g.First().SupplierCode,
	                        Nombre = g.First().SupplierName
	                    }).ToList();
            }
        }

        public Supplier SelectedSupplier
        {
            get { 

                // A supplier is adopted only when nothing is selected and exactly one is found;
                // with zero or several the result stays null. Once cached, later item changes do
                // not alter it.
                if(_SelectedSupplier == null)
                {
                    var sus = SuppliersFromItems;
                    if (sus.Count == 1) _SelectedSupplier = sus[0];
                }

                return _SelectedSupplier;
            }

            set 
            { 
                _SelectedSupplier = value;
            }
        }
        public Supplier Supplier 
        { 
            get { return SelectedSupplier; }
        }
        
        public string SupplierId
        {
            get { return SelectedSupplier!=null ? SelectedSupplier.Identificador : ""; }
            // Reading SelectedSupplier may first adopt the lone item supplier, which then gets
            // overwritten; otherwise a blank Supplier is created to hold the value.
            set { if (SelectedSupplier == null) SelectedSupplier = new Supplier(); SelectedSupplier.Identificador = value; }
        }
        public string SupplierCode
        {
            get { return SelectedSupplier != null ? SelectedSupplier.Codigo : ""; }
            set { if (SelectedSupplier == null) SelectedSupplier = new Supplier(); SelectedSupplier.Codigo = value; }
        }
        public string SupplierName 
        {
            get { return SelectedSupplier != null ? SelectedSupplier.Nombre : ""; }
            set { if (SelectedSupplier == null) SelectedSupplier = new Supplier(); SelectedSupplier.Nombre = value; }
        }

        public List<FinishModel> Acabados
        {
            get
            {
                if (_Acabados == null)
                {
                    _Acabados = new List<FinishModel>();
                }

                return _Acabados;
            }
            set { _Acabados = value; }
        }

        public List<Item> Articulos
        {
            get 
            {
                if (_Articulos == null)
                {
                    _Articulos = new List<Item>();
                }

                return _Articulos; 
            }
            set { _Articulos = value; }
        }

        #endregion



        //proveedor
        public void SelectSupplierById(string supplierId)
        {
            // Only suppliers found on the items are searched, and a miss clears the selection to
            // null.
            Supplier sel = SuppliersFromItems.FirstOrDefault(s => s.Identificador == supplierId);
            _SelectedSupplier = sel;
        }

        public void SetSuplierByChild(Supplier sup)
        {
            // A null supplier or an empty id changes nothing; a null id passes here, but the later
            // check keeps it out of Suppliers.
            if (sup == null || sup.Identificador == "")
                return;

            if (_SelectedSupplier == null)
                _SelectedSupplier = new Supplier();

            // Values are copied into the existing selection instead of storing sup, so an object
            // read earlier from SelectedSupplier sees the change.
            _SelectedSupplier.Identificador = sup.Identificador;
            _SelectedSupplier.Codigo = sup.Codigo;
            _SelectedSupplier.Nombre = sup.Nombre;

            // sup itself is added only when no entry has the same id, so this path adds at most
            // one entry per id.
            if (!string.IsNullOrEmpty(sup.Identificador) && !Suppliers.Any(x => x.Identificador == sup.Identificador))
            {
                Suppliers.Add(sup);
            }
        }
    }
}
