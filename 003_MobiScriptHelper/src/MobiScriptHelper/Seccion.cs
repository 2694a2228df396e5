/*
 * Keeps one row of the catalog's section table (code in column 0, reference in column 1, block
 * count in column 2) together with a child TablaBloques for that section's blocks. A section is
 * loaded in one of two ways: from the table row through the base class readers, or from the
 * exported section-list text, where records are split on "##" and fields on ";". Either way, the
 * section then asks its block table to load the blocks at the same rank. Writing goes through the
 * base column helpers, and the by-reference and by-code writers also set the owning table's Rank.
 * Duplication reloads a source section with prices, then writes its row and each block with its
 * articles at the destination rank.
 */
using System;
using KD.SDK;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using static KD.SDK.CatalogEnum;
using static MelbeRo.Utils.Extensions;
using MelbeRo.Utils;

namespace MelbeRo.MobiScriptHelper
{
	public class Seccion : MobiScriptTableItem
	{
		
		#region Variables
		
		/// <summary>
		/// Owning table. It supplies the catalog, the file, the key, the Appli and the LoadCatalog
		/// flag, and WriteByReferencia and WriteByCodigo overwrite its Rank.
		/// </summary>
		private TablaSecciones _Parent;
		private TablaBloques _Bloques;
		
		// Propiedades
		
		private string _Codigo;
		private string _Referencia;
		private int _Nb;
		/// <summary>
		/// -1 means the count has not been computed yet. After the first read the value is cached,
		/// so blocks added later do not change it.
		/// </summary>
		private int _NArticulos = -1;

		/// <summary>
		/// Stays null until the first access, then caches the block table's list.
		/// </summary>
		private List<Articulo> _ListadoArticulos = null;

		/// <summary>
		/// Type codes for Search: block records or article records.
		/// </summary>
		public const int TYPE_SEARCH_BLOCK = 1;
		public const int TYPE_SEARCH_ARTICLE = 2;
		#endregion
		
		#region Propiedades
		public TablaBloques Bloques {
			get {
				return _Bloques;
			}
			set {
				_Bloques = value;
			}
		}

		public string Referencia {
			get {
				return _Referencia;
			}
			set {
				_Referencia = value;
			}
		}

		public string Codigo {
			get {
				return _Codigo;
			}
			set {
				_Codigo = value;
			}
		}

		public int NBloques {
			get {
				return _Nb;
			}
			set {
				_Nb = value;
			}
		}

		/// <summary>
		/// On first access it sums each block's NArticulos; for example, blocks holding 3 and 5
		/// articles give 8. Later reads return the cached number.
		/// </summary>
		public int NArticulos {
			get {
				if(_NArticulos < 0)
				{
					_NArticulos = Bloques.Sum(x => x.NArticulos);
				}
				return _NArticulos;
			}
		}

		public List<Articulo> ListadoArticulos {
			get
			{
				if(_ListadoArticulos == null)
					_ListadoArticulos = Bloques.ListadoArticulos;
				return _ListadoArticulos;
			}
		}

		public TablaSecciones Parent {
			get {
				return _Parent;
			}
			set {
				_Parent = value;
			}
		}
		#endregion
		
		#region Constructores
		/// <summary>
		/// Every constructor builds the block table from the parent's Appli, file and key, passes
		/// this section as its owner and reuses the parent's LoadCatalog flag. The parent must not
		/// be null, because the base call reads it first.
		/// </summary>
		public Seccion(TablaSecciones parent) : base(TableId.SECTION, parent.CurrentCatalog, parent.FicheroCatalogo,
		                                             parent.ClaveCatalogo)
		{
			_Parent = parent;
			_Bloques = new TablaBloques(_Parent.CurrentAppli, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo, this, _Parent.LoadCatalog);
		}
		
		public Seccion(string codigo, string referencia, int nb, TablaSecciones parent) : base(TableId.SECTION, parent.CurrentCatalog, parent.FicheroCatalogo,
		                                             parent.ClaveCatalogo)
		{
			_Parent = parent;
			_Codigo = codigo;
			_Referencia = referencia;
			_Nb = nb;
			_Bloques = new TablaBloques(_Parent.CurrentAppli, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo, this, Parent.LoadCatalog);
		}
		
		/// <summary>
		/// Same as the previous constructor, but it also stores the given rank in the base Rank.
		/// </summary>
		public Seccion(string codigo, string referencia, int nb, int rank, TablaSecciones parent) : base(TableId.SECTION, parent.CurrentCatalog, parent.FicheroCatalogo,
		                                             parent.ClaveCatalogo)
		{
			_Parent = parent;
			_Codigo = codigo;
			_Referencia = referencia;
			_Nb = nb;
			_Bloques = new TablaBloques(_Parent.CurrentAppli, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo, this, _Parent.LoadCatalog);
			Rank = rank;
		}
		#endregion
		
