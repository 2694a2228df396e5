/*
 * Wraps one scene object, given by id or by -2 when none is passed, and drives an assistant that
 * places door articles on it and rewrites its script variables for three kinds of tirada or for
 * encastre shelves. The constructor reads the object's script to tell which kind it is, resolves a
 * negative id to its parent, loads the object's catalog with several password fallbacks, and
 * caches the reference, section name and detected type in fields. Measurements live in an
 * ElementoBajoEscaleraHelper that RecuperarMedidasObjetoActual creates. The GuardarDatos methods
 * create it when it is missing, but ColocarPuertas, ColocarPuerta and the Permitido checks read it
 * directly, so it must exist first. Each placed door gets its own AsistScene, is linked to the
 * host through the PadreCustom custom info, and receives the host's side heights or depths;
 * BorrarPuertas and DetectarPuertaColocada later find doors through that link.
 */
using System;
using System.Linq;
using KD.SDK;
using System.IO;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;
using static AsistElemBajoEscalera.Utils.Extensions;
using QuaneRix.Utilities;

namespace AsistElemBajoEscalera.Classes
{
    public class AsistScene
    {
        /// <summary>
        /// Values for the fijarAltura argument of the vertical methods. GuardarDatosTiradaVertical
        /// only tests fijarAltura &gt; 0, so FIJAR_ALTURA_DER (0) behaves like the -1 default
        /// there.
        /// </summary>
        public const int FIJAR_ALTURA_DER = 0;
        public const int FIJAR_ALTURA_IZQ = 1;
        /// <summary>
        /// Script variable names for the two vertical drops. Finding either one in the object's
        /// script makes DetectarTipoTirada return TIRADA_VERTICAL, and GuardarDatosTiradaVertical
        /// splits the script on them to replace the assigned value.
        /// </summary>
        const string CAIDA_DERECHA = "Caida Derecha";
        const string CAIDA_IZQUIERDA = "Caida Izquierda";
        /// <summary>
        /// The same names followed by the quote and equals sign that close a variable name in the
        /// script, so they match the start of an assignment rather than any mention of the name.
        /// </summary>
        public const string CAIDA_DERECHA_VAR = "Caida Derecha\"=";
        public const string CAIDA_IZQUIERDA_VAR = "Caida Izquierda\"=";
        public const string COLOCACION_PUERTA = "Colocacion puerta\"=";
        /// <summary>
        /// Its presence in the script marks a horizontal tirada. GuardarDatosTiradaHorizontal
        /// writes the furniture height minus the rear height into it.
        /// </summary>
        const string ALTURA_TRASERA = "Caida Trasera";
        const string ALTURA_TRASERA_VAR = ALTURA_TRASERA + "\"=0";
        /// <summary>
        /// Depth variables of a posterior tirada. DetectarTipoTirada checks them only after the
        /// vertical and horizontal names have not been found.
        /// </summary>
        const string FONDO_IZQUIERDO = "Fondo Izquierdo";
        const string FONDO_DERECHO = "Fondo Derecho";
        const string FONDO_IZQUIERDO_VAR = FONDO_IZQUIERDO + "\"=0";
        const string FONDO_DERECHO_VAR = FONDO_DERECHO + "\"=0";
        /// <summary>
        /// Replacements for the two depth variables when tipoChaflan is
        /// TIRADA_POSTERIOR_POS_CHAFLAN_PRT. The names are crossed: the left constant holds the
        /// variable ending in Derecho and the right one holds the variable ending in Izquierdo, so
        /// in that mode the left value lands in the Derecho variable.
        /// </summary>
        const string FONDO_IZQUIERDO_CHAFPUERTA = "Chaflan Puerta Derecho";
        const string FONDO_DERECHO_CHAFPUERTA = "Chaflan Puerta Izquierdo";
        const string FONDO_IZQUIERDO_VAR_CHAFPUERTA = FONDO_IZQUIERDO_CHAFPUERTA + "\"=0";
        const string FONDO_DERECHO_VAR_CHAFPUERTA = FONDO_DERECHO_CHAFPUERTA + "\"=0";


        /// <summary>
        /// Custom info keys stored on the scene object. The first four hold the assistant's last
        /// choices for GuardarAsistenteCustom and RecuperarAsistenteCustom; CUSTOM_INFO_PUERTASEL
        /// uses the key text Acabado3Custom.
        /// </summary>
        public const string CUSTOM_INFO_APERTURA = "AperturaCustom";
        public const string CUSTOM_INFO_ACABADO1 = "Acabado1Custom";
        public const string CUSTOM_INFO_ACABADO2 = "Acabado2Custom";
        public const string CUSTOM_INFO_PUERTASEL = "Acabado3Custom";
        /// <summary>
        /// Holds the host object's id on each placed door or tirada object. BorrarPuertas and
        /// DetectarPuertaColocada compare it as text with the host id.
        /// </summary>
        public const string CUSTOM_INFO_PADRE = "PadreCustom";

        /// <summary>
        /// Door opening codes. APERTURA_2P means a pair of doors. ColocarPuerta compares openings
        /// as strings, which is why APERTURA_2PSTR exists for its default argument.
        /// </summary>
        public const int APERTURA_IZQ = 1;
        public const int APERTURA_DER = 2;
        public const int APERTURA_2P = 0;
        public const string APERTURA_2PSTR = "0";

        /// <summary>
        /// Door roles inside ColocarPuerta. PUERTA1 sits at the host origin, PUERTA2 is shifted by
        /// half the host width along its orientation, and UNA_PUERTA is set first when the door
        /// handing equals the furniture opening.
        /// </summary>
        const int PUERTA1 = 1;
        const int PUERTA2 = 2;
        const int UNA_PUERTA = 3;

        /// <summary>
        /// Kinds of tirada as returned by DetectarTipoTirada. 0, the field default, and -1 match
        /// none of them and make AplicarCambiosSegunTirada do nothing.
        /// </summary>
        public const int TIRADA_VERTICAL = 1;
        public const int TIRADA_HORIZONTAL = 2;
        public const int TIRADA_POSTERIOR = 3;

        /// <summary>
        /// Chamfer position codes for the posterior tirada. Only TIRADA_POSTERIOR_POS_CHAFLAN_PRT
        /// is compared in this class; it switches the door width to the slanted front and the depth
        /// variables to the chamfer pair.
        /// </summary>
        public const int TIRADA_POSTERIOR_POS_CHAFLAN_POST = 1001;
        public const int TIRADA_POSTERIOR_POS_CHAFLAN_PRT = 1002;
        public const int TIRADA_POSTERIOR_POS_CHAFLAN_POST_DER = 10011;
        public const int TIRADA_POSTERIOR_POS_CHAFLAN_POST_IZQ = 10012;


        /// <summary>
        /// Block group codes of encastre shells. EncastreInterior and EncastreLAbierta match
        /// HelperEncastre.BlockCodeEncastre against the four codes of each family, and
        /// DetectarElementoConEncastre matches the scene object's group code against them.
        /// </summary>
        const string BLOCK_CODE_ENCASTRE_INTERIOR = "INTENC";
        const string BLOCK_CODE_ENCASTRE_INTERIOR_CORREDERA = "INTENCCO";
        const string BLOCK_CODE_ENCASTRE_LABIERTA = "LABENC";
        const string BLOCK_CODE_ENCASTRE_LABIERTA_CORREDERA = "LABENCCO";
        const string BLOCK_CODE_ENCASTRE_INTERIOR_PREMIUM = "INTENCPR";
        const string BLOCK_CODE_ENCASTRE_INTERIOR_PREMIUM_CORREDERA = "INTENCCOP";
        const string BLOCK_CODE_ENCASTRE_LABIERTA_PREMIUM = "LABENCPR";
        const string BLOCK_CODE_ENCASTRE_LABIERTA_PREMIUM_CORREDERA = "LABENCCOPR";

        /// <summary>
        /// Script text prefixes. Any of them in the object's script makes
        /// DetectarElementoConEncastre report an encastre element even when the group code matches
        /// none of the block codes.
        /// </summary>
        public const string LDER = "@VAR(\"LDER\"=";
        public const string LAGU = "@VAR(\"LAGU\"=";
        public const string PAGU = "@VAR(\"PAGU\"=";

        /// <summary>
        /// Shelf references searched in the script. The first three decide
        /// DetectarTipoEncastreEnFondo; the ERCF and ERCA ones decide DetectarTipoEncastreEnRincon.
        /// </summary>
        public const string BALDA_EC = "BALDA-EC";
        public const string BALDA_EI = "BALDA-EI";
        public const string BALDA_ED = "BALDA-ED";
        public const string BALDA_ERI = "BALDA-ERCF";
        public const string BAL_ERI = "BAL-ERCF";
        public const string BALDA_ERD = "BALDA-ERCA";
        public const string BAL_ERD = "BAL-ERCA";
        public const string BALPR_ERI = "BALPR-ERCF";
        public const string BALPR_ERD = "BALPR-ERCA";
        /// <summary>
        /// Encastre side codes returned by the two detection methods, which return -1 when nothing
        /// matches.
        /// </summary>
        public const int ENCASTRE_CENTRAL = 1;
        public const int ENCASTRE_DERECHO = 2;
        public const int ENCASTRE_IZQUIERDO = 3;
        #region Fields

        KD.SDK.Appli _Appli;
        KD.SDK.Scene _Scene;
        KD.SDK.Catalog _Catalog;
        /// <summary>
        /// Chamfer code set by ColocarPuertas and PermitidoColocarUnaPuerta and read back by
        /// ColocarPuerta, so it carries the caller's choice into the placement of each door.
        /// </summary>
        int _TipoChaflan;
        /// <summary>
        /// Id of the wrapped object. It starts as the constructor argument, and IncializaCatalogo
        /// replaces a negative value with the parent id. A value of -2 also tells HelperEncastre
        /// which helper constructor to use.
        /// </summary>
        protected int _CurrentObjScene;
        /// <summary>
        /// Stays null until RecuperarMedidasObjetoActual runs; every method that reads measurements
        /// depends on it.
        /// </summary>
        ElementoBajoEscaleraHelper _HelperBajoEscalera;
        ElementoEncastreHelper _HelperEncastre;
        string _CatalogoAele;
        string _Referencia;
        string _BlockReferencia;
        string _SectionName;
        string _SectionCode;
        /// <summary>
        /// Result of the last scan for a door linked to this object, written by IncializaCatalogo
        /// and DetectarPuertasColocadas.
        /// </summary>
        bool _PuertasColocadas;
        /// <summary>
        /// Both remain 0 unless IncializaCatalogo passes the catalog check, because only that path
        /// assigns them.
        /// </summary>
        int _TipoTirada;
        int _TipoEncastre;

