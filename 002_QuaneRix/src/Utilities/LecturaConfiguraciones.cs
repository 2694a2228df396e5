/*
 * Wraps an IniData loaded from a configuration file and returns values by section and key. Only
 * the INI format is handled; any other type code throws NotImplementedException during
 * construction.
 */
using System;
using System.Xml;


namespace QuaneRix.Utilities
{
    public class ConfigReader
    {
        public const int INI_FILE = 0;
        public const int XML_FILE = 1;

        #region Privados

        private string _FileConfig;
        private int _TipoConfig;

        private IniData _ConfigIni;
        private XmlDocument _ConfigXml;


        #endregion

        #region Propertys

        public string FileConfig
        {
            get { return _FileConfig; }
            private set { _FileConfig = value; }
        }

        #endregion

        #region Getters/Setters

        /// <summary>
        /// Expects the section name first and the key second; a missing key in an existing section
        /// returns an empty string.
        /// </summary>
        public string ConfigIniData(string[] seccionYClave)
        { 
            return _ConfigIni[seccionYClave[0]][seccionYClave[1]];
        }
        #endregion

        #region Constructores

       

        public ConfigReader(string fileConfig)
        {
            _Ctor(fileConfig, INI_FILE);
            
        }

        /// <summary>
        /// Records the path and type, then parses the file at once, so a file that cannot be read
        /// makes the constructor fail.
        /// </summary>
        private void _Ctor(string fileConfig ,int tipoConfig)
        {                
            this._FileConfig = fileConfig;
            this._TipoConfig = tipoConfig;

            switch (this._TipoConfig)
            {
                case INI_FILE:
                    _ConfigIni = new IniData(_FileConfig);                    
                    break;
                case XML_FILE:
                default :
                    throw new NotImplementedException("Tipo de configuración no soportado.");                    
            }                        
        }


        #endregion


    }
}
