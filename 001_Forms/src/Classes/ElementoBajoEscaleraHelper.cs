/*
 * Keeps the original and the modified script and dimensions of one scene object in that object's
 * custom info, rewrites variable values inside script text, and checks the object's size against
 * limits written in its script. The constructor captures the object's current script as the
 * initial script. The EstablecerScriptGuardarCustoms variants apply a modified script, save it as
 * the custom script, then call GuardarCustomOrig with the original script and the changed
 * dimensions. RecuperaValores reloads those saved values into the same fields. On a new helper for
 * an object that was already changed, RecuperaValores must run before a save, or the already
 * modified script is stored as the original.
 */
using KD.SDK;
using AsistElemBajoEscalera.Utils;
using System;
using System.Linq;

namespace AsistElemBajoEscalera.Classes
{
    //Cuando se guarda el primer cambio que se efectua sobre el objeto, si el objeto tiene un Script, se guarda en su holding el Script y las dimensiones originales.

    //Cuando queramos recuperar los valores originales lo haremos del Holding de las piezas

    public class ElementoBajoEscaleraHelper
    {
        #region Los literales que buscaremos en los scripts del catálogo de script

        /// <summary>
        /// Limit names looked for in the object's script. Any occurrence of this text counts,
        /// wherever it appears in the script.
        /// </summary>
        private const string LMIN = "LMIN";
        private const string LMAX = "LMAX";
        private const string PMIN = "PMIN";
        private const string PMAX = "PMAX";
        private const string HMIN = "HMIN";
        private const string HMAX = "HMAX";

        #endregion
        
        #region Los literales que se meten en las CustomInfo de las piezas sobre las que se trabaja

        /// <summary>
        /// Keys under which GuardarCustomOrig and the script-saving methods write values, and
        /// RecuperaValores reads them back. Changing a key leaves values saved under the old key
        /// unreadable.
        /// </summary>
        public const string CUSTOM_INFO_SCRIPT_ORIG = "ScriptOrig";
        public const string CUSTOM_INFO_SCRIPT_CUSTOM = "ScriptCustom";
        public const string CUSTOM_INFO_ALTURA_ORIG = "AlturaOrig";
        public const string CUSTOM_INFO_ALTURA_CUSTOM = "AlturaCustom";
        public const string CUSTOM_INFO_ALTURA_CD_CUSTOM = "AlturaCDCustom";
        public const string CUSTOM_INFO_ALTURA_CI_CUSTOM = "AlturaCICustom";
        public const string CUSTOM_INFO_PROFD_CUSTOM = "ProfDCustom";
        public const string CUSTOM_INFO_PROFI_CUSTOM = "ProfICustom";
        public const string CUSTOM_INFO_ALTURATRAS_CUSTOM = "AlturaTraseraCustom";

        /// <summary>
        /// Stored as the text of an int. GuardarCustomOrig writes "-1" when no position is passed.
        /// </summary>
        public const string CUSTOM_INFO_POS_CHAFLAN = "PosicionChaflanCustom";

		#endregion

        #region Declaración de las variables que usaremos en la clase

        // Escena sobre la que estamos trabajando
        private Scene _Scene;
        // Id del objeto con el que estamos trabajando
        private int _IdObject;
        // Partes del script que se aplicarán a las plantillas de escena
        private string _ScriptInicial;
        /// <summary>
        /// These fields mirror the saved custom info. GuardarCustomOrig fills them when writing and
        /// RecuperaValores when reading; until then they are null, unless set through the
        /// properties.
        /// </summary>
        private string _ScriptOrig;
        private string _AlturaMueble;
        private string _AlturaModif;
        private string _AlturaCostadoDerecho;
        private string _AlturaCostadoIzquierdo;
        private string _ProfundidadIzquierda;
        private string _ProfundidadDerecha;
        private string _AlturaTrasera;
        /// <summary>
        /// This is 0 until it is loaded or saved, while GuardarCustomOrig uses -1 when no position
        /// is given.
        /// </summary>
        private int _PosicionChaflan;

