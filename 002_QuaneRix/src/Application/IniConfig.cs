/*
 * Reads and writes key=value settings in an INI file, by default PluginConfig.ini resolved against
 * the current working directory. IniConfig loads the file into an IniData at construction and
 * serves lookups from it. When a value comes back empty, it re-scans the raw lines for the key
 * inside the requested section. Writes go through IniData and are saved with the file's detected
 * encoding. ListIniRegister is a separate line-by-line parser that turns a file into IniRegister
 * entries of section, key and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using QuaneRix.Utilities;

namespace QuaneRix.Application
{
    public class IniConfig
    {
        private IniData _DatosConfig;
        ListIniRegister _ParserAux;
        private bool _ParserAuxRead;
        private string _RutaConfig;

        /// <summary>
        /// Detected anew on every access, so a save keeps whatever byte-order mark the file has at
        /// that moment.
        /// </summary>
        private Encoding CurrentEncoding
        {
            get
            {
                return GetEncoding(_RutaConfig);
            }
        }
        #region Constructores
        public IniConfig()
        {
            _RutaConfig = "PluginConfig.ini";
            _Ctor("PluginConfig.ini");
        }

        public IniConfig(string rutaConfig)
        {
            _RutaConfig = rutaConfig;
            _Ctor(rutaConfig);
        }

        /// <summary>
        /// If IniData construction throws, _ParserAuxRead records it and _DatosConfig stays null.
        /// Later gets and sets then reach their catch blocks and return an empty string or false.
        /// </summary>
        private void _Ctor(string rutaConfig)
        {
            try
            {
                _DatosConfig = new IniData(rutaConfig);
                _ParserAuxRead = false;
            }
            catch (Exception)
            {
                _ParserAuxRead = true;
                ReadAllLines(rutaConfig);
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Set by GetConfigValue: true after the IniData lookup succeeds, and false when the lookup
        /// throws or the raw-line fallback meets a line without an equals sign inside the matching
        /// section.
        /// </summary>
        public bool UltimoValorRecuperadoOK { get; set; }
        #endregion

        public string GetConfigValue(string valueConfig)
        {
            return GetConfigValue("Config", valueConfig);
        }

        public string GetConfigValue(string section, string valueConfig)
        {
            try
            {
                string retorno = _DatosConfig[section][valueConfig];
                UltimoValorRecuperadoOK = true;

                // An empty result triggers a plain text scan. A line starting with [ switches the
                // current section on or off. Within the matching section, the first line whose
                // text before = equals the key supplies the value: the trimmed text between the
                // first and second =.
                if (string.IsNullOrEmpty(retorno))
                {
                    List<string> auxData = File.ReadAllLines(_RutaConfig).ToList();
                    bool findSection = false;
                    foreach (string line in auxData)
                    {
                        if (line.Trim().StartsWith("[")) {
                            findSection = line.Trim() == "[" + section + "]";
                        }
                        if (findSection)
                        {
                            string[] s = line.Split(new string[] { "=" }, StringSplitOptions.None);
                            if(s.Count() > 1)
                            {
                                if (s[0].Trim() == valueConfig)
                                {
                                    retorno = s[1].Trim();
                                    break;
                                }
                            }
                            else
                                UltimoValorRecuperadoOK = false;
                        }
                    }
                }
                return retorno;
            }
            catch (Exception)
            {
                UltimoValorRecuperadoOK = false;
                return string.Empty;
            }
        }


        public bool SetConfigValue(string valueConfig, string value)
        {
            return SetConfigValue("Config", valueConfig, value);
        }

        public bool SetConfigValue(string section, string valueConfig, string value)
        {
            try
            {
                // The value is saved immediately: each call rewrites the whole file, encoded as
                // GetEncoding reports for it.
                _DatosConfig[section][valueConfig] = value;
                _DatosConfig.WriteFile(_RutaConfig, CurrentEncoding);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SetConfigValueWithEqReWrite(string section, string valueConfig, string value)
        {
            // The first pass saves through IniData; the second removes the spaces around every " =
            // " on every line, so Key = Value becomes Key=Value. If the second pass fails the
            // method reports false, although the value was already saved. An empty file is left
            // untouched.
            bool result = SetConfigValue(section, valueConfig, value);
            try
            {
                List<string> auxList = File.ReadAllLines(_RutaConfig, CurrentEncoding).ToList();

                if (auxList.Count > 0)
                {
                    for (int i = 0; i < auxList.Count; i++)
                    {
                        auxList[i] = auxList[i].Replace(" = ", "=");
                    }

                    File.WriteAllLines(_RutaConfig, auxList.ToArray(), CurrentEncoding);
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        private void ReadAllLines(string fileName)
        { 
        
        }

        /// <summary>
        /// The reader is told to detect byte-order marks, and reading one character forces that
        /// detection. CurrentEncoding then names the BOM's encoding or stays Encoding.Default. An
        /// empty, missing or unnamed file yields Encoding.Default.
        /// </summary>
        public static Encoding GetEncoding(string filename)
        {
            Encoding result = null;
            if (!string.IsNullOrEmpty(filename)) {
                if (File.Exists(filename))
                {
                    // Read the BOM
                    using (var file = new StreamReader(filename, Encoding.Default, true))
                    {
                        if(file.Peek() >= 0)
                            file.Read();
                        result = file.CurrentEncoding;
                    }
                }

            }
            return result != null ? result : Encoding.Default;
        }



    }

    public class ListIniRegister : List<IniRegister>
    {

        string _FileName;
        public ListIniRegister(string fileName)
        {
            _FileName = fileName;
            if (File.Exists(_FileName))
            {
                List<string> auxData = File.ReadAllLines(_FileName, IniConfig.GetEncoding(_FileName)).ToList();

                string auxsection = "";
                // Blank lines are skipped. A line starting with [ becomes the section for the
                // lines after it and keeps its brackets, e.g. [Config]; lines before any section
                // get an empty section. A line with no = is still added, with an empty key and
                // value, and a=b=c keeps only b as the value.
                foreach (string line in auxData)
                {
                    if (!string.IsNullOrEmpty(line.Trim()))
                    {
                        var auxLine = line.Trim();
                        if(auxLine.StartsWith("["))
                        {
                            auxsection = auxLine;
                        }
                        else
                        {
                            string auxKey = "", auxValue = "";
                            string[] s = auxLine.Split(new string[] { "=" }, StringSplitOptions.None);
                            if (s.Count() > 1)
                            {
                                auxKey = s[0].Trim();
                                auxValue = s[1].Trim();
                            }
                            Add(auxsection, auxKey, auxValue);
                        }
                    }
                }
            }
        }

        private IniRegister Add(string seccion, string key, string value)
        {
            IniRegister newItem = new IniRegister(seccion, key, value, this);
            Add(newItem);
            return newItem;
        }
    }

    public class IniRegister
    {
        private ListIniRegister _Parent;
        string _Section;
        string _Key;
        string _Value;
        bool _Valid;

        public IniRegister(string Section, string Key, string Value, ListIniRegister parent)
        {
            _Section = Section;
            _Key = Key;
            _Value = Value;

            _Valid = string.IsNullOrEmpty(_Key);
            _Parent = parent;
        }

        public string Section { get => _Section; set => _Section = value; }

        public string Key { get => _Key; set => _Key = value; }

        public string Value { get => _Value; set => _Value = value; }

        /// <summary>
        /// Two entries are equal when section, key and value match as ordinal strings; the parent
        /// list and the validity flag are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            IniRegister objComp = obj as IniRegister;
            return objComp != null && _Section == objComp._Section && _Key == objComp._Key && _Value == objComp._Value;
        }
    }
}
