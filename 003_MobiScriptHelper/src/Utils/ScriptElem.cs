/*
 * Parses one token such as BLOCK(A=1,B) into a block code and a parameter dictionary, and rebuilds
 * the text through Script. ScriptParser creates one object per token of a script. It edits Params
 * and then reads Script to produce the changed script.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeRo.Utils
{
	public class ScriptElem
	{
		private string _Elem;
		private string _BlockCode;
		private string _SeparatedBy;
		private bool _Principal;
		private bool _EnCorchete;
		
		private Dictionary<string, string> _Params;

		public string Elem {
			get { return _Elem; }
			set { _Elem = value; }
		}
		
		public string BlockCode {
			get { return _BlockCode; }
			set { _BlockCode = value; }
		}

		public Dictionary<string, string> Params {
			get { return _Params; }
		}
		
		public ScriptElem(string value)
		{
			_Elem = value;
			
			_Params = new Dictionary<string, string>();
			
			// Tokens without "(" keep BlockCode null and have no parameters. For example,
			// "CAJA(L=600,P,H=)" gives block CAJA with L=600, P="" and H="". Only the text between
			// the first and second "(" is read, and for a repeated key the first value wins.
			if(value.Contains("("))
			{
				string[] sa = value.Split(new string[] { "(" }, StringSplitOptions.RemoveEmptyEntries);
				
				_BlockCode = sa[0].Trim();
				
				if(sa.Count() > 1)
				{
					sa = sa[1].ExtractWords(",)");
					
					foreach (string param in sa) 
					{
						if(param.Contains("="))
						{
							string[] ele = param.Split(new string[] { "=" }, StringSplitOptions.None);
							if(!_Params.ContainsKey(ele[0]))
								_Params.Add(ele[0], (string.IsNullOrEmpty(ele[1])) ? "" : ele[1]);
						}
						else
						{
							if(!_Params.ContainsKey(param))
								_Params.Add(param, "");
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Parameters with empty values are written bare, in the dictionary's enumeration order.
		/// For example, the CAJA element above comes back as CAJA(L=600,P,H). The last character is
		/// cut to remove the trailing comma.
		/// </summary>
		public string Script
		{
			get 
			{
				string result = "";
				if(_Params.Count > 0)
				{
					string parameters = "";
					
					foreach (KeyValuePair<string, string> kv in _Params) 
					{
						if(!string.IsNullOrEmpty(kv.Value))
						{
							parameters += kv.Key + "=" + kv.Value + ",";
						}
						else
						{
							parameters += kv.Key + ",";
						}
					}
					
					parameters = parameters.Substring(0, parameters.Length - 1);
					
					result = string.Format("{0}({1})", _BlockCode, parameters);
				}	
				else
				{
					result = (string.IsNullOrEmpty(_BlockCode)) ? _Elem : _BlockCode;
				}
				
				return result;
			}
		}
		
		public bool Principal {
			get { return _Principal; }
			set { _Principal = value; }
		}
		
		public string SeparatedBy {
			get { return _SeparatedBy; }
			set { _SeparatedBy = value; }
		}

		/// <summary>
		/// Renames the block in the raw Elem text. For example, Elem "CAJA(L=600)" with caja "EST"
		/// gives "EST(L=600)". Because it reads Elem, edits made to Params are not reflected.
		/// </summary>
		public string Caja(string caja)
		{
			return Elem.Replace(BlockCode + "(", caja + "(");
		}		
	}
}
