using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using MelbeRo;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// List of Bloque for one catalog, with the bookkeeping needed to work out where each block's
    /// articles start in the article table.
    /// </summary>
    public class TablaBloques : List<Bloque>
    {
        Appli _Appli;
        Catalog _Catalog;
        int _Rank;
        string _FicheroCatalogo;
        string _ClaveCatalogo;
        Seccion _Parent;
        
        List<Articulo> _ListadoArticulos;
        int _QuantityBlocks;
        int _NArticulos = -1;

        #region Get-Set
        public Appli CurrentAppli { get { return _Appli; } }
        public Catalog CurrentCatalog { get { return _Appli.Catalog; } }
        public int Rank { get { return _Rank; } set { _Rank = value; } }
        /// <summary>
        /// Computed on first read and cached, so blocks added or removed afterwards do not change
        /// the value.
        /// </summary>
        public int NArticulos { get { if (_NArticulos < 0) { _NArticulos = this.Sum(x => x.NArticulos); } return _NArticulos; } }

        /// <summary>
        /// Fichero donde se tiene el catalogo en el que hay que buscar los datos
        /// </summary>
        public string FicheroCatalogo { get { return _FicheroCatalogo; } set { _FicheroCatalogo = value; } }
        /// <summary>
        /// Clave del Catalogo. En la mayoria de los casos el valor deberá ser string.Empty
        /// </summary>
        public string ClaveCatalogo { get { return _ClaveCatalogo; } set { _ClaveCatalogo = value; } }
        
        /// <summary>
        /// seccion a la que esta subordinada.
        /// </summary>
        public Seccion ParentSeccion { get { return _Parent; } }

        #endregion Get-Set

        public TablaBloques(Appli appli, string ficheroCatalogo, string claveCatalogo, Seccion secc = null, bool loadCatalog = true)
        {
            _Appli = appli;
            _Catalog = appli.Catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            _Parent = secc;//casos de ventana seccion en Hornos
            _ListadoArticulos = new List<Articulo>();
            _QuantityBlocks = 0;
            // With loadCatalog false the catalog file is not loaded here.
            if (loadCatalog)
                ResetTablaBloques(_FicheroCatalogo, _ClaveCatalogo);

        }

        public void ResetTablaBloques(string ficheroCatalogo, string claveCatalogo)
        {
            if(!_Catalog.IsLoaded())
            {
                _Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
            }
            else
            {
                //hay casos en que la selvacion de el catalogo no se haga de forma efectiva, por tanto a traves del getCatalogFile no se efectua por tanto lo hacemos a mano
                //no queda muy limpio asi, pero no tenemos mas remedio
                int records = _Catalog.TableGetLinesNb(CatalogEnum.TableId.Articulo, -1);
                // A loaded catalog whose article table is empty is treated as not loaded.
                if (!(records > 0)) _Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
            }
        }

        /// <summary>
        /// Carga los datos de todos los bloques existentes y en todos los capitulos, inicializando la lista con todos los datos y todos y cada uno de los articulos
        /// asociados a cada bloque
        /// </summary>
        public void Carga()
        {
            // RankArticulos adds to _QuantityBlocks on every looped call, so it must start at 0
            // and chapters must be visited in order from 0.
            _QuantityBlocks = 0; //reiniciamos el contador para que vaya de 0 hasta al fina de el numero de bloques en este caso en concreto
            this.Clear();
            int capitulos = _Catalog.TableGetLinesNb(CatalogEnum.TableId.Section, -1);
            for (int i = 0; i < capitulos; i++)
            {
                LoadByRank(i, true, true);
            }
        }

        /// <summary>
        /// Carga todos los datos de bloques existentes para un capitulo y sus articulos. En este caso toda la tabla sobreescribe cualquier contenido para en este caso
        /// inicializar la lista con todos los datos y todos y cada uno de los articulos asociados a cada bloque
        /// (salvo en el bucle de <see cref="Carga"/>, que va añadiendo los capitulos).
        /// </summary>
        /// <param name="rank">capitulo</param>
        public void LoadByRank(int rank, bool loadPrices = false, bool enBucle = false, bool loadCatalog = true)
        {
            if (loadCatalog)
                LoadByRankCatalog(rank, loadPrices, enBucle);
            else
                LoadByRankList(rank, loadPrices, enBucle);
        }

        private void LoadByRankCatalog(int rank, bool loadPrices, bool enBucle)
        {
            // In the loop of Carga the list keeps the earlier chapters; a single call replaces the
            // content.
            if (!enBucle)
                this.Clear();
            Rank = rank;
            int blocks = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.Block, rank);
            int rankArticulos = RankArticulos(rank, enBucle);
            int numeroArts = 0;
            Bloque bloque = null;
            for (int linea = 0; linea < blocks; linea++)
            {
                bloque = new Bloque(this, _FicheroCatalogo, _ClaveCatalogo);
                bloque.NBloques = blocks;
                bloque.Read(rank, linea);
                // Each block's articles start after those of the earlier blocks in the chapter.
                // Example: the chapter starts at 10 and the blocks have NBloques 2 and 3, giving
                // 10 and 12, and the next chapter counting from 15.
                bloque.RankArticulos = rankArticulos + (numeroArts);
                numeroArts += bloque.NBloques;
                bloque.LoadArticulos(loadPrices);
                this.Add(bloque);
            }
        }

        private void LoadByRankList(int rank, bool loadPrices, bool enBucle)
        {
            // Always clears, even inside a loop; enBucle here only changes how the first article
            // rank is computed.
            this.Clear();
            Rank = rank;
            int rankArticulos = RankArticulos(rank, enBucle);
            int contadorArticulos = 0;
            Bloque bloque = null;
            string blocks = _Appli.CatalogGetBlocksList(_FicheroCatalogo, rank, true, MobiScriptTableItem.BLOCK_EXPORT);
            string[] bloques = MobiScriptTableItem.SplitForDataList(blocks, "##");
            // The last piece after the final separator is not counted as a block; the same applies
            // to the article count below.
            int numeroBloques = bloques.Count() - 1;
            for(int indiceBloque = 0; indiceBloque < numeroBloques; indiceBloque++)
            {
                string lineaBloque = bloques[indiceBloque];
                string[] bloqueItem = MobiScriptTableItem.SplitForDataList(lineaBloque, ";");
                string articulos = _Appli.CatalogGetArticlesList(_FicheroCatalogo, rankArticulos + indiceBloque, true, MobiScriptTableItem.ARTICLE_EXPORT);
                bloque = new Bloque(this, _FicheroCatalogo, _ClaveCatalogo);
                bloque.NBloques = MobiScriptTableItem.SplitForDataList(articulos, "##").Count() -1;
                bloque.RankArticulos = rankArticulos + (contadorArticulos);
                contadorArticulos += bloque.NBloques;
                // Each block line must hold at least five ';' fields: code, short description,
                // description, rank and script.
                bloque.Codigo = bloqueItem[0];
                bloque.DescripcionCorta = bloqueItem[1];
                bloque.Descripcion = bloqueItem[2];
                int rankLinea;
                // A non-numeric rank field leaves Rank at 0. Rank ends up holding the value of the
                // last block read.
                int.TryParse(bloqueItem[3],out rankLinea);
                Rank = rankLinea;
                bloque.Script = bloqueItem[4];
                bloque.LoadArticulos(loadPrices, _Parent == null || _Parent.Parent.LoadCatalog, articulos);
                this.Add(bloque);
            }
        }

        /// <summary>
        /// Calcula el rank del primer articulo del capitulo indicado.
        /// </summary>
        /// <param name="rankCapitulo"></param>
        /// <returns></returns>
        private int RankArticulos(int rankCapitulo, bool enBucle = false)
        {
            int rankPrimerArticulo = 0;
            // In loop mode the result is the article count of all chapters already visited. This
            // chapter's count is then added for the next call, so no earlier chapter is re-read.
            // Example: chapter 0 with blocks of 2 and 3 articles returns 0 and leaves 5 for
            // chapter 1.
            if (enBucle && (ParentSeccion == null || ParentSeccion.Parent.LoadCatalog))
            {
                rankPrimerArticulo = _QuantityBlocks;//añadimos la cuenta de los articulos de los bloques que ya han sido precesados para fijar la cantidad de la suma de los productTemp
                int bloquesCapitulo = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.Block, rankCapitulo); //lista que se actualizara en cada iteracion de este metodo  ...pero...
                for (int j = 0; j < bloquesCapitulo; j++)
                {
                    int maxPro;
                    // Column 3 of a block line holds its article count; an unreadable value counts
                    // as 0.
                    int.TryParse(_Appli.Catalog.TableGetLineInfo(CatalogEnum.TableId.Block, rankCapitulo, j, 3), out maxPro);
                    _QuantityBlocks += maxPro;
                }
            }
            else  //usado solo para leer un capitulo atendiendo solo al rank y no al bucle iterativo que lo atiende todo. Tambien si en la carga hemos optado por ir por la ruta de el seed pasamos por aquí tambien
            {
                if (ParentSeccion == null || ParentSeccion.Parent.LoadCatalog)
                {
                    // Outside the loop every earlier chapter is summed again, which costs one
                    // catalog read per block.
                    for (int i = 0; i < rankCapitulo; i++)
                    {
                        int bloquesNumber = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.Block, i); //lista que se actualizara en cada iteracion de este metodo  ...pero...

                        for (int j = 0; j < bloquesNumber; j++)
                        {
                            int maxPro;
                            int.TryParse(_Appli.Catalog.TableGetLineInfo(CatalogEnum.TableId.Block, i, j, 3), out maxPro);
                            rankPrimerArticulo += maxPro;
                        }
                    }
                }
                else
                {
                    // Without the catalog, each block of the earlier chapters counts as a single
                    // article.
                    rankPrimerArticulo = RankFromCatalogList(rankCapitulo);
                }
            }
            return rankPrimerArticulo;
        }

        private int RankFromCatalogList(int rankCapitulo)
        {
            int rankPrimerArticulo =0;
            string secciones = ParentSeccion.Parent.CurrentAppli.CatalogGetSectionsList(_FicheroCatalogo, true, "@n;");
            string[] seccion = MobiScriptTableItem.SplitForDataList(secciones, ";");
            for (int i = 0; i < rankCapitulo; i++)
            {
                    string bloques = ParentSeccion.Parent.CurrentAppli.CatalogGetBlocksList(_FicheroCatalogo, i, true, "@c;");
                    string[] bloquesSecc = MobiScriptTableItem.SplitForDataList(bloques, ";");
                    rankPrimerArticulo += bloquesSecc.Count() -1;
            }
            return rankPrimerArticulo;
        }
        /// <summary>
        /// Provee una lista de tipo Articulo con los datos de los articulos de cada bloque.
        /// Los valores son accesible y se puede interactuar con ellos, para leerlos o escribirlos en el catalogo del cliente.
        /// </summary>
        /// <returns></returns>
        public List<Articulo> ListadoArticulos
        {
            get
            {
                // Filled once from the blocks' articles while empty; later changes to the blocks
                // are not reflected until the list is emptied.
                if (_ListadoArticulos == null) _ListadoArticulos = new List<Articulo>();
                if (_ListadoArticulos.Count == 0)
                {
                    foreach (Bloque bloque in this)
                    {
                        _ListadoArticulos.AddRange(bloque.Articulos.ToList());
                    }
                }
                return _ListadoArticulos;
            }
        }

       
        /// <summary>
        /// añade un bloque a la tabla
        /// </summary>
        /// <returns></returns>
        public Bloque AddByCodigo(string code, string script, string reference, int nBlocks, string instalType, int alturaInstal, string tarificacion, string familia, string longDescription, int rank, int line)
        {
            Add(code, script, reference, nBlocks, instalType, alturaInstal, tarificacion, familia, longDescription);
            // Add appends, so Last is the block just created.
            Bloque newobj = this.Last();
            newobj.WriteByCodigo(rank, line);
            return newobj;
        }

        public void AddWrite(Bloque bloque, int rank, int line, ref int rankArticulos, bool insert = false)
        {
            Add(bloque.Codigo, bloque.Script, bloque.DescripcionCorta, bloque.NBloques, bloque.TipoInstalacionInt.ToString(), bloque.AlturaInstal, bloque.Tarificacion, bloque.Familia, bloque.Descripcion);
            Bloque newobj = this.Last();
            newobj.Write(rank, line, insert);
            int iArticulo = -1;
            foreach (Articulo articulo in bloque.Articulos)
            {
                // A negative rankArticulos asks for the first article rank of the chapter to be
                // computed once, on the first article.
                if (rankArticulos < 0)
                {
                    rankArticulos = RankArticulos(rank);
                }

                newobj.RankArticulos = rankArticulos;
                newobj.Articulos.AddWrite(articulo.Referencia, articulo.Sentido, articulo.Ancho, articulo.Profundidad, articulo.Altura, -1, rankArticulos + ++iArticulo);
            }

            // Advances the caller's counter by the block's NBloques, so consecutive calls write
            // their articles one after another.
            rankArticulos = rankArticulos + bloque.NBloques;
        }


        /// <summary>
        /// añade un bloque a la tabla y lo escribe en el catalogo
        /// </summary>
        /// <param name="reference">Referencia del bloque</param>
        /// <param name="nBlocks">nº de bloques que conforman el bueco, puede ser mas de 1</param>
        /// <param name="descripcion">un texto descriptivo para el bloque</param>
        /// <param name="rank">prioridad o rank de coordenada horizontal del hueco en el catalogo</param>
        /// <param name="line">prioridad o rank de coordenada vertical del hueco en el catalogo</param>
        public void AddWrite(string reference, int nBlocks, int alturaInstal, string tarifacion,string familia, string descripcion, int rank, int line)
        {
            
            Add("", "", reference, nBlocks, "", alturaInstal, tarifacion, familia, descripcion);
            Bloque bloque = this.Last();
            bloque.Write(rank, line);
        }
        public void Add(string reference, int nBlocks, int alturaInstal, string tarifacion, string familia, string descripcion)
        {
            Add("", "", reference, nBlocks, "", alturaInstal, tarifacion, familia, descripcion);
        }


        public void Add(string code, string script, string reference, int nBlocks, string instalType, int alturaInstal, string tarificacion, string familia, string longDescription)
        {
            Bloque newBloque = new Bloque(code, script, reference, nBlocks, instalType, alturaInstal, tarificacion, familia, longDescription, this);
            this.Add(newBloque);
        }

        public Bloque Last()
        {
            return this.LastOrDefault();
        }


        /// <summary>
        /// Elimina un script unitario de una fila del campo script del catalogo.
        /// </summary>
        /// <param name="rank">Posición en la tabla</param>
        /// <param name="line">Linea en donde debe borrarse el script</param>
        public void BorrarScript(int rank, int line)
        {
          
           BorrarScripts(rank, line); //queda asi por compatibilidad con el metodo BorrarScripts.

        }

        /// <summary>
        /// Borra n script comenzando por el indicado y eliminando desde el indicado con tantos scripts como se inidque en el argumento nScripts.
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <param name="nScripts"></param>
        /// <returns></returns>
        public void BorrarScripts(int rank, int line, int nScripts = 1)
        {
            // A temporary Bloque is used only to delete catalog lines; it is never added to this
            // list.
            Bloque bloque = new Bloque(this);
            bloque.DeleteLines(rank, line, nScripts);
            bloque = null;
        }

    }
}
