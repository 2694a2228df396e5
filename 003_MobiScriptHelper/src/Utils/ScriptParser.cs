/*
 * Splits a space-separated script into ScriptElem tokens. The first token without "@VAR" becomes
 * the principal element. The parser also collects @VAR declarations into Variables and reads the
 * LMIN, LMAX, PMIN, PMAX, HMIN and HMAX limits. Assigning Script or ModifiedScript runs Inicializa
 * again, which clears the earlier results before parsing. AddParam and the Establece methods
 * change the ScriptElem objects, and ModifiedScript rebuilds the text from them through
 * RecuperaScript. Separate helpers read or replace the "=value of a named variable directly in
 * script text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using System.Text.RegularExpressions;

namespace MelbeRo.Utils
{
	public class ScriptParser
	{
		#region Constants
		
		private const string VAR = "@VAR";
		
		#endregion
		
		#region Atributos
		
		private string _Script;
		private string _ModifiedScript;
		private bool _HaveVars;
		private string _Principal;
		private string _BlockPrincipal;
		private string _Items;
		
		private List<ScriptElem> _ScriptElems;
		
		private Dictionary<string, string> _MaximosMinimos;
		
		private Dictionary<string, ScriptVariable> _Variables;
		
		/// <summary>
		/// Keyed by element index. RecuperaScript writes this text after that element in place of a
		/// space.
		/// </summary>
		private Dictionary<int, string> _Separators;
		
		#endregion
		
		#region Propiedades

		public Dictionary<string, string> MaximosMinimos {
			get 
			{ 
				if(_MaximosMinimos == null)
					_MaximosMinimos = new Dictionary<string, string>();
				
				return _MaximosMinimos; 
			}
			set { _MaximosMinimos = value; }
		}
		
		public Dictionary<string, ScriptVariable> Variables 
		{
			get 
			{ 
				if(_Variables == null)
					_Variables = new Dictionary<string, ScriptVariable>();
				
				return _Variables; 
			}
			set { _Variables = value; }
		}
		
		public string Script 
		{
			get { return _Script; }
			set 
			{ 
				_Script = value; 
				Inicializa(value);
			}
		}
		
		public string ModifiedScript 
		{
			get 
			{ 
				return RecuperaScript(); 
			}
			set 
			{ 
				_ModifiedScript = value; 
				Inicializa(_ModifiedScript);
			}
		}
		
		public string Principal 
		{
			get { return _Principal; }
			set { _Principal = value; }
		}
		
		public List<ScriptElem> ScriptElems 
		{
			get { return _ScriptElems; }
			set { _ScriptElems = value; }
		}

		/// <summary>
		/// Each limit is the token that follows its keyword in the script, or "" when the keyword
		/// is absent.
		/// </summary>
		public string LMIN
		{
			get
			{
				return (_MaximosMinimos != null) ? _MaximosMinimos["LMIN"] : "";
			}
		}

		public string LMAX
		{
			get
			{
				return (_MaximosMinimos != null) ? _MaximosMinimos["LMAX"] : "";
			}
		}

		public string PMIN
		{
			get
			{
				return (_MaximosMinimos != null) ? _MaximosMinimos["PMIN"] : "";
			}
		}

		public string PMAX
		{
			get
			{
				return (_MaximosMinimos != null) ? _MaximosMinimos["PMAX"] : "";
			}
		}

		public string HMIN
		{
			get
			{
				return (_MaximosMinimos != null) ? _MaximosMinimos["HMIN"] : "";
			}
		}

		public string HMAX
		{
			get
			{
				return (_MaximosMinimos != null) ? _MaximosMinimos["HMAX"] : "";
			}
		}		

		/// <summary>
		/// Gives -1 when the limit text is not an integer, including when the limit is absent.
		/// </summary>
		public int LMINint
		{
			get
			{
				int number;
				return (int.TryParse(LMIN, out number)) ? number : -1;
			}
		}

		public int LMAXint
		{
			get
			{
				int number;
				return (int.TryParse(LMAX, out number)) ? number : -1;
			}
		}

		public int PMINint
		{
			get
			{
				int number;
				return (int.TryParse(PMIN, out number)) ? number : -1;
			}
		}

		public int PMAXint
		{
			get
			{
				int number;
				return (int.TryParse(PMAX, out number)) ? number : -1;
			}
		}

		public int HMINint
		{
			get
			{
				int number;
				return (int.TryParse(HMIN, out number)) ? number : -1;
			}
		}

		public int HMAXint
		{
			get
			{
				int number;
				return (int.TryParse(HMAX, out number)) ? number : -1;
			}
		}
		
		public bool HaveVars
		{
			get { return _HaveVars; }
		}
		
		public string Items {
			get { return _Items; }
			set { _Items = value; }
		}
		
		#endregion
		
		#region Constructores
		
		public ScriptParser(string script, string items = "1")
		{
			Inicializa(script, items);
		}
		
		#endregion
		
		#region Métodos
		
		/// <summary>
		/// Called from the property setters, Items falls back to "1". The separator, element, limit
		/// and variable collections are cleared only when an element list already exists from an
		/// earlier parse.
		/// </summary>
		private void Inicializa(string script, string items = "1")
		{
			_Items = items;
			
			_Principal = "";
			_BlockPrincipal = "";
			
			if(_Separators == null)
				_Separators = new Dictionary<int, string>();
				
			if(_ScriptElems == null)
				_ScriptElems = new List<ScriptElem>();
			else
			{
				_Separators.Clear();
				_ScriptElems.Clear();

				if(_MaximosMinimos != null)
					_MaximosMinimos.Clear();
				
				if(_Variables != null)
					_Variables.Clear();
			}
			
			_Script = script;
			
			// Splits on the characters quote, comma, equals and closing parenthesis. A token
			// containing @VAR takes the next token as the name and the one after as the value,
			// with "0" used when the value is not an integer. The text that follows a "T" token
			// three places later is also taken. For example, the tokens @VAR, ANCHO, 600, T, Texto
			// give variable ANCHO with value 600 and text Texto. A repeated name makes
			// Dictionary.Add throw.
			string[] sa = _Script.ExtractWords("\",=,)");
			int i = 0;
			string var = "";
			string val = "";
			string ctr = "";
			bool isVar = false;
			
			if(Variables.Count > 0)
				Variables.Clear();

			foreach(string element in sa)
			{
				if(element.ToUpper().Contains(VAR))
				{
					var = sa[i + 1].Trim();
					val = sa[i + 2].Trim();
					
					int number;
					if(!int.TryParse(val, out number))
						val = "0";
					
					isVar = true;
				}
				
				if(i + 4 < sa.Count())
				{
    				if(sa[i + 3].Trim().ToUpper() == "T")
    				{
    					ctr = sa[i + 4].Trim();
    				}
				}
				
				if(isVar)
				{
					Variables.Add(var, new ScriptVariable(val, ctr));
					var = "";
					val = "";
					ctr = "";
					isVar = false;
				}
				i++;
			}

			_HaveVars = (Variables.Count > 0);

			InitBasicElems();
			InitMaximosMinimos();
		}
		
		/// <summary>
		/// Adds N2D,N3D as the leading arguments of every space-separated word. For example,
		/// "A(L=1) B" becomes "A(N2D,N3D,L=1) B(N2D,N3D)". Runs of spaces collapse to one, and
		/// input that yields no words is returned unchanged.
		/// </summary>
		public static string ScriptInPool(string script)
		{
			string result = "";
			string[] words = script.MySplitAll(" ");
			
			Regex regex = new Regex(Regex.Escape("("));
			
			for (int i = 0; i < words.Count(); i++) 
			{
			    if(words[i].Contains("("))
					words[i] = regex.Replace(words[i], "(N2D,N3D," , 1);
				else
					words[i] += "(N2D,N3D)";
			}
			
			foreach (string s in words) 
			{
				result += s + " ";
			}
			
			if(result.EndsWith(" "))
			{
				result = result.Substring(0, result.Length - 1);
			}
			
			if(string.IsNullOrEmpty(result))
				result = script;
			
			return result;
			
		}
		
		private void InitBasicElems(string script = "")
		{
			List<string> elems = (!string.IsNullOrEmpty(script)) ? script.ExtractWords(" " + Environment.NewLine).ToList() : _Script.ExtractWords(" " + Environment.NewLine).ToList();
			
			foreach(string elem in elems)
			{
				_ScriptElems.Add(new ScriptElem(elem));

				ScriptElem se = _ScriptElems.Last();
				if(!elem.Contains(VAR))
				{
					if(string.IsNullOrEmpty(_Principal))
					{
						_Principal = elem;
						_BlockPrincipal = se.BlockCode;
						se.Principal = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Relies on Inicializa having cleared the dictionary first, since Add rejects existing
		/// keys.
		/// </summary>
		private void InitMaximosMinimos()
		{
			if(_MaximosMinimos == null)
				_MaximosMinimos = new Dictionary<string, string>();
			
			_MaximosMinimos.Add("LMIN", ParseParam("LMIN"));
			_MaximosMinimos.Add("LMAX", ParseParam("LMAX"));

			_MaximosMinimos.Add("HMIN", ParseParam("HMIN"));
			_MaximosMinimos.Add("HMAX", ParseParam("HMAX"));

			_MaximosMinimos.Add("PMIN", ParseParam("PMIN"));
			_MaximosMinimos.Add("PMAX", ParseParam("PMAX"));
		}
		
		/// <summary>
		/// The presence check ignores case, but IndexOf matches exact case. For example,
		/// "CAJA(LMIN=300,LMAX=900)" splits into CAJA, LMIN, 300, LMAX, 900, which gives LMIN the
		/// value "300".
		/// </summary>
		private string ParseParam(string param)
		{
			string result = "";
			if(_Script.ContainsWord(param))
			{
				List<string> sa = _Script.ExtractWords().ToList();
				result = sa[sa.IndexOf(param) + 1];
			}
			return result;
		}
		
		/// <summary>
		/// Copies the principal element under the given block name and places the copy before the
		/// principal in the unedited Script text. For example, principal "CAJA(L=1)" with "EST"
		/// gives "EST(L=1) CAJA(L=1)". Replace affects every occurrence of the principal text.
		/// </summary>
		public string ScriptConCajaEstiramiento(string script)
		{
			ScriptElem seE = _ScriptElems.Where(x => x.Elem == _Principal).First();
			string seNew = seE.Caja(script);
			return Script.Replace(_Principal, seNew + " " + _Principal);
		}
		
		public string AddParam(string param, string value = "")
		{
			ScriptElem se = _ScriptElems.FirstOrDefault();
			if(se != null)
			{
				if(se.Params.ContainsKey(param))
					se.Params[param] = value;
				else
					se.Params.Add(param, value);
			}
			
			return RecuperaScript();
		}
		
		/// <summary>
		/// When no element has this block code, the returned script is the current one unchanged.
		/// </summary>
		public string AddParam(string block, string param, string value = "")
		{
			ScriptElem se = _ScriptElems.Where(x => x.BlockCode == block).FirstOrDefault();
			if(se != null)
			{
				if(se.Params.ContainsKey(param))
					se.Params[param] = value;
				else
					se.Params.Add(param, value);
			}
			
			return RecuperaScript();
		}
		
		/// <summary>
		/// Elements containing "[" are copied as they are; the rest are rebuilt through
		/// ScriptElem.Script. The last character is dropped to remove the trailing space or
		/// separator.
		/// </summary>
		private string RecuperaScript()
		{
			string result = "";
			
			int count = _ScriptElems.Count;
			
			for(int i = 0; i < count; i++)
			{
				ScriptElem se = _ScriptElems[i];
				string elem = se.Elem;
				
				if(elem.Contains("["))
				{
					result += elem + " ";
				}
				else
				{
					if(_Separators.ContainsKey(i))
						result += se.Script + _Separators[i];
					else
						result += se.Script + " ";
				}
			}
			
			return (result.Length > 1) ? result.Substring(0, result.Length - 1) : result;
		}
		
		/// <summary>Establecer valor de la variable</summary>
		/// <param name="script">Script</param>
		/// <param name="variable">Nombre de la variable</param>
		/// <param name="valor">Valor que debe contener la variable</param>
		/// <returns>Script con la variable cambiada</returns>
		public string EstablecerValorVariable(string script, string variable, string valor)
		{
			// Splits the script around every occurrence of the name. A piece that begins with "=
			// and follows a piece containing @VAR holds that declaration's value, which
			// ColocaValorVariable swaps. If several pieces match, only the last one is changed.
			// For example, @VAR,ANCHO"=600,T with value 700 becomes @VAR,ANCHO"=700,T.
			string [] trozos = script.Split(new string[] { variable }, StringSplitOptions.RemoveEmptyEntries);
			string result = string.Empty;
			int pos = -1;
			string trozo = string.Empty;
			
			for (int i = 0; i < trozos.Count(); i++) 
			{
				if(i > 0)
				{
					if(trozos[i].TrimStart().StartsWith("\"=") && trozos[i-1].TrimStart().Contains(ScriptParser.VAR))
					{
						trozo = ColocaValorVariable(trozos[i], valor);
						pos = i;
					}
				}
			}
			
			for (int i = 0; i < trozos.Count(); i++) 
			{
				if(i != pos)
					result += trozos[i];
				else
					result += trozo;
				
				if(i < trozos.Count() - 1)
					result += variable;
			}
			
			return result;
		}
		
		/// <summary>
		/// Recupear valor de la variable
		/// </summary>
		/// <param name="script">Script que contiene la variable</param>
		/// <param name="variable">Nombre de la variable</param>
		/// <returns>Valor contenido en la variable</returns>
		public string RecuperarValorVariable(string script, string variable)
		{
			// Uses the same search as EstablecerValorVariable. It returns the value of the last
			// matching declaration, or "" when there is none. For example, the script above gives
			// "600".
			string [] trozos = script.Split(new string[] { variable }, StringSplitOptions.RemoveEmptyEntries);
			string result = string.Empty;			
			string valor = string.Empty;
			
			for (int i = 0; i < trozos.Count(); i++) 
			{
				if(i > 0)
				{
					if(trozos[i].TrimStart().StartsWith("\"=") && trozos[i-1].TrimStart().Contains(ScriptParser.VAR))
					{
						valor = RecuperaValor(trozos[i]);
					}
				}
			}
			
			return valor;
		}
		
		/// <summary>
		/// The old value runs up to the first comma, space or closing parenthesis, or to the end of
		/// the text. Everything from that point on is kept. The leading "= is rewritten together
		/// with the new value.
		/// </summary>
		public string ColocaValorVariable(string textoValor, string valorSustitucion)
		{
			textoValor = textoValor.TrimStart();
			int pos = textoValor.Length;
			for (int i = 0; i < textoValor.Length; i++) 
			{			
				if(textoValor[i] == ',' || textoValor[i] == ' ' || textoValor[i] == ')' )
				{
					pos = i;
					break;
				}
			}
			
			return  "\"=" + valorSustitucion + textoValor.Substring(pos);
		}
		
		public string RecuperaValorParametroDePrincipal(string parametro)
		{
			// The lookup goes through the principal's block code, so an earlier element with the
			// same block code is the one read.
			ScriptElem se = _ScriptElems.Where(x => x.Principal).FirstOrDefault();
			
			return RecuperaValorParametroDeElemento(se.BlockCode, parametro);
		}
		
		public void EstableceValorParametroDePrincipal(string parametro, string valor)
		{
			ScriptElem se = _ScriptElems.Where(x => x.Principal).FirstOrDefault();
			if(se != null)
			{
				EstableceValorParametroDeElemento(se.BlockCode, parametro, valor);
			}
		}
		
		public string RecuperaValorParametroDeElemento(string elemento, string parametro)
		{
			string result = "";
			
			ScriptElem se = _ScriptElems.Where(x => x.BlockCode == elemento).FirstOrDefault();
			
			if(se != null)
			{
				if(se.Params.ContainsKey(parametro))
					result = se.Params[parametro];
			}
			
			return result;
		}
		
		/// <summary>
		/// Changes only parameters that already exist, never adding one, unlike AddParam.
		/// </summary>
		public void EstableceValorParametroDeElemento(string elemento, string parametro, string valor)
		{
			ScriptElem se = _ScriptElems.Where(x => x.BlockCode == elemento).FirstOrDefault();
			
			if(se != null)
			{
				if(se.Params.ContainsKey(parametro))
					se.Params[parametro] = valor;
			}
		}
		
		/// <summary>
		/// Método que permite recuperar el valor contenido en una cadena siguiendo el patrón de:
		/// "=valor
		/// </summary>
		/// <param name="textoValor">Cadena de texto que contiene el valor</param>
		/// <returns>Valor que contiene la cadena</returns>
		public string RecuperaValor(string textoValor)
		{
			textoValor = textoValor.TrimStart();
			int pos = textoValor.Length;
			for (int i = 0; i < textoValor.Length; i++) 
			{			
				if(textoValor[i] == ',' || textoValor[i] == ' ' || textoValor[i] == ')' )
				{
					pos = i;
					break;
				}
			}
			
			// Skips the two-character "= prefix. For example, "=600,T with its leading quote gives
			// 600.
			return textoValor.Substring(2, pos - 2);
		}
		
		#endregion
	}
}