        #endregion
        #region Constructors
        /// <summary>
        /// Uses -2 as the object id, so every scene call made during initialisation receives -2
        /// until IncializaCatalogo resolves it through the parent id.
        /// </summary>
        public AsistScene(Appli appli)
        {
            _PuertasColocadas = false;
            Inicializa(appli, -2);
        }
        public AsistScene(Appli appli, int idObject)
        {
            _PuertasColocadas = false;
            Inicializa(appli, idObject);
        }
        #endregion
        #region Properties
        public KD.SDK.Appli Appli
        {
            get
            {
                return this._Appli;
            }
        }
        /// <summary>
        /// Image path shared by CargarImagen, CargarImagenConPuertas and CargarImagenSeleccionada;
        /// each export overwrites the same file.
        /// </summary>
        public string ArchivoImagen
        {
            get { return AsistElemBajoEscalera.Utils.Config.ImagenPreviewSaveConfig; }
        }
        /// <summary>
        /// Case-insensitive test for AELE in the catalog name, or a match in the compatibility
        /// configuration. _CatalogoAele is empty right after Inicializa starts, so only the
        /// configuration check can pass before IncializaCatalogo reads the name.
        /// </summary>
        public bool EsCatalogoAele
        {
            get
            {
                return _CatalogoAele.ToUpper().Contains("AELE") || CheckConfigCompatibility.CheckConfigCatalog(_CatalogoAele);
            }
        }
        /// <summary>
        /// Matches exact upper-case fragments of the reference. _Referencia is only filled when the
        /// catalog check passes, so for other objects it is empty and only the configuration check
        /// can make this true.
        /// </summary>
        public bool EsCasco
        {
            get
            {
                return _Referencia.Contains("VESTIDOR INTERIOR") || _Referencia.Contains("VESTIDOR L-ABIERTA") || CheckConfigCompatibility.CheckConfigCascos(_Referencia);
            }
        }
        public bool EsEstante
        {
            get
            {
                return _Referencia.Contains("BALDA RECTA");
            }
        }
        public bool EsRemate
        {
            get
            {
                return _Referencia.Contains("_REMATE-ABA.T.V") || CheckConfigCompatibility.CheckConfigRemates(_Referencia);
            }
        }
        /// <summary>
        /// With no section name yet, it falls back to EsEstante. Otherwise any of the listed
        /// section fragments, a plain shelf, or a configured section or remate reference qualifies.
        /// An empty section, as left by a failed User script lookup, goes to the first branch.
        /// </summary>
        public bool EsElementoAsistente
        {
            get
            {
                bool valido = false;
                if (_SectionName != null)
                {
                    valido = _SectionName.Contains(">INTERIORES") 
                        || _SectionName.Contains(">EQUIPAMIENTOS")
                        || _SectionName.Contains(">VESTIDORES-PUERTAS ABATIBLES") || _SectionName.Contains(">VESTIDORES-PUERTAS CORREDERA")
                        || _SectionName.Contains(">>>>>FRENTES ABATIBLES")
                        || _SectionName.Contains(">>REMATES Y COSTADOS VISTOS")
                        || EsEstante || CheckConfigCompatibility.CheckConfigElemAsistente(_SectionName) || CheckConfigCompatibility.CheckConfigRemates(_Referencia);
                }
                else
                {
                    valido = EsEstante;
                }
                return valido;
            }
        }
        /// <summary>
        /// Reads _SectionName without a null branch, so IncializaCatalogo must have set it first.
        /// The &gt;INTERIORES section counts as sliding too.
        /// </summary>
        public bool EsElementoPuertasCorrederas
        {
            get
            {
                return _SectionName.Contains(" CORREDERA") || _SectionName.Contains(">INTERIORES");
            }
        }
        /// <summary>
        /// Tests the group name read into _BlockReferencia, which IncializaCatalogo sets only for
        /// objects whose catalog passes the check.
        /// </summary>
        public bool EsCascoPuertasCorrederas
        {
            get
            {
                return _BlockReferencia.Contains("CORREDERA") || _BlockReferencia.Contains("CORR.");
            }
        }

        /// <summary>
        /// Re-scans every scene object on each read and overwrites the cached flag. Objects that
        /// are not shells report false without scanning.
        /// </summary>
        public bool DetectarPuertasColocadas
        {
            get
            {
                if (EsCasco)
                {
                    for (int i = 0; i < _Scene.SceneGetObjectsNb(); i++)
                    {
                        _PuertasColocadas = DetectarPuertaColocada(i);
                        if (_PuertasColocadas)
                            break;
                    }
                }
                else
                    _PuertasColocadas = false;
                return _PuertasColocadas;
            }
        }

        /// <summary>
        /// Settable so ColocarPuerta can copy the host's tirada onto the AsistScene built for a new
        /// door.
        /// </summary>
        public int TipoTirada
        {
            get { return _TipoTirada; }
            set { _TipoTirada = value; }
        }
        public int TipoEncastre
        {
            get { return _TipoEncastre; }
            set { _TipoEncastre = value; }
        }
        /// <summary>
        /// The first operand goes through the HelperEncastre property, which creates the helper if
        /// needed, so the later direct field reads are not null. Script detection returns -1 when
        /// no shelf name is found, hence the &gt; 0 test.
        /// </summary>
        public bool EncastreInterior
        {
            get
            {
                return HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_INTERIOR || 
                       _HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_INTERIOR_PREMIUM ||
                       _HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_INTERIOR_CORREDERA || 
                       _HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_INTERIOR_PREMIUM_CORREDERA ||
                       DetectarTipoEncastreEnFondo() > 0;
            }
        }
        /// <summary>
        /// Same pattern as EncastreInterior, for the L-abierta block codes and the corner shelf
        /// detection.
        /// </summary>
        public bool EncastreLAbierta
        {
            get
            {
                return HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_LABIERTA ||
                       _HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_LABIERTA_PREMIUM ||
                       _HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_LABIERTA_CORREDERA || 
                       _HelperEncastre.BlockCodeEncastre == BLOCK_CODE_ENCASTRE_LABIERTA_PREMIUM_CORREDERA || 
                       DetectarTipoEncastreEnRincon() > 0;
            }
        }
        /// <summary>
        /// Reading through HelperEncastre creates the helper on first use, so the null checks here
        /// do not prevent that creation.
        /// </summary>
        public string BlockCodeEncastre
        {
            get { return HelperEncastre != null ? HelperEncastre.BlockCodeEncastre : ""; }
            set { if (HelperEncastre != null) HelperEncastre.BlockCodeEncastre = value; }
        }

        public ElementoBajoEscaleraHelper HelperBajoEscalera
        {
            get { return _HelperBajoEscalera; }
        }

