/*
 * Supplies the plugin's interface texts in the selected language. Every public string property
 * passes a Spanish source text, held in a private constant, to TextoTraducir. TextoTraducir loads
 * the language file on first use or after a language change, then asks it to translate that text.
 * StartTranslate only records the requested language; the reload happens on the next property
 * read. Several texts are composite format strings with {0}-style placeholders, so callers must
 * fill them with string.Format.
 */
using System;

namespace QuaneRix.Utilities
{
    public class TranslatePlugin
    {

        /// <summary>
        /// Language requested through StartTranslate. TextoTraducir replaces a null or empty value
        /// with "ESP", so the default takes effect lazily at the first lookup.
        /// </summary>
        private static string _Lenguaje;

        /// <summary>
        /// Each constant is the exact text handed to TraduceText. Editing a constant's wording,
        /// punctuation or accents changes the lookup argument for every property that uses it.
        /// </summary>
        private const string TRAD_KEY_ASIST_TITLE = "Colocación de elementos bajo escalera";
        private const string TRAD_KEY_CAT_NO_COMP = "Asistente no compatible con el catálogo del elemento.";
        private const string TRAD_KEY_DOCUM = "Documentación";
        private const string TRAD_KEY_MEASSURE = "Introduce las medidas:";
        private const string TRAD_KEY_SETCHANGES = "Aplicar cambios";
        private const string TRAD_KEY_INVEST = "Invertir y aplicar";
        private const string TRAD_KEY_AVDOORS = "Puertas disponibles:";
        private const string TRAD_KEY_OPENER = "Apertura:";
        private const string TRAD_KEY_DOTLEFT = "Izqu.";
        private const string TRAD_KEY_DOTRIGHT = "Der.";
        private const string TRAD_KEY_DOT2P = "2 p.";
        private const string TRAD_KEY_SETDOORS = "Colocar puertas >>>>>";
        private const string TRAD_KEY_WIZARD = "Asistente";
        private const string TRAD_KEY_EXIT = "Salir";
        private const string TRAD_KEY_HELP = "Ayuda";
        private const string TRAD_KEY_ABOUT = "Acerca de ...";
        private const string TRAD_KEY_MSJ_CLOSE = "Se va a cerrar el formulario sin guardar cambios. ¿Está seguro?";
        private const string TRAD_KEY_MSJ_ERR_SETCHANGES = "Excepción al aplicar cambios";
        private const string TRAD_KEY_MSJ_ERR_SETDOORS = "Excepción al colocar las puertas";
        private const string TRAD_KEY_SELECT_ENC = "Seleccionar encastre";
        private const string TRAD_KEY_OPTION_SELECT_ENC = "Elije una opción de encastre para continuar.";
        private const string TRAD_KEY_CAJ = "Cajeado";
        private const string TRAD_KEY_TITLE_CAJ = "Cajeados";
        private const string TRAD_KEY_TITLE_ASISTCAJ = "Asistente elementos cajeados";
        private const string TRAD_KEY_STEP1 = "Paso 1";
        private const string TRAD_KEY_STEP2 = "Paso 2";
        private const string TRAD_KEY_TYPE_FUNITURE = "Selecciona el tipo de mueble y el tipo de cajeado";
        private const string TRAD_KEY_SET_MEASURES = "Introduce las medidas y acepta para colocar el objeto";
        private const string TRAD_KEY_TIPOCASCO = "Tipo de casco";
        private const string TRAD_KEY_OPT1_TIPOCASCO = "Interior";
        private const string TRAD_KEY_OPT2_TIPOCASCO = "L.Abierta";
        /// <summary>
        /// Holds a {0} placeholder that must be filled by string.Format before display.
        /// </summary>
        private const string TRAD_KEY_LENGHT_FURNITURE = "Anchura: {0} mm.";
        private const string TRAD_KEY_IN_MM = "En mm.";
        private const string TRAD_KEY_DOOR_HIGHT = "Altura de la puerta";
        private const string TRAD_KEY_DOOR_HIGHT_LEFT = "Altura lateral izq.";
        private const string TRAD_KEY_DOOR_HIGHT_RIGHT = "Altura lateral der.";
        private const string TRAD_KEY_HIGHT_DIFFERENCE = "Diferencia de altura";
        private const string TRAD_KEY_FIX = "Fijar";
        private const string TRAD_KEY_HIGHT_FURNITURE = "Altura del mueble";
        private const string TRAD_KEY_HIGHT_POST = "Altura trasera";
        private const string TRAD_KEY_DEPTH_FURNITURE = "Profundidad del mueble";
        private const string TRAD_KEY_DEPTH_RIGHT = "Profundidad cost. derecho";
        private const string TRAD_KEY_DEPTH_LEFT = "Profundidad cost. izquierdo";
        private const string TRAD_KEY_CHAMFER_POS = "Posición del chaflán";
        private const string TRAD_KEY_IN_DOORS = "En puertas";
        private const string TRAD_KEY_POST = "Posterior";
        private const string TRAD_KEY_DEPTH_SHELF = "Profundidad del estante";
        private const string TRAD_KEY_DEPTH_RIGHT_SHELF = "Profundidad lado derecho";
        private const string TRAD_KEY_DEPTH_LEFT_SHELF = "Profundidad lado izquierdo";
        private const string TRAD_KEY_HIGHT_COST_LEFT = "Altura costado izq.";
        private const string TRAD_KEY_HIGHT_COST_RIGHT = "Altura costado der.";
        private const string TRAD_KEY_LENGHT_SET = "Anchura conjunto";
        /// <summary>
        /// Same text as TRAD_KEY_DOOR_HIGHT_RIGHT, so both constants give TraduceText the same
        /// argument.
        /// </summary>
        private const string TRAD_KEY_HIGHT_RIGHTLAT_SET = "Altura lateral der.";
        /// <summary>
        /// Same text as TRAD_KEY_DOOR_HIGHT_LEFT, so both constants give TraduceText the same
        /// argument.
        /// </summary>
        private const string TRAD_KEY_HIGHT_LEFTLAT_SET = "Altura lateral izq.";
        private const string TRAD_KEY_DESC_HIGHT = "altura";
        private const string TRAD_KEY_DESC_DEPTH = "profundidad";
        private const string TRAD_KEY_TV_FURNITURE = "{0} - Altura Cost. derecho: {1} cm; Altura Cost. izquierdo: {2} cm";
        private const string TRAD_KEY_TV_DOORSHELF = "{0} - Altura lado derecho: {1} cm; Altura Lado izquierdo: {2} cm";
        private const string TRAD_KEY_TH = "{0} - Altura trasera: {1} cm";
        private const string TRAD_KEY_TP_FURNITURE = "{0} - Prof. Cost. derecho: {1} cm; Prof. Cost. izquierdo: {2} cm";
        private const string TRAD_KEY_TP_DOORSHELF = "{0} - Prof. Lado derecho: {1} cm; Prof. Lado izquierdo: {2} cm";
        private const string TRAD_KEY_DESC_LEFT = "izquierda";
        private const string TRAD_KEY_DESC_LENGHTSUBS = " - Ancho: {0}";
        private const string TRAD_KEY_DESC_DESPTHSUBS = " - Fondo: {0}";
        private const string TRAD_KEY_DESC_LLEFTSUBS = " - Lado izquierdo: {0}";
        private const string TRAD_KEY_DESC_LRIGHTSUBS = " - Lado derecho: {0}";
        private const string TRAD_KEY_MSJ_SCRIPT_NOPROCESS = "Script no procesable por asistente de colocación de elementos para";
        private const string TRAD_KEY_MSJ_CONFIGIMG = "Configuración no válida para ImagenPreview. No se guardara la configuración";
        private const string TRAD_KEY_MSJ_NOSECTIONDATA = "No existen datos para la seccion {0} o no se ha definido sección con código {0} en el catálogo.";
        private const string TRAD_KEY_ERROR = "Error";
        private const string TRAD_KEY_ATTENTION = "¡Atención!";
        private const string TRAD_KEY_COMPONENTS = "Componentes:";
        private const string TRAD_KEY_COMPONENTS_OBJ = "Componentes del objeto:";
        private const string TRAD_KEY_QUANTITY = "Cantidad";
        private const string TRAD_KEY_MSJ_ERR_QUANTITY = "Cantidad introducida no válida.";
        private const string TRAD_KEY_SAVE_CHANGES = "Tienes cambios sin guardar. ¿Seguro que quieres salir sin guardar los cambios?";
        private const string TRAD_KEY_REF = "Ref.";
        private const string TRAD_KEY_DESCRIPTION = "Descripción";
        private const string TRAD_KEY_PRICE = "Precio";
        private const string TRAD_KEY_QTY = "Cant.";
        private const string TRAD_KEY_DETAIL_OBJ = "Detalle del objeto";
        private const string TRAD_KEY_NUM_COMPONENTS = "Nº componentes:";
        private const string TRAD_KEY_VAR = "Variable";
        private const string TRAD_KEY_VALUE = "Valor";
        private const string TRAD_KEY_PREVIEW = "Vista previa";
        private const string TRAD_KEY_OPEN = "Abierto:";
        private const string TRAD_KEY_ATTRIBUTESDOCK = "Atributos...";
        private const string TRAD_KEY_FINISHESDOCK = "Acabados...";
        private const string TRAD_KEY_PRICEDOCK = "Precio...";
        private const string TRAD_KEY_SHOWDESC = "Mostrar descripción";
        private const string TRAD_KEY_ELECTRO = "Electro...";
        private const string TRAD_KEY_ELECTROASIST = "Asistente de electrodomésticos";
        private const string TRAD_KEY_VARS = "Variables...";
        private const string TRAD_KEY_OBJDESC = "Observaciones del objeto";
        private const string TRAD_KEY_TOOLSAVE = "Guardar";
        /// <summary>
        /// Same text as TRAD_KEY_EXIT.
        /// </summary>
        private const string TRAD_KEY_TOOLEXIT = "Salir";
        private const string TRAD_KEY_TOOLATTR = "Atributos del objeto";
        private const string TRAD_KEY_TOOLFINISH = "Acabados del objeto";
        private const string TRAD_KEY_TOOLPRICE = "Ventana de precio del objeto";
        /// <summary>
        /// Same text as TRAD_KEY_ELECTROASIST.
        /// </summary>
        private const string TRAD_KEY_TOOLELECTRO = "Asistente de electrodomésticos";
        private const string TRAD_KEY_TOOLAPPLICAT = "Applicat";
        private const string TRAD_KEY_DESC_SHORT_HIGHT = "al.";
        private const string TRAD_KEY_DESC_SHORT_DEPTH = "pr.";

