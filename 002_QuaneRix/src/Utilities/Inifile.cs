/*
 * Reads an INI-style text file into a list of Section objects, each holding its key=value lines as
 * KeyValue entries in file order, and can write them back. The constructor scans every line: a
 * line starting with [ opens a new section, and a line containing = is added to the most recent
 * section, so pairs that come before the first section are dropped. Both tests run on every line,
 * so a section line that also contains = becomes a pair of the section it opens. WriteFile emits
 * only section headers and pairs, so blank and other lines are lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuaneRix.Utilities
{

    public class IniData : List<Section>
    {
        string _FileName;

        KeyValueList _KeyValues;

        /// <summary>
        /// Tries the bracketed form first, then the bare name with brackets removed and trimmed, so
        /// this["[Main]"] and this["Main"] find the same section. It returns null when nothing
        /// matches and the first section when names repeat.
        /// </summary>
        public Section this[string index]
        {
            get
            {
                Section s = this.Where(x => x.SectionFileValue == index).FirstOrDefault();
                if (s == null)
                {
                    s = this.Where(x => x.SectionValue == (index.Replace("[", "").Replace("]", "").Trim()) ).FirstOrDefault();
                }
                
                return s;
            }
        }

        public KeyValueList KeyValues
        {
            get
                {
                    if (_KeyValues == null) _KeyValues = new KeyValueList();
                    return _KeyValues;
                }

            set { _KeyValues = value; }
        }

        public IniData(string fileName)
        {                                  
            
            _FileName = fileName;
            Section currentSection = null;
            List<string> fileLines = System.IO.File.ReadAllLines(fileName).ToList();

            for (int i = 0; i < fileLines.Count; i++)
            {
                string newLine = fileLines[i];
                if (this.CheckSection(newLine))
                {
                    currentSection = new Section(newLine);
                    this.Add(currentSection);
                }
                if (this.CheckKeyValuePair(newLine))
                {
                    if (currentSection != null) currentSection.AddKeyValue(newLine);
                }
            }
        }

        /// <summary>
        /// An empty file argument rewrites the file the data was read from. Each section is written
        /// as [name] followed by the raw text of its pairs, so edits made through Key or Value
        /// appear in their rebuilt form.
        /// </summary>
        public void WriteFile(string file="", System.Text.Encoding enc = null)
        {
            List<string> fileLines = new List<string>();
            foreach (Section sec in this)
            {
                fileLines.Add(sec.SectionFileValue);
                foreach (KeyValue keyValue in sec.KeyValues)
                {
                    fileLines.Add(keyValue.KeyValueProp);
                }                
            }

            if (enc == null)
                System.IO.File.WriteAllLines(!string.IsNullOrEmpty(file) ? file : _FileName, fileLines.ToArray());
            else
                System.IO.File.WriteAllLines(!string.IsNullOrEmpty(file) ? file : _FileName, fileLines.ToArray(), enc);


        }

        private bool CheckSection(string newLine)
        {
            return newLine.Trim().StartsWith("[") && newLine.Trim().EndsWith("");
        }

        private bool CheckKeyValuePair(string newLine)
        {
            return newLine.Trim().Contains("=");
        }
    }

    public class Section
    {
        private string _Section;
        private KeyValueList _KeyValues;

        /// <summary>
        /// Keys are matched exactly as split, with case and spaces kept, so the line key = 1 is
        /// found only under "key ". Reading a missing key gives an empty string, and setting one
        /// does nothing, because this setter never adds pairs.
        /// </summary>
        public string this[string key]
        {
            get {

                KeyValue kV = _KeyValues.Where(x => x.Key == key).FirstOrDefault();
                string r = "";
                if (kV != null)
                    r = kV.Value;
                return r; }
            set {

                KeyValue kV = _KeyValues.Where(x => x.Key == key).FirstOrDefault();
                if (kV!=null)
                    kV.Value = value;
            }
        }


        /// <summary>
        /// Every bracket in the text is removed, not only the outer pair, and the rest is trimmed:
        /// [ Main ] gives Main.
        /// </summary>
        public Section(string section)
        {
            _KeyValues = new KeyValueList();
            _Section = section.Replace("[", "").Replace("]", "").Trim();
        }
        
        public string SectionValue
        {
            get { return _Section; }
            set { _Section = value; }
        }

        public string SectionFileValue
        {
            get { return "[" + _Section + "]"; }
            set { _Section =value.Replace("[", "").Replace("]", "").Trim(); }
        }

        public KeyValueList KeyValues
        {
            get { return _KeyValues; }
            set { _KeyValues = value; }
        }

        /// <summary>
        /// Returns null, and adds nothing, when the line has no =.
        /// </summary>
        public KeyValue AddKeyValue(string keyValue)
        {
            KeyValue k = new KeyValue(keyValue);
            if (k.Parse)
            {
                _KeyValues.Add(k);
            }
            else k = null;
            return k;
        }
    }

    public class KeyValueList : List<KeyValue>
    {
        public string this[string key]
        {
            get { 

                KeyValue kV=this.Where(x => x.Key == key).FirstOrDefault() ;
                string r = "";
                if (kV!=null)
                    r= kV.Value;
                return r; }
        }
    }

    public class KeyValue
    {
        public KeyValue()
        {
            _KeyValueProp = "";
            _Key = "";
            _Value = "";
        }

        /// <summary>
        /// Keeps the raw line and splits it at the first = only: a=b=c gives key a and value b=c.
        /// </summary>
        public KeyValue(string keyValue)
        {
            _KeyValueProp = keyValue;
            SplitKeyValueProp();
        }

        #region private members
        private string _KeyValueProp;
        private string _Key;
        private string _Value;
        #endregion

        #region public properties
        public string KeyValueProp
        {
            get { return _KeyValueProp; }
            // Splits again after every assignment. A new text without = changes the raw line but
            // leaves Key and Value at their previous values.
            set { _KeyValueProp = value; SplitKeyValueProp(); }
        }

        public string Key
        {

            get { return _Key; }
            set { 
                _Key = value; 
                // Changing Key or Value rebuilds the raw line as Key=Value, which is the text
                // WriteFile outputs.
                _KeyValueProp =string.Format ("{0}={1}", _Key, _Value);
             }
        }

        public string Value
        {

            get { return _Value; }
            set { 
                _Value = value;
                _KeyValueProp = string.Format("{0}={1}", _Key, _Value);
            }
        }

        public bool Parse
        {
            get { return _KeyValueProp != null && _KeyValueProp.Contains('='); }
        }
        #endregion

        private void SplitKeyValueProp()
        {
            string[] split = _KeyValueProp.Split(new[] { '=' }, 2, StringSplitOptions.None);
            if(split.Count()  > 1 )
            {
                _Key = split[0];
                _Value = split[1];
            }
        }
    }
}