        /// <summary>
        /// Created on first use for the current id. If that id is still -2, the helper constructor
        /// without an id is used. Once created, the helper is kept even if _CurrentObjScene changes
        /// later.
        /// </summary>
        public ElementoEncastreHelper HelperEncastre
        {
            get 
            {
                if (_HelperEncastre == null)
                {
                    if (_CurrentObjScene != -2)
                    {
                        _HelperEncastre = new ElementoEncastreHelper(Appli, _CurrentObjScene);
                    }
                    else
                    {
                        _HelperEncastre = new ElementoEncastreHelper(Appli);
                    }
                }
                return _HelperEncastre; 
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Resets the catalog name and reference, then decides from the script alone whether the
        /// object is a tirada or encastre element. Only those objects get their catalog loaded; the
        /// load result is not used afterwards.
        /// </summary>
        private void Inicializa(KD.SDK.Appli appli, int idObject)
        {
            bool isLoaded = false;
            _CatalogoAele = string.Empty;
            _Appli = appli;
            _Scene = _Appli.Scene;
            _Catalog = _Appli.Catalog;
            _CurrentObjScene = idObject;
            _Referencia = string.Empty;
            // Both detections run on the unresolved id, so with the -2 constructor they read the
            // script of object -2.
            var elementoBajoEscalera = DetectarElementoBajoEscalera();
            var elementoConEncastre = DetectarElementoConEncastre();
            if (elementoBajoEscalera || elementoConEncastre)
            {
                isLoaded = IncializaCatalogo(idObject, isLoaded, elementoBajoEscalera, elementoConEncastre);
            }
        }

        /// <summary>
        /// Resolves the object id, checks the catalog, loads it if needed, and fills the reference,
        /// section and detected type. Returns true only when a FileLoad in this call succeeded. If
        /// the catalog is already loaded and matches, or the object's catalog fails the check, the
        /// isLoaded argument comes back unchanged.
        /// </summary>
        private bool IncializaCatalogo(int idObject, bool isLoaded, bool elementoBajoEscalera, bool elementoConEncastre)
        {
            // A negative id is replaced by the id stored in OI_CHILD_OF_ID; if that text does not
            // parse, the id becomes 0.
            if (_CurrentObjScene < 0)
            {
                int vInt;
                int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, KD.SDK.SceneEnum.ObjectInfo.OI_CHILD_OF_ID), out vInt);
                _CurrentObjScene = vInt;
            }
            _CatalogoAele = _Scene.ObjectGetInfo(_CurrentObjScene, KD.SDK.SceneEnum.ObjectInfo.OI_CATALOG_NAME);
            // Everything below runs only for objects whose catalog passes EsCatalogoAele; other
            // objects keep an empty reference and no section name.
            if (EsCatalogoAele)
            {
                var uri = _Scene.ObjectGetInfo(_CurrentObjScene, KD.SDK.SceneEnum.ObjectInfo.OI_CATALOG_PATH);
                _Referencia = _Scene.ObjectGetInfo(_CurrentObjScene, KD.SDK.SceneEnum.ObjectInfo.OI_REF);
                _BlockReferencia = _Scene.ObjectGetInfo(_CurrentObjScene, KD.SDK.SceneEnum.ObjectInfo.OI_GROUP_NAME);
                bool cambiarCatalogo = false;
                // Config.CatalogFile is set to this object's catalog path at the end of this
                // method, so a later call compares the loaded catalog against it to decide whether
                // to reload.
                if (Plugin.CatalogIsLoaded(_Catalog) && _Catalog.GetInfo(KD.SDK.CatalogEnum.InfoId.INFO_CATALOG_NAME) != Config.CatalogFile)
                {
                    cambiarCatalogo = true;
                }
                if (!Plugin.CatalogIsLoaded(_Catalog) || cambiarCatalogo)
                {
                    // Password order: the stored Config.CatalogPass, an empty password, each
                    // built-in password, then each saved password. A built-in password that works
                    // is stored and added to the saved list; a saved password that works is only
                    // stored as the current one.
                    isLoaded = _Catalog.FileLoad(uri, Config.CatalogPass);
                    if (!isLoaded)
                    {
                        isLoaded = _Catalog.FileLoad(uri, "");
                        if (!isLoaded)
                        {
                            foreach (var item in Config.PasswordsConst)
                            {
                                isLoaded = _Catalog.FileLoad(uri, item);
                                if (isLoaded)
                                {
                                    Config.CatalogPass = item;
                                    Config.AddCatalogPassword(item);
                                    break;
                                }
                            }
                            if (!isLoaded)
                            {
                                // A null saved list leaves the load failed and skips the second
                                // round.
                                var pass = Config.CatalogPasswords;
                                if (pass != null)
                                {
                                    foreach (var item in pass)
                                    {
                                        isLoaded = _Catalog.FileLoad(uri, item);
                                        if (isLoaded)
                                        {
                                            Config.CatalogPass = item;
                                            break;
                                        }
                                        else
                                        {
                                            // When a saved password fails on the path as given,
                                            // the same password is tried again with the path
                                            // placed under the application resources folder before
                                            // moving to the next password.
                                            isLoaded = _Catalog.FileLoad(Appli.AppliGetInfo(AppliEnum.Info.INFO_RESOURCES) + "\\" + uri, item);
                                            if (isLoaded)
                                            {
                                                Config.CatalogPass = item;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // These two reads use the idObject argument, not the resolved _CurrentObjScene, so
                // with the -2 constructor they query -2 directly.
                _SectionName = _Scene.ObjectGetInfo(idObject, SceneEnum.ObjectInfo.OI_SECTION_NAME);
                _SectionCode = _Scene.ObjectGetInfo(idObject, SceneEnum.ObjectInfo.OI_SECTION_CODE);

                // A User script section hides the real one, so the section is looked up in the
                // catalog by reference. The text after the last underscore is dropped, for example
                // ABC_12 becomes ABC. If that gives nothing or another User script, the suffixes
                // PR, P, MI, M, RE and 0 are tried in turn, stopping at the first non-empty
                // section. If all fail, the section becomes an empty string.
                if (_SectionName.Contains("User script"))
                {
                    var referenciaAux = _Referencia.Contains("_") ? _Referencia.Substring(0, _Referencia.LastIndexOf("_")) : _Referencia;
                    var seccionAux = RecuperaSeccion(referenciaAux);
                    if (string.IsNullOrEmpty(seccionAux) || seccionAux.Contains("User script"))
                    {
                        var referenciaVariante = referenciaAux + "PR";
                        seccionAux = RecuperaSeccion(referenciaVariante);
                        if (string.IsNullOrEmpty(seccionAux))
                        {
                            referenciaVariante = referenciaAux + "P";
                            seccionAux = RecuperaSeccion(referenciaVariante);
                            if (string.IsNullOrEmpty(seccionAux))
                            {
                                referenciaVariante = referenciaAux + "MI";
                                seccionAux = RecuperaSeccion(referenciaVariante);
                                if (string.IsNullOrEmpty(seccionAux))
                                {
                                    referenciaVariante = referenciaAux + "M";
                                    seccionAux = RecuperaSeccion(referenciaVariante);
                                    if (string.IsNullOrEmpty(seccionAux))
                                    {
                                        referenciaVariante = referenciaAux + "RE";
                                        seccionAux = RecuperaSeccion(referenciaVariante);
                                        if (string.IsNullOrEmpty(seccionAux))
                                        {
                                            referenciaVariante = referenciaAux + "0";
                                            seccionAux = RecuperaSeccion(referenciaVariante);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _SectionName = seccionAux;
                }
                // Stops at the first object that DetectarPuertaColocada accepts, leaving
                // _PuertasColocadas true.
                for (int i = 0; i < _Scene.SceneGetObjectsNb(); i++)
                {
                    _PuertasColocadas = DetectarPuertaColocada(i);
                    if (_PuertasColocadas)
                        break;
                }
                // A tirada element takes precedence. The encastre type is only detected when the
                // object is not a tirada element, trying the back-wall shelves first and the
                // corner shelves when that gives -1.
                if (elementoBajoEscalera)
                {
                    _TipoTirada = DetectarTipoTirada();
                }
                else if (elementoConEncastre)
                {
                    _TipoEncastre = DetectarTipoEncastreEnFondo();
                    if (_TipoEncastre == -1)
                    {
                        _TipoEncastre = DetectarTipoEncastreEnRincon();
                    }
                }
                // Stored after the load so later checks and the ListaAsistBloque constructors use
                // this object's catalog path.
                AsistElemBajoEscalera.Utils.Config.CatalogFile = uri;
            }

            return isLoaded;
        }

        public string RecuperaFamilia()
        {
            return _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_FAMILY_CODE);
        }

        /// <summary>
        /// Walks the catalog tables. The reference's line in the block table gives a cluster; that
        /// cluster rank is used as a line rank in the config table to get another cluster; and
        /// column 1 of the section table in that cluster is the name. An unknown reference returns
        /// an empty string.
        /// </summary>
        private string RecuperaSeccion(string refAux)
        {
            string nombreSeccion = "";
            int idLinWithConfigRuleForBlock = _Catalog.TableGetLineRankFromName(CatalogEnum.TableId.TABLE_BLOCK, -1, 0, refAux, false);
            if (idLinWithConfigRuleForBlock >= 0)
            {
                int idClWithBlock = _Catalog.TableGetClusterRankFromLineRank(CatalogEnum.TableId.TABLE_BLOCK, idLinWithConfigRuleForBlock);
                int idClusterConfigWithName = _Catalog.TableGetClusterRankFromLineRank(CatalogEnum.TableId.TABLE_CONFIG, idClWithBlock);
                nombreSeccion = _Catalog.TableGetLineInfo(CatalogEnum.TableId.TABLE_SECTION, -1, idClusterConfigWithName, 1);
            }
            return nombreSeccion;
        }
        /// <summary>
        /// Places one or two doors of the chosen block on a shell and reports the opening finally
        /// used through apertura. The selection is saved first and restored in finally, with a view
        /// refresh, whether placement succeeds or throws. Objects that are not shells get no doors
        /// but still pass through finally. HelperBajoEscalera must already exist, since
        /// ColocarPuerta reads the host script variable through it.
        /// </summary>
        public void ColocarPuertas(object bloque, ref int apertura, int finish1 = -1, int finish2 = -1, int tipoChaflan = -1)
        {
            string guardarSeleccion = _Scene.SelectionGetList();
            try
            {
                int width;
                AsistBloque asistBloque = (AsistBloque)bloque;
                _TipoChaflan = tipoChaflan;
                int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_SIZEX), out width);
                // Integer half width, so an odd width such as 801 looks for 400-wide doors.
                // puertaIzq and puertaDer are the first and last articles of that width, and they
                // can be the same article when only one matches.
                int widthPuerta = width / 2;
                var listaPuertas = asistBloque.ListaArticulos.ToList();
                var puertasDobles = listaPuertas.Where(n => n.Anchura == width.ToString()).FirstOrDefault();
                var puertaIzq = listaPuertas.Where(n => n.Anchura == widthPuerta.ToString()).FirstOrDefault();
                var puertaDer = listaPuertas.Where(n => n.Anchura == widthPuerta.ToString()).LastOrDefault();
                if (EsCasco)
                {
                    // Two half-width articles and no full-width one force a pair. The opening
                    // becomes 0; the left article is placed with right handing and the right
                    // article with left handing.
                    if (puertaIzq != null && puertaDer != null && puertasDobles == null)
                    {
                        apertura = 0;
                        ColocarPuerta(puertaIzq, APERTURA_DER.ToString(), finish1, finish2, apertura.ToString());
                        ColocarPuerta(puertaDer, APERTURA_IZQ.ToString(), finish1, finish2, apertura.ToString());
                    }
                    else // solo 1 puerta                    
                    {
                        // For a posterior tirada, a single door opens towards the deeper side:
                        // with a right depth of 400 and a left depth of 600 it becomes
                        // APERTURA_DER. A requested pair (0) is left alone.
                        if (TipoTirada == TIRADA_POSTERIOR)
                        {
                            if (HelperBajoEscalera.ProfundidadDerechaInt < HelperBajoEscalera.ProfundidadIzquierdaInt && apertura != APERTURA_2P)
                            {
                                apertura = APERTURA_DER;
                            }
                            else if (apertura != APERTURA_2P)
                            {
                                apertura = APERTURA_IZQ;
                            }
                        }
                        // Handing letter for the article lookup; a pair keeps an empty letter.
                        string aperturaStr = "";
                        switch (apertura)
                        {
                            case APERTURA_IZQ:
                                aperturaStr = "I";
                                break;
                            case APERTURA_DER:
                                aperturaStr = "D";
                                break;
                        }
                        // Full-width article with the chosen handing. If it exists but fails the
                        // script check in ColocarPuerta, a pair of half doors is tried instead. If
                        // no such article exists, ColocarPuertasEspeciales gets the requested
                        // opening.
                        puertasDobles = asistBloque.ListaArticulos.ArticuloPorAnchuraApertura(width, aperturaStr);
                        if (puertasDobles != null)
                        {
                            if (!ColocarPuerta(puertasDobles, apertura.ToString(), finish1, finish2, apertura.ToString()))
                            {
                                ColocarPuertasEspeciales(asistBloque, width, widthPuerta, finish1, finish2, APERTURA_2P.ToString());
                            }
                        }
                        else
                        {
                            ColocarPuertasEspeciales(asistBloque, width, widthPuerta, finish1, finish2, apertura.ToString());
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                _Scene.SelectionSetList(guardarSeleccion);
                _Scene.ViewRefresh();
            }

            return;
        }
        /// <summary>
        /// Places half-width doors looked up by handing letter. A single opening tries that one
        /// door first. A pair request, or a single door that is missing or fails validation, places
        /// the right door and then the left one; the left one is placed only if the right one was
        /// valid. Otherwise a ColocacionPuertaException is thrown carrying the right door's width,
        /// or 0 when there is none. An opening text that matches none of the three codes places
        /// nothing and throws nothing.
        /// </summary>
        public void ColocarPuertasEspeciales(AsistBloque bloque, int anchuraMueble, int anchuraPuerta,
            int finish1 = -1, int finish2 = -1, string apertura = "")
        {
            AsistArticulo puertaDer = bloque.ListaArticulos.ArticuloPorAnchuraApertura(anchuraPuerta, "D");
            AsistArticulo puertaIzq = bloque.ListaArticulos.ArticuloPorAnchuraApertura(anchuraPuerta, "I");
            var colocado = true;
            if (apertura == APERTURA_IZQ.ToString() || apertura == APERTURA_DER.ToString())
            {
                AsistArticulo puerta = apertura == APERTURA_DER.ToString() ? puertaDer : puertaIzq;
                colocado = puerta != null && ColocarPuerta(puerta, apertura, finish1, finish2, apertura);
            }
            if (apertura == APERTURA_2P.ToString() || !colocado)
            {
                colocado = puertaDer != null && puertaIzq != null && ColocarPuerta(puertaDer, APERTURA_DER.ToString(), finish1, finish2, apertura);
                if (colocado)
                {
                    ColocarPuerta(puertaIzq, APERTURA_IZQ.ToString(), finish1, finish2, apertura);
                }
                else
                {
                    int anchura;
                    int.TryParse(puertaDer?.Anchura, out anchura);
                    throw new ColocacionPuertaException(anchura, "El tipo de apertura seleccionado no es correcto. Elige apertura izquierda o derecha.");
                }
            }
        }
        /// <summary>
        /// Places one door article in front of the host, validates it against the host script,
        /// copies the host's side heights or depths onto it, and deletes it again if it is invalid.
        /// Returns whether the door was kept. HelperBajoEscalera must be set, as it reads the
        /// host's door placement variable and supplies the measurements.
        /// </summary>
        private bool ColocarPuerta(AsistArticulo puerta, 
            string aperturaPuerta, 
            int finish1 = -1, int finish2 = -1, string 
            aperturaMueble = APERTURA_2PSTR)
        {
            int handingType = 0;

            int Width;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_SIZEX), out Width);
            int Depth;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_SIZEY), out Depth);
            int Height;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_SIZEZ), out Height);
            int X;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_POSITIONX), out X);
            int Y;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_POSITIONY), out Y);
            int Altitude;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_POSITIONZ), out Altitude);
            int AltitudeType;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_ALTITUDE_TYPE), out AltitudeType);
            bool Opened = false;
            bool Percussion = false;
            bool Pool = false;
            
            int ObjectId = -1;
            double OXYAngle;
            double.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_ORIENTATIONXY), out OXYAngle);
            var scriptCustom = _Scene.ObjectGetScript(_CurrentObjScene);

            int colocacionInt;
            // Value of the script variable Colocacion puerta; 0 when it is missing or not numeric.
            int.TryParse(HelperBajoEscalera.RecuperarValorVariable(scriptCustom, "Colocacion puerta"), out colocacionInt);

            var valido = false;
            var anchuraDiv2 = Width / 2;
            var alturaAux = string.Empty;
            var puertaDerPaso = string.Empty;
            var puertaIzqPaso = string.Empty;
            var pasoDer = string.Empty;
            var pasoIzq = string.Empty;
            var alturaTraseraAux = string.Empty;
            var tipoChaflanAux = -1;

