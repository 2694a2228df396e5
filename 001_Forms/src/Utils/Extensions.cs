using KD.SDK;
using static KD.SDK.CatalogEnum;
using static KD.SDK.SceneEnum;
using System;
using System.Windows.Forms;

namespace AsistElemBajoEscalera.Utils
{
    public static class Extensions
    {
        #region Declaraciones
        //Declaración de cadenas que nos indican el comienzo y fin de un CDATA, utilizados para 
        //guardar informaciones en atributos del objeto
        private const string CDATA_OPEN = "<![CDATA[";
        private const string CDATA_CLOSE = "]]>";

        #endregion

        #region Metodos

        /// <summary>
        /// Método que guarda la variable pasada por parámetro en la escena de Metros@
        /// en el atributo del id pasado por parámetro
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="idObj"></param>
        /// <param name="valor"></param>
        /// <param name="variable"></param>
        /// <returns></returns>
        public static bool GuardarVariable(this Scene scene, int idObj, string valor, string variable)
        {
            scene.ObjectGetInfo(idObj, ObjectInfo.OBJINFO_ELEMENTTYPE);
            // The value is wrapped in CDATA markers so RecuperarVariable can find where it starts
            // and ends.
            return scene.ObjectSetCustomInfo(idObj, string.Format("{0}{1}{2}", CDATA_OPEN, valor, CDATA_CLOSE), variable);
        }

        /// <summary>
        /// Método que recupera la variable de metros@ del atributo del objeto de la escena de Metros@ pasado por parámetro
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="idObj"></param>
        /// <param name="variable"></param>
        /// <returns></returns>
        public static int? RecuperarVariableInt(this Scene scene, int idObj, string variable)
        {
            string valNumerico = RecuperarVariable(scene, idObj, variable);

            int num;
            // Text that is not a whole number becomes -1 and so ends as null. A stored negative
            // number also returns null.
            if (!int.TryParse(valNumerico, out num))
            {
                num = -1;
            }

            if (num >= 0)
            {
                return num;
            }

            return null;

        }

        /// <summary>
        /// Método que recupera la variable de metros@ del atributo del objeto de la escena de Metros@ pasado por parámetro
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="idObj"></param>
        /// <param name="variable"></param>
        /// <returns></returns>
        public static string RecuperarVariable(this Scene scene, int idObj, string variable)
        {
            string val = scene.ObjectGetCustomInfo(idObj, variable);

            // Expects the stored text to begin with the open marker, because the first nine
            // characters are cut wherever the marker sits.
            if (!string.IsNullOrEmpty(val) && val.IndexOf(CDATA_OPEN) >= 0)
            {
                val = val.Substring(CDATA_OPEN.Length);
                // Keeps everything before the last close marker, so "<![CDATA[12]]>" becomes "12".
                // Text with no open marker comes back unchanged.
                val = val.Substring(0, val.Length - (val.Length - val.LastIndexOf(CDATA_CLOSE)));
            }
            return val;
        }

        public static int SetMedidaInt(this int valor, Scene scene, Catalog catalog)
        {
            int val;

            // If the text cannot be parsed, val stays at 0.
            Int32.TryParse(SetMedida(valor, scene, catalog), out val);

            return val;
        }

        public static string SetMedida(this int valor, Scene scene, Catalog catalog)
        {
            string valor_str = string.Empty;

            scene.SceneGetInfo(SceneInfo.SCENE_UNITS);
            // The input is taken as centimetres. A millimetre catalogue gets it times ten, so 5
            // gives "50"; a centimetre catalogue gets "5".
            if (catalog.GetInfo(InfoId.CATINFO_ISMILIMETER) == "1") //trabajo en mm
            {
                valor *= 10;
                valor_str = valor.ToString();
            }
            else//trabajo en cm
            {
                valor_str = valor.ToString();
            }
            return valor_str;
        }



        #endregion Métodos

    }
}
