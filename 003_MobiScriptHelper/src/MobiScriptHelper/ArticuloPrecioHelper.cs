using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Builds the price groups of one article from its price row. The constructor dereferences
    /// articulo, so it must not be null. The groups are filled only when the article already has a
    /// PrecioItem.
    /// </summary>
    public class ArticuloPrecioHelper
    {
        Articulo _Articulo;
        Catalog _Catalog;

        ListaArticuloPrecioGrupo _ListaArticuloPrecioGrupo;
        
        public string Referencia
        {
            get {
                string retVal = "";
                if(_Articulo!= null)
                retVal = _Articulo.Referencia;
                return retVal;
            }
        }

        public ArticuloPrecioHelper(Articulo articulo, Catalog catalog)
        {
            _Articulo = articulo;
            _Catalog = catalog;
            
            if(_Articulo.PrecioItem!=null)
            Inicializa();
        }

        public Articulo Articulo { get { return _Articulo; } set { _Articulo = value; } }
        /// <summary>
        /// The list is created on first read, so callers get an empty list rather than null when
        /// Inicializa never ran or Precios was null.
        /// </summary>
        public ListaArticuloPrecioGrupo ListaArticuloPrecioGrupo { get { if (_ListaArticuloPrecioGrupo == null) _ListaArticuloPrecioGrupo = new ListaArticuloPrecioGrupo(); return _ListaArticuloPrecioGrupo; } set { _ListaArticuloPrecioGrupo = value; } }

        /// <summary>
        /// This replaces any previous group list. When Precios is null nothing changes, not even an
        /// existing list.
        /// </summary>
        public void Inicializa()
        {
            if (_Articulo.PrecioItem.Precios != null)
            {
                _ListaArticuloPrecioGrupo = new ListaArticuloPrecioGrupo();
                // The rank must be known before reading column titles, because the title lookup
                // below is done per article rank.
                if(!(_Articulo.Rank>0))
                {
                    _Articulo.Rank = _Catalog.TableGetLineRankFromName(CatalogEnum.TableId.Articulo, -1, 0, _Articulo.Referencia); //SI todavía no tenemos el rank por ser articulo insertado en la cabecera directamente le averiguamos el rank.
                }
                int numeroPrecio = _Articulo.PrecioItem.Precios.Count;
                // The loop starts at index 2, so the first two entries of Precios never become
                // price groups.
                for (int i = 2; i < _Articulo.PrecioItem.Precios.Count; i++)
                {
                    string titleStr = _Catalog.TableGetColumnTitle(CatalogEnum.TableId.Precio, -1, _Articulo.Rank, numeroPrecio, i);
                    _ListaArticuloPrecioGrupo.Add(titleStr, _Articulo.PrecioItem.Precios[i], "");
                }
            }
               
        }
    }

    public class ListaArticuloPrecioGrupo : List<ArticuloPrecioGrupo>
    {
        ArticuloPrecioGrupo _PrecioColumnaInit;  //Columna Precio del Articulo. En ciertos artículos se nos da un precio que se prevalece por encima de todos los de los bloques durante todo el programa

        public ArticuloPrecioGrupo PrecioColumnaInit { get { return _PrecioColumnaInit; } }
        public List<ArticuloPrecioGrupo> EfectivePriceList
        { //hay que adecuar el precio a las posibilidades que pueden darse en cada una de las instalaciones
            get
            {
                // 1º lo normal es que existan precios con grupo. No obstante a veces es posible que para ese tipo de instalación no exista ningun grupo por tanto tenemos que prevenirnos de esto.
                // 2º si tampoco hay precios sin grupo se recurre a la columna Precio.

                List<ArticuloPrecioGrupo> efectivePriceList = this.Where(x => x.GroupsExists).OrderBy(x => x.GroupInt).ToList();
                // Grouped entries are sorted by GroupInt. Groups that are not integers get -1 and
                // so come first. Ungrouped entries are used only when there are no grouped ones.
                if (efectivePriceList == null || efectivePriceList.Count == 0) efectivePriceList = this.Where(x => !x.GroupsExists).ToList();
                // Where never yields null, so this last fallback is a one-element list holding
                // PrecioColumnaInit. That element is null if no "Precio" column was ever added.
                if (efectivePriceList == null || efectivePriceList.Count == 0) { if (efectivePriceList == null) efectivePriceList = new List<ArticuloPrecioGrupo>(); efectivePriceList.Add(PrecioColumnaInit); }

                return efectivePriceList;
            }
        
        }

        /// <summary>
        /// Returns the stored entry, or null when it was rejected. A column titled exactly "Precio"
        /// is kept apart as PrecioColumnaInit, replaces any earlier one, and is returned even with
        /// an empty price.
        /// </summary>
        public ArticuloPrecioGrupo Add(string columnTitle, string price, string group = "")
        {
            ArticuloPrecioGrupo nuevo = new ArticuloPrecioGrupo(columnTitle, price, group);

            if(columnTitle == "Precio")
            {
                _PrecioColumnaInit = nuevo;
            }
            else
            {
                //1] atencion que la columna precio no es de las que interesan materialmente, te las  tienes que imaginar como una columana que se descarta
                //2] de las columnas que nos dan para un articulo determinado normalmente solo va a interesar las que tengan una que ya se realizo en otra parte para que se atienda que no es repetible
                // al añadir el la lista. A su vez algunos precios no nos interesan pues esta marcados como cero y por tanto no se realizan.

               bool retVal = false;
                // A grouped entry is added only once per group and price pair. Its price must be
                // neither empty nor the exact string "0".
                if (!this.Where(x => x.Group == nuevo.Group && x.Price == nuevo.Price).Any() && !string.IsNullOrEmpty(nuevo.Group)) //parece que el atributo conjunto todavia no se ha evaluado.
                {
                    if (!string.IsNullOrEmpty(price) && price != "0")
                    {

                        base.Add(nuevo);// si estamos dentro de un grupo tendremos en cuenta esta condicion, si es una columna especial sin grupo la tendremos en cuanta pero en la evaluacion aparte
                        retVal = true;
                    }
                }
                else
                    if (!string.IsNullOrEmpty(price) && !this.Where(x => x.ColumnTitle == nuevo.ColumnTitle).Any())
                {
                    if(string.IsNullOrEmpty(nuevo.Group))
                        {
                        base.Add(nuevo);// si estamos dentro de un grupo tendremos en cuenta esta condicion, si es una columna especial sin grupo la tendremos en cuanta pero en la evaluacion aparte
                        retVal = true;
                        }

                }

                if (!retVal)
                {
                    nuevo = null;
                }

            }
            return nuevo;
        }
        
        /// <summary>
        /// Returns the first match in insertion order, or null when there is none. An empty group
        /// matches the ungrouped entries.
        /// </summary>
        public ArticuloPrecioGrupo PriceByGroup(string group)
        {
            return this.Where(x => x.Group == group).FirstOrDefault();
        }
    }

    public class ArticuloPrecioGrupo
    {
        /// <summary>
        /// ColumnTitle is set first because its setter extracts the group from the title. The group
        /// argument is used only when the title gave none. columntitle must not be null.
        /// </summary>
        public ArticuloPrecioGrupo(string columntitle, string price, string group = "")
        {
            ColumnTitle = columntitle; // el indicado



            if (string.IsNullOrEmpty(_Group)) _Group = group; //Si el grupo no nos puede venir por la columna titulo podremos obtenerlo por este cauce que es ajeno al catalogo e invasivo con que no debiera existir
            _Price = price;         //el precio
        }

        string _Price;
        string _Group;
        string _ColumnTitle;
        bool _GroupsExists;

        public string Price { get { return _Price; } set { _Price = value; } }
        public string Group { get { if (_Group == null) _Group = ""; return _Group; } set { _Group = value; } }
        public int GroupInt { get { int id; if (int.TryParse(Group, out id)) return id; else return -1; } }
        public string ColumnTitle { get { return _ColumnTitle; } set { _ColumnTitle = value; ExtractGroup(_ColumnTitle); } }

        /// <summary>
        /// indica si la cadena de grupos de la columna titulo posee información.
        /// </summary>
        public bool GroupsExists { get { return !string.IsNullOrEmpty(_Group); } }

        /// <summary>
        /// Extrae la cadena indicada en la columna de títulos dentro del catalogo
        /// </summary>
        /// <param name="columnTitle"></param>
        private void ExtractGroup(string columnTitle)
        {
            // The group is the text after the first colon, up to the first space: "Lavado:12 alto"
            // gives "12". A colon at position 0 is ignored, and "Lavado: 12" gives an empty group.
            // A title without a colon leaves the previous group unchanged.
            int posPuntos = columnTitle.IndexOf(":");
            if (posPuntos > 0)
            {
                string grupo = columnTitle.Substring(posPuntos + 1);
                int posEspacio = grupo.IndexOf(" ");
                if (posEspacio >= 0)
                    grupo = grupo.Substring(0, posEspacio);

                _Group = grupo;
            }
        }
    }
}
