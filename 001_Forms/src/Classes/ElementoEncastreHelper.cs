/*
 * Manages an encastre object in a scene. It loads preview scripts from catalog section
 * CAPITULO_SCRIPTS, writes the encastre measurements into the object's script and custom info, and
 * appends a premium shelf when the object's initial script carries one. Both constructors run
 * Inicializa, which reads the object's stored values before anything else so that
 * EsEncastreCorredera can choose between sliding (COR) and plain catalog codes while the
 * preview-script fields are filled. ScriptImagenEncastre later reads those fields by position,
 * closed or open furniture, and range. The ColocarMedidas methods rebuild the object's script from
 * its saved original and return the child whose name contains TradCajeado. MathHelper adds
 * right-triangle helpers for door angles in a corner.
 */
using System;
using System.Linq;
using KD.SDK;
using QuaneRix;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;
using System.Drawing.Imaging;
using QuaneRix.Utilities;

namespace AsistElemBajoEscalera.Classes
{
    public class ElementoEncastreHelper : ElementoBajoEscaleraHelper
    {
        /// <summary>
        /// These are range names. CheckFamiliaEncastre treats a gama containing GAMA_COLLECTION as
        /// a case-sensitive substring as Collection, and it treats any other non-empty value except
        /// "--CASCO" as premium.
        /// </summary>
        public const string GAMA_COLLECTION = "COLLECTION";
        public const string GAMA_PREMIUM = "PREMIUM";
        /// <summary>
        /// Code of the catalog section whose blocks supply the preview scripts. Inicializa throws
        /// AsistElemBajoEscaleraException, with this code in the message, when that section yields
        /// no blocks.
        /// </summary>
        public const string CAPITULO_SCRIPTS = "999";
        // definición de las variables del script para los mueble collection
        private const string CUSTOM_INFO_LDER = "LDER";
        /// <summary>
        /// These names and CUSTOM_INFO_LDER each serve two roles. Each is the custom-info key under
        /// which GuardarCustomOrigEncastre stores a measurement and from which
        /// RecuperaValoresEncastre reads it. Each is also the script variable that
        /// EstablecerValorVariable overwrites in the preview and measurement scripts.
        /// </summary>
        private const string CUSTOM_INFO_LAGU = "LAGU";
        private const string CUSTOM_INFO_PAGU = "PAGU";
        private const string CUSTOM_INFO_LIZQ = "LIZQ";
        //Para obtener el block code original del encastre
        private const string CUSTOM_INFO_BLOCK_CODE_ENCASTRE = "BlockCodeEncastre";

        // constantes para el modo de creación del encastre
        public const int MODO_ASISTENTE = 0;    // cuando se crea con el asistente
        public const int MODO_OBJ_SELECT = 1;   // cuando se crea como un objeto independiente

        /// <summary>
        /// Position names that CargaImagenDeResources joins into resource file names. For example,
        /// CENTRAL gives "ImagenCENTRAL.jpg" and, for open furniture, "ImagenCENTRALLabierta.jpg".
        /// </summary>
        public const string CENTRAL = "CENTRAL";
        public const string IZQUIERDO = "IZQUIERDO";
        public const string DERECHO = "DERECHO";


        /// <summary>
        /// Para poder generar el despiece de los meubles desde la PC, existe una funcion en vellerel que nos genera el despie a partir del BlockCode;
        /// es necesario hacer esta funcionalidad porque cuando aplicamos un script proveniente del botíon coger de un objeto no se genera este.
        /// </summary>
        public const string CUSTOM_INFO_BLOCKCODE = "BlockCodeCustom";

        // coordenadas de la balda premium //
        public const string CHECK_SCRIPT_ESTANTE_PREMIUM = "BALDA-RE25";
        /// <summary>
        /// Neither shelf marker contains the other, so ContieneBaldaPremium and
        /// ContieneBaldaPremiumRincon give independent answers for the same script.
        /// </summary>
        public const string CHECK_SCRIPT_ESTANTE_PREMIUM_RINCON = "BALDA-L-PR";

        /// <summary>
        /// _Appli supplies the scene, the catalog and the image export used by Inicializa and
        /// CargaImagenDeScript. _ListaBloques holds the section CAPITULO_SCRIPTS blocks that
        /// Inicializa loads.
        /// </summary>
        private KD.SDK.Appli _Appli;
        private ListaAsistBloque _ListaBloques;

        //Variables que guardan el script de las imágenes de los mueble COLLECTION
        private string _ScriptImagenEncastreCentral;
        /// <summary>
        /// Inicializa fills each Collection preview slot from one or two catalog codes, depending
        /// on EsEncastreCorredera, and ScriptImagenEncastre reads the slots back. A slot stays null
        /// if no matching block exists or if the object was built with the id constructor, which
        /// skips the loop.
        /// </summary>
        private string _ScriptImagenEncastreIzquierdo;
        private string _ScriptImagenEncastreDerecho;
        private string _ScriptImagenEncastreCentralLAbierta;
        private string _ScriptImagenEncastreCentralLAbiertaImagen;
        private string _ScriptImagenEncastreIzquierdoLAbierta;
        private string _ScriptImagenEncastreDerechoLAbierta;
        private string _ScriptImagenEncastreDerechoLAbiertaImagen;

        //Variables que guardan el script de las imágenes de los mueble PREMIUM
        private string _ScriptImagenEncastreCentralPremium;
        /// <summary>
        /// Premium counterparts of the slots above, filled from the PREM codes. The open-furniture
        /// premium slots come only from MELAIPREM and MELADPREM, which have no sliding variant.
        /// </summary>
        private string _ScriptImagenEncastreIzquierdoPremium;
        private string _ScriptImagenEncastreDerechoPremium;
        private string _ScriptImagenEncastreCentralLAbiertaPremium;
        private string _ScriptImagenEncastreCentralLAbiertaImagenPremium;
        private string _ScriptImagenEncastreIzquierdoLAbiertaPremium;
        private string _ScriptImagenEncastreDerechoLAbiertaPremium;


