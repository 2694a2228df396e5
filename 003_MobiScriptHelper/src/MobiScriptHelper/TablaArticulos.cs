/*
 * Keeps a list of Articulo entries with no repeats, tied to the application's KD.SDK catalog. The
 * constructor decides whether catalog loading applies and then calls ResetTablaArticulos. That
 * method loads the catalog file when it is not loaded or its item table is empty, and it empties
 * the list when loading is off. BloquePadre builds the parent Bloque only when first read. With
 * loading on, it uses the first article's rank in the item table. With loading off, it uses the
 * scene's script at the insertion point.
 */
using System.Collections.Generic;
using System.Linq;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
	public class TablaArticulos : List<Articulo>
	{
		#region Variables
		private Appli _Appli;
		private Catalog _Catalog;
		private string _FicheroCatalogo;
		private string _ClaveCatalogo;
		private Bloque _Parent;
		private TablaBloques _TablaBloques;
		private bool _LoadCatalog;
		#endregion
		
		#region Constructores
		
		public TablaArticulos(Appli appli, string ficheroCatalogo, string claveCatalogo, Bloque parent, bool loadCatalog = true)
		{
			_Appli = appli;
			_Catalog = _Appli.Catalog;
			_FicheroCatalogo = ficheroCatalogo;
			_ClaveCatalogo = claveCatalogo;
			_Parent = parent;
			_LoadCatalog = loadCatalog;
			
			// With a parent, loading stays on only if both this constructor's flag and the
			// LoadCatalog of the section above the parent block are true. For example,
			// loadCatalog=true combined with a section whose LoadCatalog is false gives false.
			if(_Parent != null)
				if(_Parent.Parent.ParentSeccion != null) 
					_LoadCatalog = _Parent.Parent.ParentSeccion.Parent.LoadCatalog & loadCatalog;
			
			ResetTablaArticulos(ficheroCatalogo, claveCatalogo, parent);
		}
		
		public void ResetTablaArticulos(string ficheroCatalogo, string claveCatalogo, Bloque parent)
		{
			// Drops the cached parent first. The parent is restored below only when a non-null one
			// is passed; otherwise BloquePadre rebuilds it on its next read. The file and key
			// arguments are used only for loading here, so the stored FicheroCatalogo and
			// ClaveCatalogo stay unchanged.
			BloquePadre = null;
			
			if(_LoadCatalog)
			{
				if(!_Catalog.IsLoaded())
				{
					_Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
				}
				else
				{
					// A catalog that is loaded but whose item table has zero lines is loaded again
					// from the given file and key.
					int tableNumberItems = _Catalog.TableGetLinesNb(CatalogEnum.TableId.ITEM_TABLE, -1);
					
					if(!(tableNumberItems > 0))
						_Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
				}
			}
			else
			{
				this.Clear();
			}
				
			if(parent != null)
			{
				_Parent = parent;
			}
		}
		
		#endregion
		
		#region Propiedades
		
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
		
		public string FicheroCatalogo {
			get { return _FicheroCatalogo; }
			set { _FicheroCatalogo = value; }
		}
		
		public string ClaveCatalogo {
			get { return _ClaveCatalogo; }
			set { _ClaveCatalogo = value; }
		}
		
		/// <summary>
		/// With no parent, loading on and at least one article, this creates the block table once
		/// and loads a Bloque at the item-table rank of the first article's Referencia. With
		/// loading off, a Bloque is built only when the scene reports a non-empty insertion path.
		/// In every other case the result stays null. When a parent already exists, the block table
		/// is taken from the parent's Parent.
		/// </summary>
		public Bloque BloquePadre 
		{
			get
			{
				if(_Parent == null)
				{	
					if(_LoadCatalog && this.Count > 0)
					{
    					if(_TablaBloques == null)
    						_TablaBloques = new TablaBloques(_Appli, _FicheroCatalogo, _ClaveCatalogo, null, true);
    					
    					_Parent = new Bloque(_TablaBloques, _FicheroCatalogo, _ClaveCatalogo);					
    					Articulo art = this.First();
    					int rankArt = _Catalog.TableGetLineRankFromName(CatalogEnum.TableId.ITEM_TABLE, -1, 0, art.Referencia, false);
    					_Parent.LoadFromArticleRank(rankArt);
					}
					else if(!_LoadCatalog)
					{
						if(!string.IsNullOrEmpty(CurrentAppli.Scene.SceneGetInfo(SceneEnum.SceneInfo.INSERTION_PATH)))
						{
							if(_TablaBloques == null)
    							_TablaBloques = new TablaBloques(_Appli, _FicheroCatalogo, _ClaveCatalogo, null, true);

							_Parent = new Bloque(_TablaBloques, _FicheroCatalogo, _ClaveCatalogo);

							_Parent.Script = CurrentAppli.Scene.ObjectGetScript(-2);							
						}
					}
				}
				else
				{
					if(_TablaBloques == null)
						_TablaBloques = _Parent.Parent;
				}
			
				return _Parent;
			}
			// Only the first block table seen is kept, so later assignments replace the parent but
			// not _TablaBloques.
			set {
				_Parent = value;
				if(_TablaBloques == null)
					if(_Parent != null)
						_TablaBloques = _Parent.Parent;
			}
		}
		#endregion
		
		#region Metodos
		
		/// <summary>
		/// Skips articles with a null Referencia or Sentido, and articles whose Referencia and
		/// Sentido pair is already in the list. Because this method hides List.Add with new, the
		/// check runs only for calls made through a TablaArticulos reference.
		/// </summary>
		public new void Add(Articulo Item)
		{
			if(Item.Referencia != null && Item.Sentido != null)
			{
				if(!this.Where(x => x.Referencia == Item.Referencia && x.Sentido == Item.Sentido).Any())
					base.Add(Item);
			}
		}
		
		public void Add(string referencia, string sentido, int ancho, int profundidad, int altura)
		{
			Articulo art = new Articulo(referencia, sentido, ancho, profundidad, altura, "", "", "", this, -1, -2);
			
			Add(art);
		}
		
		/// <summary>
		/// The article is written at the given rank and line before Add runs, so the write happens
		/// even when Add then drops it as a repeat.
		/// </summary>
		public void AddWrite(string referencia, string sentido, int ancho, int profundidad, int altura, int rank, int linea)
		{
			Articulo art = new Articulo(referencia, sentido, ancho, profundidad, altura, "", "", "", this, -1, -2);
			
			art.Write(rank, linea, false);
									
			Add(art);
		}
		
		/// <summary>
		/// Returns null on an empty list instead of throwing.
		/// </summary>
		public Articulo Last()
		{
			return this.LastOrDefault();
		}
		
		#endregion
	}
}