		#region Métodos Carga
		public void LoadSeccionByRank(int rank, bool loadPrices = false, bool loadOcultos = true, bool loadCatalog = true) 
		{
			if(loadCatalog)
				LoadSectionByRankCatalog(rank, loadPrices, loadOcultos);
			else
				LoadSectionByRankList(rank, loadPrices, loadOcultos);
		}

		/// <summary>
		/// Reads the section row at line rank, with -1 as the table rank, then loads the blocks for
		/// that rank, always in catalog mode.
		/// </summary>
		void LoadSectionByRankCatalog(int rank, bool loadPrices, bool loadOcultos)
		{
			bool descargar = true;
			
			Read(-1, rank);

			// Hidden sections have a reference beginning with "@". When loadOcultos is false their
			// row is still read, but their blocks are not loaded.
			if(!loadOcultos)
				descargar = !_Referencia.StartsWith("@");
			
			if(descargar)
			{
				_Bloques.LoadByRank(rank, loadPrices, false, true);
			}
		}

		/// <summary>
		/// List mode builds the section from the exported text instead of the table row. The rank
		/// indexes the split list directly, so it must fall inside that list.
		/// </summary>
		void LoadSectionByRankList(int rank, bool loadPrices, bool loadOcultos)
		{
			var textoSecciones = _Parent.CurrentAppli.CatalogGetSectionsList(_Parent.CurrentCatalog.GetInfo(InfoId.TARIFF_FILE), true, SECCION_EXPORT);
			var listadoSecciones = SplitForDataList(textoSecciones, "##");
			bool descargar = true;
			
			if(listadoSecciones.Count() > 0)
			{
				// In each record the first field is taken as Codigo and the second as Referencia;
				// for example, "A;B;…" gives Codigo A and Referencia B.
				var texto = listadoSecciones[rank];
				var campos = SplitForDataList(texto, ";");
				Referencia = campos[1];
				Codigo = campos[0];
			} 
			
			if(!loadOcultos)
				descargar = !_Referencia.StartsWith("@");
			
			if(descargar)
			{
				_Bloques.LoadByRank(rank, loadPrices, false, _Parent.LoadCatalog);
			}
			// The block count comes from the blocks actually held, not from column 2.
			NBloques = _Bloques.Count;
		}
		
		public void LoadSeccionByName(string name, bool loadOcultos = true, bool loadCatalog = true)
		{
			if(loadCatalog)
				LoadSectionByNameCatalog(name, loadOcultos);
			else
				LoadSectionByNameList(name, loadOcultos);
		}
		
		void LoadSectionByNameCatalog(string name, bool loadOcultos)
		{
			bool descargar = true;
			
			// Finds the line by name and reads it before checking the result. Rank is stored only
			// when the name was found (rank >= 0).
			var rank = ReadLineRankByName(name, -1);
			
			Read(-1, rank);
			
			if(rank >= 0)
			{
				Rank = rank;
				if(!loadOcultos)
					descargar = !_Referencia.StartsWith("@");
				
				if(descargar)
				{
					_Bloques.LoadByRank(rank, false, false, true);
				}
			}
		}
		
		/// <summary>
		/// Takes the first record that contains ";name;", so the name must sit between two
		/// separators. In "C1;Mesa;3", "Mesa" matches but "C1" does not. The rank is that record's
		/// position in the list.
		/// </summary>
		void LoadSectionByNameList(string name, bool loadOcultos)
		{
			var textoSecciones = _Parent.CurrentAppli.CatalogGetSectionsList(_Parent.FicheroCatalogo, true, SECCION_EXPORT);

			var listadoSecciones = SplitForDataList(textoSecciones, "##");

			var elemento = listadoSecciones
				.ToList()
				.Where(x => x.Contains(";" + name + ";"))
				.FirstOrDefault();

			var rank = -1;
			
			if(!string.IsNullOrEmpty(elemento))
			{
				var campos = SplitForDataList(elemento, ";");
				
				Referencia = campos[1];
				Codigo = campos[0];
				
				rank = listadoSecciones.ToList().IndexOf(elemento);
			}
			
			var descargar = true;

			if(rank >= 0)
			{
				Rank = rank;
				if(!loadOcultos)
					descargar = !_Referencia.StartsWith("@");
				
				if(descargar)
				{
					_Bloques.LoadByRank(rank, false, false, _Parent.LoadCatalog);
				}
			}
		}