        //Para el tratamiento de los altTarima
        private string _AnchuraMuebleEnEscena;
        /// <summary>
        /// Unlike the fields above, these hold the object's current size in the scene as read by
        /// RecuperaValores, not a saved custom value.
        /// </summary>
        private string _ProfundidadMuebleEnEscena;
        private string _AlturaMuebleEnEscena;

        #endregion

        #region Las propiedades de la clase

        protected Scene CurrentScene
        {
            get
            {
                return _Scene;
            }
        }

        protected int CurrentObject
        {
            get
            {
                return _IdObject;
            }
        }
        public ElementoBajoEscaleraHelper(Scene scene, int idObject)
        {
            // The helper is bound to one object. Every method without an id argument works on
            // _IdObject.
            _Scene = scene;
            _IdObject = idObject;

            // The script the object has when the helper is built. The saving methods fall back to
            // it as the original script when _ScriptOrig is still empty.
            _ScriptInicial = _Scene.ObjectGetScript(idObject);
        }

        public string ScriptOrig
        {
            get
            {
                return _ScriptOrig;
            }
            set
            {
                _ScriptOrig = value;
            }
        }
        public string AlturaMueble
        {
            get
            {
                return _AlturaMueble;
            }
            set
            {
                _AlturaMueble = value;
            }
        }
        public string AlturaModif
        {
            get
            {
                return _AlturaModif;
            }
            set
            {
                _AlturaModif = value;
            }
        }
        public string AlturaCostadoDerecho
        {
            get
            {
                return _AlturaCostadoDerecho;
            }
            set
            {
                _AlturaCostadoDerecho = value;
            }
        }
        public string AlturaCostadoIzquierdo
        {
            get
            {
                return _AlturaCostadoIzquierdo;
            }
            set
            {
                _AlturaCostadoIzquierdo = value;
            }
        }

        public string ProfundidadIzquierda
        {
            get
            {
                return _ProfundidadIzquierda;
            }
            set
            {
                _ProfundidadIzquierda = value;
            }
        }
        public string ProfundidadDerecha
        {
            get
            {
                return _ProfundidadDerecha;
            }
            set
            {
                _ProfundidadDerecha = value;
            }
        }
        public string AlturaTrasera
        {
            get
            {
                return _AlturaTrasera;
            }
            set
            {
                _AlturaTrasera = value;
            }
        }

        public int PosicionChaflan
        {
            get
            {
                return _PosicionChaflan;
            }
            set
            {
                _PosicionChaflan = value;
            }
        }


        public int ProfundidadIzquierdaInt
        {
            get
            {
                int auxInt;

                // int.TryParse leaves 0 on failure, so null, empty or non-integer text such as
                // "72.5" reads as 0, the same as a real 0. The other *Int properties below behave
                // the same way.
                int.TryParse(_ProfundidadIzquierda, out auxInt);

                return auxInt;
            }
        }
        public int ProfundidadDerechaInt
        {
            get
            {
                int auxInt;

                int.TryParse(_ProfundidadDerecha, out auxInt);

                return auxInt;
            }
        }

        public int AlturaMuebleInt
        {
            get
            {
                int auxInt;

                int.TryParse(_AlturaMueble, out auxInt);

                return auxInt;
            }
        }
        public int AlturaCostadoDerechoInt
        {
            get
            {
                int auxInt;

                int.TryParse(_AlturaCostadoDerecho, out auxInt);

                return auxInt;
            }
        }
        public int AlturaCostadoIzquierdoInt
        {
            get
            {
                int auxInt;

                int.TryParse(_AlturaCostadoIzquierdo, out auxInt);

                return auxInt;
            }
        }

        public int AlturaTraseraInt
        {
            get
            {
                int auxInt;

                int.TryParse(_AlturaTrasera, out auxInt);

                return auxInt;
            }
        }