        /// <summary>
        /// Translation table for _CurrLang. It is null until the first lookup and is replaced
        /// whenever the language changes.
        /// </summary>
        private static TraduceDataList _Data;
        /// <summary>
        /// Language whose file _Data was built from. It is compared with _Lenguaje on every lookup
        /// to detect a switch.
        /// </summary>
        private static string _CurrLang;

        /// <summary>
        /// Static, so a single value is shared across the whole process.
        /// </summary>
        public static int iCallParamsBlock { get; set; }


        /// <summary>
        /// Each read performs a new lookup and nothing is cached here, so a language switch shows
        /// up on the next access.
        /// </summary>
        public static string TradDetalleObjeto
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DETAIL_OBJ);
            }
        }
        /// <summary>
        /// Uses TRAD_KEY_COMPONENTS_OBJ, a different key from the shorter text returned by
        /// TradComponentes.
        /// </summary>
        public static string TradComponentesObjeto
        {
            get
            {
                return TextoTraducir(TRAD_KEY_COMPONENTS_OBJ);
            }
        }
        /// <summary>
        /// The trailing dot of the abbreviation is part of the text passed to TraduceText.
        /// </summary>
        public static string TradRef
        {
            get
            {
                return TextoTraducir(TRAD_KEY_REF);
            }
        }
        /// <summary>
        /// The accented character belongs to the lookup argument, so the constant's exact spelling
        /// matters.
        /// </summary>
        public static string TradDescripcion
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESCRIPTION);
            }
        }
        /// <summary>
        /// Plain price text. The dock variant ending in an ellipsis is TradPrecioPSusp, a separate
        /// key.
        /// </summary>
        public static string TradPrecio
        {
            get
            {
                return TextoTraducir(TRAD_KEY_PRICE);
            }
        }
        /// <summary>
        /// Abbreviated quantity text, a different key from the full TRAD_KEY_QUANTITY wording.
        /// </summary>
        public static string TradCant
        {
            get
            {
                return TextoTraducir(TRAD_KEY_QTY);
            }
        }
        /// <summary>
        /// Singular form. The plural with an ellipsis is TradVariables.
        /// </summary>
        public static string TradVariable
        {
            get
            {
                return TextoTraducir(TRAD_KEY_VAR);
            }
        }
        /// <summary>
        /// The text ends with a colon and has no placeholder, so any count shown next to it is
        /// supplied separately.
        /// </summary>
        public static string TradNumComponentes
        {
            get
            {
                return TextoTraducir(TRAD_KEY_NUM_COMPONENTS);
            }
        }
        public static string TradValor
        {
            get
            {
                return TextoTraducir(TRAD_KEY_VALUE);
            }
        }
        public static string TradVistaPrevia
        {
            get
            {
                return TextoTraducir(TRAD_KEY_PREVIEW);
            }
        }

        /// <summary>
        /// Ends with a colon and contains no placeholder.
        /// </summary>
        public static string TradAbierto
        {
            get
            {
                return TextoTraducir(TRAD_KEY_OPEN);
            }
        }
        /// <summary>
        /// The three ...PSusp properties use texts ending in "...", and that ellipsis is part of
        /// each lookup argument.
        /// </summary>
        public static string TradAtributosPSusp
        {
            get
            {
                return TextoTraducir(TRAD_KEY_ATTRIBUTESDOCK);
            }
        }
        public static string TradAcabadosPSusp
        {
            get
            {
                return TextoTraducir(TRAD_KEY_FINISHESDOCK);
            }
        }
        public static string TradPrecioPSusp
        {
            get
            {
                return TextoTraducir(TRAD_KEY_PRICEDOCK);
            }
        }
        public static string TradMostrarDescripcion
        {
            get
            {
                return TextoTraducir(TRAD_KEY_SHOWDESC);
            }
        }
        /// <summary>
        /// Uses the short ellipsis form TRAD_KEY_ELECTRO, not the full assistant title that
        /// TradToolElectro returns.
        /// </summary>
        public static string TradElectro
        {
            get
            {
                return TextoTraducir(TRAD_KEY_ELECTRO);
            }
        }
        public static string TradObjDesc
        {
            get
            {
                return TextoTraducir(TRAD_KEY_OBJDESC);
            }
        }
        /// <summary>
        /// Plural form with an ellipsis, distinct from TradVariable.
        /// </summary>
        public static string TradVariables
        {
            get
            {
                return TextoTraducir(TRAD_KEY_VARS);
            }
        }
        public static string TradToolSave
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TOOLSAVE);
            }
        }
        /// <summary>
        /// Reads TRAD_KEY_EXIT rather than TRAD_KEY_TOOLEXIT. Both hold identical text, so this
        /// returns the same string as TradSalir for a given language.
        /// </summary>
        public static string TradToolExit
        {
            get
            {
                return TextoTraducir(TRAD_KEY_EXIT);
            }
        }
        /// <summary>
        /// The tool texts are longer phrasings than the matching dock labels, so each has its own
        /// key.
        /// </summary>
        public static string TradToolAtributtes
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TOOLATTR);
            }
        }
        public static string TradToolFinish
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TOOLFINISH);
            }
        }
        public static string TradToolPrice
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TOOLPRICE);
            }
        }
        /// <summary>
        /// TRAD_KEY_TOOLELECTRO and TRAD_KEY_ELECTROASIST hold identical text, so this lookup
        /// equals one made with the latter.
        /// </summary>
        public static string TradToolElectro
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TOOLELECTRO);
            }
        }
        public static string TradToolApplicat
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TOOLAPPLICAT);
            }
        }
        public static string TradError
        {
            get
            {
                return TextoTraducir(TRAD_KEY_ERROR);
            }
        }

        /// <summary>
        /// The whole question, including both question marks, is the lookup argument.
        /// </summary>
        public static string TradGuardarCambios
        {
            get
            {
                return TextoTraducir(TRAD_KEY_SAVE_CHANGES);
            }
        }
        public static string TradComponentes
        {
            get
            {
                return TextoTraducir(TRAD_KEY_COMPONENTS);
            }
        }
        /// <summary>
        /// The opening and closing exclamation marks are part of the argument passed to
        /// TraduceText.
        /// </summary>
        public static string TradAtencion
        {
            get
            {
                return TextoTraducir(TRAD_KEY_ATTENTION);
            }
        }


        /// <summary>
        /// The text ends mid-phrase with no placeholder, so whatever completes it must be joined by
        /// the caller.
        /// </summary>
        public static string TradScriptNoProcesable
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MSJ_SCRIPT_NOPROCESS);
            }
        }

        public static string TradImgConfNoValida
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MSJ_CONFIGIMG);
            }
        }

        /// <summary>
        /// Holds {0} twice. If the returned text keeps both placeholders,
        /// string.Format(TradNoHayDatosParaLaSeccion, "S1") puts S1 in both places from one
        /// argument.
        /// </summary>
        public static string TradNoHayDatosParaLaSeccion
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MSJ_NOSECTIONDATA);
            }
        }

        /// <summary>
        /// Format string with {0} for a label and {1}, {2} for right and left heights in cm. If the
        /// text comes back unchanged, string.Format(TradDescTiradaVerticalMueble, "M", 80, 75)
        /// gives "M - Altura Cost. derecho: 80 cm; Altura Cost. izquierdo: 75 cm".
        /// </summary>
        public static string TradDescTiradaVerticalMueble
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TV_FURNITURE);
            }
        }

        /// <summary>
        /// Same three-argument layout as TradDescTiradaVerticalMueble: label in {0}, right value in
        /// {1}, left value in {2}.
        /// </summary>
        public static string TradDescTiradaVerticalEstantePuerta
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TV_DOORSHELF);
            }
        }

        /// <summary>
        /// Takes two arguments only: the label in {0} and the rear height in cm in {1}.
        /// </summary>
        public static string TradDescTiradaHorizontal
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TH);
            }
        }

        /// <summary>
        /// Depth counterpart of the vertical texts, with right in {1} and left in {2}, both in cm.
        /// </summary>
        public static string TradDescTiradaPosteriorMueble
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TP_FURNITURE);
            }
        }

        /// <summary>
        /// Same argument order as TradDescTiradaPosteriorMueble, worded for sides instead of side
        /// panels.
        /// </summary>
        public static string TradDescTiradaPosteriorEstantePuerta
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TP_DOORSHELF);
            }
        }

        /// <summary>
        /// Full lower-case word. TradDescAlturaShort returns the abbreviated form under its own
        /// key.
        /// </summary>
        public static string TradDescAltura
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_HIGHT);
            }
        }

        public static string TradDescProfundidad
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_DEPTH);
            }
        }
        /// <summary>
        /// Abbreviation with a trailing dot, looked up separately from the full word.
        /// </summary>
        public static string TradDescAlturaShort
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_SHORT_HIGHT);
            }
        }

        public static string TradDescProfundidadShort
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_SHORT_DEPTH);
            }
        }


        #region Descripciones para el mueble
        public static string TradDescIzquierda
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_LEFT);
            }
        }


        /// <summary>
        /// Begins with " - " and holds {0}, so the formatted result reads as a suffix to another
        /// description. For example, 600 gives " - Ancho: 600" when the text is returned unchanged.
        /// </summary>
        public static string TradDescAnchoSustMedida
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_LENGHTSUBS);
            }
        }

        /// <summary>
        /// Same suffix pattern as TradDescAnchoSustMedida, with the depth value in {0}.
        /// </summary>
        public static string TradDescFondoSustMedida
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_DESPTHSUBS);
            }
        }

        /// <summary>
        /// Suffix pattern again, with the left-side value in {0}.
        /// </summary>
        public static string TradDescLadoIzquierdoSustMedida
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_LLEFTSUBS);
            }
        }

        /// <summary>
        /// Suffix pattern again, with the right-side value in {0}.
        /// </summary>
        public static string TradDescLadoDerechoSustMedida
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DESC_LRIGHTSUBS);
            }
        }

        #endregion

        #region Formulario de tipo de casco
        public static string TradTipoCasco
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TIPOCASCO);
            }
        }

        public static string TradTipoCascoOpcInterior
        {
            get
            {
                return TextoTraducir(TRAD_KEY_OPT1_TIPOCASCO);
            }
        }

        public static string TradTipoCascoOpcLAbierta
        {
            get
            {
                return TextoTraducir(TRAD_KEY_OPT2_TIPOCASCO);
            }
        }
        /// <summary>
        /// Contains {0} for a width in mm. string.Format(TradAnchuraMueble, 600) gives "Anchura:
        /// 600 mm." if the text comes back unchanged.
        /// </summary>
        public static string TradAnchuraMueble
        {
            get
            {
                return TextoTraducir(TRAD_KEY_LENGHT_FURNITURE);
            }
        }

        public static string TradEnmm
        {
            get
            {
                return TextoTraducir(TRAD_KEY_IN_MM);
            }
        }

        public static string TradAlturaPuerta
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOOR_HIGHT);
            }
        }

        /// <summary>
        /// Its text equals TRAD_KEY_HIGHT_LEFTLAT_SET, so this and TradAlturaLateralIzquierdo
        /// return the same string for a given language.
        /// </summary>
        public static string TradAlturaPuertaLadoIzq
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOOR_HIGHT_LEFT);
            }
        }

        /// <summary>
        /// Its text equals TRAD_KEY_HIGHT_RIGHTLAT_SET, so this and TradAlturaLateralDerecho return
        /// the same string for a given language.
        /// </summary>
        public static string TradAlturaPuertaLadoDer
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOOR_HIGHT_RIGHT);
            }
        }

        public static string TradDiferenciaAltura
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_DIFFERENCE);
            }
        }

        public static string TradFijar
        {
            get
            {
                return TextoTraducir(TRAD_KEY_FIX);
            }
        }

        #endregion
        #region Formulario de Formulario altura profundidad
        public static string TradAlturaTrasera
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_POST);
            }
        }

        public static string TradAlturaMueble
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_FURNITURE);
            }
        }

        public static string TradProfundidadMueble
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DEPTH_FURNITURE);
            }
        }

        public static string TradProfundidadCostDerecho
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DEPTH_RIGHT);
            }
        }

        public static string TradProfundidadCostIzquierdo
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DEPTH_LEFT);
            }
        }

        public static string TradPosicionChaflan
        {
            get
            {
                return TextoTraducir(TRAD_KEY_CHAMFER_POS);
            }
        }

        public static string TradEnPuertas
        {
            get
            {
                return TextoTraducir(TRAD_KEY_IN_DOORS);
            }
        }

        public static string TradPosterior
        {
            get
            {
                return TextoTraducir(TRAD_KEY_POST);
            }
        }

        public static string TradProfundidadEstante
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DEPTH_SHELF);
            }
        }

        public static string TradLadoDerechoEstante
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DEPTH_RIGHT_SHELF);
            }
        }

        public static string TradLadoIzquierdoEstante
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DEPTH_LEFT_SHELF);
            }
        }

        public static string TradAlturaCostadoIzquierdo
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_COST_LEFT);
            }
        }

        public static string TradAlturaCostadoDerecho
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_COST_RIGHT);
            }
        }

        public static string TradAnchuraConjunto
        {
            get
            {
                return TextoTraducir(TRAD_KEY_LENGHT_SET);
            }
        }

        /// <summary>
        /// Shares its lookup text with TradAlturaPuertaLadoDer.
        /// </summary>
        public static string TradAlturaLateralDerecho
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_RIGHTLAT_SET);
            }
        }
        /// <summary>
        /// Shares its lookup text with TradAlturaPuertaLadoIzq.
        /// </summary>
        public static string TradAlturaLateralIzquierdo
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HIGHT_LEFTLAT_SET);
            }
        }

        #endregion

        public static string TradAsistTitulo
        {
            get
            {
                return TextoTraducir(TRAD_KEY_ASIST_TITLE);
            }
        }

        public static string TradCatNoCompatible
        {
            get
            {
                return TextoTraducir(TRAD_KEY_CAT_NO_COMP);
            }
        }

        public static string TradDocumentacion
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOCUM);
            }
        }

        public static string TradMedidas
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MEASSURE);
            }
        }

        public static string TradAplicarCambios
        {
            get
            {
                return TextoTraducir(TRAD_KEY_SETCHANGES);
            }
        }

        public static string TradInvertir
        {
            get
            {
                return TextoTraducir(TRAD_KEY_INVEST);
            }
        }

        /// <summary>
        /// The abbreviations here keep their trailing dots in the lookup argument.
        /// </summary>
        public static string TradIzquierdaAbrv
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOTLEFT);
            }
        }

        public static string TradDerechaAbrv
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOTRIGHT);
            }
        }

        public static string Trad2puertasAbrv
        {
            get
            {
                return TextoTraducir(TRAD_KEY_DOT2P);
            }
        }

        /// <summary>
        /// The run of '&gt;' characters is part of the text passed to TraduceText.
        /// </summary>
        public static string TradColocarPuertas
        {
            get
            {
                return TextoTraducir(TRAD_KEY_SETDOORS);
            }
        }

        public static string TradApertura
        {
            get
            {
                return TextoTraducir(TRAD_KEY_OPENER);
            }
        }

        public static string TradAsistente
        {
            get
            {
                return TextoTraducir(TRAD_KEY_WIZARD);
            }
        }

        /// <summary>
        /// Uses TRAD_KEY_EXIT, the same key as TradToolExit.
        /// </summary>
        public static string TradSalir
        {
            get
            {
                return TextoTraducir(TRAD_KEY_EXIT);
            }
        }

        public static string TradAyuda
        {
            get
            {
                return TextoTraducir(TRAD_KEY_HELP);
            }
        }

        public static string TradAcercaDe
        {
            get
            {
                return TextoTraducir(TRAD_KEY_ABOUT);
            }
        }

        public static string TradMsjCerrarSinGuardar
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MSJ_CLOSE);
            }
        }

        /// <summary>
        /// Fixed text with no placeholder, so exception details are not included in it.
        /// </summary>
        public static string TradMsjErrTituloAplicarCambios
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MSJ_ERR_SETCHANGES);
            }
        }

        public static string TradMsjErrTituloColocarPuertas
        {
            get
            {
                return TextoTraducir(TRAD_KEY_MSJ_ERR_SETDOORS);
            }
        }

        public static string TradSeleccionarEncastre
        {
            get
            {
                return TextoTraducir(TRAD_KEY_SELECT_ENC);
            }
        }

        public static string TradOpcionSeleccionarEncastre
        {
            get
            {
                return TextoTraducir(TRAD_KEY_OPTION_SELECT_ENC);
            }
        }

        #region Paneles Cajeados
        /// <summary>
        /// The three box-out texts use three distinct keys: the singular, the plural and the
        /// assistant title.
        /// </summary>
        public static string TradCajeado
        {
            get
            {
                return TextoTraducir(TRAD_KEY_CAJ);
            }
        }

        public static string TradCajeados
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TITLE_CAJ);
            }
        }

        public static string TradAsistCajeados
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TITLE_ASISTCAJ);
            }
        }

        /// <summary>
        /// The step texts are separate keys, with no placeholder for the step number.
        /// </summary>
        public static string TradPaso1
        {
            get
            {
                return TextoTraducir(TRAD_KEY_STEP1);
            }
        }

        public static string TradPaso2
        {
            get
            {
                return TextoTraducir(TRAD_KEY_STEP2);
            }
        }

        public static string TradSeleccionaTipoMueble
        {
            get
            {
                return TextoTraducir(TRAD_KEY_TYPE_FUNITURE);
            }
        }

        public static string TradIntroduceMedidas
        {
            get
            {
                return TextoTraducir(TRAD_KEY_SET_MEASURES);
            }
        }
        #endregion

        /// <summary>
        /// Resolves texto in the current language. It settles the language, reloads _Data if that
        /// language differs from the loaded one, then delegates to TraduceText. Trace: with nothing
        /// set, the first call picks ESP, finds changed true and loads LangLocation + "ESP.ini".
        /// Later calls reuse _Data until StartTranslate names another language.
        /// </summary>
        public static string TextoTraducir(string texto,bool variable=false)
        {
            var language = _Lenguaje;
            // Null and empty both fall back to ESP. The default is written back, so later calls
            // skip this branch.
            if (string.IsNullOrEmpty(language))
            {
                language = "ESP";
                _Lenguaje = language;
            }

            // On the first call _CurrLang is null, so changed is true even for ESP, which forces
            // the initial load below.
            var changed = language != _CurrLang;

            if (changed)
                _CurrLang = language;

            // LangLocation is joined to the file name by plain concatenation, so it must end with
            // a directory separator.
            var currLanguageFile = $"{QuaneRix.Application.Environment.LangLocation}{_CurrLang}.ini";

            // The non-short-circuit | on two bools gives the same result as ||. The file is read
            // again only on first use or after a language switch, not on every lookup.
            if (_Data == null | changed)
                _Data = new TraduceDataList(currLanguageFile);

            return _Data.TraduceText(texto);
        }

        /// <summary>
        /// Only records the requested language; the file switch happens at the next TextoTraducir
        /// call. It returns _CurrLang, which still holds the previously loaded language: null
        /// before any lookup, or "ESP" if ESP was in use when StartTranslate("ENG") is called.
        /// </summary>
        public static string StartTranslate(string lenguaje)
        {
            _Lenguaje = lenguaje;
            return _CurrLang;
        }
    }
}
