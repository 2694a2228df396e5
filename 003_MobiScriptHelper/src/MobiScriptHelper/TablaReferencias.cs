/*
 * Keeps a list of ReferenciaTableItem together with the application, catalog, file and key they
 * came from, and the block (Bloque) they belong to. When BloquePadre is read and no block has been
 * set, it finds one in the catalog from the first item's reference and keeps it. It also keeps the
 * TablaBloques that owns that block, taking it from the block's Parent when the block is supplied
 * from outside.
 */
using MelbeRo;
using KD.SDK;
using System.Collections.Generic;
using System.Linq;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaReferencias : List<ReferenciaTableItem>
    {
        #region Campos
        private Appli _Appli;
        private Catalog _Catalog;
        private int _Rank;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;
        private Bloque _Parent;
        private TablaBloques _TablaBloques;
        #endregion Campos
        #region Constructores
        /// <summary>
        /// Leaves the catalog and application null, so BloquePadre cannot build its block from a
        /// table made this way.
        /// </summary>
        public TablaReferencias() { }
        public TablaReferencias(Appli appli, string ficheroCatalogo, string claveCatalogo, Bloque parent)
        {
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            _Parent = parent;
        }
        #endregion Constructores

        public Appli CurrentAppli
        {
            get { return _Appli; }
        }

        public Catalog CurrentCatalog
        {
            get { return _Catalog; }
        }

        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
            set { _FicheroCatalogo = value; }
        }

        public string ClaveCatalogo
        {
            get { return _ClaveCatalogo; }
            set { _ClaveCatalogo = value; }
        }

        /// <summary>
        /// When no block is set, creates a TablaBloques if needed and then a Bloque. It finds the
        /// rank of the first item's reference in FIRSTDREF and loads the block from that article
        /// rank. The list must not be empty at this point, because First throws
        /// InvalidOperationException on an empty list.
        /// </summary>
        public Bloque BloquePadre
        {
            get
            {
                if (_Parent == null)
                {
                    if (_TablaBloques == null) _TablaBloques = new TablaBloques(_Appli, _FicheroCatalogo, _ClaveCatalogo, null, true);
                    _Parent = new Bloque(_TablaBloques, _FicheroCatalogo, _ClaveCatalogo);
                    ReferenciaTableItem firstTable = this.First();
                    int referenciaBloqueRank = _Catalog.TableGetLineRankFromName(KD.SDK.CatalogEnum.TableId.FIRSTDREF, -1, 0, firstTable.Referencia, false);
                    _Parent.LoadFromArticleRank(referenciaBloqueRank);
                }
                else
                {
                    // A block that already exists provides the block table through its Parent, if
                    // none has been kept yet.
                    if (_TablaBloques == null) _TablaBloques = _Parent.Parent;
                }
                return _Parent;
            }
            set
            {
                _Parent = value;
                // Only sets the block table when none is kept yet, so a table built earlier is not
                // replaced.
                if (_TablaBloques == null) _TablaBloques = _Parent.Parent;
            }
        }
    }
}