        public string AnchuraMuebleEnEscena
        {
            get
            {
                return _AnchuraMuebleEnEscena;
            }
            set
            {
                _AnchuraMuebleEnEscena = value;
            }
        }
        public string ProfundidadMuebleEnEscena
        {
            get
            {
                return _ProfundidadMuebleEnEscena;
            }
            set
            {
                _ProfundidadMuebleEnEscena = value;
            }
        }
        public string AlturaMuebleEnEscena
        {
            get
            {
                return _AlturaMuebleEnEscena;
            }
            set
            {
                _AlturaMuebleEnEscena = value;
            }
        }
        #endregion

        #region Los métodos de la clase

        public bool ScriptOriginalGuardado()
        {
            // Reads the raw custom info entry, while RecuperaScriptOriginal reads through
            // RecuperarVariable. True when the entry holds any non-empty text.
            return !string.IsNullOrEmpty(_Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_SCRIPT_ORIG));
        }
        public string RecuperaScriptOriginal()
        {
            return _Scene.RecuperarVariable(_IdObject, CUSTOM_INFO_SCRIPT_ORIG);
        }

        public bool GuardarScriptCustom(string script)
        {
            // Stores the modified script under its own key, separate from the original script, so
            // both can be read back later.
            return _Scene.GuardarVariable(_IdObject, script, CUSTOM_INFO_SCRIPT_CUSTOM);            
        }
        public string RecuperarScriptCustom()
        {
            return _Scene.RecuperarVariable(_IdObject, CUSTOM_INFO_SCRIPT_CUSTOM);
        }

        //Guardaremos también el valor para la Anchura que está inicialmente en el mueble
        //Si no estamos en los 5 casos de las tiradas, la anchura del mueble puede haberse modificado, por lo que la anchura cambiará
        public bool GuardarCustomOrig(string scriptOrigGuardar = "", string alturaOrig = "", string alturaModif = "", string alturaCostadoDer = "",
            string alturaCostadoIzq = "", string profDerecha = "", string profIzquierda = "", string alturaTrasera = "",
            int posicionChaflan=-1)
        {
            // resultado starts true and can only turn false. Every write is still attempted after
            // a failure, so the method returns true only if all nine writes succeed.
            var resultado = true;
            var resultadoAux = false;
            string profundidadMueble = "";

            // An id of -2 is replaced by the ID the scene reports for it. The field keeps the new
            // id for every later call on this helper.
            if (_IdObject == -2)
            {
                int.TryParse(_Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo.ID), out _IdObject);
            }

            if (string.IsNullOrEmpty(scriptOrigGuardar))
            {
                // With no script given, the object's current script is saved as the original.
                scriptOrigGuardar = _Scene.ObjectGetScript(_IdObject);
            }