		/// <summary>
		/// Lookup by code is only done against the catalog table, and unlike the name lookup it
		/// does not store Rank. enBucle is passed unchanged to block loading.
		/// </summary>
		public void LoadSeccionByCode(string code, bool loadOcultos = true, bool enBucle = false) 
		{
			bool descargar = true;
			
			var rank = ReadLineRankByCode(code, -1);
			
			Read(-1, rank);
			
			if(rank >= 0)
			{
				if(!loadOcultos)
					descargar = !_Referencia.StartsWith("@");
				
				if(descargar)
				{
					_Bloques.LoadByRank(rank, false, enBucle, _Parent.LoadCatalog);
				}
			}
		}
		#endregion


		#region Función Carga
		/// <summary>
		/// Always writes the block with an empty reference, whatever reference is passed.
		/// </summary>
		public void AddWriteBloqueVacio(string reference, int rank, int line)
		{
			AddWriteBloqueVacioReferencia("", rank, line);
		}

		public void AddWriteBloqueVacioReferencia(string reference, int rank, int line)
		{
			// Adds and writes a block with zero blocks, zero height, the not-billed billing value
			// and empty family and description.
			AddWriteBloque(reference, 0, 0, Bloque.FACTURACION_NO_FACTURADO, "", "", rank, line);
		}

		#endregion
		
		#region Duplicar
		public void DuplicarWithSelection(int line, int selection, bool debajo = true) 
		{
			InsertLines(-1, (debajo ? line + selection : line - 1), selection);
			
			for(int i = 0; i < selection; i++) {
				if(debajo) {
					Duplicar(line + i, line + selection + i, false);
				} else {
					Duplicar(line + selection + i, line + i, false);
				}
			}
		}
		
		public void Duplicar(int rank, int rankDest, bool insertar = true) 
		{
			LoadSeccionByRank(rank, true, true, true);
			
			Write(-1, rankDest, insertar);
			
			int lineaBloque = 0;
			foreach(Bloque bloque in Bloques) 
			{
				bloque.WriteWithArticulos(rankDest, lineaBloque++, false);
			}
		}
		#endregion
		
		#region Métodos comunes
		/// <summary>
		/// The defaults (-1, -2) are passed straight to the base column readers.
		/// </summary>
		public void Read(int rank = -1, int line = -2) 
		{
			_Codigo = ReadCodigo(rank, line);
			_Referencia = ReadReferencia(rank, line);
			_Nb = ReadNBloques(rank, line);
		}
		
		public string ReadCodigo(int rank, int line) {
			return ReadColumnString(rank, line, 0);
		}
		
		public string ReadReferencia(int rank, int line) {
			return ReadColumnString(rank, line, 1);
		}
		
		public int ReadNBloques(int rank, int line) {
			return ReadColumnInt(rank, line, 2);
		}

		public bool WriteByReferenciaComp(int rank, int line, bool insert = false)
		{
			return WriteByReferencia(rank, line, insert);
		}
		
		public bool WriteByReferencia(int rank, int line, bool insert = false) {
			_Parent.Rank = LineRank(Referencia, rank, line, true, false);
			
			if(_Parent.Rank <= 0)
			{
				// Comprobar existe
				var existe = ReadColumnString(rank, _Parent.Rank, 1);
				if(existe != Referencia)
				{
					_Parent.Rank = InsertLine(rank, line);
					Rank = _Parent.Rank;
				}
			}
			
			return Write(rank, _Parent.Rank, insert);
		}
		
		/// <summary>
		/// Same pattern as WriteByReferencia, but it matches column 0 on Codigo and never inserts
		/// during the final Write.
		/// </summary>
		public bool WriteByCodigo(int rank, int line) {
			_Parent.Rank = LineRank(Codigo,rank, line, false, false);
			
			if(_Parent.Rank <= 0)
			{
				// Comprobar existe
				var existe = ReadColumnString(rank, _Parent.Rank, 0);
				if(existe != Codigo)
				{
					_Parent.Rank = InsertLine(rank, line);
					Rank = _Parent.Rank;
				}
			}
			return Write(rank, _Parent.Rank);
		}
		
		/// <summary>
		/// The &amp;&amp; short-circuits: if the code column fails, reference and count are not
		/// written. The insert flag applies only to the code column.
		/// </summary>
		public bool Write(int rank, int line, bool insert = false) {
			return WriteCodigo(rank, line, insert) &&
				WriteReferencia(rank, line) &&
				WriteNBloques(rank, line);
		}
		
		public bool WriteCodigo(int rank, int line, bool insert = false) {
			return WriteCodigo(_Codigo, rank, line, insert);
		}
		
		public bool WriteReferencia(int rank, int line) {
			return WriteReferencia(_Referencia, rank, line);
		}
		