            // Height is raised here and ColocarObjeto subtracts the same amount before placing, so
            // the placed height stays the host height: 2000 plus 100 becomes 2100 and is placed at
            // 2000. For a horizontal tirada the height is replaced below, giving the furniture
            // height minus the offset instead.
            if(colocacionInt > 0)
            {
                Height += colocacionInt;
            }
            int tipoPuerta = -1;
            // The door's role follows from its handing compared with the furniture opening; a door
            // whose handing equals the opening starts as the single door.
            if (aperturaMueble == aperturaPuerta)
            {
                tipoPuerta = UNA_PUERTA;
            }
            else if(aperturaPuerta == APERTURA_DER.ToString())
            {
                tipoPuerta = PUERTA1;
            }
            else
            {
                tipoPuerta = PUERTA2;
            }
            int incrementoX = 0;
            int incrementoY = 0;
            // Any opening other than 0 means one door across the full width, placed at the origin
            // as PUERTA1.
            var esPuertaPaso = aperturaMueble != APERTURA_2P.ToString();
            if(esPuertaPaso)
            {
                anchuraDiv2 = Width;
                tipoPuerta = PUERTA1;
            }
            // The second door of a pair is moved by half the width along the host orientation: 0°
            // adds to X, 90° adds to Y, 180° subtracts from X and 270° subtracts from Y. With a
            // width of 1000 at 90°, it moves 500 along Y. Other angles get no shift.
            if(tipoPuerta == PUERTA2)
            {
                if(OXYAngle == 0)
                {
                    incrementoX = anchuraDiv2;
                }
                else if(OXYAngle == 90)
                {
                    incrementoY = anchuraDiv2;
                }
                else if(OXYAngle == 180)
                {
                    incrementoX = -anchuraDiv2;
                }
                else if (OXYAngle == 270)
                {
                    incrementoY = -anchuraDiv2;
                }
            }
            // For a horizontal tirada, the door takes the helper's furniture height when that text
            // parses, instead of the host's current SIZEZ.
            if (TipoTirada == TIRADA_HORIZONTAL)
            {
                int alturaMueble = 0;
                if (int.TryParse(_HelperBajoEscalera.AlturaMueble, out alturaMueble))
                {
                    Height = alturaMueble;
                }
            }
            double anchuraMueble = -1;
            double anguloColocacionPuerta = -1;
            // For a posterior tirada with the PRT chamfer, the validation width comes from
            // MathHelper.Hipotenusa of the width and the absolute depth difference, halved for a
            // pair. It reaches ColocarObjeto as anchuraAux; the placed width is still anchuraDiv2.
            if (TipoTirada == TIRADA_POSTERIOR && _TipoChaflan == TIRADA_POSTERIOR_POS_CHAFLAN_PRT)
            {
                anchuraMueble = MathHelper.Hipotenusa(Width, Math.Abs(HelperBajoEscalera.ProfundidadIzquierdaInt - HelperBajoEscalera.ProfundidadDerechaInt));
                anguloColocacionPuerta = MathHelper.AnguloColocacionPuerta(Math.Abs(HelperBajoEscalera.ProfundidadIzquierdaInt - HelperBajoEscalera.ProfundidadDerechaInt), anchuraMueble);
                if(aperturaMueble == APERTURA_2P.ToString())
                {
                    anchuraMueble = anchuraMueble / 2;
                }
            }
            valido = true;
            // The handing string becomes the numeric handing passed to the scene; it is 0 if the
            // string does not parse.
            int.TryParse(aperturaPuerta, out handingType);
            ObjectId = ColocarObjeto(_Catalog.GetInfo(CatalogEnum.InfoId.INFO_PATH), 
                                         puerta.Referencia, 
                                         handingType,
                                         anchuraDiv2, 
                                         Depth, 
                                         Height,
                                         X + incrementoX,
                                         Y + incrementoY, 
                                         Altitude, 
                                         AltitudeType, 
                                         OXYAngle, 
                                         Opened, 
                                         Percussion, 
                                         Pool, 
                                         ref valido,
                                         tipoPuerta,
                                         anchuraMueble,
                                         anguloColocacionPuerta,
                                         colocacionInt);
            // These are written before validity is checked, so an invalid door briefly carries the
            // host link before it is deleted below.
            _Scene.ObjectSetInfo(ObjectId, 0.ToString(), SceneEnum.ObjectInfo.OI_POSITION_COORDINATE);// XYZ
            _Scene.ObjectSetInfo(ObjectId, 1.ToString(), SceneEnum.ObjectInfo.OI_ELEM_ALTITUDE_ORIGIN);// Desde suelo
            _Scene.ObjectSetInfo(ObjectId, 1.ToString(), SceneEnum.ObjectInfo.OI_DEATH);// Muerto
            _Scene.ObjectSetInfo(ObjectId, _CurrentObjScene.ToString(), SceneEnum.ObjectInfo.OI_IDObjetoPadre);// Compatibilidad con Infomue
            if (valido)
            {
                // Building an AsistScene for the new door runs Inicializa on it, which may detect
                // its tirada and load its catalog. The host's measurements are then read from this
                // object's helper.
                var scene = new AsistScene(_Appli, ObjectId);
                // The ref order maps alturaDerecha to puertaDerPaso, alturaIzquierda to
                // puertaIzqPaso, profDerecha to pasoDer and profIzquierda to pasoIzq. The paso
                // strings therefore hold side heights and depths despite their names.
                RecuperarMedidas(_CurrentObjScene,
                                 ref alturaAux,
                                 ref puertaDerPaso,
                                 ref puertaIzqPaso,
                                 ref pasoDer,
                                 ref pasoIzq,
                                 ref alturaTraseraAux,
                                 ref tipoChaflanAux);

                // The finish config is split on ;; and its first part lists finish type ids
                // separated by commas. Each type name is checked against Config.AcabadoFrente.
                // Before a match all entries are tried; after a match, a later type only replaces
                // it when it equals the first entry. With types A,B and order B,A the result is
                // index 1; with A,C and order B,A,C it stays 0. No match uses index 0.
                var configAcabados = _Scene.ObjectGetFinishesConfig(ObjectId).Split(new string[] { ";;" }, StringSplitOptions.None);
                if (configAcabados.Length > 1)  // Hay acabado para aplicar
                {
                    int posFinish = -1;
                    var tiposAcabado = configAcabados[0].Split(new string[] { "," }, StringSplitOptions.None);
                    var orderFinish = Config.AcabadoFrente;
                    for (int i = 0; i < tiposAcabado.Length; i++)
                    {
                        int tipoAcabado = 0;
                        int.TryParse(tiposAcabado[i], out tipoAcabado);
                        var finishType = _Appli.CatalogGetFinishTypeName(Config.CatalogFile, tipoAcabado);
                        foreach(var item in orderFinish)
                        {
                            if(finishType == item)
                            {
                                posFinish = i;
                                break;
                            }
                            else if(posFinish > -1)
                            {
                                break;
                            }
                        }
                        
                    }
                    if(posFinish == -1)
                    {
                        posFinish = 0;
                    }
                    // finish1 is written at the chosen slot even when it is -1; finish2 goes to
                    // the next slot only when it is positive.
                    _Scene.ObjectModifyFinishesConfig(ObjectId, posFinish, finish1, true);
                    if (finish2 > 0)
                    {
                        _Scene.ObjectModifyFinishesConfig(ObjectId, posFinish+1, finish2, true);
                    }
                }
                int pasoDerecho = 0;
                int pasoIzquierdo = 0;
                int diferenciaPasos = 0;
                int finalACristal = 0;
                int profundidadDerecha;
                int profundidadIzquierda;

                int.TryParse(puertaDerPaso, out pasoDerecho);
                int.TryParse(puertaIzqPaso, out pasoIzquierdo);
                int.TryParse(pasoDer, out profundidadDerecha);
                int.TryParse(pasoIzq, out profundidadIzquierda);

                // Both comparisons use the raw values, before the door placement offset is taken
                // off the heights.
                var puertaDerPasoMayorPasoIzq = pasoDerecho > pasoIzquierdo;
                var profundidadDerMayorIzq = profundidadDerecha > profundidadIzquierda;
                if(colocacionInt > 0)
                {
                    pasoDerecho = pasoDerecho - colocacionInt;
                    pasoIzquierdo = pasoIzquierdo - colocacionInt;
                }
                // A single full-width door keeps the whole difference and is re-labelled by which
                // side is higher. In a pair, each door gets half the height and depth difference.
                if(esPuertaPaso)
                {
                    diferenciaPasos = Math.Abs(pasoDerecho - pasoIzquierdo);
                    if(profundidadDerMayorIzq)
                    {
                        finalACristal = 0;
                    }
                    else
                    {
                        finalACristal = Math.Abs(profundidadDerecha - profundidadIzquierda);
                    }
                    tipoPuerta = pasoDerecho > pasoIzquierdo ? PUERTA2 : PUERTA1;
                }
                else
                {
                    // Example with no placement offset: a right height of 2000 and a left height
                    // of 1600 in a pair give a difference of 200. The branch below then gives
                    // PUERTA1 2000 and 1800, and PUERTA2 1800 and 1600, so the two doors follow
                    // one slope.
                    diferenciaPasos = Math.Abs(pasoDerecho - pasoIzquierdo) / 2;
                    finalACristal = Math.Abs(profundidadDerecha - profundidadIzquierda) / 2;
                }
                // Outside the posterior PRT case, a higher right side uses this branch, and the
                // door scene keeps its own detected tirada. The last branch copies the host's
                // tirada onto the door scene first.
                if (puertaDerPasoMayorPasoIzq && TipoTirada != TIRADA_POSTERIOR)
                {
                    if (tipoPuerta == PUERTA1)
                    {
                        scene.AplicarCambiosTiradaVertical(pasoDerecho.ToString(), (pasoIzquierdo + diferenciaPasos).ToString(), "0", -1, _CurrentObjScene);
                    }
                    if (tipoPuerta == PUERTA2)
                    {
                        scene.AplicarCambiosTiradaVertical((pasoIzquierdo + diferenciaPasos).ToString(), pasoIzquierdo.ToString(), "0", -1, _CurrentObjScene);
                    }
                }
                else if(TipoTirada == TIRADA_POSTERIOR && _TipoChaflan == TIRADA_POSTERIOR_POS_CHAFLAN_PRT)
                {
                    // Posterior tirada with the PRT chamfer: depths are split the same way. With a
                    // right depth of 600 and a left depth of 400 in a pair, finalACristal is 100,
                    // so PUERTA1 gets 600 and 500 and PUERTA2 gets 500 and 400. A single door with
                    // the right side deeper keeps a zero offset.
                    scene.TipoTirada = TIRADA_POSTERIOR;
                    if (profundidadDerMayorIzq)
                    {
                        if (tipoPuerta == PUERTA1)
                        {
                            scene.AplicarCambiosTiradaPosterior(pasoDer, (profundidadIzquierda + finalACristal).ToString(), _TipoChaflan, _CurrentObjScene);
                        }
                        if (tipoPuerta == PUERTA2)
                        {
                            scene.AplicarCambiosTiradaPosterior((profundidadIzquierda + finalACristal).ToString(), pasoIzq, _TipoChaflan, _CurrentObjScene);
                        }
                    }
                    else
                    {
                        if (tipoPuerta == PUERTA1)
                        {
                            scene.AplicarCambiosTiradaPosterior(pasoDer, (profundidadDerecha + finalACristal).ToString(), _TipoChaflan, _CurrentObjScene);
                        }
                        if (tipoPuerta == PUERTA2)
                        {
                            scene.AplicarCambiosTiradaPosterior((profundidadDerecha + finalACristal).ToString(), pasoIzq, _TipoChaflan, _CurrentObjScene);
                        }
                    }
                }
                else
                {
                    // Example for a higher left side in a pair, with right 1600 and left 2000: the
                    // difference is 200, so PUERTA1 gets 1600 and 1800 and PUERTA2 gets 1800 and
                    // 2000.
                    scene.TipoTirada = TipoTirada;
                    if (tipoPuerta == PUERTA1)
                    {
                        scene.AplicarCambiosTiradaVertical(pasoDerecho.ToString(), (pasoDerecho + diferenciaPasos).ToString(), "0", -1, _CurrentObjScene);
                    }
                    if (tipoPuerta == PUERTA2)
                    {
                        scene.AplicarCambiosTiradaVertical((pasoDerecho + diferenciaPasos).ToString(), pasoIzquierdo.ToString(), "0", -1, _CurrentObjScene);
                    }
                }
            }
            else  // Si no es válido se borra.
            {
                // The invalid door is deleted by selecting it alone and deleting the selection;
                // the previous selection is then put back.
                var guardarSeleccion = _Scene.SelectionGetList();
                _Scene.ObjectSelect(ObjectId, false);
                _Scene.EditDelete();
                _Scene.SelectionSetList(guardarSeleccion);
            }

