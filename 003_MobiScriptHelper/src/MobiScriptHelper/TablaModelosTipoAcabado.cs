/*
 * Loads every line of the catalog's COMPO_ARTICLESLIE_1 table into ModeloTipoAcabado objects,
 * tagging each with the cluster its line belongs to. The line count is held in a field set to -1
 * until first read, and Recarga resets it. TablaModelos builds this list and filters it by Rank to
 * get the finish types of one cluster.
 */
using KD.SDK;
using System.Collections.Generic;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaModelosTipoAcabado : List<ModeloTipoAcabado>
    {
        private Appli _Appli;
        private Catalog _Catalog;
        private int _Rank;
        private List<int> _Ranks;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;

        private int _NModelosTiposAcabado;

        public TablaModelosTipoAcabado()
        {                        
            _NModelosTiposAcabado = -1;
        }

        public TablaModelosTipoAcabado(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {            
            _NModelosTiposAcabado = -1; 
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }

        public Appli CurrentAppli { get { return _Appli; } }
        public Catalog CurrentCatalog { get { return _Catalog; } }
        public int Rank { get => _Rank; set => _Rank = value; }
        public string FicheroCatalogo { get => _FicheroCatalogo; set => _FicheroCatalogo = value; }
        public string ClaveCatalogo { get => _ClaveCatalogo; set => _ClaveCatalogo = value; }
        public bool Recarga { get { return _NModelosTiposAcabado < 0; } set { if (value) _NModelosTiposAcabado = -1; } }
        /// <summary>
        /// A first get with, say, 8 lines caches and returns 8 until Recarga = true; without an
        /// application it caches 0.
        /// </summary>
        public int NModelosTiposAcabado
        {
            get
            {
                if (_NModelosTiposAcabado < 0)
                {
                    _NModelosTiposAcabado = (_Appli == null ? 0 : _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.COMPO_ARTICLESLIE_1, -1));
                }
                return _NModelosTiposAcabado;
            }
        }

        public void Carga(int rank, int nb)
        {
            if (rank < 0) // Lee todos
            {
                nb = NModelosTiposAcabado;
            }

            for (int i = 0; i < nb; i++)
            {
            }
        }

        /// <summary>
        /// Appends one item per line without clearing the list; unlike TablaModeloAcabado.Carga,
        /// index 0 also goes through the cluster lookup.
        /// </summary>
        public int Carga()
        {
            int n = NModelosTiposAcabado;


            for (int i = 0; i < n; i++)
            {
                ModeloTipoAcabado at = new ModeloTipoAcabado(this);

                at.Read(-1, i);
                at.Rank = _Catalog.TableGetClusterRankFromLineRank(CatalogEnum.TableId.COMPO_ARTICLESLIE_1, i);
                this.Add(at);
            }
            return n;
        }
    }
}