            if (string.IsNullOrEmpty(alturaOrig))
            {
                // With no height given, the object's current height in the scene becomes the
                // original height and the default for the other heights.
                alturaOrig = _Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo.OI_SIZEZ);
            }

            // The current depth is always read, because it is the default for both side depths.
            profundidadMueble = _Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo.OI_SIZEY);


            // The original script goes through GuardarVariable, while all the other values use
            // ObjectSetCustomInfo directly.
            resultadoAux = _Scene.GuardarVariable(_IdObject, scriptOrigGuardar, CUSTOM_INFO_SCRIPT_ORIG);
            _ScriptOrig = scriptOrigGuardar;

            // A failed write sets resultado to false. A successful write keeps whatever it already
            // was.
            resultado = !resultadoAux ? resultadoAux : resultado;

            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, alturaOrig, CUSTOM_INFO_ALTURA_ORIG);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _AlturaMueble = alturaOrig;

            // Only an empty string triggers the default; a null argument is stored as given.
            // Example: passing only alturaOrig "720" stores "720" as the modified, right, left and
            // rear height, and the current depth for both sides.
            alturaModif = alturaModif == "" ? alturaOrig : alturaModif;
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, alturaModif, CUSTOM_INFO_ALTURA_CUSTOM);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _AlturaModif = alturaModif;

            alturaCostadoDer = alturaCostadoDer == "" ? alturaOrig : alturaCostadoDer;
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, alturaCostadoDer, CUSTOM_INFO_ALTURA_CD_CUSTOM);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _AlturaCostadoDerecho = alturaCostadoDer;

            alturaCostadoIzq = alturaCostadoIzq == "" ? alturaOrig : alturaCostadoIzq;
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, alturaCostadoIzq, CUSTOM_INFO_ALTURA_CI_CUSTOM);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _AlturaCostadoIzquierdo = alturaCostadoIzq;

            // Side depths default to the object's current depth, not to any previously saved
            // depth.
            profDerecha = profDerecha == "" ? profundidadMueble : profDerecha;
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, profDerecha, CUSTOM_INFO_PROFD_CUSTOM);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _ProfundidadDerecha = profDerecha;

            profIzquierda = profIzquierda == "" ? profundidadMueble : profIzquierda;
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, profIzquierda, CUSTOM_INFO_PROFI_CUSTOM);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _ProfundidadIzquierda = profIzquierda;

            alturaTrasera = alturaTrasera == "" ? alturaOrig : alturaTrasera;
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, alturaTrasera, CUSTOM_INFO_ALTURATRAS_CUSTOM);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _AlturaTrasera = alturaTrasera;

            // Every call rewrites all nine entries. Values a caller doesn't pass are reset to the
            // defaults above rather than kept, and the chamfer position becomes -1.
            resultadoAux = _Scene.ObjectSetCustomInfo(_IdObject, posicionChaflan.ToString(), CUSTOM_INFO_POS_CHAFLAN);
            resultado = !resultadoAux ? resultadoAux : resultado;
            _PosicionChaflan = posicionChaflan;
            return resultado;
        }

        //Recupera los valores iniciales y finales que tengamos guardados para el objeto inicial
        public bool RecuperaValores()
        {
            // Reloads every saved value into the fields and always returns true. Entries that were
            // never written come back as whatever the scene returns for them.
            _ScriptOrig = _Scene.RecuperarVariable(_IdObject, CUSTOM_INFO_SCRIPT_ORIG);

            _AlturaMueble = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_ALTURA_ORIG);
            _AlturaModif = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_ALTURA_CUSTOM);
            _AlturaCostadoDerecho = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_ALTURA_CD_CUSTOM);
            _AlturaCostadoIzquierdo = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_ALTURA_CI_CUSTOM);
            _ProfundidadDerecha = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_PROFD_CUSTOM);
            _ProfundidadIzquierda = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_PROFI_CUSTOM);
            _AlturaTrasera = _Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_ALTURATRAS_CUSTOM);

            // The *EnEscena fields are read live from the object's current size, not from saved
            // info, so they can differ from the saved heights and depths.
            _AnchuraMuebleEnEscena = _Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo.OI_SIZEX);
            _ProfundidadMuebleEnEscena = _Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo.OI_SIZEY);
            _AlturaMuebleEnEscena = _Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo.OI_SIZEZ);


            // A missing or non-numeric entry gives 0 here, not the -1 that GuardarCustomOrig uses
            // as its default.
            int.TryParse(_Scene.ObjectGetCustomInfo(_IdObject, CUSTOM_INFO_POS_CHAFLAN), out _PosicionChaflan);
            return true;
        }

        //Necesitamos recupera el blockCode para eliminar la parte del Script que se corresponde a este objeto.
        public string BlockCode
        {
            get
            {
                // Read from the scene on every access, so it follows any change to the object.
                return _Scene.ObjectGetInfo(_IdObject, SceneEnum.ObjectInfo._BLOCKCODE);
            }
        }

        #region ScriptInicial

        public string ScriptInicial
        {
            get
            {
                return _ScriptInicial;
            }
            set
            {
                _ScriptInicial = value;
            }
        }

        #endregion

        #region Los cambios en la altura del mueble y de los costados correspondientes

        public string EstablecerValorVariable(string script, string variable, string valor)
        {
            // Splitting on the variable name leaves the text before and after each occurrence.
            // Empty pieces are dropped.
            var variablesVARFULL = script.Split(new string[] { variable }, StringSplitOptions.RemoveEmptyEntries);

            var resultado = string.Empty;
            int posEncontrada = -1;
            var actualizacionValor = string.Empty;

            // A piece is the value of a variable when it starts with "=" and the piece before it
            // contains "@VAR". The loop keeps going, so only the last such match is replaced.
            for (int i = 0; i < variablesVARFULL.Count(); i++)
            {
                if (i > 0 && variablesVARFULL[i].TrimStart().StartsWith("\"=") && variablesVARFULL[i - 1].TrimStart().Contains("@VAR"))
                {
                    actualizacionValor = ColocaValorVariable(variablesVARFULL[i], valor);
                    posEncontrada = i;
                }
            }

            // Rebuilds the script by putting the variable name back between pieces. Example:
            // `@VAR("ALT"=700)` with variable ALT and value 800 splits into `@VAR("` and `"=700)`,
            // and rebuilds as `@VAR("ALT"=800)`. With no match, the pieces are joined back without
            // a replacement.
            for (int i = 0; i < variablesVARFULL.Count(); i++)
            {
                if (i != posEncontrada)
                {
                    resultado += variablesVARFULL[i];
                }
                else
                {
                    resultado += actualizacionValor;
                }

                if (i < variablesVARFULL.Count() - 1)
                {
                    resultado += variable;
                }
            }

            return resultado;
        }

        public string RecuperarValorVariable(string script, string variable)
        {
            // Uses the same split and match rule as EstablecerValorVariable. It returns the value
            // of the last match, or an empty string when none is found.
            var variablesVARFULL = script.Split(new string[] { variable }, StringSplitOptions.RemoveEmptyEntries);

            string valorRecuperado = string.Empty;

            for (int i = 0; i < variablesVARFULL.Count(); i++)
            {
                if (i > 0 && variablesVARFULL[i].TrimStart().StartsWith("\"=") && variablesVARFULL[i - 1].TrimStart().Contains("@VAR"))
                {
                    valorRecuperado = RecuperaValor(variablesVARFULL[i]);
                }
            }

            return valorRecuperado;
        }

        public string ColocaValorVariable(string textoValor, string valorSustitucion)
        {
            // textoValor is expected to start with `"=` after trimming, as the callers check
            // before calling.
            textoValor = textoValor.TrimStart();
            var pos = textoValor.Length;

            // The value ends at the first comma, space or ')' or at the end of the text. Example:
            // `"=700)` stops at index 5, and the result is `"=800)` when valorSustitucion is 800.
            for (int i = 0; i < textoValor.Length; i++)
            {
                if (textoValor[i] == ',' || textoValor[i] == ' ' || textoValor[i] == ')')
                {
                    pos = i;
                    break;
                }
            }
            return "\"=" + valorSustitucion + textoValor.Substring(pos);
        }
        public string RecuperaValor(string textoValor)
        {
            // Same end rule as ColocaValorVariable. The two leading characters `"=` are skipped,
            // so `"=700)` gives pos 5 and returns "700".
            textoValor = textoValor.TrimStart();
            var pos = textoValor.Length;

            for (int i = 0; i < textoValor.Length; i++)
            {
                if (textoValor[i] == ',' || textoValor[i] == ' ' || textoValor[i] == ')')
                {
                    pos = i;
                    break;
                }
            }


            return textoValor.Substring(2, pos - 2);
        }

        #endregion

        #region Las modificaciones sobre los objetos

        #region Variación de altura del mueble

        public bool EstablecerScriptGuardarCustoms(string scriptModif, string alturaMueble, string alturaModif, string alturaCostadoDerecho, string alturaCostadoIzquierdo)
        {
            // The script is applied to the object first. Because of &&, GuardarCustomOrig runs
            // only if saving the custom script succeeded.
            EstablecerScript(scriptModif);
            // The original script passed is _ScriptOrig when it is already known (from
            // RecuperaValores or an earlier save), otherwise the script captured at construction.
            // This keeps the pre-change script through repeated changes.
            return GuardarScriptCustom(scriptModif) && GuardarCustomOrig(string.IsNullOrEmpty(_ScriptOrig) ? _ScriptInicial : _ScriptOrig, alturaMueble, alturaModif, alturaCostadoDerecho, alturaCostadoIzquierdo);
        }
        #endregion

        #region Variación de profundidad del mueble

        public bool EstablecerScriptGuardarCustomsTiradaPosterior(string scriptModif, string profundidadDerecha, string profundidadIzquierda, int tipoChaflan)
        {
            EstablecerScript(scriptModif);
            // Only the side depths and chamfer position are passed. Because GuardarCustomOrig
            // rewrites every entry, the heights are reset to the object's current height.
            return GuardarScriptCustom(scriptModif) && GuardarCustomOrig(string.IsNullOrEmpty(_ScriptOrig) ? _ScriptInicial : _ScriptOrig, profDerecha: profundidadDerecha, profIzquierda: profundidadIzquierda, posicionChaflan: tipoChaflan);
        }

        #endregion

        public bool EstablecerScriptGuardarCustomsTiradaHorizontal(string scriptModif, string alturaOrig, string alturaTrasera)
        {
            EstablecerScript(scriptModif);
            // Passes the original height and the rear height. The modified and side heights
            // default to alturaOrig and the depths to the current depth.
            return GuardarScriptCustom(scriptModif) && GuardarCustomOrig(string.IsNullOrEmpty(_ScriptOrig) ? _ScriptInicial : _ScriptOrig, alturaOrig, alturaTrasera: alturaTrasera);
        }
        public void EstablecerScript(string script)
        {
            // Always targets the helper's own object. The overload below accepts any id.
            EstablecerScript(_IdObject, script);
        }

        public void EstablecerScript(int idObject, string script)
        {
            var script2 = _Scene.ObjectGetInfo(idObject, SceneEnum.ObjectInfo._SCRIPT);
            // The new script is set on the object.
            _Scene.ObjectSetScript(idObject, script);
        }
        #endregion

        #endregion

        #region Los métodos de comprobaciones

        public bool ObjetoValidoSegunScript(int idObj = -1, int anchuraAux = -1)
        {
            var lObj = 0;
            var pObj = 0;
            var hObj = 0;

            // A negative id means the helper's own object.
            if (idObj < 0)
            {
                idObj = _IdObject;
            }

            var script = _Scene.ObjectGetScript(idObj);
            // Unparseable sizes read as 0 through TryParse.
            int.TryParse(_Scene.ObjectGetInfo(idObj, SceneEnum.ObjectInfo.OI_SIZEX), out lObj);
            // A positive anchuraAux replaces the width read from the scene, so a width can be
            // checked before it is applied.
            if (anchuraAux > 0)
            {
                lObj = anchuraAux;
            }
            int.TryParse(_Scene.ObjectGetInfo(idObj, SceneEnum.ObjectInfo.OI_SIZEY), out pObj);
            int.TryParse(_Scene.ObjectGetInfo(idObj, SceneEnum.ObjectInfo.OI_SIZEZ), out hObj);


            return ObjetoValidoSegunScript(script, lObj, pObj, hObj, anchuraAux);
        }

        public bool ObjetoValidoSegunScript(string script, int lObj, int pObj, int hObj, int anchuraAux = -1)
        {
            // Starts as valid. Each dimension is constrained only by the limit names present in
            // the script.
            var correcto = true;

            var esLMIN = script.Contains(LMIN);
            var esLMAX = script.Contains(LMAX);

            var esPMIN = script.Contains(PMIN);
            var esPMAX = script.Contains(PMAX);

            var esHMIN = script.Contains(HMIN);
            var esHMAX = script.Contains(HMAX);

            int lMin = 0;
            int lMax = 0;

            int pMin = 0;
            int pMax = 0;

            int hMin = 0;
            int hMax = 0;

            if (esLMIN)
            {
                // Each limit is parsed only when its name occurs somewhere in the script.
                lMin = RecuperaValorParametro(script, LMIN);
            }
            if (esLMAX)
            {
                lMax = RecuperaValorParametro(script, LMAX);
            }

            if (esPMIN)
            {
                pMin = RecuperaValorParametro(script, PMIN);
            }
            if (esPMAX)
            {
                pMax = RecuperaValorParametro(script, PMAX);
            }

            if (esHMIN)
            {
                hMin = RecuperaValorParametro(script, HMIN);
            }
            if (esHMAX)
            {
                hMax = RecuperaValorParametro(script, HMAX);
            }

            //Hacemos una comparación para cada caso posible
            if (esLMIN && esLMAX)
            {
                //Tenemos un valor inferior y uno superior
                correcto = ((lMin <= lObj) && (lObj <= lMax));
            }
            else if (esLMIN)
            {
                correcto = (lMin <= lObj);
            }
            else if (esLMAX)
            {
                correcto = (lObj) <= lMax;
            }


            // The "&& correcto" guards skip depth and height once a check has already failed.
            // Example: LMIN=300 and LMAX=900 with a width of 1000 gives false without looking at
            // depth or height.
            if (esPMIN && esPMAX && correcto)
            {
                //Tenemos un valor inferior y uno superior
                correcto = ((pMin <= pObj) && (pObj <= pMax));
            }
            else if (esPMIN && correcto)
            {
                correcto = (pMin <= pObj);
            }
            else if (esPMAX && correcto)
            {
                correcto = (pObj) <= pMax;
            }

            if (esHMIN && esHMAX && correcto)
            {
                //Tenemos un valor inferior y uno superior
                correcto = ((hMin <= hObj) && (hObj <= hMax));
            }
            else if (esHMIN && correcto)
            {
                correcto = (hMin <= hObj);
            }
            else if (esHMAX && correcto)
            {
                // Height with only HMAX present: any height up to the limit passes, including 0.
                correcto = (hObj) <= hMax;
            }



            return correcto;
        }

        private int RecuperaValorParametro(string script, string parametro)
        {
            // Returns -1 when the name isn't found or has no "=" after it. int.TryParse overwrites
            // resultado with 0 when the text found isn't an integer.
            int resultado = -1;

            var scriptSplited = script.Split(new string[] { parametro }, StringSplitOptions.None);
            if (scriptSplited.Count() > 1)
            {
                // Takes the text after the first occurrence of the name and then after the next
                // "=".
                scriptSplited = scriptSplited[1].Split(new string[] { "=" }, StringSplitOptions.None);
                if (scriptSplited.Count() > 1)
                {
                    var valor = scriptSplited[1];
                    // The value ends at the first comma, or at ')' when there is no comma or the
                    // comma is the first character. Example: in `LMIN=300,LMAX=900)`, LMIN gives
                    // "300" and LMAX gives "900".
                    var posfin = valor.IndexOf(",");
                    if (posfin <= 0)
                    {
                        posfin = valor.IndexOf(")");
                    }

                    valor = valor.Substring(0, posfin).Trim();
                    int.TryParse(valor, out resultado);
                }

            }
            return resultado;
        }
        #endregion
    }
}
