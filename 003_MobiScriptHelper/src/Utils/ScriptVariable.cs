/*
 * Holds one @VAR declaration found by ScriptParser. VarValue is the value text, or "0" when that
 * text is not an integer, and VarText is the text taken after a T token.
 */
namespace MelbeRo.Utils
{
	public class ScriptVariable
	{
		private string _VarValue;
		private string _VarText;
		
		public string VarValue {
			get { return _VarValue; }
			set { _VarValue = value; }
		}

		public string VarText {
			get { return _VarText; }
			set { _VarText = value; }
		}

		public ScriptVariable(string value, string text)
		{
			_VarValue = value;
			_VarText = text;
		}
	}
}