        // definición de las variables del script
        private string _VARLDer;
        /// <summary>
        /// Measurement strings that mirror the object's custom info. RecuperaValoresEncastre reads
        /// them from the scene, and GuardarCustomOrigEncastre writes both the custom info and these
        /// fields.
        /// </summary>
        private string _VARLAgu;
        private string _VARPagu;
        private string _VARLIzq;

        //Propiedad para saber si el Encastre es corredera
        private bool EsEncastreCorredera
        {
            // The result is true when the block code contains any of the three markers, compared
            // ordinally and case-sensitively. A null or empty block code gives false. It is
            // recomputed on every read, so it follows whatever _BlockCodeEncastre holds at that
            // moment. RecuperaValoresEncastre, the BlockCodeEncastre setter and
            // GuardarCustomOrigEncastre all change it, and MedidaCascoCorredera and the catalog
            // loop in Inicializa depend on it.
            get
            {
                if (null == this._BlockCodeEncastre)
                {
                    return false;
                }
                else
                {
                    return (this._BlockCodeEncastre.Contains("INTENCCO") || this._BlockCodeEncastre.Contains("INTENCC") || this._BlockCodeEncastre.Contains("LABENCCO"));
                }
            }
        }

        /// <summary>
        /// Holds the block code used for the sliding test. RecuperaValoresEncastre takes it from
        /// the base BlockCode, or from the "BlockCodeEncastre" custom info when BlockCode is empty.
        /// </summary>
        private string _BlockCodeEncastre;