		public bool WriteNBloques(int rank, int line) {
			return WriteNBloques(_Nb, rank, line);
		}
		
		public bool WriteCodigo(string value, int rank, int line, bool insert = false) {
			return WriteColumn(value, rank, line, 0, insert);
		}
		
		public bool WriteReferencia(string value, int rank, int line) {
			return WriteColumn(value, rank, line, 1);
		}
		
		public bool WriteNBloques(int value, int rank, int line) {
			return WriteColumnInt(value, rank, line, 2);
		}
		#endregion
		
		
		#region Métodos Estáticos
		/// <summary>
		/// Walks the sections in order and fetches each one's block list. Matching is by substring,
		/// so "12" matches a record containing "A123". The result is the first matching record, or
		/// "" if nothing matches.
		/// </summary>
		public static string Search(Appli appli, string catalog, int type, string valueSearch) 
		{
			string result = "";
			
			string textoSecciones = appli.CatalogGetSectionsList(catalog, true, SECCION_EXPORT);
			string[] listadoSecciones = SplitForDataList(textoSecciones, "##");
			
			int nSecciones = listadoSecciones.Count();
			for (int i = 0; i < nSecciones; i++) 
			{
				string textoBloques = appli.CatalogGetBlocksList(catalog, i, true, BLOCK_EXPORT);
				string[] listadoBloques = SplitForDataList(textoBloques, "##");
				int nBloques = listadoBloques.Count();

				if (type == TYPE_SEARCH_BLOCK) {
					if (listadoBloques.Where(x => x.Contains(valueSearch)).Any()) {
						result = listadoBloques.Where(x => x.Contains(valueSearch)).FirstOrDefault();
						break;
					}
				}

				if (type == TYPE_SEARCH_ARTICLE) {
					// Asks for articles by block index j. The inner break leaves only this loop;
					// the check below stops the section loop.
					for (int j = 0; j < nBloques; j++) {
						string textoArticulos = appli.CatalogGetArticlesList(catalog, j, true, ARTICLE_EXPORT);
						string[] listadoArticulos = SplitForDataList(textoArticulos, "##");
						
						if (listadoArticulos.Where(x => x.Contains(valueSearch)).Any()) {
							result = listadoArticulos.Where(x => x.Contains(valueSearch)).FirstOrDefault();
							break;
						}
					}
				}

				if (!string.IsNullOrEmpty(result)) {
					break;
				}
			}
			
			return result;
		}

		/// <summary>
		/// Returns null when there is no block table. Otherwise it delegates to AddByCodigo with
		/// the fixed text "sobre".
		/// </summary>
		public Bloque AddWriteBloqueByCode(string codigo, string script, string reference, int nBlocks, int alturaInstal, string tarifacion, string familia, string descripcion, int rank, int line)
		{
			Bloque result = null;
			if(_Bloques != null)
			{
				result = _Bloques.AddByCodigo(codigo, script, reference, nBlocks, "sobre", alturaInstal, tarifacion, familia, descripcion, rank, line);
			}

			return result;
		}

		/// <summary>
		/// Writes the last item of the table, which is the block just added by Add, at the given
		/// rank and line.
		/// </summary>
		public void AddWriteBloque(string reference, int nBlocks, int alturaInstal, string tarifacion, string familia, string descripcion, int rank, int line)
		{
			if(_Bloques != null)
			{
				_Bloques.Add(reference, nBlocks, alturaInstal, tarifacion, familia, descripcion);
				Bloque last = _Bloques.Last();
				last.Write(rank, line);
			}
		}
		
		public void AddBloque(string reference, int nBlocks, int alturaInstal, string tarifacion, string familia, string descripcion)
		{
			if(_Bloques != null)
				_Bloques.Add(reference, nBlocks, alturaInstal, tarifacion, familia, descripcion);
		}
		
		/// <summary>
		/// LINQ Last throws InvalidOperationException when the block table exists but is empty.
		/// </summary>
		public Bloque LastBloque()
		{
			return _Bloques == null ? null : _Bloques.Last();
		}
		
		/// <summary>
		/// Returns the first block that contains an article with this exact reference, or null. The
		/// inner break exits only the article loop, so the result check then stops the block loop.
		/// </summary>
		public Bloque RecuperaBloquePorReferencia(string referencia)
		{
			Bloque result = null;
			
			foreach (var item in Bloques)
			{
				foreach (var item2 in item.Articulos)
				{
					if(item2.Referencia == referencia)
					{
						result = item;
						break;
					}
				}
				if(result != null)
				{
					break;
				}
			}

			return result;
		}
		#endregion
	}
}
