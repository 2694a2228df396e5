/*
 * TablaTexturas is an in-memory list of Textura rows that mirrors the catalog's texture table. Its
 * constructor loads the catalog file, falling back to the current tariff file when none is given,
 * and can optionally read every row into the list. Textura maps its fields to columns 0–5, 8 and
 * 13–17 through the base class read and write helpers. The table's Add methods build a Textura
 * owned by the table, optionally write it to the catalog by reference or by code, and then append
 * it. The table's Rank and Line are shared state: AddWriteByReferencia uses Rank as the target
 * line, and Textura.WriteByCodigo sets Rank and advances Line when it inserts. ColorKD and
 * ColorTextura convert between R, G, B components and the OLE color number kept in the color text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using static KD.SDK.CatalogEnum;
using static MelbeRo.Utils.Extensions;


namespace MelbeRo.MobiScriptHelper
{
	public class TablaTexturas : List<Textura>
	{
		#region Var
		private Catalog _Catalog;
		private Appli _Appli;
		
		private string _FicheroCatalogo;
		private string _ClaveCatalogo;
		
		/// <summary>
		/// Rank is the line AddWriteByReferencia writes to. Textura.WriteByCodigo overwrites Rank
		/// and increments Line each time it inserts a row.
		/// </summary>
		private int _Rank;
		private int _Line;
		
		public int Rank {
			get {
				return _Rank;
			}
			set {
				_Rank = value;
			}
		}

		public int Line {
			get {
				return _Line;
			}
			set {
				_Line = value;
			}
		}
		#endregion
		
		#region Constructors
		public TablaTexturas(Appli appli, string ficheroCatalogo, string claveCatalogo, bool cargar = false) {
			_Appli = appli;
			_Catalog = appli.Catalog;
			_FicheroCatalogo = ficheroCatalogo;
			_ClaveCatalogo = claveCatalogo;
			
			// A null or empty file name is replaced by the catalog's current tariff file before
			// loading.
			if(string.IsNullOrEmpty(_FicheroCatalogo))
				_FicheroCatalogo = _Catalog.GetInfo(InfoId.CURRENT_TARIFF_FILE);
			
			// Loads the file, possibly the substituted one, with the key as passed in.
			_Appli.Catalog.FileLoad(_FicheroCatalogo, claveCatalogo);
			
			// Single & does not short-circuit, so the catalog row count is queried even when
			// cargar is false. Rows are loaded only when there is at least one and cargar is true.
			if(Texturas > 0 & cargar) {
				Carga();
			}
		}
		#endregion
		
		#region Properties
		public string FicheroCatalogo {
			get { return _FicheroCatalogo; }
			set { _FicheroCatalogo = value; }
		}

		public string ClaveCatalogo {
			get { return _ClaveCatalogo; }
			set { _ClaveCatalogo = value; }
		}
		
		public Catalog CurrentCatalog {
			get { return _Catalog; }
			set { _Catalog = value; }
		}
		
		/// <summary>
		/// Queries the catalog's texture table each time; this can differ from the list's Count.
		/// </summary>
		public int Texturas {
			get {
				return _Catalog.TableGetLinesNb(TableId.TEXTURE, -1);
			}
		}
		#endregion
		
		#region Carga
		public void Carga() {
			LoadTexturas();
		}

		/// <summary>
		/// Clearing first keeps a reload from duplicating entries. Rows 0 to n-1 are read in order.
		/// </summary>
		private void LoadTexturas() {

			Clear();

			int n = Texturas;
			
			for(int i = 0; i < n; i++) {
				LoadByRank(i);
			}
		}
		/// <summary>
		/// The rank here is the table line. The new texture is appended after it is read.
		/// </summary>
		public void LoadByRank(int rank) {
			Textura textura = new Textura(this);
			textura.LoadTextureByRank(rank);
			this.Add(textura);
		}
		#endregion
		
		#region Métodos Textura
		/// <summary>
		/// Color, width, depth and attachment are left empty.
		/// </summary>
		public void AddWriteByReferencia(string codigo, string referencia, string fichero) {
			AddWriteByReferencia(codigo, referencia, "", fichero, "", "", "");
		}

		public void AddWriteByReferencia(string codigo, string referencia, string color, string fichero, string ancho, string fondo, string adjunto) {
			Textura textura = new Textura(codigo, referencia, color, fichero, ancho, fondo, adjunto, this);
			// Writes on table rank 0, at the line held in this table's Rank.
			textura.WriteByReferencia(0, Rank);
			this.Add(textura);
		}
		
		public void AddWriteByCodigo(string codigo, string referencia, string fichero) {
			AddWriteByCodigo(codigo, referencia, "", fichero, "", "", "");
		}

		public void AddWriteByCodigo(string codigo, string referencia, string color, string fichero, string ancho, string fondo, string adjunto) {
			Textura textura = new Textura(codigo, referencia, color, fichero, ancho, fondo, adjunto, this);
			textura.WriteByCodigo(0, -1);
			this.Add(textura);
		}
		
		/// <summary>
		/// The parent argument is not used: the texture is owned by this table, and it is only
		/// appended, never written to the catalog.
		/// </summary>
		public void Add(string codigo, string referencia, string fichero, TablaTexturas parent) {
			Add(codigo, referencia, "", fichero, "", "", "", parent);
		}

		public void Add(string codigo, string referencia, string color, string fichero, string ancho, string fondo, string adjunto, TablaTexturas parent) {
			Textura textura = new Textura(codigo, referencia, color, fichero, ancho, fondo, adjunto, this);
			this.Add(textura);
		}
		#endregion
	}

	public class Textura : MobiScriptTableItem
	{
		#region Vars
		private string _Codigo;
		private string _Referencia;
		private string _Color;
		private string _Fichero;
		private string _Ancho;
		private string _Adjunto;
		private string _Fondo;
		
		/// <summary>
		/// Material values are kept as text with a comma decimal separator. CoefMetal is never set
		/// by the constructors, read by Read or included in Write.
		/// </summary>
		private string _CoefEspecular;
		private string _CoefMetal;
		private string _Brillante;
		private string _Reflexion;
		private string _CoefFresnel;
		
		private TablaTexturas _Parent;
		#endregion
		
		#region Propiedades
		public string Codigo {
			get { return _Codigo; }
			set { _Codigo = value; }
		}

		public string Referencia {
			get { return _Referencia; }
			set { _Referencia = value; }
		}

		public string Color {
			get { return _Color; }
			set { _Color = value; }
		}

		public string Fichero {
			get { return _Fichero; }
			set { _Fichero = value; }
		}

		public string Ancho {
			get { return _Ancho; }
			set { _Ancho = value; }
		}

		public string Adjunto {
			get { return _Adjunto; }
			set { _Adjunto = value; }
		}

		public string Fondo {
			get { return _Fondo; }
			set { _Fondo = value; }
		}

		public string CoefEspecular {
			get { return _CoefEspecular; }
			set { _CoefEspecular = value; }
		}

		public string CoefMetal {
			get { return _CoefMetal; }
			set { _CoefMetal = value; }
		}

		public string Brillante {
			get { return _Brillante; }
			set { _Brillante = value; }
		}

		public string Reflexion {
			get { return _Reflexion; }
			set { _Reflexion = value; }
		}

		public string CoefFresnel {
			get { return _CoefFresnel; }
			set { _CoefFresnel = value; }
		}
		#endregion
		
		#region Constructores
		/// <summary>
		/// Used before Read. Width and depth start as "1000" until Read overwrites them.
		/// </summary>
		public Textura(TablaTexturas parent) : base(TableId.TEXTURE, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo) {
			_Parent = parent;
			
			_Ancho = "1000";
			_Fondo = "1000";
		}

		public Textura(string codigo, string referencia, string color, string fichero, string ancho, string fondo, string adjunto, TablaTexturas parent) : base(TableId.TEXTURE, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo) {
			_Parent = parent;
			
			_Codigo = codigo;
			_Referencia = referencia;
			_Color = color;
			_Fichero = fichero;
			_Ancho = ancho;
			_Adjunto = adjunto;
			_Fondo = fondo;
			
			// Default material values. When a file name is given, the four values take the second
			// set instead.
			_CoefEspecular = "0,20";
			_Reflexion = "0,00";
			_Brillante = "0,20";
			_CoefFresnel = "1,00";
			
			if(!string.IsNullOrEmpty(_Fichero)) {
				_CoefEspecular = "0,40";
				_Reflexion = "0,20";
				_Brillante = "0,60";
				_CoefFresnel = "0,10";
			}
		}
		#endregion
		
		#region Carga
		public void LoadTextureByRank(int rank) {
			Read(-1, rank);
		}
		#endregion
		
		#region Métodos
		/// <summary>
		/// Columns 6, 7, 9–12 and 14 are not read, so CoefMetal keeps whatever value it already
		/// had.
		/// </summary>
		public void Read(int rank = -1, int line = -2) {
			_Codigo = ReadCodigo(rank, line);
			_Referencia = ReadReferencia(rank, line);
			_Color = ReadColor(rank, line);
			_Fichero = ReadFichero(rank, line);
			_Ancho = ReadAncho(rank, line);
			_Fondo = ReadFondo(rank, line);
			_Adjunto = ReadAdjunto(rank, line);
			
			_CoefEspecular = ReadCoefEspecular(rank, line);
			_Reflexion = ReadReflexion(rank, line);
			_Brillante = ReadBrillante(rank, line);
			_CoefFresnel = ReadCoefFresnel(rank, line);
		}
		
		public string ReadCodigo(int rank, int line) {
			return ReadColumnString(rank, line, 0);
		}
		
		public string ReadReferencia(int rank, int line) {
			return ReadColumnString(rank, line, 1);
		}
		
		public string ReadColor(int rank, int line) {
			return ReadColumnString(rank, line, 2);
		}

		public string ReadFichero(int rank, int line) {
			return ReadColumnString(rank, line, 3);
		}
		
		public string ReadAncho(int rank, int line) {
			return ReadColumnString(rank, line, 4);
		}
		
		public string ReadFondo(int rank, int line) {
			return ReadColumnString(rank, line, 5);
		}
		
		public string ReadAdjunto(int rank, int line) {
			return ReadColumnString(rank, line, 8);
		}
		
		public string ReadCoefEspecular(int rank, int line) {
			return ReadColumnString(rank, line, 13);
		} 

		public string ReadBrillante(int rank, int line) {
			return ReadColumnString(rank, line, 15);
		}
		
		public string ReadReflexion(int rank, int line) {
			return ReadColumnString(rank, line, 16);
		}
		
		public string ReadCoefFresnel(int rank, int line) {
			return ReadColumnString(rank, line, 17);
		}
		#endregion
		
		#region Escribir
		/// <summary>
		/// Same lookup as Seccion.WriteByReferencia: result &lt;= 0 is checked against column 1 and
		/// a line is inserted on mismatch. Neither this Rank nor the parent's Rank is changed.
		/// </summary>
		public bool WriteByReferencia(int rank, int line) {
			int r = LineRank(Referencia, rank, line, true, false);
			
			if(r <= 0)
			{
				// Comprobar existe
				var existereferencia = ReadColumnString(rank, r, 1);
				if(existereferencia != Referencia)
					r = InsertLine(rank, line);
			}
			return Write(rank, r);
		}
		
		public bool WriteByCodigo(int rank, int line) {

			bool insertar = false;
			int overLine = -1;
			int r = LineRank(_Codigo, rank, line, ref overLine, false, false);
			if(r < 0 && overLine < 0) {
				line = _Parent.CurrentCatalog.TableGetLinesNb(IdTabla, -1);
				line--;
				insertar = true;
			} else {
				if(r < 0) rank = -1; else line = r;
				if(line < 0) line = overLine;
			}
			
			Rank = rank;
			Line = line;
			// The parent's Rank takes the rank actually used, which is -1 in the overLine case.
			_Parent.Rank = rank;
			
			if(insertar) {
				InsertLine(rank, line);
				// Each insertion advances the table's Line by one.
				_Parent.Line++;
			}
			return Write(rank, line);
		}
		
		/// <summary>
		/// Stops at the first column that fails. CoefMetal (column 14) is not part of the sequence.
		/// </summary>
		public bool Write(int rank, int line) {
			return WriteCodigo(rank, line) &&
				WriteReferencia(rank, line) &&
				WriteColor(rank, line) &&
				WriteFichero(rank, line) &&
				WriteAncho(rank, line) &&
				WriteFondo(rank, line) &&
				WriteAdjunto(rank, line) &&
				WriteCoefEspecular(rank, line) &&
				WriteReflexion(rank, line) &&
				WriteBrillante(rank, line) &&
				WriteCoefFresnel(rank, line);
		}
		
		public bool WriteCodigo(int rank, int line) {
			return WriteCodigo(_Codigo, rank, line);
		}
		
		public bool WriteReferencia(int rank, int line) {
			return WriteReferencia(_Referencia, rank, line);
		}
		
		public bool WriteColor(int rank, int line) {
			return WriteColor(_Color, rank, line);
		}
		
		public bool WriteFichero(int rank, int line) {
			return WriteFichero(_Fichero, rank, line);
		}
		
		public bool WriteAncho(int rank, int line) {
			return WriteAncho(_Ancho, rank, line);
		}

		public bool WriteFondo(int rank, int line) {
			return WriteFondo(_Fondo, rank, line);
		}
		
		public bool WriteAdjunto(int rank, int line) {
			return WriteAdjunto(_Adjunto, rank, line);
		}

		public bool WriteCoefEspecular(int rank, int line) {
			return WriteCoefEspecular(_CoefEspecular, rank, line);
		}

		public bool WriteCoefMetal(int rank, int line) {
			return WriteCoefMetal(_CoefMetal, rank, line);
		}

		public bool WriteBrillante(int rank, int line) {
			return WriteBrillante(_Brillante, rank, line);
		}
		
		public bool WriteReflexion(int rank, int line) {
			return WriteReflexion(_Reflexion, rank, line);
		}
		
		public bool WriteCoefFresnel(int rank, int line) {
			return WriteCoefFresnel(_CoefFresnel, rank, line);
		}
		
		public bool WriteCodigo(string codigo, int rank, int line) {
			return WriteColumn(codigo, rank, line, 0);
		}
		
		public bool WriteReferencia(string referencia, int rank, int line) {
			return WriteColumn(referencia, rank, line, 1);
		}

		/// <summary>
		/// Converts the R, G, B text to the color text built by ColorKD and writes it to column 2.
		/// </summary>
		public bool WriteRGBColor(string R, string G, string B, int rank, int line) {
			return WriteColor(ColorKD(R, G, B), rank, line);
		}
		
		public bool WriteColor(string color, int rank, int line) {
			return WriteColumn(color, rank, line, 2);
		}

		public bool WriteFichero(string fichero, int rank, int line) {
			return WriteColumn(fichero, rank, line, 3);
		}

		public bool WriteAncho(string ancho, int rank, int line) {
			return WriteColumn(ancho, rank, line, 4);
		}

		public bool WriteFondo(string fondo, int rank, int line) {
			return WriteColumn(fondo, rank, line, 5);
		}

		public bool WriteAdjunto(string adjunto, int rank, int line) {
			return WriteColumn(adjunto, rank, line, 8);
		}
		
		public bool WriteCoefEspecular(string coefEspecular, int rank, int line) {
			return WriteColumn(coefEspecular, rank, line, 13);
		}
		
		public bool WriteCoefMetal(string coefMetal, int rank, int line) {
			return WriteColumn(coefMetal, rank, line, 14);
		}

		public bool WriteBrillante(string brillante, int rank, int line) {
			return WriteColumn(brillante, rank, line, 15);
		}
		
		public bool WriteReflexion(string reflexion, int rank, int line) {
			return WriteColumn(reflexion, rank, line, 16);
		}
		
		public bool WriteCoefFresnel(string coefFresnel, int rank, int line) {
			return WriteColumn(coefFresnel, rank, line, 17);
		}
		#endregion
		
		#region Static
		/// <summary>
		/// A component that fails to parse becomes 0, and the result is then "0". Components
		/// outside 0–255 make Color.FromArgb throw ArgumentException. ToOle packs R + G·256 +
		/// B·65536, so R=255, G=0, B=0 gives "0,255,0:0,0,0,255", and B=255 alone gives 16711680.
		/// </summary>
		public static string ColorKD(string R, string G, string B) {
			bool result = true;
			int rInt, gInt, bInt;
			result = int.TryParse(R, out rInt);
			result &= int.TryParse(G, out gInt);
			result &= int.TryParse(B, out bInt);
			System.Drawing.Color color = System.Drawing.Color.FromArgb(rInt, gInt, bInt);
			
			int num = System.Drawing.ColorTranslator.ToOle(color);
			
			string numText = num.ToString();
			string final = "0";
			if(result) {
				final = string.Format("0,{0},0:0,0,0,{1}", numText, numText);
			}
			return final;
		}
		
		/// <summary>
		/// Takes the second comma-separated item of the color text. For "0,255,0:0,0,0,255" that is
		/// 255. Empty text or fewer than two items gives -1, and an item that does not parse gives
		/// 0.
		/// </summary>
		public int ColorTextura {
			get {
				int colorint = -1;
				string colorText = _Color;
				if(!string.IsNullOrEmpty(colorText)) {
					string[] numColores = colorText.MySplitAll(",", StringSplitOptions.RemoveEmptyEntries);
					if(numColores.Count() > 1) {
						int.TryParse(numColores[1], out colorint);
					}
				}
				return colorint;
			}
		}
		/// <summary>
		/// Turns the OLE number from ColorTextura back into a System.Drawing.Color.
		/// </summary>
		public System.Drawing.Color ColorRGB {
			get {
				
				return System.Drawing.ColorTranslator.FromOle(ColorTextura);
			}
		}
		
		#endregion
	}
}
