/*
 * Loads a translation file into a list of TraduceData entries, one per line. It translates a
 * string by deriving its key with TraduceData.GenerateKey and returning the matching entry's text,
 * or the input unchanged when nothing matches.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuaneRix.Utilities
{
    public class TraduceDataList : List<TraduceData>
    {
        #region Atributos
        private string _File;
        static private List<string> _BaseLanguages;
        

        #endregion Atributos

        #region Constructores

        public bool TraduceOK
        {
            // True once at least one line has been loaded; a missing or empty file leaves it
            // false, and TraduceText then returns its input.
            get { return this != null && this.Count > 0; }
        }

        static public List<string> BaseLanguages
        {
            // Built on the first read and shared by every instance.
            get { if (_BaseLanguages == null)_BaseLanguages = new string[] { "FRA", "ENG", "DEU", "NLD", "ITA", "ESP", "SVE", "NOR", "CZE", "POL", "DEN", "FIN", "POR", "USA", "GRE", "CHT", "TRK", "LIT", "RUS", "HEB", "HUN", "CHS", "SKY", "ROM", "ESX", "ENA", "LVI", "SRL", "HRV", "ARA", "FAR", "JPN", "BGR" }.ToList(); return _BaseLanguages; }
        }

        public string DataFile
        {
            get { return _File; }
            // Only stores the path; the entries are not reloaded.
            set { _File = value; }
        }

        public TraduceDataList(string file)
        {
            _File = file;
            if (File.Exists(_File))
            {
                var lineas = File.ReadAllLines(_File);

                foreach (var linea in lineas)
                {
                    this.Add(new TraduceData(linea));
                }
            }
        }

        #endregion

        #region Metodos

        public string TraduceText(string text)
        {
            string returnText = text;
            if (this.TraduceOK)
            {
                string keyAux = TraduceData.GenerateKey(text);
                // If keys repeat, the first entry with the key wins. Entries from lines without
                // '=' have a null key and never match.
                var traduce = this.Where(x => x.Key == keyAux).FirstOrDefault();
                if (traduce != null)
                {
                    returnText = traduce.Text;
                }
                if (traduce == null)
                {
                    // Retries for leading spaces: " Guardar " is trimmed at both ends to look up
                    // key_Guardar, and a match returns the text with one leading space.
                    if (text.StartsWith(" "))
                    {
                        keyAux = TraduceData.GenerateKey(text.Trim());
                        traduce = this.Where(x => x.Key == keyAux).FirstOrDefault();
                        if (traduce != null) returnText = " " + traduce.Text;
                    }
                }
            }
            return returnText;
        }

        public string TraduceTextFormated(string text, bool dotted = false, bool exclamation = false, bool interrogation = false, bool threeDotted = false)
        {
            text = TraduceText(text);
            // The marks are appended after translation in a fixed order, so dotted plus
            // interrogation gives "Text.?".
            if (dotted) text += ".";
            if (exclamation) text += "!";
            if (interrogation) text += "?";
            if (threeDotted) text += "...";
            return text;
        }
        #endregion
    }
}