            return valido;
        }

        /// <summary>
        /// Places the article through EditPlaceObject, with sizes passed through
        /// Extensions.SetMedidaInt, then asks the helper whether the new object is valid for the
        /// given width. A positive anchuraAux, rounded to whole units, replaces the width used for
        /// validation. The id is returned even when the object is invalid; the caller deletes it.
        /// </summary>
        private int ColocarObjeto(string CatalogFileName, string ArticleRef, int HandingType, int Width, int Depth, 
            int Height, int X, int Y, int Altitude, 
            int AltitudeType, double OXYAngle, bool Opened, bool Percussion, bool Pool, ref bool valido, 
            int tipoPuerta = -1, double anchuraAux = -1, double OXZAngle = -1, int colocacionInt = -1)
        {
            int ObjectId = -1;
            // Undoes the offset that ColocarPuerta added to the height.
            if (colocacionInt > 0)
            {
                Height -= colocacionInt;
            }
            ObjectId = _Scene.EditPlaceObject(CatalogFileName, 
                                              ArticleRef, 
                                              HandingType, 
                                              Utils.Extensions.SetMedidaInt(Width, _Appli.Scene, _Appli.Catalog),
                                              Utils.Extensions.SetMedidaInt(Depth, _Appli.Scene, _Appli.Catalog), 
                                              Utils.Extensions.SetMedidaInt(Height, _Appli.Scene, _Appli.Catalog),
                                              X, 
                                              Y, 
                                              Altitude, 
                                              AltitudeType, 
                                              OXYAngle, 
                                              Opened, 
                                              Percussion, 
                                              Pool);

            int widthPuerta = Width;
            if (anchuraAux > 0)
            {
                widthPuerta = (int)Math.Round(anchuraAux, 0);
            }
            valido = _HelperBajoEscalera.ObjetoValidoSegunScript(ObjectId, widthPuerta);
            return ObjectId;
        }

        /// <summary>
        /// Accepts the object at the given rank as a door of this host when it lies on the same
        /// line, faces the same way, and its PadreCustom variable equals the host id. Positions and
        /// orientations are compared as text, so 100 and 100.0 differ. At 0° or 180° the Y values
        /// must match; at 90° or 270° the X values must match. Any other angle never matches.
        /// </summary>
        private bool DetectarPuertaColocada(int rank)
        {
            bool valido = false;
            var posicionX = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_POSITIONX);
            var posicionY = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_POSITIONY);
            var orientacion = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_ORIENTATIONXY);
            double orientacionGrados;
            double.TryParse(orientacion, out orientacionGrados);
            var objectId = _Scene.SceneGetObjectId(rank);
            var posicionXPuerta = _Scene.ObjectGetInfo(objectId, SceneEnum.ObjectInfo.OI_POSITIONX);
            var posicionYPuerta = _Scene.ObjectGetInfo(objectId, SceneEnum.ObjectInfo.OI_POSITIONY);
            var orientacionPuerta = _Scene.ObjectGetInfo(objectId, SceneEnum.ObjectInfo.OI_ORIENTATIONXY);

            if (orientacionGrados == 0 || orientacionGrados == 180)
            {
                valido = posicionY == posicionYPuerta && orientacion == orientacionPuerta;
            }
            else if (orientacionGrados == 90 || orientacionGrados == 270)
            {
                valido = posicionX == posicionXPuerta && orientacion == orientacionPuerta;
            }
            if (valido)
            {
                var padre = Utils.Extensions.RecuperarVariable(_Scene, objectId, CUSTOM_INFO_PADRE);
                valido = !string.IsNullOrEmpty(padre);
                if(valido)
                {
                    valido = _CurrentObjScene.ToString() == padre;
                }
            }
            return valido;
        }

        /// <summary>
        /// Deletes every scene object whose PadreCustom equals this id, without the position checks
        /// of DetectarPuertaColocada. The ids are joined with commas, selected and removed in one
        /// EditDelete, and then the old selection is restored. Always returns true.
        /// </summary>
        public bool BorrarPuertas()
        {
            var guardarSeleccion = _Scene.SelectionGetList();
            var borrarObjetosStr = string.Empty;
            for (int i = 0; i < _Scene.SceneGetObjectsNb(); i++)
            {
                var objectId = _Scene.SceneGetObjectId(i);
                var padre = Utils.Extensions.RecuperarVariable(_Scene, objectId, CUSTOM_INFO_PADRE);
                if(_CurrentObjScene.ToString() == padre)
                {
                    if (string.IsNullOrEmpty(borrarObjetosStr))
                    {
                        borrarObjetosStr += objectId.ToString();
                    }
                    else
                    {
                        borrarObjetosStr += "," + objectId.ToString();
                    }
                }
            }
            if(!string.IsNullOrEmpty(borrarObjetosStr))
            {
                _Scene.SelectionSetList(borrarObjetosStr);
                _Scene.EditDelete();
            }
            _Scene.SelectionSetList(guardarSeleccion);
            _Scene.ViewRefresh();
            return true;
        }

        /// <summary>
        /// Fills only the vertical arguments. The branch actually run is chosen by TipoTirada, not
        /// by which of these wrappers is called.
        /// </summary>
        public bool AplicarCambiosTiradaVertical(string alturaDerecha, string alturaIzquierda, 
            string diferenciaAltura = "0", int fijarAltura = -1, int idPadre = -1)
        {
            return AplicarCambiosSegunTirada(alturaDerecha, alturaIzquierda, diferenciaAltura, fijarAltura, "", "", "", -1, idPadre);
        }

        /// <summary>
        /// Fills only the depth arguments and the chamfer code; the posterior branch runs only if
        /// TipoTirada is TIRADA_POSTERIOR.
        /// </summary>
        public bool AplicarCambiosTiradaPosterior(string profundidadDerecha, string profundidadIzquierda, int tipoChaflan = -1, int idPadre = -1)
        {
            return AplicarCambiosSegunTirada("", "", "", -1, profundidadDerecha, profundidadIzquierda, "", tipoChaflan, idPadre);
        }

        /// <summary>
        /// Fills the rear height and the optional furniture height for the horizontal branch.
        /// </summary>
        public bool AplicarCambiosTiradaHorizontal(string alturaPosterior, int idPadre = -1, string alturaMueble ="")
        {
            return AplicarCambiosSegunTirada("", "", "", -1, "", "", alturaPosterior, -1, idPadre, alturaMueble);
        }

        /// <summary>
        /// Stores the new measurements for the current TipoTirada, updates the description label,
        /// and writes the tirada marker child's hidden flag according to whether a measurement
        /// changed. Only the vertical branch sets the return value; the horizontal and posterior
        /// branches return false. An unknown tirada touches nothing.
        /// </summary>
        public bool AplicarCambiosSegunTirada(string alturaDerecha = "", string alturaIzquierda = "",
            string diferenciaAltura = "0", int fijarAltura = -1,
            string profundidadDerecha = "", string profundidadIzquierda = "",
            string alturaTrasera = "", int tipoChaflan = -1, int idPadre = -1, string alturaMueble = "")
        {
            bool retorno = false;
            bool medidaCambio = false;
            bool muerto = false;
            switch (TipoTirada)
            {
                case TIRADA_VERTICAL:
                    retorno = GuardarDatosTiradaVertical(_CurrentObjScene, alturaDerecha, alturaIzquierda, diferenciaAltura, fijarAltura, idPadre);
                    int alturaDerechaInt;
                    int.TryParse(alturaDerecha, out alturaDerechaInt);
                    int alturaIzquierdaInt;
                    int.TryParse(alturaIzquierda, out alturaIzquierdaInt);
                    int difAltInt;
                    int.TryParse(diferenciaAltura, out difAltInt);
                    // With no difference given, it is computed from the two heights, so equal
                    // heights make medidaCambio false.
                    if (difAltInt == 0)
                    {
                        difAltInt = Math.Abs(alturaDerechaInt - alturaIzquierdaInt);
                    }
                    medidaCambio = difAltInt > 0;
                    ColocarMedidasEnDescripcionMueble(_CurrentObjScene, "Altura:");
                    break;
                case TIRADA_HORIZONTAL:
                    GuardarDatosTiradaHorizontal(_CurrentObjScene, alturaTrasera, idPadre, alturaMueble);
                    // Compares the requested rear height, as text, with the helper's AlturaModif
                    // after the new data have been saved.
                    medidaCambio = alturaTrasera != _HelperBajoEscalera.AlturaModif;
                    ColocarMedidasEnDescripcionMueble(_CurrentObjScene, "Altura:");
                    break;
                case TIRADA_POSTERIOR:
                    GuardarDatosTiradaPosterior(_CurrentObjScene, profundidadDerecha, profundidadIzquierda, tipoChaflan, idPadre);
                    int profIzqInt;
                    int.TryParse(profundidadIzquierda, out profIzqInt);
                    int profDerInt;
                    int.TryParse(profundidadDerecha, out profDerInt);
                    medidaCambio = Math.Abs(profIzqInt - profDerInt) > 0;
                    ColocarMedidasEnDescripcionMueble(_CurrentObjScene, "Profundidad:");
                    break;
                default:
                    muerto = true;
                    break;
            }
            // medidaCambio becomes the value that ColocarEspecialPorCodigoTirada writes to the
            // marker's OI_HIDDEN.
            if (!muerto)
            {
                ColocarEspecial(TipoTirada, medidaCambio);
            }
            return retorno;
        }
        /// <summary>
        /// Writes a vertical tirada into the object. SIZEZ becomes the lower of the two heights,
        /// and the drop variable on the lower side gets the difference. With right 2000 and left
        /// 1600, SIZEZ is 1600 and Caida Izquierda is set to 400. With equal heights, Caida Derecha
        /// is set to 0 and SIZEZ to the right height. Throws when the script has no assignment for
        /// that variable and returns true otherwise.
        /// </summary>
        public bool GuardarDatosTiradaVertical(int idObjeto, 
            string alturaDerecha, 
            string alturaIzquierda, 
            string diferenciaAltura = "0", 
            int fijarAltura = -1,
            int idPadre = -1)
        {
            var altura = string.Empty;
            var profundidadDerecha = string.Empty;
            var profundidadIzquierda = string.Empty;
            var alturaDerechaOrig = string.Empty;
            var alturaIzquierdaOrig = string.Empty;
            var alturaTraseraOrig = string.Empty;
            var tipoChaflan = -1;

            // Catalog name of the object, used only in the error message.
            var referencia = _Scene.ObjectGetInfo(idObjeto, KD.SDK.SceneEnum.ObjectInfo.OI_CATALOG_NAME);

            // Creates the helper from the current object when it is missing; the out values are
            // discarded.
            if (_HelperBajoEscalera == null)
            {
                RecuperarMedidasObjetoActual(ref altura, ref profundidadDerecha, ref profundidadIzquierda,
                                     ref alturaDerechaOrig, ref alturaIzquierdaOrig, ref alturaTraseraOrig,
                                     ref tipoChaflan);
            }
            var alturaCostadoFijar = 0;
            
            if (diferenciaAltura != "0" && fijarAltura > 0)
            {
                int.TryParse(diferenciaAltura, out alturaCostadoFijar);
            }
            
            int alturaDerechaSinModif;
            int.TryParse(alturaDerecha, out alturaDerechaSinModif);
            int alturaIzquierdaSinModif;
            int.TryParse(alturaIzquierda, out alturaIzquierdaSinModif);
            var derMayorIzq = alturaDerechaSinModif > alturaIzquierdaSinModif;
            // The side difference is recomputed from the two heights as an absolute value on every
            // call.
            alturaCostadoFijar = alturaIzquierdaSinModif - alturaDerechaSinModif;
            alturaCostadoFijar = alturaCostadoFijar < 0 ? alturaCostadoFijar * -1 : alturaCostadoFijar;

            // Edits start from the script the helper returns from RecuperaScriptOriginal, not from
            // the object's current script.
            var script = _HelperBajoEscalera.RecuperaScriptOriginal();
            // SIZEZ gets the text of the lower height directly, before the script is rewritten.
            _Scene.ObjectSetInfo(idObjeto, alturaDerechaSinModif > alturaIzquierdaSinModif ? alturaIzquierda : alturaDerecha, KD.SDK.SceneEnum.ObjectInfo.OI_SIZEZ);
            int existeCodigo = -1;
            var newScript = "";
            // The script is split on the variable name, so each piece after the first starts right
            // after one occurrence. A piece that starts with quote-equals is an assignment, and
            // for Caida Derecha the previous piece must also contain @VAR. The last such piece
            // wins, and ColocaValorVariable rewrites its value.
            var partesScript = script.Split(new string[] { CAIDA_DERECHA }, StringSplitOptions.RemoveEmptyEntries);
            string valor = "";
            string texto = "";
            if (!derMayorIzq)
            {
                for (int i = 0; i < partesScript.Count(); i++)
                {
                    if (i > 0 &&
                        partesScript[i].TrimStart().StartsWith("\"=") &&
                        partesScript[i - 1].TrimStart().Contains("@VAR"))
                    {
                        valor = _HelperBajoEscalera.ColocaValorVariable(partesScript[i], alturaCostadoFijar.ToString());
                        texto = CAIDA_DERECHA;
                        existeCodigo = i;
                    }
                }

                if (existeCodigo < 0)
                {
                    throw new Exception(TranslatePlugin.TradScriptNoProcesable + referencia + ".");
                }
            }
            else
            {
                partesScript = script.Split(new string[] { CAIDA_IZQUIERDA }, StringSplitOptions.RemoveEmptyEntries);
                existeCodigo = -1;
                for (int i = 0; i < partesScript.Count(); i++)
                {
                    if (i > 0 && partesScript[i].TrimStart().StartsWith("\"="))
                    {
                        valor = _HelperBajoEscalera.ColocaValorVariable(partesScript[i], alturaCostadoFijar.ToString());
                        texto = CAIDA_IZQUIERDA;
                        existeCodigo = i;
                    }
                }

                if (existeCodigo < 0)
                {
                    throw new Exception(TranslatePlugin.TradScriptNoProcesable + referencia + ".");
                }
                newScript = "";
            }

            // Rejoins the pieces with the variable name between them, putting the rewritten piece
            // back at its index.
            for (int i = 0; i < partesScript.Count(); i++)
            {
                if (i != existeCodigo)
                {
                    newScript += partesScript[i];
                }
                else
                {
                    newScript += valor;
                }
                if (i < partesScript.Count() - 1)
                {
                    newScript += texto;
                }
            }
            script = newScript;

            // Saves the script with the higher height, then the lower height, then the right and
            // left heights as given.
            _HelperBajoEscalera.EstablecerScriptGuardarCustoms(script,
                                                               alturaDerechaSinModif > alturaIzquierdaSinModif ? alturaDerecha : alturaIzquierda,
                                                               alturaDerechaSinModif > alturaIzquierdaSinModif ? alturaIzquierda : alturaDerecha,
                                                               alturaDerecha,
                                                               alturaIzquierda
                                                               );

            // Links the current object to its host; ColocarPuerta passes the host id here for each
            // new door.
            if (idPadre > 0)
            {
                Utils.Extensions.GuardarVariable(_Scene, _CurrentObjScene, idPadre.ToString(), CUSTOM_INFO_PADRE);
            }

            return existeCodigo >= 0;
        }

        /// <summary>
        /// Writes a posterior tirada. The reference depth is the largest of SIZEY and the two
        /// requested depths, and the variables receive how much each side is shallower. Example
        /// with SIZEY 600, right 600 and left 400: Fondo Derecho receives 200, Fondo Izquierdo
        /// receives 0, and SIZEY stays 600, the larger depth. With the PRT chamfer, Chaflan Puerta
        /// Izquierdo receives 200, Chaflan Puerta Derecho receives 0, and SIZEY becomes 400.
        /// Returns the rewritten script.
        /// </summary>
        public string GuardarDatosTiradaPosterior(int idObjeto, 
            string profundidadDerecha, 
            string profundidadIzquierda, 
            int tipoChaflan,
            int idPadre = -1)
        {
            var altura = string.Empty;
            var profundidadDerechaOrig = string.Empty;
            var profundidadIzquierdaOrig = string.Empty;
            var alturaDerecha = string.Empty;
            var alturaIzquierda = string.Empty;
            var alturaTraseraOrig = string.Empty;
            var tipoChaflanOrig = -1;

            if (_HelperBajoEscalera == null)
            {
                RecuperarMedidasObjetoActual(ref altura, ref profundidadDerechaOrig, ref profundidadIzquierdaOrig,
                                     ref alturaDerecha, ref alturaIzquierda, ref alturaTraseraOrig,
                                     ref tipoChaflanOrig);
            }
            int medidaProfundidad;
            int.TryParse(_Scene.ObjectGetInfo(idObjeto, KD.SDK.SceneEnum.ObjectInfo.OI_SIZEY), out medidaProfundidad);
            int profDerecha;
            int.TryParse(profundidadDerecha, out profDerecha);
            int profIzquierda;
            int.TryParse(profundidadIzquierda, out profIzquierda);
            // The reference depth only grows, so a requested depth above SIZEY becomes the new
            // reference and neither difference is negative.
            if (profDerecha > medidaProfundidad)
            {
                medidaProfundidad = profDerecha;
            }
            if (profIzquierda > medidaProfundidad)
            {
                medidaProfundidad = profIzquierda;
            }
            var script = _HelperBajoEscalera.RecuperaScriptOriginal();
            if ((medidaProfundidad - profIzquierda >= 0) && (medidaProfundidad - profDerecha >= 0))
            {
                var noChaflan = FONDO_IZQUIERDO;
                var chaflan = FONDO_DERECHO;
                var fondoProfIzquierda = (medidaProfundidad - profIzquierda).ToString();
                var fondoProfDerecha = (medidaProfundidad - profDerecha).ToString();

                int anchuraIndic = 0;
                // When one side is shallower, its difference moves to the opposite side's variable
                // and its own variable is set to 0. If both sides are shallower, the left-side
                // case runs last and wins.
                if ((medidaProfundidad - profDerecha) > 0)
                {
                    anchuraIndic = profDerecha;
                    fondoProfIzquierda = fondoProfDerecha;
                    fondoProfDerecha = 0.ToString();
                }
                
                if ((medidaProfundidad - profIzquierda) > 0)
                {
                    anchuraIndic = profIzquierda;
                    fondoProfDerecha = fondoProfIzquierda;
                    fondoProfIzquierda = 0.ToString();
                }

                if(tipoChaflan == TIRADA_POSTERIOR_POS_CHAFLAN_PRT)
                {
                    noChaflan = FONDO_IZQUIERDO_CHAFPUERTA;
                    chaflan = FONDO_DERECHO_CHAFPUERTA;
                }
                else
                {
                    anchuraIndic = profDerecha > profIzquierda ? profDerecha : profIzquierda;
                }
                // If no depth was picked, for example when both sides equal the reference in the
                // PRT case or both are 0, SIZEY is set to the reference depth.
                if(anchuraIndic == 0)
                {
                    anchuraIndic = medidaProfundidad;
                }
                script = EstableceValorVariable(script, noChaflan, fondoProfIzquierda);
                script = EstableceValorVariable(script, chaflan, fondoProfDerecha);
                _HelperBajoEscalera.EstablecerScriptGuardarCustomsTiradaPosterior(script, profundidadDerecha, profundidadIzquierda, tipoChaflan);
                if (idPadre > 0)
                {
                    Utils.Extensions.GuardarVariable(_Scene, _CurrentObjScene, idPadre.ToString(), CUSTOM_INFO_PADRE);
                }
                _Scene.ObjectSetInfo(idObjeto, anchuraIndic.ToString(), KD.SDK.SceneEnum.ObjectInfo.OI_SIZEY);
            }
            else
            {
                throw new System.IO.InvalidDataException("Medidas proporcionadas no válidas. No se puede establecer un fondo superior al fondo original del armario.");
            }

            return script;
        }

        /// <summary>
        /// Replaces one variable's value in the script text through the helper.
        /// </summary>
        private string EstableceValorVariable(string script, string variable, string valor)
        {
            return _HelperBajoEscalera.EstablecerValorVariable(script, variable, valor);
        }

        /// <summary>
        /// Writes a horizontal tirada. SIZEZ becomes the rear height when it is positive, and Caida
        /// Trasera gets the furniture height minus the rear height. With 2400 and 1800, the object
        /// is 1800 high and the variable is 600. An empty or zero rear height leaves SIZEZ as it is
        /// and sets the variable to the full height. A given alturaMueble overrides the helper's
        /// height only when the helper already exists.
        /// </summary>
        public string GuardarDatosTiradaHorizontal(int idObjeto, string alturaTrasera, int idPadre = -1, string alturaMueble ="")
        {
            string altura = string.Empty;
            string profundidadDerecha = string.Empty;
            string profundidadIzquierda = string.Empty;
            string alturaDerechaOrig = string.Empty;
            string alturaIzquierdaOrig = string.Empty;
            string alturaTraseraOrig = string.Empty;
            int tipoChaflan = -1;

            if (_HelperBajoEscalera == null)
            {
                RecuperarMedidasObjetoActual(ref altura, ref profundidadDerecha, ref profundidadIzquierda,
                                     ref alturaDerechaOrig, ref alturaIzquierdaOrig, ref alturaTraseraOrig,
                                     ref tipoChaflan);
            }
            else
            {
                altura = _HelperBajoEscalera.AlturaMueble;
                if (!string.IsNullOrEmpty(alturaMueble))
                {
                    altura = alturaMueble;
                }
                alturaTraseraOrig = _HelperBajoEscalera.AlturaTrasera;
            }
            int medidaTrasera;
            int.TryParse(alturaTrasera, out medidaTrasera);
            int medidaAltura;
            int.TryParse(altura, out medidaAltura);
            var script = _HelperBajoEscalera.RecuperaScriptOriginal();
            if (medidaTrasera > 0)
            {
                _Scene.ObjectSetInfo(idObjeto, alturaTrasera, SceneEnum.ObjectInfo.OI_SIZEZ);
            }
            script = EstableceValorVariable(script, ALTURA_TRASERA, (medidaAltura - medidaTrasera).ToString());
            _HelperBajoEscalera.EstablecerScriptGuardarCustomsTiradaHorizontal(script, altura, alturaTrasera);
            if(idPadre > 0)
            {
                Utils.Extensions.GuardarVariable(_Scene, _CurrentObjScene, idPadre.ToString(), CUSTOM_INFO_PADRE);
            }

            return script;
        }

        /// <summary>
        /// Picks the marker child code for the tirada, with shells and other pieces using different
        /// vertical codes. It then sets the marker's OI_HIDDEN from valor and rewrites its
        /// description. Nothing more happens when no marker child is found, since the search then
        /// returns 0.
        /// </summary>
        public void ColocarEspecial(int tirada, bool valor = true)
        {
            var objectId = -1;
            switch (tirada)
            {
                case TIRADA_VERTICAL:
                    if (EsCasco)
                    {
                        objectId = ColocarEspecialPorCodigoTirada("_TIRADA-V", valor);
                    }
                    else
                    {
                        objectId = ColocarEspecialPorCodigoTirada("_TIRADA-V-A", valor);
                    }
                    break;
                case TIRADA_HORIZONTAL:
                    objectId = ColocarEspecialPorCodigoTirada("_TIRADA-H", valor);
                    break;
                case TIRADA_POSTERIOR:
                    objectId = ColocarEspecialPorCodigoTirada("_TIRADA-POS", valor);
                    break;
            }
            if (objectId > 0)
            {
                ColocarDescripcionTirada(objectId);
            }
        }

        /// <summary>
        /// Builds the marker's name formula from column 8 of the config table line for its
        /// reference, filled with the helper's measures divided by 10 using integer division, so
        /// 1605 becomes 160. The format chosen depends on this object's TipoTirada and on EsCasco.
        /// </summary>
        private void ColocarDescripcionTirada(int idObject)
        {
            string referencia = _Scene.ObjectGetInfo(idObject, KD.SDK.SceneEnum.ObjectInfo.OI_REF);
            int idLinWithConfigRuleForBlock = _Appli.Catalog.TableGetLineRankFromName(KD.SDK.CatalogEnum.TableId.TABLE_BLOCK, -1, 0, referencia, false);
            int idClWithBlock = _Appli.Catalog.TableGetClusterRankFromLineRank(KD.SDK.CatalogEnum.TableId.TABLE_BLOCK, idLinWithConfigRuleForBlock);
            var descEnTabla = _Appli.Catalog.TableGetLineInfo(KD.SDK.CatalogEnum.TableId.TABLE_CONFIG, -1, idClWithBlock, 8);

            switch (TipoTirada)
            {
                case TIRADA_VERTICAL:
                    if (EsCasco)
                    {
                        descEnTabla = string.Format(TranslatePlugin.TradDescTiradaVerticalMueble,
                            descEnTabla, HelperBajoEscalera.AlturaCostadoDerechoInt / 10, HelperBajoEscalera.AlturaCostadoIzquierdoInt / 10);
                    }
                    else
                    {
                        descEnTabla = string.Format(TranslatePlugin.TradDescTiradaVerticalEstantePuerta,
                            descEnTabla, HelperBajoEscalera.AlturaCostadoDerechoInt / 10, HelperBajoEscalera.AlturaCostadoIzquierdoInt / 10);
                    }
                    break;
                case TIRADA_HORIZONTAL:
                    descEnTabla = string.Format(TranslatePlugin.TradDescTiradaHorizontal,
                            descEnTabla, HelperBajoEscalera.AlturaTraseraInt / 10);
                    break;
                case TIRADA_POSTERIOR:
                    if (EsCasco)
                    {
                        descEnTabla = string.Format(TranslatePlugin.TradDescTiradaPosteriorMueble,
                            descEnTabla, HelperBajoEscalera.ProfundidadDerechaInt / 10, HelperBajoEscalera.ProfundidadIzquierdaInt / 10);
                    }
                    else
                    {
                        descEnTabla = string.Format(TranslatePlugin.TradDescTiradaPosteriorEstantePuerta,
                            descEnTabla, HelperBajoEscalera.ProfundidadDerechaInt / 10, HelperBajoEscalera.ProfundidadIzquierdaInt / 10);
                    }
                    break;
            }

            _Scene.ObjectSetInfo(idObject, descEnTabla, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
        }

        /// <summary>
        /// Replaces the number after a label such as Altura: in the object's name formula with the
        /// helper's current measure in tenths, keeping the text after it. If the label matches the
        /// translated height word, Mueble Altura: 240 cm Fondo 60 cm with a height of 2000 becomes
        /// Mueble Altura: 200 cm Fondo 60 cm. Depth labels take the larger depth. A label whose
        /// lower-case form contains neither translated word gets 0. The formula is written only
        /// when it changed.
        /// </summary>
        private void ColocarMedidasEnDescripcionMueble(int idObject, string medida)
        {
            var desc = _Scene.ObjectGetInfo(idObject, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
            var descAux = desc;
            var partesDescripcion = desc.Split(new string[] { medida }, StringSplitOptions.None);
            if(partesDescripcion.Count() > 1)
            {
                var cmStr = partesDescripcion[1];
                var cmStrVector = cmStr.Split(new string[] { "cm" }, StringSplitOptions.None);
                int medidaMuebleInt = 0;
                if(medida.ToLower().Contains(TranslatePlugin.TradDescAltura))
                {
                    medidaMuebleInt = HelperBajoEscalera.AlturaMuebleInt / 10;
                }
                else if(medida.ToLower().Contains(TranslatePlugin.TradDescProfundidad))
                {
                    medidaMuebleInt = HelperBajoEscalera.ProfundidadIzquierdaInt > HelperBajoEscalera.ProfundidadDerechaInt ? 
                        HelperBajoEscalera.ProfundidadIzquierdaInt / 10 : HelperBajoEscalera.ProfundidadDerechaInt / 10;
                }
                desc = partesDescripcion[0] + medida + " " + medidaMuebleInt;
                // Segments between later cm marks are re-added with their cm; the text after the
                // last cm is replaced by a single closing cm.
                for (int i = 1; i < cmStrVector.Count() - 1; i++)
                {
                    desc += " cm" + cmStrVector[i];
                }
                if(!desc.EndsWith("cm"))
                {
                    if(desc.EndsWith(" "))
                    {
                        desc += "cm";
                    }
                    else
                    {
                        desc += " cm";
                    }
                }
            }
            if(descAux != desc)
            {
                _Scene.ObjectSetInfo(idObject, desc, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
            }
        }

        /// <summary>
        /// Searches the direct children of the current object for the marker code, writes valor as
        /// 1 or 0 to its OI_HIDDEN, and returns its id. A _CAJEO child met first also gets the
        /// value, and its own children are searched. The search ends at that child either way, and
        /// the _CAJEO child is reset to 0 if the marker was not inside it. Returns 0 when nothing
        /// matched.
        /// </summary>
        public int ColocarEspecialPorCodigoTirada(string codigoTirada, bool valor = true)
        {
            var childNb = _Scene.ObjectGetChildrenNb(_CurrentObjScene, false);
            var valorStr = valor ? 1.ToString() : 0.ToString();
            var added = false;
            var objectId = 0;
            for (int i = 0; i < childNb; i++)
            {
                var childId = _Scene.ObjectGetChildId(_CurrentObjScene, i, false);
                var codigoObjetoScene = _Scene.ObjectGetInfo(childId, KD.SDK.SceneEnum.ObjectInfo.OI_REF);
                if (codigoObjetoScene == codigoTirada)
                {
                    _Scene.ObjectSetInfo(childId, valorStr, SceneEnum.ObjectInfo.OI_HIDDEN);
                    added = true;
                    objectId = childId;
                    break;
                }
                else
                {
                    if (codigoObjetoScene == "_CAJEO")
                    {
                        _Scene.ObjectSetInfo(childId, valorStr, SceneEnum.ObjectInfo.OI_HIDDEN);
                        childNb = _Scene.ObjectGetChildrenNb(childId, false);
                        for (int j = 0; j < childNb; j++)
                        {
                            var childIdSub = _Scene.ObjectGetChildId(childId, j, false);
                            codigoObjetoScene = _Scene.ObjectGetInfo(childIdSub, KD.SDK.SceneEnum.ObjectInfo.OI_REF);
                            if (codigoObjetoScene == codigoTirada)
                            {
                                _Scene.ObjectSetInfo(childIdSub, valorStr, SceneEnum.ObjectInfo.OI_HIDDEN);
                                added = true;
                                objectId = childIdSub;
                                break;
                            }
                        }
                        if (added)
                        {
                            break;
                        }
                        else
                        {
                            _Scene.ObjectSetInfo(childId, 0.ToString(), SceneEnum.ObjectInfo.OI_HIDDEN);
                        }
                        break;
                    }
                }
            }
            return objectId;
        }

        /// <summary>
        /// The helper writes the encastre measures and returns the object whose description then
        /// gets them appended. The premium shelf script is applied last. Always returns true.
        /// </summary>
        public bool ColocarMedidasEncastreEnFondo(int tipoEncastre,
            int LDER, int LENC, int LIZQ, int PENC, string recolocarScript = "", string tipoMueble = "")
        {
            int objectIdPadre = HelperEncastre.ColocarMedidasEncastreEnFondo(tipoEncastre, LDER, LENC, LIZQ, PENC, recolocarScript, tipoMueble);
            ColocarDescripcionEncastre(objectIdPadre, LDER, LENC, LIZQ, PENC);
            _HelperEncastre.ColocarScriptEstantePremium();
            return true;
        }

        /// <summary>
        /// Same sequence, but it also writes the opening to OI_PARM1 of the current object before
        /// the premium shelf script is applied.
        /// </summary>
        public bool ColocarMedidasEncastreEnFondoConApertura(int tipoEncastre,
            int LDER, int LENC, int LIZQ, int PENC, string recolocarScript = "", string tipoMueble = "", int apertura = 0)
        {
            int objectIdPadre = HelperEncastre.ColocarMedidasEncastreEnFondo(tipoEncastre, LDER, LENC, LIZQ, PENC, recolocarScript, tipoMueble);
            ColocarDescripcionEncastre(objectIdPadre, LDER, LENC, LIZQ, PENC);
            ColocarApertura(_CurrentObjScene, apertura);
            _HelperEncastre.ColocarScriptEstantePremium();
            return true;
        }

        /// <summary>
        /// Appends the width and depth lines and the side lines to the name formula. When the
        /// description contains the translated left word and either side is 0 or less, the left
        /// value moves to the right slot and the left line is dropped, so LDER 0 and LIZQ 300 print
        /// one right-side line of 300. Negative side values print nothing.
        /// </summary>
        private void ColocarDescripcionEncastre(int idObject, int LDER, int LENC, int LIZQ, int PENC)
        {
            var desc = _Scene.ObjectGetInfo(idObject, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
            if(desc.Contains(TranslatePlugin.TradDescIzquierda))
            {
                if(LDER <= 0 || LIZQ <= 0)
                {
                    LDER = LIZQ;
                    LIZQ = -1;
                }
            }
            desc += Environment.NewLine + string.Format(TranslatePlugin.TradDescAnchoSustMedida, LENC);
            desc += Environment.NewLine + string.Format(TranslatePlugin.TradDescFondoSustMedida, PENC.ToString());
            if (LIZQ >= 0)
            {
                desc += Environment.NewLine + string.Format(TranslatePlugin.TradDescLadoIzquierdoSustMedida, LIZQ.ToString());
            }
            if (LDER >= 0)
            {
                desc += Environment.NewLine + string.Format(TranslatePlugin.TradDescLadoDerechoSustMedida, LDER.ToString());
            }
            _Scene.ObjectSetInfo(idObject, desc, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
            _Scene.ObjectRestoreDescription(idObject);
        }

        private void ColocarApertura(int idObject, int apertura)
        {
            _Scene.ObjectSetInfo(idObject, apertura.ToString(), KD.SDK.SceneEnum.ObjectInfo.OI_PARM1);
        }

        /// <summary>
        /// Precedence is vertical, then horizontal, then posterior; returns -1 when none is found.
        /// The chamfer door variables alone do not count here, although
        /// DetectarElementoBajoEscalera accepts them.
        /// </summary>
        int DetectarTipoTirada()
        {
            int tipoTirada = -1;
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            if (script.Contains(CAIDA_DERECHA) || script.Contains(CAIDA_IZQUIERDA))
            {
                tipoTirada = TIRADA_VERTICAL;
            }
            else if (script.Contains(ALTURA_TRASERA))
            {
                tipoTirada = TIRADA_HORIZONTAL;
            }
            else if (script.Contains(FONDO_IZQUIERDO) || script.Contains(FONDO_DERECHO))
            {
                tipoTirada = TIRADA_POSTERIOR;
            }
            return tipoTirada;
        }

        /// <summary>
        /// True when any tirada variable name, including the chamfer pair, appears anywhere in the
        /// script text.
        /// </summary>
        public bool DetectarElementoBajoEscalera()
        {
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            return script.Contains(ALTURA_TRASERA) || script.Contains(FONDO_DERECHO) || script.Contains(FONDO_IZQUIERDO) ||
                   script.Contains(CAIDA_DERECHA) || script.Contains(CAIDA_IZQUIERDA) || 
                   script.Contains(FONDO_IZQUIERDO_CHAFPUERTA) || script.Contains(FONDO_DERECHO_CHAFPUERTA) ;
        }


        /// <summary>
        /// Deleting the previous file first means a failed export leaves no old image behind. The
        /// export shows this object alone at 640 by 640.
        /// </summary>
        public bool CargarImagen()
        {
            if (File.Exists(ArchivoImagen))
                File.Delete(ArchivoImagen);
            return _Scene.ObjectExportImage(_CurrentObjScene, false, SceneEnum.ViewMode.VM_FIT_SCENE, ArchivoImagen, 640, 640, "", false, 75, 1);
        }

        /// <summary>
        /// Exports the whole scene, not just this object, on a white background to the same file.
        /// </summary>
        public bool CargarImagenConPuertas()
        {
            return _Scene.FileExportImage(ArchivoImagen, 640, 640, "255,255,255", false, 75, 1);
        }

        /// <summary>
        /// Each list method re-runs IncializaCatalogo first, so the catalog is loaded and
        /// Config.CatalogFile points at this object's catalog before the block list is built.
        /// </summary>
        public ListaAsistBloque ListaPuertas()
        {
            IncializaCatalogo(_CurrentObjScene, false, DetectarElementoBajoEscalera(), DetectarElementoConEncastre());
            return new ListaAsistBloque(_Appli, _CurrentObjScene, Config.CatalogFile, Config.CatalogPass, Config.CatalogNick, "", false);
        }

        public ListaAsistBloque ListaPuertasTiradaVertical()
        {
            IncializaCatalogo(_CurrentObjScene, false, DetectarElementoBajoEscalera(), DetectarElementoConEncastre());
            return new ListaAsistBloque(_Appli, _CurrentObjScene, TipoTirada, Config.CatalogFile, Config.CatalogPass, Config.CatalogNick, "");
        }

        /// <summary>
        /// Same as ListaPuertasTiradaVertical, but passes 005 as the last constructor argument.
        /// </summary>
        public ListaAsistBloque ListaPuertasCorredera()
        {
            IncializaCatalogo(_CurrentObjScene, false, DetectarElementoBajoEscalera(), DetectarElementoConEncastre());
            return new ListaAsistBloque(_Appli, _CurrentObjScene, TipoTirada, Config.CatalogFile, Config.CatalogPass, Config.CatalogNick, "005");
        }

        /// <summary>
        /// Creates a fresh helper for the current object on every call. If the helper has no saved
        /// original script yet, empty original customs are stored first. The helper's values are
        /// then reloaded and copied to the ref arguments.
        /// </summary>
        public bool RecuperarMedidasObjetoActual(ref string altura, ref string alturaDerecha, ref string alturaIzquierda,
                                                 ref string profDerecha, ref string profIzquierda, ref string alturaTrasera,
                                                 ref int tipoChaflan)
        {
            _HelperBajoEscalera = new ElementoBajoEscaleraHelper(_Scene, _CurrentObjScene);
            if (!_HelperBajoEscalera.ScriptOriginalGuardado())
            {
                _HelperBajoEscalera.GuardarCustomOrig("", "", "", "", "", "", "", "", -1);
                _HelperBajoEscalera.RecuperaValores();
            }
            else
            {
                _HelperBajoEscalera.RecuperaValores();
            }

            return RecuperarMedidas(_CurrentObjScene, ref altura, ref alturaDerecha, ref alturaIzquierda, ref profDerecha, ref profIzquierda, ref alturaTrasera, ref tipoChaflan);
        }

        /// <summary>
        /// Values come from _HelperBajoEscalera, whatever idObject is passed, so the helper must
        /// already be set.
        /// </summary>
        public bool RecuperarMedidas(int idObject, ref string altura, ref string alturaDerecha, ref string alturaIzquierda,
                                     ref string profDerecha, ref string profIzquierda, ref string alturaTrasera,
                                     ref int tipoChaflan)
        {
            altura = _HelperBajoEscalera.AlturaMueble;
            alturaDerecha = _HelperBajoEscalera.AlturaCostadoDerecho;
            alturaIzquierda = _HelperBajoEscalera.AlturaCostadoIzquierdo;
            profDerecha = _HelperBajoEscalera.ProfundidadDerecha;
            profIzquierda = _HelperBajoEscalera.ProfundidadIzquierda;
            alturaTrasera = _HelperBajoEscalera.AlturaTrasera;
            tipoChaflan = _HelperBajoEscalera.PosicionChaflan;
            return true;
        }

        /// <summary>
        /// Acts on object -2 rather than _CurrentObjScene: it restores that object's description,
        /// then replaces its script.
        /// </summary>
        private bool EstablecerScriptObjetoActual(string script)
        {
            _Scene.ObjectRestoreDescription(-2);
            return _Scene.ObjectSetScript(-2, script);
        }

        /// <summary>
        /// Writes the object's script back unchanged before exporting a 640 by 480 image of it.
        /// </summary>
        public bool CargarImagenSeleccionada()
        {
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            _Scene.ObjectSetScript(_CurrentObjScene, script);
            return _Scene.ObjectExportImage(_CurrentObjScene, false, SceneEnum.ViewMode.VM_FIT_SCENE, ArchivoImagen, 640, 480, "", false, 75, 1);
        }

        /// <summary>
        /// A missing opening becomes -1. The other three values are cast from nullable values, so a
        /// missing one throws; the catch then zeroes all three and returns false, leaving the
        /// opening already read.
        /// </summary>
        public bool RecuperarAsistenteCustom(ref int apertura, ref int acabado1, ref int acabado2, ref int puertaSel)
        {
            try
            {
                var aperturaInt = Utils.Extensions.RecuperarVariableInt(_Scene, _CurrentObjScene, CUSTOM_INFO_APERTURA);
                apertura = aperturaInt == null ? -1 : (int)aperturaInt;
                acabado1 = (int)Utils.Extensions.RecuperarVariableInt(_Scene, _CurrentObjScene, CUSTOM_INFO_ACABADO1);
                acabado2 = (int)Utils.Extensions.RecuperarVariableInt(_Scene, _CurrentObjScene, CUSTOM_INFO_ACABADO2);
                puertaSel = (int)Utils.Extensions.RecuperarVariableInt(_Scene, _CurrentObjScene, CUSTOM_INFO_PUERTASEL);
            }
            catch
            {
                acabado1 = 0;
                acabado2 = 0;
                puertaSel = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the four choices as custom info on the current object. Any failure returns false,
        /// possibly after some of the values were written.
        /// </summary>
        public bool GuardarAsistenteCustom(string apertura, string acabado1, string acabado2, string puertaSel)
        {
            try
            {
                _Scene.ObjectSetCustomInfo(_CurrentObjScene, apertura, CUSTOM_INFO_APERTURA);
                _Scene.ObjectSetCustomInfo(_CurrentObjScene, acabado1, CUSTOM_INFO_ACABADO1);
                _Scene.ObjectSetCustomInfo(_CurrentObjScene, acabado2, CUSTOM_INFO_ACABADO2);
                _Scene.ObjectSetCustomInfo(_CurrentObjScene, puertaSel, CUSTOM_INFO_PUERTASEL);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public void ColocarObjetoTiradaPosterior()
        {

        }

        /// <summary>
        /// Checks a single full-width door, passing the signed difference of left depth minus right
        /// depth.
        /// </summary>
        public bool PermitidoColocarUnaPuerta(AsistBloque bloqueSeleccionado, int apertura, int tipoChaflan)
        {
            int width;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_SIZEX), out width);
            return PermitidoColocarUnaPuerta(bloqueSeleccionado,
                                             width,
                                             apertura,
                                             tipoChaflan,
                                             HelperBajoEscalera.ProfundidadIzquierdaInt - HelperBajoEscalera.ProfundidadDerechaInt);
        }

        /// <summary>
        /// Checks one door of a pair: half the width and half the absolute depth difference go
        /// through the same single-door check.
        /// </summary>
        public bool PermitidoColocarDosPuertas(AsistBloque bloqueSeleccionado, int apertura, int tipoChaflan)
        {
            int width;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_SIZEX), out width);
            return PermitidoColocarUnaPuerta(bloqueSeleccionado,
                                             width / 2,
                                             apertura,
                                             tipoChaflan,
                                             Math.Abs(HelperBajoEscalera.ProfundidadIzquierdaInt - HelperBajoEscalera.ProfundidadDerechaInt) / 2);
        }

        /// <summary>
        /// Any article of exactly this width, with any handing, is accepted without a script check.
        /// Otherwise the article with that width and handing is looked up, with a pair or unknown
        /// opening using D, and it is accepted only if the block script validates its width, depth
        /// and height. For a posterior tirada with the PRT chamfer, the width is first replaced by
        /// the rounded MathHelper.Hipotenusa result.
        /// </summary>
        public bool PermitidoColocarUnaPuerta(AsistBloque bloqueSeleccionado, int width, int apertura, int tipoChaflan,
                                          int difProfundidad)
        {
            var permitido = false;
            // Stores the chamfer code in the field that ColocarPuerta reads later.
            _TipoChaflan = tipoChaflan;
            double anchuraIndic = 0;

            if (TipoTirada == TIRADA_POSTERIOR && _TipoChaflan == TIRADA_POSTERIOR_POS_CHAFLAN_PRT)
            {
                anchuraIndic = MathHelper.Hipotenusa(width, difProfundidad);
                width = (int)Math.Round(anchuraIndic, 0);
                var anguloColocacionPuerta = MathHelper.AnguloColocacionPuerta(difProfundidad, anchuraIndic);
            }

            var puerta = bloqueSeleccionado.ListaArticulos.ToList().Where(n => n.Anchura == width.ToString()).FirstOrDefault();
            permitido = puerta != null;
            if (!permitido)
            {
                var aperturaStr = "";
                switch (apertura)
                {
                    case APERTURA_IZQ:
                        aperturaStr = "I";
                        break;
                    case APERTURA_2P:
                    case APERTURA_DER:
                    default:
                        aperturaStr = "D";
                        break;
                }
                puerta = bloqueSeleccionado.ListaArticulos.ArticuloPorAnchuraApertura(width, aperturaStr);
                permitido = puerta != null ? HelperBajoEscalera.ObjetoValidoSegunScript(bloqueSeleccionado.Script, width, puerta.ProfundidadInt, puerta.AlturaInt, -1) : false;
            }
            return permitido;
        }

        /// <summary>
        /// EC takes precedence over EI and ED. EI maps to ENCASTRE_IZQUIERDO (3) and ED to
        /// ENCASTRE_DERECHO (2). Returns -1 when none of them appear.
        /// </summary>
        public int DetectarTipoEncastreEnFondo()
        {
            int tipoEncastre = -1;
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            if (script.Contains(BALDA_EC))
            {
                tipoEncastre = ENCASTRE_CENTRAL;
            }
            else
            {
                if (script.Contains(BALDA_EI))
                {
                    tipoEncastre = ENCASTRE_IZQUIERDO;
                }
                else if (script.Contains(BALDA_ED))
                {
                    tipoEncastre = ENCASTRE_DERECHO;
                }
            }
            return tipoEncastre;
        }

        /// <summary>
        /// ERCF shelf names give the left side and ERCA names give the right side. For ERCA, a
        /// HESQ2 variable of 0 or 38 turns the result into ENCASTRE_CENTRAL. Returns -1 when none
        /// of them appear.
        /// </summary>
        public int DetectarTipoEncastreEnRincon()
        {
            int tipoEncastre = -1;
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            if (script.Contains(BALDA_ERI) ||
                script.Contains(BALPR_ERI) ||
                script.Contains(BAL_ERI))
            {
                tipoEncastre = ENCASTRE_IZQUIERDO;
            }
            else if (script.Contains(BALDA_ERD) ||
                script.Contains(BALPR_ERD) ||
                script.Contains(BAL_ERD)) 
            {
                tipoEncastre = ENCASTRE_DERECHO;
                var variableHesq2 = HelperEncastre.RecuperarValorVariable(script, "HESQ2");
                if(variableHesq2 == "0" || variableHesq2 == "38")
                {
                    tipoEncastre = ENCASTRE_CENTRAL;
                }
            }
            return tipoEncastre;
        }

        public bool DetectarElementoConEncastre()
        {
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            var block = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_GROUP_CODE);
            if (block == BLOCK_CODE_ENCASTRE_INTERIOR ||
                block == BLOCK_CODE_ENCASTRE_INTERIOR_PREMIUM || block == "INTENCCPR" ||
                block == "INTENCC" || block == BLOCK_CODE_ENCASTRE_LABIERTA || 
                block == BLOCK_CODE_ENCASTRE_LABIERTA_PREMIUM ||
                block.Contains(BLOCK_CODE_ENCASTRE_INTERIOR_CORREDERA) ||
                block.Contains(BLOCK_CODE_ENCASTRE_LABIERTA_CORREDERA))
            {
                BlockCodeEncastre = block;
            }
            return script.Contains(LDER) || script.Contains(LAGU) || script.Contains(PAGU) ||
                   block == BLOCK_CODE_ENCASTRE_INTERIOR || block == "INTENCC" || block == BLOCK_CODE_ENCASTRE_LABIERTA || 
                   block == BLOCK_CODE_ENCASTRE_INTERIOR_PREMIUM || block == "INTENCCPR" || block == BLOCK_CODE_ENCASTRE_LABIERTA_PREMIUM ||
                   block.Contains(BLOCK_CODE_ENCASTRE_INTERIOR_CORREDERA) ||
                   block.Contains(BLOCK_CODE_ENCASTRE_LABIERTA_CORREDERA);
        }

        #endregion
    }
}