        /// <summary>
        /// Binds the base class to object id -2 and loads the full set of preview scripts.
        /// </summary>
        public ElementoEncastreHelper(KD.SDK.Appli appli) : base(appli.Scene, -2) 
        {
            _Appli = appli;
            try
            {
                Inicializa();
            }
            catch (AsistElemBajoEscaleraException e)
            {
                // Only the missing-section exception is caught and shown in a message box. The
                // instance still exists, but none of its stored values are read and its preview
                // slots stay null. Any other exception reaches the caller.
                MessageBox.Show(e.Message, TranslatePlugin.TradError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Binds to an existing scene object and loads only its stored values. Inicializa(false)
        /// skips the preview-script loop. An empty catalog section throws to the caller, because
        /// nothing here catches it.
        /// </summary>
        public ElementoEncastreHelper(KD.SDK.Appli appli, int idObject) 
            : base(appli.Scene, idObject) 
        {
            _Appli = appli;
            Inicializa(false);
        }

        /// <summary>
        /// Plain accessors. Setting them does not touch the object's custom info; only
        /// GuardarCustomOrigEncastre persists these values.
        /// </summary>
        public string VARLDer
        {
            get { return _VARLDer; }
            set { _VARLDer = value; }
        }

        public string VARLAgu
        {
            get { return _VARLAgu; }
            set { _VARLAgu = value; }
        }

        public string VARPagu
        {
            get { return _VARPagu; }
            set { _VARPagu = value; }
        }

        public string VARLIzq
        {
            get { return _VARLIzq; }
            set { _VARLIzq = value; }
        }

        /// <summary>
        /// Setting this directly changes EsEncastreCorredera, and with it MedidaCascoCorredera and
        /// the PDER computed for side encastres, without writing the custom info.
        /// </summary>
        public string BlockCodeEncastre
        {
            get { return _BlockCodeEncastre; }
            set { _BlockCodeEncastre = value; }
        }

        /// <summary>
        /// Indicador de si un elemento encastre definido por el capítulo 100 tiene una balda premium definida (RE25)
        /// </summary>
        /// <param name="script">Script a comprobar</param>
        /// <returns>Devuelve si el script lleva una balda premium o no</returns>
        public bool ContieneBaldaPremium(string script)
        {
            // A case-sensitive substring test on the given script. Calling it with a null script
            // throws NullReferenceException.
            return script.Contains(CHECK_SCRIPT_ESTANTE_PREMIUM);
        }


        /// <summary>
        /// Indicador de si un elemento encastre definido por el capítulo 100 tiene una balda premium definida de tipo rincon (L-PR)
        /// </summary>
        /// <param name="script">Script a comprobar</param>
        /// <returns>Devuelve si el script lleva una balda premium rincón o no</returns>
        public bool ContieneBaldaPremiumRincon(string script)
        {
            // Same rule as ContieneBaldaPremium, but it tests for the corner-shelf marker.
            return script.Contains(CHECK_SCRIPT_ESTANTE_PREMIUM_RINCON);
        }


        /// <summary>
        /// Script de la balda premium 40cm de ancho y 20 de fondo
        /// </summary>
        private const string SCRIPT_STANTE_PREMIUM = "&BALDA-RE25(L=L-38,P=P-20,H=30,X=19,Y=19,Z=4/5H,NF,N2D)";
        /// <summary>
        /// Each shelf script contains its own marker, so once a shelf is appended the checks in
        /// ColocarScriptEstantePremium detect it and block a second append.
        /// </summary>
        private const string SCRIPT_STANTE_PREMIUM_RINCON = "&BALDA-L-PR(L= L - 38, P= P - 38, H= 30, X= 19, Y= 19, Z= 4 / 5H, NF,N2D)";

        /// <summary>
        /// Método para añadir el script de la balda premium en caso de tener éste elemento encastre
        /// </summary>
        public void ColocarScriptEstantePremium()
        {
            // sí el objeto no tenía definido un script personalizado se guarda el original
            if (!ScriptOriginalGuardado())
                GuardarCustomOrig("", "", "", "", "", "", "", "", -1);

            // The decision reads ScriptInicial, which belongs to the base class. The duplicate
            // check further down reads the object's current scene script. The shelf is therefore
            // added when the initial script had a marker and the current script has neither.
            bool contieneL = ContieneBaldaPremium(this.ScriptInicial);
            bool contieneLR = ContieneBaldaPremiumRincon(this.ScriptInicial);
            if (contieneL || contieneLR)
            {
                string Script = "";

                string scriptStanteAdd = CurrentScene.ObjectGetScript(CurrentObject);

                // If the initial script holds both markers, the corner shelf is used, because it
                // is assigned second.
                if (contieneL)
                    Script = SCRIPT_STANTE_PREMIUM;
                if (contieneLR)
                    Script = SCRIPT_STANTE_PREMIUM_RINCON;
                // The new script is the current scene script, a space, then the shelf script.
                // Calling the method again changes nothing, because the current script now
                // contains a marker.
                if (!ContieneBaldaPremium(scriptStanteAdd) && !ContieneBaldaPremiumRincon(scriptStanteAdd) && !string.IsNullOrEmpty(Script))
                    this.EstablecerScript(CurrentScene.ObjectGetScript(CurrentObject) + " " + Script);
            }

        }

        /// <summary>
        /// Función que inicializa los datos del elemento
        /// </summary>
        private void Inicializa(bool listaInic = true)
        {
            int numScriptCargado = 0;
            // Loads the blocks of section CAPITULO_SCRIPTS from Config.CatalogFile using the
            // configured catalog credentials. An empty result skips all reading and goes to the
            // exception in the else branch.
            _ListaBloques = new ListaAsistBloque(_Appli, -1, Config.CatalogFile, Config.CatalogPass, Config.CatalogNick, CAPITULO_SCRIPTS, true);
             
            if (_ListaBloques.Count > 0)
            {
                // para obtener el blockcodeOriginal 
                RecuperaValores();

                // This must run after the base RecuperaValores, whose BlockCode it copies, and
                // before the loop. It sets _BlockCodeEncastre, which EsEncastreCorredera reads on
                // every branch below to choose between sliding and plain codes.
                RecuperaValoresEncastre();
                if (listaInic)
                {


                    // Each block starts from its raw catalog script. It is given fixed preview
                    // measurements through EstablecerValorVariable and stored in the slot for its
                    // position and range. A later block can overwrite a slot filled by an earlier
                    // one, so the final value depends on each branch's rule and, in some branches,
                    // on catalog order.
                    foreach (AsistBloque item in this._ListaBloques)
                    {
                        string script = item.Script;

                        switch (item.Codigo)
                        {
                            // Collection central gets LDER, LAGU and PAGU set to 300 and LIZQ set
                            // to 600. MECCOLCOR is stored only when the block code is sliding, and
                            // MECCOL only when it is not, so each mode accepts one of the two
                            // codes.
                            case "MECCOL":
                            case "MECCOLCOR":
                            script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "300");
                            script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                            script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                            script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, "600");

                            
                            numScriptCargado += 1;
                            if (item.Codigo == "MECCOLCOR")
                            {
                                if (EsEncastreCorredera)
                                    this._ScriptImagenEncastreCentral = script; //- Código MECCOLCOR para Encastre Collection Esquinero Corredera
                            }
                            else if (item.Codigo != "MECCOLCOR" && !EsEncastreCorredera)
                            {
                                this._ScriptImagenEncastreCentral = script; //- Código MECCOL para Encastre Collection Centro Abatible
                            }

                                break;

                            case "MEICOL":
                            case "MEDCOL":
                            case "MEICOLCOR":
                            case "MEDCOLCOR":
                                // Side blocks get PDER in place of LDER, with LIZQ set to 900.
                                script = EstablecerValorVariable(script, "PDER", "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, "900");

                                // The COR side variants drop PDER to 220 only for a sliding block
                                // code. ColocarMedidasEncastreEnFondoDerechoRecuperaScript gives
                                // the same value for depth 600 and PENC 300 when sliding: 600 −
                                // 300 − 80 = 220.
                                if(item.Codigo == "MEICOLCOR" || item.Codigo == "MEDCOLCOR")
                                {
                                    if (EsEncastreCorredera)
                                        script = EstablecerValorVariable(script, "PDER", "220");
                                }

                           

                            // Left and right share the measurements and differ only in the slot.
                            // When sliding, the COR script always takes the slot and the plain
                            // script only fills an empty slot, so COR wins in either catalog
                            // order. When not sliding, only the plain code is stored.
                            if(item.Codigo == "MEICOL" || item.Codigo == "MEICOLCOR")
                            {
                                //Encastre Collection Izquierdo Corredera
                                numScriptCargado += 1;
                                if (EsEncastreCorredera && (item.Codigo == "MEICOLCOR" || this._ScriptImagenEncastreIzquierdo == null))
                                {
                                    this._ScriptImagenEncastreIzquierdo = script;
                                }
                                else if (item.Codigo != "MEICOLCOR" && !EsEncastreCorredera)
                                {
                                    //Código MEICOL para Encastre Collection Izquierdo Abatible
                                    this._ScriptImagenEncastreIzquierdo = script;
                                }
                            }
                            else if(item.Codigo == "MEDCOL" || item.Codigo == "MEDCOLCOR")
                            {
                                //Encastre Collection Derecho Corredera
                                numScriptCargado += 1;
                                if (EsEncastreCorredera && (item.Codigo == "MEDCOLCOR" || this._ScriptImagenEncastreDerecho == null))
                                {
                                    this._ScriptImagenEncastreDerecho = script;
                                }
                                else if (item.Codigo != "MEDCOLCOR" && !EsEncastreCorredera)
                                {
                                    //Código MEDCOL para Encastre Collection Derecho Abatible
                                    this._ScriptImagenEncastreDerecho = script;
                                }
                            }

                                break;

                            case "MELAICOL":
                            case "MELADCOL":
                            
                            case "MELAICOLCO":
                            case "MELADCOLCO":
                                // Open-furniture Collection blocks first get LIZQ 400 and PIZQ
                                // 1000. That version is kept as scriptAux before the second build.
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, "400");
                                script = EstablecerValorVariable(script, "PIZQ", "1000");

                                 if (item.Codigo == "MELAICOL" || item.Codigo == "MELAICOLCO")
                                {
                                    //Encastre Collection Lateral Izquierdo
                                    numScriptCargado += 1;

                                    // The second script is rebuilt from the raw item.Script, not
                                    // from script, so none of the first set carries over. It gets
                                    // LDER 700, LIZQ 38, PIZQ 700, PAGU2 300 and HESQ2 38.
                                    var scriptAux = script;

                                    script = item.Script;
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "700");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, 38.ToString());
                                    
                                    script = EstablecerValorVariable(script, "PIZQ", "700");
                                    
                                    script = EstablecerValorVariable(script, "PAGU2", "300");
                                    script = EstablecerValorVariable(script, "HESQ2", 38.ToString());

                                    if (item.Codigo == "MELAICOL" || item.Codigo == "MELAICOLCO")
                                    {
                                        numScriptCargado += 1;
                                        // Same slot rule as the side branch: COR wins when
                                        // sliding, and only the plain code counts otherwise. The
                                        // left block stores scriptAux as the open left slot and
                                        // the rebuilt script as
                                        // _ScriptImagenEncastreCentralLAbiertaImagen.
                                        if (EsEncastreCorredera && (item.Codigo == "MELAICOLCO" || this._ScriptImagenEncastreIzquierdoLAbierta == null))
                                        {
                                            this._ScriptImagenEncastreIzquierdoLAbierta = scriptAux;
                                            this._ScriptImagenEncastreCentralLAbiertaImagen = script;
                                        }
                                        else if (item.Codigo != "MELAICOLCO" && !EsEncastreCorredera)
                                        {
                                            this._ScriptImagenEncastreIzquierdoLAbierta = scriptAux;
                                            this._ScriptImagenEncastreCentralLAbiertaImagen = script;
                                        }
                                    }

                                }
                                else if (item.Codigo == "MELADCOL" || item.Codigo == "MELADCOLCO")
                                {
                                    //Encastre Collection Lateral Derecho
                                    numScriptCargado += 1;

                                    var scriptAux = script;

                                    script = item.Script;
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "700");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, 38.ToString());
                                    
                                    script = EstablecerValorVariable(script, "PIZQ", "700");
                                    script = EstablecerValorVariable(script, "PAGU2", "300");
                                    script = EstablecerValorVariable(script, "HESQ2", 38.ToString());
                                    if (item.Codigo == "MELADCOL" || item.Codigo == "MELADCOLCO")
                                    {

                                        numScriptCargado += 1;
                                        // The right block stores scriptAux as the open right slot.
                                        // It also derives an image variant by replacing the
                                        // literal text "OZ=0" with "OZ=270". If that exact text is
                                        // absent, the variant equals scriptAux.
                                        if (EsEncastreCorredera && (item.Codigo == "MELADCOLCO" || this._ScriptImagenEncastreDerechoLAbierta == null))
                                        {
                                            this._ScriptImagenEncastreDerechoLAbierta = scriptAux;
                                            this._ScriptImagenEncastreDerechoLAbiertaImagen = scriptAux.Replace("OZ=0","OZ=270");
                                            // The rebuilt right-side script becomes
                                            // _ScriptImagenEncastreCentralLAbierta, which is what
                                            // ScriptImagenEncastre returns for open central
                                            // Collection.
                                            this._ScriptImagenEncastreCentralLAbierta = script;
                                        }
                                        else if (item.Codigo != "MELADCOLCO" && !EsEncastreCorredera)
                                        {

                                            this._ScriptImagenEncastreDerechoLAbierta = scriptAux;
                                            this._ScriptImagenEncastreDerechoLAbiertaImagen = scriptAux.Replace("OZ=0", "OZ=270");
                                            this._ScriptImagenEncastreCentralLAbierta = script;
                                        }
                                    }

                                }

                                break;

                            case "MECPREM":
                            case "MECPREMCOR":
                                // Premium central sets only LDER, LAGU and PAGU, so LIZQ keeps the
                                // catalog script's value.
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");


                                // MECPREM is stored in either mode, and MECPREMCOR only when
                                // sliding. So with a sliding block code and both codes present,
                                // whichever comes later in catalog order holds the slot.
                                if (item.Codigo == "MECPREMCOR")
                                {
                                    if (EsEncastreCorredera)
                                        this._ScriptImagenEncastreCentralPremium = script; //- Código MECPREMCOR para Encastre Premium Esquinero Corredera
                                }
                                else if (item.Codigo != "MECPREMCOR") //- Código MECPREM para Encastre Premium Esquinero Abatible
                                {
                                    this._ScriptImagenEncastreCentralPremium = script;
                                }
                                numScriptCargado += 1;
                                break;

                            case "MEIPREM":
                            case "MEDPREM":
                            case "MEIPREMCOR":
                            case "MEDPREMCOR":
                                script = EstablecerValorVariable(script, "PDER", "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, "900");

                                if (item.Codigo == "MEIPREMCOR" || item.Codigo == "MEDPREMCOR")
                                {
                                    if (EsEncastreCorredera)
                                        script = EstablecerValorVariable(script, "PDER", "220");
                                }

                                // When not sliding, only the plain code is stored. When sliding,
                                // COR always assigns, and the plain code also assigns through the
                                // else branch once the slot is filled. Whichever of the two comes
                                // later in catalog order therefore wins, unlike the Collection
                                // side branch.
                                if(item.Codigo == "MEIPREM" || item.Codigo == "MEIPREMCOR")
                                {
                                    //Encastre Premium Izquierdo Corredera
                                    numScriptCargado += 1;
                                    if (EsEncastreCorredera && (item.Codigo == "MEIPREMCOR" || this._ScriptImagenEncastreIzquierdoPremium == null))
                                    {
                                        this._ScriptImagenEncastreIzquierdoPremium = script;
                                    }
                                    else if (item.Codigo != "MEIPREMCOR")
                                    {
                                        //Código MEIPREM para Encastre Premium Izquierdo Abatible
                                        this._ScriptImagenEncastreIzquierdoPremium = script;
                                    }
                                }
                                else if(item.Codigo == "MEDPREM" || item.Codigo == "MEDPREMCOR")
                                {
                                    //Encastre Premium Derecho Corredera
                                    numScriptCargado += 1;
                                    if (EsEncastreCorredera && (item.Codigo == "MEDPREMCOR" || this._ScriptImagenEncastreDerechoPremium == null))
                                    {
                                        this._ScriptImagenEncastreDerechoPremium = script;
                                    }
                                    else if (item.Codigo != "MEDPREMCOR")
                                    {
                                        //Código MEDPREM para Encastre Premium Derecho Abatible
                                        this._ScriptImagenEncastreDerechoPremium = script;
                                    }
                                }

                                break;

                            // Premium open blocks have no sliding variant and no
                            // EsEncastreCorredera test, so the last matching block in catalog
                            // order fills each slot.
                            case "MELAIPREM":
                            case "MELADPREM":
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, "400");
                                script = EstablecerValorVariable(script, "PIZQ", "1000");

                                
                                // MELAIPREM fills the open left premium slot with the first set.
                                // It fills _ScriptImagenEncastreCentralLAbiertaImagenPremium with
                                // a script rebuilt from item.Script using the same values as the
                                // Collection open branch.
                                if (item.Codigo == "MELAIPREM")
                                {
                                    //Código MELAIPREM para Encastre Premium Lateral Izquierdo
                                    numScriptCargado += 1;
                                    this._ScriptImagenEncastreIzquierdoLAbiertaPremium = script;

                                    script = item.Script;
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "700");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, 38.ToString());
                                    script = EstablecerValorVariable(script, "PIZQ", "700");
                                    script = EstablecerValorVariable(script, "PAGU2", "300");
                                    script = EstablecerValorVariable(script, "HESQ2", 38.ToString());

                                    this._ScriptImagenEncastreCentralLAbiertaImagenPremium = script;
                                }
                                else if (item.Codigo == "MELADPREM")
                                {
                                    //Código MELADPREM para  Encastre Premium Lateral Derecho
                                    numScriptCargado += 1;
                                    this._ScriptImagenEncastreDerechoLAbiertaPremium = script;

                                    script = item.Script;
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, "700");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, "300");
                                    script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, 38.ToString());
                                    script = EstablecerValorVariable(script, "PIZQ", "700");
                                    script = EstablecerValorVariable(script, "PAGU2", "300");
                                    script = EstablecerValorVariable(script, "HESQ2", 38.ToString());

                                    this._ScriptImagenEncastreCentralLAbiertaPremium = script;
                                }
                                break;

                            default:
                                break;
                        }

                    }

                     
                }
            }
            else
            {
                // Raised before any stored value is read. The first constructor turns it into a
                // message box, and the id constructor lets it propagate.
                throw new AsistElemBajoEscaleraException("El catálogo actual no tiene definida una sección con código "
                    + AsistElemBajoEscalera.Classes.ElementoEncastreHelper.CAPITULO_SCRIPTS + " para los scripts de encatre.");
            }
        }

        /// <summary>
        /// These six methods render nothing. Each returns a fixed resource path through
        /// CargaImagenDeResources, with lAbierta choosing the "Labierta" file name.
        /// </summary>
        public string GeneraImagenEncastreCentral()
        {
            return CargaImagenDeResources(CENTRAL, false);
        }

        public string GeneraImagenEncastreIzquierdo()
        {
            return CargaImagenDeResources(IZQUIERDO, false);
        }

        public string GeneraImagenEncastreDerecho()
        {
            return CargaImagenDeResources(DERECHO, false);
        }

        public string GeneraImagenEncastreCentralLAbierta()
        {
            return CargaImagenDeResources(CENTRAL, true);
        }

        public string GeneraImagenEncastreDerechoLAbierta()
        {
            return CargaImagenDeResources(DERECHO, true);
        }

        public string GeneraImagenEncastreIzquierdoLAbierta()
        {
            return CargaImagenDeResources(IZQUIERDO, true);
        }

        /// <summary>
        /// Genera la imagen de previsualización a partir de un script
        /// </summary>
        public string CargaImagenDeScript(string script, string tipo, int anchura = 0, int profundidad = 0, int altura = 0)
        {
            // The output path comes from the ImagenPreviewEncastreConfig format string, with tipo
            // as the first format argument.
            string rutaImagen = string.Format(Config.ImagenPreviewEncastreConfig, tipo);
            KD.SDK.Scene scene = _Appli.Scene;

            // Each dimension equal to 0 falls back to a default: width 1200, depth 600, height
            // 2500. SetMedidaInt then adapts it to the scene and catalog. Only exactly 0 is
            // replaced; negative values pass through.
            if (anchura == 0)
                anchura = 1200;
            anchura = Utils.Extensions.SetMedidaInt(anchura, scene, _Appli.Catalog);

            if (profundidad == 0)
                profundidad = 600;
            profundidad = Utils.Extensions.SetMedidaInt(profundidad, scene, _Appli.Catalog);

            if (altura == 0)
                altura = 2500;
            altura = Utils.Extensions.SetMedidaInt(altura, scene, _Appli.Catalog);

            // Renders the script from Config.CatalogFile as a 640 by 640 REALISTIC image written
            // to rutaImagen. The same path is then returned to the caller.
            scene.FileExportCatalogImageFromScript(Config.CatalogFile, script, 0, anchura, profundidad, altura, false, KD.SDK.SceneEnum.ViewMode.REALISTIC, rutaImagen, 640, 640, "", false, 75, 1);
            return rutaImagen;
        }

        /// <summary>
        /// Devuelve la ruta de la imagen del encastre guardada en los recursos
        /// </summary>
        public string CargaImagenDeResources(string tipo, bool lAbierta = false)
        {
            // Parts are concatenated without a separator, so PathImagenesResources must end in a
            // path separator. For example, DERECHO with lAbierta gives the path followed by
            // "ImagenDERECHOLabierta.jpg".
            string ruta = Config.PathImagenesResources;
            ruta = ruta + "Imagen" + tipo;
            if (lAbierta)
                ruta += "Labierta";
            return ruta + ".jpg";
        }

        /// <summary>
        /// Coloca las medidas del encastre en el script del mueble y devuelve el id del cajeado hijo (-1 si no existe)
        /// </summary>
        /// <param name="tipoEncastre">1 central, 2 derecho, 3 izquierdo</param>
        public int ColocarMedidasEncastreEnFondo(int tipoEncastre, int LDER, int LENC, int LIZQ, int PENC, string recolocarScript = "", string tipoMueble = "")
        {
            string script = "";
            string scriptCajeado = "";

            // sí el objeto no tenía definido un script personalizado se guarda el original
            if (!ScriptOriginalGuardado())
                GuardarCustomOrig("", "", "", "", "", "", "", "", -1);

            // A non-empty recolocarScript replaces the saved original as the starting point. This
            // lets a caller reapply measurements to its own script instead of the one stored by
            // GuardarCustomOrig.
            if (!string.IsNullOrEmpty(recolocarScript))
                script = recolocarScript;
            else
                script = RecuperaScriptOriginal();

            // An empty tipoMueble means closed furniture, and any other value takes the open
            // branch. A tipoEncastre other than the three AsistScene constants leaves the starting
            // script unchanged and appends no token, though EstablecerScript still runs.
            if (string.IsNullOrEmpty(tipoMueble))
            {
                if (tipoEncastre == AsistScene.ENCASTRE_CENTRAL)
                {
                    script = ColocarMedidasEncastreEnFondoCentralRecuperaScript(script, LDER, LENC, LIZQ, PENC);
                    scriptCajeado = " &CVC_CJ";
                }
                else if (tipoEncastre == AsistScene.ENCASTRE_DERECHO || tipoEncastre == AsistScene.ENCASTRE_IZQUIERDO)
                {
                    if (tipoEncastre == AsistScene.ENCASTRE_DERECHO)
                        scriptCajeado = " &CVD_CJ";
                    if (tipoEncastre == AsistScene.ENCASTRE_IZQUIERDO)
                        scriptCajeado = " &CVI_CJ";
                    // Closed left and right share one builder and differ only in the appended
                    // token. LDER is not passed, because that builder computes PDER from the scene
                    // depth.
                    script = ColocarMedidasEncastreEnFondoDerechoRecuperaScript(script, LENC, LIZQ, PENC);
                }
            }
            else //Mueble Abierto
            {
                if (tipoEncastre == AsistScene.ENCASTRE_CENTRAL)
                {
                    script = ColocarMedidasEncastreEnRinconCentralRecuperaScript(script, LDER, LENC, PENC);
                    scriptCajeado = " &CVC_CJ";
                }
                else if (tipoEncastre == AsistScene.ENCASTRE_DERECHO || tipoEncastre == AsistScene.ENCASTRE_IZQUIERDO)
                {
                    if (tipoEncastre == AsistScene.ENCASTRE_DERECHO)
                        scriptCajeado = " &CVD_CJ";
                    if (tipoEncastre == AsistScene.ENCASTRE_IZQUIERDO)
                    {
                        // For open left, LDER and LIZQ are swapped before the shared right-side
                        // builder, so its LDER == 0 test looks at the caller's LIZQ. For example,
                        // LDER 0 and LIZQ 400 reach the builder as LDER 400 and LIZQ 0, which
                        // takes the else branch.
                        int aux = LDER;
                        LDER = LIZQ;
                        LIZQ = aux;
                        scriptCajeado = " &CVI_CJ";
                    }
                    script = ColocarMedidasEncastreEnRinconDerechoRecuperaScript(script, LDER, LENC, LIZQ, PENC);
                }
            }

            // The filled script and the space-prefixed token are set together in one
            // EstablecerScript call. The child scan below therefore runs against the children that
            // call produced.
            EstablecerScript(script + scriptCajeado);

            int numHijos = CurrentScene.ObjectGetChildrenNb(CurrentObject, true);
            int idCajeado = -1;
            // Every child is examined, and the last one whose NAME info contains TradCajeado is
            // kept. -1 is returned when none matches.
            for (int i = 0; i < numHijos; i++)
            {
                int idHijo = CurrentScene.ObjectGetChildId(CurrentObject, i, false);
                if (CurrentScene.ObjectGetInfo(idHijo, KD.SDK.SceneEnum.ObjectInfo.NAME).Contains(TranslatePlugin.TradCajeado))
                    idCajeado = idHijo;
            }
            return idCajeado;
        }

        public string ColocarMedidasEncastreEnFondoCentralRecuperaScript(string script, int LDER, int LENC, int LIZQ, int PENC)
        {
            // Writes the four values under their variable names. For example, LDER 300, LENC 600,
            // LIZQ 300 and PENC 400 set LDER 300, LAGU 600, LIZQ 300 and PAGU 400.
            script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, LDER.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, LENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, PENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, LIZQ.ToString());
            return script;
        }

        public string ColocarMedidasEncastreEnFondoDerechoRecuperaScript(string script, int LENC, int LIZQ, int PENC)
        {
            int profundidad;
            // ProfundidadMuebleEnEscena is parsed with TryParse, so a non-numeric value leaves
            // profundidad at 0 and PDER comes out negative. For example, depth 600 and PENC 350
            // give PDER 600 − 350 − 80 = 170 when sliding, and 250 otherwise.
            int.TryParse(ProfundidadMuebleEnEscena, out profundidad);
            script = EstablecerValorVariable(script, "PDER", (profundidad - PENC - MedidaCascoCorredera()).ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, LENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, PENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, LIZQ.ToString());
            return script;
        }

        public string ColocarMedidasEncastreEnRinconCentralRecuperaScript(string script, int LDER, int LENC, int PENC)
        {
            // DIMY and DIMZ are read as strings. DIMY is parsed for PIZQ, while the DIMZ text goes
            // into HESQ verbatim. For example, DIMY "600" and PENC 250 give PIZQ 350 and PAGU2
            // 250. LIZQ and HESQ2 are fixed at 38, and LDER and LAGU take the arguments.
            string profundidadObjeto = CurrentScene.ObjectGetInfo(CurrentObject, KD.SDK.SceneEnum.ObjectInfo.DIMY);
            string alturaObjeto = CurrentScene.ObjectGetInfo(CurrentObject, KD.SDK.SceneEnum.ObjectInfo.DIMZ);
            int profundidad;
            int.TryParse(profundidadObjeto, out profundidad);
            script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, LDER.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, LENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, PENC.ToString());
            script = EstablecerValorVariable(script, "PAGU2", PENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, 38.ToString());
            script = EstablecerValorVariable(script, "HESQ2", 38.ToString());
            script = EstablecerValorVariable(script, "HESQ", alturaObjeto);
            script = EstablecerValorVariable(script, "PIZQ", (profundidad - PENC).ToString());
            return script;
        }

        public string ColocarMedidasEncastreEnRinconDerechoRecuperaScript(string script, int LDER, int LENC, int LIZQ, int PENC)
        {
            string profundidadObjeto = CurrentScene.ObjectGetInfo(CurrentObject, KD.SDK.SceneEnum.ObjectInfo.DIMY);
            string alturaObjeto = CurrentScene.ObjectGetInfo(CurrentObject, KD.SDK.SceneEnum.ObjectInfo.DIMZ);
            script = EstablecerValorVariable(script, CUSTOM_INFO_LDER, LDER.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LAGU, LENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_PAGU, PENC.ToString());
            script = EstablecerValorVariable(script, CUSTOM_INFO_LIZQ, LIZQ.ToString());
            // PIZQ takes the DIMY text unparsed, so whatever the scene reports is written as is.
            script = EstablecerValorVariable(script, "PIZQ", profundidadObjeto);
            // With LDER 0, HESQ becomes "0", PCOS takes PENC, and LCOS is 600 minus PENC; for
            // example, PENC 250 gives LCOS 350. Otherwise only HESQ and HESQ2 are set, both to the
            // DIMZ text.
            if (LDER == 0)
            {
                script = EstablecerValorVariable(script, "HESQ", LDER.ToString());
                script = EstablecerValorVariable(script, "LCOS", (600 - PENC).ToString());
                script = EstablecerValorVariable(script, "PCOS", PENC.ToString());
                script = EstablecerValorVariable(script, "HESQ2", alturaObjeto);
            }
            else
            {
                script = EstablecerValorVariable(script, "HESQ", alturaObjeto);
                script = EstablecerValorVariable(script, "HESQ2", alturaObjeto);
            }
            return script;
        }

        /// <summary>
        /// Guarda las medidas del encastre en la información personalizada del objeto
        /// </summary>
        /// <returns>Devuelve si se han guardado todos los valores</returns>
        public bool GuardarCustomOrigEncastre(string tipoEnc, string lder, string lizq, string lagu, string pagu, string blockCodeEncastre)
        {
            bool guardado = false;
            bool resultado = true;
            KD.SDK.Scene scene = CurrentScene;
            int idObjeto = CurrentObject;
            // When CurrentObject is -2, the id the first constructor hands to the base class, the
            // scene's ID info is parsed instead. A failed parse leaves idObjeto at 0.
            if (idObjeto == -2)
                int.TryParse(scene.ObjectGetInfo(idObjeto, KD.SDK.SceneEnum.ObjectInfo.ID), out idObjeto);

            guardado = scene.ObjectSetCustomInfo(idObjeto, lder, CUSTOM_INFO_LDER);
            // The first failed write sets resultado to false, and it stays false. The remaining
            // writes and field updates still run, so the fields can hold values that the object
            // did not store.
            resultado = !guardado ? guardado : resultado;
            _VARLDer = lder;
            guardado = scene.ObjectSetCustomInfo(idObjeto, lizq, CUSTOM_INFO_LIZQ);
            resultado = !guardado ? guardado : resultado;
            _VARLIzq = lizq;
            guardado = scene.ObjectSetCustomInfo(idObjeto, lagu, CUSTOM_INFO_LAGU);
            resultado = !guardado ? guardado : resultado;
            _VARLAgu = lagu;
            guardado = scene.ObjectSetCustomInfo(idObjeto, pagu, CUSTOM_INFO_PAGU);
            resultado = !guardado ? guardado : resultado;
            _VARPagu = pagu;
            guardado = scene.ObjectSetCustomInfo(idObjeto, blockCodeEncastre, CUSTOM_INFO_BLOCK_CODE_ENCASTRE);
            resultado = !guardado ? guardado : resultado;
            _BlockCodeEncastre = blockCodeEncastre;
            return resultado;
        }

        /// <summary>
        /// Recupera las medidas del encastre guardadas en la información personalizada del objeto
        /// </summary>
        public bool RecuperaValoresEncastre()
        {
            bool resultado = false;
            KD.SDK.Scene scene = CurrentScene;
            int idObjeto = CurrentObject;
            // The base BlockCode takes priority. The stored "BlockCodeEncastre" custom info is
            // used only when BlockCode is null or empty, on the last line.
            _BlockCodeEncastre = BlockCode;
            if (idObjeto == -2)
                int.TryParse(scene.ObjectGetInfo(idObjeto, KD.SDK.SceneEnum.ObjectInfo.ID), out idObjeto);

            // The four measurements are read unconditionally, with the same -2 id resolution as
            // GuardarCustomOrigEncastre. Whatever the scene returns for a missing key ends up in
            // the fields.
            _VARLDer = scene.ObjectGetCustomInfo(idObjeto, CUSTOM_INFO_LDER);
            _VARLIzq = scene.ObjectGetCustomInfo(idObjeto, CUSTOM_INFO_LIZQ);
            _VARLAgu = scene.ObjectGetCustomInfo(idObjeto, CUSTOM_INFO_LAGU);
            _VARPagu = scene.ObjectGetCustomInfo(idObjeto, CUSTOM_INFO_PAGU);
            _BlockCodeEncastre = string.IsNullOrEmpty(_BlockCodeEncastre) ? scene.ObjectGetCustomInfo(idObjeto, CUSTOM_INFO_BLOCK_CODE_ENCASTRE) : _BlockCodeEncastre;
            return resultado;
        }

        /// <summary>
        /// Función que devuelve el script de la imagen del encastre
        /// </summary>
        /// <param name="tipoEncastre">Elegido por el usuario (1 Central, 2 Lateral Derecho o 3 Lateral Izquierdo)</param>
        /// <param name="tipoMueble">Si es tipo Mueble Abierto o Mueble Cerrado</param>
        /// <param name="gama">en caso de ser mueble cerrado es collection o premium</param>
        /// <returns>Devuelve el script de la imagen del encastre</returns>
        public string ScriptImagenEncastre(int tipoEncastre, string tipoMueble = "", string gama = "")
        {
            string ScriptImagenEncastre = "";

            // Only the exact empty string selects the closed slots. Null or any other text takes
            // the open branch. CheckFamiliaEncastre then picks Collection or premium, and
            // tipoEncastre picks the slot. An unknown tipoEncastre returns "", and a slot that was
            // never filled returns null.
            if (tipoMueble == "")
            {
                if (CheckFamiliaEncastre(gama))
                {
                    switch (tipoEncastre)
                    {
                        case AsistScene.ENCASTRE_CENTRAL:
                            ScriptImagenEncastre = this._ScriptImagenEncastreCentral;
                            break;
                        case AsistScene.ENCASTRE_IZQUIERDO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreIzquierdo;
                            break;
                        case AsistScene.ENCASTRE_DERECHO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreDerecho;
                            break;
                        default:
                            break;
                    }
                }
                else//Premium
                {
                    switch (tipoEncastre)
                    {
                        case AsistScene.ENCASTRE_CENTRAL:
                            ScriptImagenEncastre = this._ScriptImagenEncastreCentralPremium;
                            break;
                        case AsistScene.ENCASTRE_IZQUIERDO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreIzquierdoPremium;
                            break;
                        case AsistScene.ENCASTRE_DERECHO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreDerechoPremium;
                            break;
                        default:
                            break;
                    }
                }
            }
            else //Mueble Abierto
            {
                if (CheckFamiliaEncastre(gama))
                {
                    switch (tipoEncastre)
                    {
                        case AsistScene.ENCASTRE_CENTRAL:
                            ScriptImagenEncastre = this._ScriptImagenEncastreCentralLAbierta;
                            break;
                        case AsistScene.ENCASTRE_IZQUIERDO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreIzquierdoLAbierta;
                            break;
                        case AsistScene.ENCASTRE_DERECHO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreDerechoLAbierta;
                            break;
                        default:
                            break;
                    }
                }
                else //PREMIUM
                {
                    switch (tipoEncastre)
                    {
                        case AsistScene.ENCASTRE_CENTRAL:
                            ScriptImagenEncastre = this._ScriptImagenEncastreCentralLAbiertaPremium;
                            break;
                        case AsistScene.ENCASTRE_IZQUIERDO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreIzquierdoLAbiertaPremium;
                            break;
                        case AsistScene.ENCASTRE_DERECHO:
                            ScriptImagenEncastre = this._ScriptImagenEncastreDerechoLAbiertaPremium;
                            break;
                        default:
                            break;
                    }
                }
            }

            return ScriptImagenEncastre;
        }

        /// <summary>
        /// Comprueba que la familia del mueble sea collection
        /// </summary>
        /// <param name="gama"></param>
        /// <returns></returns>
        public static bool CheckFamiliaEncastre(string gama)
        {
            // Null or empty gama counts as Collection, as does any gama containing "COLLECTION"
            // case-sensitively or equal to "--CASCO". For example, "PREMIUM" and "collection" both
            // return false.
            return string.IsNullOrEmpty(gama) || gama.Contains(GAMA_COLLECTION) || gama == "--CASCO";
        }

        public int MedidaCascoCorredera()
        {
            // The result is 80 for sliding block codes and 0 otherwise.
            // ColocarMedidasEncastreEnFondoDerechoRecuperaScript subtracts it from the depth when
            // computing PDER.
            int medida = 0;
            if (EsEncastreCorredera)
                medida = 80;
            return medida;
        }
    }


    /// <summary>
    /// Componente auxiliar para el cálculo coordenadas en 2D
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Cálculo de ángulo de colocación de dos puertas en un rincón, a partir de sus dos costados
        /// Usado para las puertas izquierda/derecha de la zona 300cm.
        /// </summary>
        public static double AnguloColocacionPuertas(int costado1, int costado2)
        {
            // costado1 is the side opposite the returned angle, which is asin(costado1 /
            // hypotenuse) in degrees. For example, 300 and 400 give hypotenuse 500 and about
            // 36.87°, while swapping them gives about 53.13°.
            return AnguloColocacionPuertasHip(costado1, Hipotenusa(costado1, costado2));
        }

        /// <summary>
        /// Cálculo de la hipotenusa de un triángulo rectángulo en función de sus dos catetos
        /// NOTA: no es estrictamente necesario pasar el primero como primer parámetro, el cálculo
        /// se hace igual con los costados cambiados
        /// </summary>
        public static double Hipotenusa(int costado1, int costado2)
        {
            // Squares and their sum are computed in int before conversion to double, so the sum
            // must fit in int. Equal sides must each stay below 32768. The signs of the sides do
            // not affect the result.
            return Math.Sqrt((costado1 * costado1) + (costado2 * costado2));
        }

        /// <summary>
        /// Cálculo de ángulo de colocación de las puertas en un rincón, a partir del costado pequeño
        /// y la hipotenusa
        /// </summary>
        private static double AnguloColocacionPuertasHip(int costado, double hipotenusa)
        {
            // Dividing the int by the double hipotenusa gives double division. Both sides zero
            // give 0/0, which is NaN, and a costado larger than hipotenusa gives a ratio above 1,
            // for which Asin returns NaN.
            return (180 / Math.PI) * Math.Asin(costado / hipotenusa);
        }


        /// <summary>
        /// Para saber el angulo con el que debe entrar en un rincon una puerta premium
        /// </summary>
        /// <param name="costado"></param>
        /// <param name="hipotenusa"></param>
        /// <returns></returns>
        public static double AnguloColocacionPuerta(int costado, double hipotenusa)
        {
            // Same formula as AnguloColocacionPuertasHip, but public for callers that already have
            // the hypotenuse. For example, costado 300 and hipotenusa 600 give 30°.
            return (180 / Math.PI) * Math.Asin(costado / hipotenusa);
        }
    }
}
