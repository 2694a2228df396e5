/*
 * Holds the price rows of one block as a list and resolves, on demand, the block they belong to.
 * BloquePadre either returns the Bloque supplied through the constructor or the setter, or
 * rebuilds one from the catalog by looking up the first price row's Referencia. The TablaBloques
 * is taken from the parent block, or created the first time it is needed.
 */
using System.Collections.Generic;
using System.Linq;
using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class TablaPrecios : List<PrecioTableItem>
    {
        private Appli _Appli;
        private Catalog _Catalog;
        private int _Rank;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;
        private Bloque _Parent;
        private TablaBloques _TablaBloques;
        public TablaPrecios() : base()
        {
        }
        public TablaPrecios(Appli appli, string ficheroCatalogo, string claveCatalogo, Bloque parent)
        {
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            _Parent = parent;
        }
        public Appli CurrentAppli
        {
            get
            {
                return _Appli;
            }
        }
        public Catalog CurrentCatalog
        {
            get
            {
                return _Catalog;
            }
        }
        public int Rank { get=>_Rank; set=>_Rank=value; }
        public string FicheroCatalogo { get => _FicheroCatalogo; set => _FicheroCatalogo = value; }
        public string ClaveCatalogo { get => _ClaveCatalogo; set => _ClaveCatalogo = value; }
        /// <summary>
        /// When no parent was given, the block is rebuilt once and cached. For example, if the
        /// first row's Referencia is found at rank 5 of eTableBlocPrices, a new Bloque is loaded
        /// from article rank 5. This path needs at least one row, because First() throws
        /// InvalidOperationException on an empty list. It also needs the four-argument constructor,
        /// which sets _Catalog and _Appli.
        /// </summary>
        public Bloque BloquePadre {
            get
            {
                if (_Parent == null)
                {
                    if (_TablaBloques == null)
                        _TablaBloques = new TablaBloques(_Appli, _FicheroCatalogo, _ClaveCatalogo, null, true);
                    _Parent = new Bloque(_TablaBloques, _FicheroCatalogo, _ClaveCatalogo);
                    PrecioTableItem precioItem = this.First();
                    int refRank = _Catalog.TableGetLineRankFromName(CatalogEnum.TableId.eTableBlocPrices, -1, 0, precioItem.Referencia, false);
                    _Parent.LoadFromArticleRank(refRank);
                }
                else
                {
                    if (_TablaBloques == null)
                        _TablaBloques = _Parent.Parent;
                }
                return _Parent;
            }
            set
            {
                _Parent = value;
                if (_TablaBloques == null)
                    _TablaBloques = _Parent.Parent;
            }
        }
    }
}
