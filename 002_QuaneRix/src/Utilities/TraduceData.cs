/*
 * Holds one translation entry as a key and its text, built either from a "key=text" line or by
 * deriving the key from the text itself.
 */
namespace QuaneRix.Utilities
{
    public class TraduceData
    {
        #region Atributos

        private string _Key;

        private string _Text;

        #endregion Atributos


        #region Constructores

        public TraduceData(string text, bool generateKey = false)
        {
            if (generateKey)
            {
                Inicializa(GenerateKey(text), text);
            }
            else
            {
                if(text.Contains("="))
                {
                    // Splits at the first '=' only, so "key_A=b=c" gives key "key_A" and text
                    // "b=c"; a line without '=' leaves both fields null.
                    string[] keyText = text.Split(new[] { '=' }, 2);
                    Inicializa(keyText[0], keyText[1]);
                }
            }
        }

        public TraduceData(string key, string text)
        {
            Inicializa(key, text);
        }

        #endregion

        #region Getters && Setters

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public string KeyPlusEq
        {
            get { return string.IsNullOrEmpty(_Key) ? "" : _Key + "="; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        #endregion

        #region Metodos

        private void Inicializa(string key, string text)
        {
            _Key = key;
            _Text = text;
        }

        /// <summary>
        /// Spaces become "__" and '=' becomes "##eq##", so "Save as" gives "key_Save__as". A key
        /// therefore never holds '=', which keeps the first-'=' split of a file line correct.
        /// </summary>
        public static string GenerateKey(string text) { return string.Format("key_{0}", text.Replace(" ", "__").Replace("=", "##eq##")); }
        public static string GenerateKeyPlusEq(string text) { return string.Format("key_{0}=", text.Replace(" ", "__").Replace("=", "##eq##")); }
        #endregion
    }
}
