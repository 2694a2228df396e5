/*
 * Provides string helpers for splitting, stripping quotes, capitalizing and finding whole words,
 * plus a Windows Forms dialog that asks for text input. ExtractWords splits on the characters
 * ",()=[] " by default, so a call such as NAME(A=1) breaks into its name and parameter tokens.
 * ContainsWord matches against those tokens, and ScriptParser and ScriptElem rely on the same
 * splitting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;

namespace MelbeRo.Utils
{
	public static class Extensions
	{
		#region Strings
		
		/// <summary>
		/// Drops empty entries by default, so "a;;b" gives ["a","b"].
		/// </summary>
		public static string[] MySplitAll(this String lineaStr, String separador = ";", StringSplitOptions options = StringSplitOptions.RemoveEmptyEntries)
		{
			string[] stringSeparators = new string[] { separador };
			
			return lineaStr.Split(stringSeparators, options);
		}
		
		/// <summary>
		/// Keeps empty entries by default so field positions stay fixed. For example,
		/// "a;;b".MySplit(2) gives "b", and an index past the end gives "".
		/// </summary>
		public static string MySplit(this String lineaStr, int indiceSplit, String separador = ";", StringSplitOptions options = StringSplitOptions.None)
		{
			string[] stringSeparators = new string[] { separador };
			string[] result = lineaStr.Split(stringSeparators, options);
			
			if(result.Count() > indiceSplit)
			{
				return result[indiceSplit];
			}
			else
			{
				return "";
			}
				
		}
		
		/// <summary>
		/// Removes at most one quote from each end, so "\"x\"" becomes x and a single quote
		/// character alone becomes "".
		/// </summary>
		public static string QuitarComillas(this String quitarComillas)
		{
			string quitar = quitarComillas;
			
			if(quitar.StartsWith("\""))
			{
				quitar = quitar.Substring(1);
			}
			if(quitar.EndsWith("\""))
			{
				quitar = quitar.Substring(0, quitar.Length - 1);
			}
			return quitar;
		}
		
		public static string QuitarPrimerEspacioYCapitalizaPrimeraLetra(this String input)
		{
			// Null and "" are returned unchanged. Other input is trimmed and its first character
			// uppercased, so " abc" gives "Abc", and whitespace-only input comes back as "".
			switch (input) 
			{
                case null:
                case "":
                    return input;
            }
			
			input = input.Trim();
			
			if(string.IsNullOrEmpty(input) == false)
				return input.First().ToString().ToUpper() + input.Substring(1);
			else
				return input;
		}
		
		/// <summary>
		/// Matches whole tokens only. For example, "A(LMIN=5)" contains the word "lmin" when
		/// case-insensitive, but it never contains "LMI".
		/// </summary>
		public static bool ContainsWord(this string contains, string contained, bool caseSensitive = false)
		{
			if(caseSensitive)
				return ExtractWords(contains, ",()=[] ").Contains(contained);
			else
				return ExtractWords(contains, ",()=[] ").Where(x => x.ToLower() == contained.ToLower()).Any();
		}
		
		public static string[] ExtractWords(this string extract, string separators = ",()=[] ")
		{
			return extract.Split(separators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		}
		
		/// <summary>
		/// This overload splits on whole separator strings instead of single characters.
		/// </summary>
		public static string[] ExtractWords(this string extract, string[] separators)
		{
			return extract.Split(separators, StringSplitOptions.RemoveEmptyEntries);
		}
		
		#endregion
		
		#region Forms
		
		/// <summary>
        /// Muestra un cuadro de di&aacute;logo para solicitar un texto al usuario por pantalla
        /// </summary>
        /// <param name="prompt">Formulario desde el que se lanza el input</param>
        /// <param name="text">texto de satisfacci&oacute;n</param> 
        /// <param name="caption">texto del t&iacute;tulo de la ventana</param> 
        /// <returns>texto introducido por el usuario</returns>
        public static string PromptDialog(this Form prompt, string text, string caption, char passwordChar = ' ')
        {
            prompt = new Form() { Width = 500, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog, Text = caption, StartPosition = FormStartPosition.CenterScreen };
            Label textLabel = new Label() { Left = 50, Top = 20, Text = text, AutoSize = false, Width = 400 };
            TextBox inputBox = new TextBox() { Left = 50, Top = 50, Width = 400 };
        	
            // A space means plain text; any other character masks what the user types.
            if(passwordChar != ' ')
            	inputBox.PasswordChar = passwordChar;
            	
            Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 70, DialogResult = DialogResult.OK };
            confirmation.Click += (sender, e) => { prompt.Close(); };
            prompt.Controls.Add(inputBox);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            prompt.AcceptButton = confirmation;

            // Ok returns DialogResult.OK through the button's DialogResult. Closing the window any
            // other way gives an empty string.
            return prompt.ShowDialog() == DialogResult.OK ? inputBox.Text : "";
        }
		
		#endregion
		
		
	}
}
