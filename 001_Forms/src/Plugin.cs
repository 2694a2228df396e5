/*
 * Serves as the host application's plugin entry point. The host calls its public Boolean handlers
 * with a call-parameter block. They decide whether the active object's catalog is one the
 * assistant recognises, add context-menu items that call back into this class by method name, and
 * open the placement or encastre forms. Compatibility is cached as custom info on object -2 and
 * tested by the menu, placement and attribute handlers. The last catalog name seen is kept in a
 * static field so the static LoadCatalog can fall back to it. Catalog loading tries a chain of
 * passwords and saves the one that works to Config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AsistElemBajoEscalera
{
    public class Plugin
    {
        /// <summary>
        /// Created once in the constructor; every scene, catalog and menu call below goes through
        /// it.
        /// </summary>
        private KD.SDK.Appli _Appli;
        public KD.SDK.Appli CurrentAppli
        {
            get { return _Appli; }
        }
        public KD.SDK.Scene CurrentScene
        {
            get { return _Appli.Scene; }
        }
        public KD.SDK.Catalog CurrentCatalog
        {
            get { return _Appli.Catalog; }
        }

        /// <summary>
        /// True from a placement in OnObjectPlaceAfter until the next attribute change. The forms
        /// receive its negation, so a form opened right after placement gets false and one opened
        /// later from the menu gets true.
        /// </summary>
        private Boolean _OnObjectPlace;

        /// <summary>
        /// Plugin compatible or no.
        /// </summary>
        public const String PLUGIN_KDE_COMPATIBLE_NO = "0";
        /// <summary>
        /// Plugin compatible or no.
        /// </summary>
        public const String PLUGIN_KDE_COMPATIBLE_SI = "1";
        /// <summary>
        /// Plugin compatible or no still unknown.
        /// </summary>
        public const String PLUGIN_KDE_COMPATIBLE_DESCONOCIDO = "";
        /// <summary>
        /// Key under which the compatibility flag is read and written, both as object -2 custom
        /// info and as scene custom info.
        /// </summary>
        public const String PLUGIN_KD_COMPATIBLE_CUSTOM = "PluginKdeCompatible";
        private String _PluginKdeCompatible;
        /// <summary>
        /// Reads the flag afresh on each access; the backing field is only a scratch copy. Callers
        /// test != "0", so an unset flag ("") counts as compatible. "0" comes back only when it is
        /// stored or when there is no scene.
        /// </summary>
        private String PluginCompatible
        {
            get
            {
                if (CurrentScene != null)
                    _PluginKdeCompatible = CurrentScene.ObjectGetCustomInfo(-2, PLUGIN_KD_COMPATIBLE_CUSTOM);
                else
                    _PluginKdeCompatible = PLUGIN_KDE_COMPATIBLE_NO;
                return _PluginKdeCompatible; }
        }
        /// <summary>
        /// Only builds the SDK entry object and resets the flags; no catalog work happens until a
        /// handler runs.
        /// </summary>
        public Plugin()
        {
            _Appli = new KD.SDK.Appli();
            _OnObjectPlace = false;
            _EsCatalogoAleInicializado = false;
        }

        /// <summary>
        /// Maps the detected TipoTirada to its translated title. Any other value gives an empty
        /// string, which is then used as the menu text.
        /// </summary>
        public static String Titulo(Classes.AsistScene asist)
        {
            String titulo = "";
            switch (asist.TipoTirada)
            {
                case Classes.AsistEnum.TipoTirada.Vertical:
                    titulo = QuaneRix.Utilities.TranslatePlugin.TextoTraducir(TITULO_TIRADA_VERTICAL, false);//"Inclinación lateral";
                    break;
                case Classes.AsistEnum.TipoTirada.Horizontal:
                    titulo = QuaneRix.Utilities.TranslatePlugin.TextoTraducir(TITULO_TIRADA_HORIZONTAL, false);//"Inclinación trasera";
                    break;
                case Classes.AsistEnum.TipoTirada.Posterior:
                    titulo = QuaneRix.Utilities.TranslatePlugin.TextoTraducir(TITULO_TIRADA_POSTERIOR, false);//"Reducción";
                    break;
            }
            return titulo;
        }
        public const String TITULO_TIRADA_VERTICAL = "Inclinación lateral";
        public const String TITULO_TIRADA_HORIZONTAL = "Inclinación trasera";
        public const String TITULO_TIRADA_POSTERIOR = "Reducción";
        /// <summary>
        /// Menu items and placement checks are offered only for catalogs that EsCatalogoNorvirio
        /// recognises.
        /// </summary>
        private Boolean CheckAddContextMenu()
        {
            return EsCatalogoNorvirio;
        }
        /// <summary>
        /// Get the current object catalog name
        /// </summary>
        /// <returns>Current object catalog name</returns>
        private String GetCurrentCatalog()
        {
            String current_catalog = String.Empty;
            // Returns the ID2DT info of the active object, or an empty string when GetActiveObject
            // gives 0 or a negative id.
            int id = CurrentScene.GetActiveObject();
            if (id > 0)
            {
                current_catalog = CurrentScene.ObjectGetInfo(id, KD.SDK.SceneEnum.ObjectInfo.ID2DT);
            }
            return current_catalog;
        }
        #region Event Generic Procedures

        public Boolean OnAppStartBefore(int lCallParamsBlock)
        {
            // Stores the call-parameter block for the translation helper before the application
            // finishes starting.
            QuaneRix.Utilities.TranslatePlugin.iCallParamsBlock = lCallParamsBlock;
            return true;
        }
        public Boolean OnAppStartAfter(int lCallParamsBlock)
        {
            // Marks the scene as compatible and registers the constant passwords before
            // translations start with the application's language.
            GuardaPluginCompatible(_Appli);
            GuardaPasswordsUsuario();
            QuaneRix.Utilities.TranslatePlugin.StartTranslate(_Appli.GetLanguage());
           return true;
        }
        ///<summary>Operaciones a realizar ANTES de mostrar el menú contextual sobre un objeto</summary>
        public Boolean OnObjectContextualMenuBefore(int iCallParamsBlock)
        {
            // Refreshes the static catalog name so LoadCatalog can fall back to it if the catalog
            // reports no file name.
            _CurrentCatalog = GetCurrentCatalog();
            
            
            if (CheckAddContextMenu())
            {
                Classes.AsistScene asist_detect = new Classes.AsistScene(CurrentAppli);
                Boolean insert_menu = false;

                if (asist_detect.EsCatalogoAele)
                {
                    if (asist_detect.EsElementoAsistente || asist_detect.DetectarElementoBajoEscalera() || asist_detect.DetectarElementoConEncastre())
                    {
                        String titulo = Titulo(asist_detect);

                        // Under-stairs detection wins over encastre detection, so an element
                        // matching both gets only the under-stairs item. An assistant element
                        // matching neither passes the outer test but gets no item.
                        if (asist_detect.DetectarElementoBajoEscalera())
                        {
                            AddContextMenu(iCallParamsBlock, titulo, "AsistElemBajoEscalera");
                            insert_menu = true;
                        }
                        else if (asist_detect.DetectarElementoConEncastre())
                        {
                            AddContextMenu(iCallParamsBlock, QuaneRix.Utilities.TranslatePlugin.TradCajeados, "AsistenteEncastres");
                            insert_menu = true;
                        }

                        if (insert_menu)
                        {
                            // Written only when an item was actually added, so the scene flag
                            // marks that the assistant was offered.
                            CurrentScene.SceneSetCustomInfo(PLUGIN_KDE_COMPATIBLE_SI, PLUGIN_KD_COMPATIBLE_CUSTOM);
                        }
                    }
                }

            }
            return true;
        }
        public Boolean OnObjectPlaceBefore(int iCallParamsBlock)
        {
            
            _CurrentCatalog = GetCurrentCatalog();
            return true;
        }
       
        public Boolean OnObjectPlaceAfter(int iCallParamsBlock)
        {
            
            Boolean correcto = true;

            // Either branch ends with _CurrentCatalog equal to the active object's catalog,
            // whether the field was empty or a different catalog was placed.
            if (String.IsNullOrEmpty(_CurrentCatalog))
            {
                _CurrentCatalog = GetCurrentCatalog();
            }
            else
            {
                // se esta cambiando de catalogo sin haber eliminado catalogo anterior
                String nuevo_catalogo = GetCurrentCatalog();
                if (nuevo_catalogo != _CurrentCatalog)
                {
                    _CurrentCatalog = nuevo_catalogo;
                }
            }

            if (CheckAddContextMenu())
            {
                correcto = CheckConfigurationCatalog(false, iCallParamsBlock);
                
                // Set before the auto-open so the placement form is built with false.
                _OnObjectPlace = true;
                if (correcto)
                {
                    AsistElemBajoEscaleraAperturaAuto(iCallParamsBlock);
                }
                else
                {
                    // force reaches only CheckErrConfigFormOld; the default CheckErrConfigForm
                    // path ignores it, so this call shows the error form under the same catalog
                    // conditions as the first.
                    CheckConfigurationCatalog(true, iCallParamsBlock);
                    
                }
            }
            // A false result, meaning the configuration form was not closed with OK, is returned
            // to the host.
            return correcto;
        }
        /// <summary>
        /// Replacement is treated exactly like placement, including the catalog refresh and the
        /// auto-open.
        /// </summary>
        public Boolean OnObjectReplaceBefore(int iCallParamsBlock)
        {
            return OnObjectPlaceBefore(iCallParamsBlock);
        }
        public Boolean OnObjectReplaceAfter(int iCallParamsBlock)
        {
            return OnObjectPlaceAfter(iCallParamsBlock);
        }
        public Boolean OnObjectAttributsAfter(int iCallParamsBlock)
        {
            if (CheckAddContextMenu())
            {
                _OnObjectPlace = false;

                //En el asistente de encastres comprobar si elemento es rincón y cambiar la tirada en función de la dirección correcta
                Classes.AsistScene asist_detect = new Classes.AsistScene(CurrentAppli);
                if (asist_detect.EsElementoAsistente && asist_detect.DetectarTipoEncastreEnRincon() > 0)
                {
                    // Only corner types 1 to 3 are rewritten. The object's User5 info is written
                    // into both script variables HESQ and HESQ2, and the script is saved back to
                    // object -2.
                    Int32 esquina = asist_detect.TipoEncastre;
                    if (esquina >= 1 && esquina <= 3)
                    {
                        String script = _Appli.Scene.ObjectGetScript(-2);
                        String variable_hex = _Appli.Scene.ObjectGetInfo(-2, KD.SDK.SceneEnum.ObjectInfo.User5);

                        script = asist_detect.HelperEncastre.EstablecerValorVariable(script, "HESQ", variable_hex);
                        script = asist_detect.HelperEncastre.EstablecerValorVariable(script, "HESQ2", variable_hex);
                        _Appli.Scene.ObjectSetScript(-2, script);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true unless an error form is shown and closed without OK. For unrecognised
        /// catalogs, or when the section table loads empty, no check is made at all.
        /// </summary>
        private Boolean CheckConfigurationCatalog(Boolean force = false, int iCallParamsBlock = -1)
        {
            Boolean correcto = true;
            if (EsCatalogoNorvirio)
            {
                // The catalog must be loaded before the section table is read with the configured
                // catalog file and password.
                LoadCatalog(_Appli);
                MelbeRo.MobiScriptHelper.TablaSecciones seccs = new MelbeRo.MobiScriptHelper.TablaSecciones(_Appli, Utils.Config.CatalogFile, Utils.Config.CatalogPass);
                seccs.Carga();
                if (seccs.Count > 0)
                {
                    if (CheckErrConfigForm(_Appli, force, seccs))
                    {
                        Forms.frmErroresConfiguracion frm = new Forms.frmErroresConfiguracion(_Appli, seccs, iCallParamsBlock);
                        correcto = frm.ShowDialog() == DialogResult.OK;
                    }
                }
            }
            return correcto;
        }
        /// <summary>
        /// Decides whether the configuration-error form is needed. The default path asks the
        /// catalog's assistant table for codes 004, 005 and 999. The form is needed if the catalog
        /// is not loaded or any code has no line rank above 0. For example, with 004 and 005
        /// present but 999 missing, it returns true.
        /// </summary>
        private static bool CheckErrConfigForm(KD.SDK.Appli appli, bool force, MelbeRo.MobiScriptHelper.TablaSecciones seccs, bool useOld = false)
        {
            if (useOld)
            {
                return CheckErrConfigFormOld(force, seccs);
            }
            else
            {
                bool hay_puertas_abatibles = appli.Catalog.TableGetLineRankFromCode(KD.SDK.CatalogEnum.TableId.TableSQLAssistant, -1, 0, "004", false) > 0;
                bool hay_puertas_correderas = appli.Catalog.TableGetLineRankFromCode(KD.SDK.CatalogEnum.TableId.TableSQLAssistant, -1, 0, "005", false) > 0;
                bool hay_scripts_encastre = appli.Catalog.TableGetLineRankFromCode(KD.SDK.CatalogEnum.TableId.TableSQLAssistant, -1, 0, "999", false) > 0;

                return !appli.Catalog.IsLoaded() || !(hay_puertas_abatibles && hay_puertas_correderas && hay_scripts_encastre);
            }
        }
        /// <summary>
        /// Checks the same three codes against the loaded section table, and force alone is enough
        /// to return true. With 004 missing and the others present, !(false &amp;&amp; true) is
        /// true, so the form is needed.
        /// </summary>
        private static bool CheckErrConfigFormOld(bool force, MelbeRo.MobiScriptHelper.TablaSecciones seccs)
        {
            return ((!(seccs.Where(x => x.Codigo == "004").Any() &&
                   seccs.Where(x => x.Codigo == "005").Any()) ||
                   !seccs.Where(x => x.Codigo == "999").Any()) || force);
        }

      
        /// <summary>
        /// Inserts an item with Alt+M as shortcut next to the drilling-block item. Choosing it
        /// makes the host call methodName on Plugin in AsistElemBajoEscalera.dll, so the name must
        /// match a public handler here.
        /// </summary>
        private void AddContextMenu(int iCallParamsBlock, String itemText, String methodName)
        {
            String currentOSAppMode = CurrentAppli.GetCallParamsInfoDirect(iCallParamsBlock, KD.SDK.AppliEnum.CallParamId.OSAppMode);

            int id_menu_anterior = (int)KD.SDK.Appli.ObjectMenuItemsId.Object3DMenuDrillingBlocMultipleSquare;
            // TryParse reads the same number back from the enum's decimal text, so
            // id_menu_anterior keeps the value from the cast.
            int.TryParse(KD.SDK.Appli.ObjectMenuItemsId.Object3DMenuDrillingBlocMultipleSquare.ToString("D"), out id_menu_anterior);

            CurrentAppli.ActiveObjectInsertContextualMenuItemFromId(itemText,
                    KD.SDK.AppliEnum.ControlKey.ControlKeyMaskAlt
                  , KD.SDK.AppliEnum.VirtualKeyCode.MSKC_M,
                    String.Empty, true, id_menu_anterior,
                    "AsistElemBajoEscalera.dll", "Plugin", methodName);
        }

        /// <summary>
        /// Método para llamar a editar 
        /// </summary>
        public Boolean AsistElemBajoEscalera(int iCallParamsBlock)
        {
            // Menu handler for the under-stairs item. It checks compatibility and configuration,
            // then opens the form modeless and brings it to front, so the scene stays usable.
            if (PluginCompatible != PLUGIN_KDE_COMPATIBLE_NO)
            {
                if (CheckConfigurationCatalog(false, iCallParamsBlock))
                {
                    Classes.AsistScene asist_detect = new Classes.AsistScene(CurrentAppli);
                    if (asist_detect.DetectarElementoBajoEscalera())
                    {

                        Forms.frmColocacionBajoEscalera frm = new Forms.frmColocacionBajoEscalera(asist_detect, !_OnObjectPlace);
                        frm.Show();
                        frm.BringToFront();
                    }
                }
            }
            else
            {
                MensajePluginNoCompatible(_Appli);
            }
            return true;
        }
        /// <summary>
        /// Método para llamar a editar 
        /// </summary>
        public Boolean AsistElemBajoEscaleraAperturaAuto(int iCallParamsBlock)
        {
            // Runs right after placement, where the configuration was already checked, so it does
            // not repeat that check. The forms open modally here.
            if (PluginCompatible != PLUGIN_KDE_COMPATIBLE_NO)
            {
                //Primero miramos si es un cascos, se usa para abrir un formulario automático para encastrar remate con cascos
                Classes.AsistScene asist_detect = new Classes.AsistScene(CurrentAppli);
                // For casco, estante or remate elements, under-stairs detection is tried before
                // encastre. Any other element can only open the encastre form.
                if (asist_detect.EsCasco || asist_detect.EsEstante || asist_detect.EsRemate)
                {
                    if (asist_detect.DetectarElementoBajoEscalera())
                    {
                        Forms.frmColocacionBajoEscalera frm = new Forms.frmColocacionBajoEscalera(asist_detect, !_OnObjectPlace);
                        frm.ShowDialog();
                    }
                    else if (asist_detect.DetectarElementoConEncastre())
                    {
                        Forms.frmAsistenteEncastre frm_encastre = new Forms.frmAsistenteEncastre(asist_detect);
                        frm_encastre.ShowDialog();
                    }
                }
                else if (asist_detect.DetectarElementoConEncastre())
                {
                    Forms.frmAsistenteEncastre frm_encastre = new Forms.frmAsistenteEncastre(asist_detect);
                    frm_encastre.ShowDialog();
                }
            }
            else
            {
                MensajePluginNoCompatible(_Appli);
            }
            return true;
        }

        /// <summary>
        /// Método para llamar a editar 
        /// </summary>
        public Boolean AsistenteEncastres(int iCallParamsBlock)
        {
            // Handler for the encastre menu item: after the same compatibility and configuration
            // checks, it opens the encastre form modally on a new AsistScene.
            if (PluginCompatible != PLUGIN_KDE_COMPATIBLE_NO)
            {
                if (CheckConfigurationCatalog(false, iCallParamsBlock))
                {
                    Forms.frmAsistenteEncastre frm = new Forms.frmAsistenteEncastre(new Classes.AsistScene(CurrentAppli));
                    frm.ShowDialog();
                }
            }
            else
            {
                MensajePluginNoCompatible(_Appli);
            }
            return true;
        }

        public Boolean EditDescription(int iCallParamsBlock)
        {
            // Unlike the other handlers, an incompatible flag simply does nothing here and shows
            // no message.
            if (PluginCompatible != PLUGIN_KDE_COMPATIBLE_NO && CheckConfigurationCatalog(false, iCallParamsBlock))
            {
                Forms.frmTestSetDescription frm = new Forms.frmTestSetDescription(CurrentAppli);
                frm.ShowDialog();
            }
            return true;
        }
        public static void MensajePluginNoCompatible(KD.SDK.Appli appli)
        {
            // Shows the translated not-compatible warning with a single OK button.
            System.Windows.Forms.MessageBox.Show(QuaneRix.Utilities.TranslatePlugin.TradCatNoCompatible,
                QuaneRix.Utilities.TranslatePlugin.TradAtencion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        
        }

        #endregion
        private bool _EsCatalogoAleInicializado;
        /// <summary>
        /// The answer is cached on object -2. When the stored value is empty, the object's catalog
        /// file name is tested for each entry of Config.TypeConfigCatalog as a substring, and "1"
        /// or "0" is written back. For example, an entry "ABC" with a file name containing "ABC"
        /// gives "1", and an empty list always stores "0". Later calls return the stored value
        /// without checking the name.
        /// </summary>
        private bool EsCatalogoNorvirio
        {
            get
            {
                String is_cat_kde = PLUGIN_KDE_COMPATIBLE_NO;
                String retorno = CurrentScene.ObjectGetCustomInfo(-2, PLUGIN_KD_COMPATIBLE_CUSTOM);
                
                if (String.IsNullOrEmpty(retorno))
                {
                    List<String> gencats = Utils.Config.TypeConfigCatalog;

                    String cat_name = _Appli.Scene.ObjectGetInfo(-2, KD.SDK.SceneEnum.ObjectInfo.CatalogFileName);
                    for (int i = 0; i < gencats.Count; i++)
                    {
                        if (cat_name.Contains(gencats[i]))
                        {
                            is_cat_kde = PLUGIN_KDE_COMPATIBLE_SI;
                            _EsCatalogoAleInicializado = true;
                            break;
                        }
                    }

                    CurrentScene.ObjectSetCustomInfo(-2, is_cat_kde, PLUGIN_KD_COMPATIBLE_CUSTOM);
                }
                else
                {
                    is_cat_kde = retorno;
                }
                return (is_cat_kde == PLUGIN_KDE_COMPATIBLE_SI);
            }
        }

        /// <summary>
        /// Writes "1" as scene custom info; GuardaPluginNoCompatible writes "0" the same way.
        /// </summary>
        public static void GuardaPluginCompatible(KD.SDK.Appli appli)
        {
            GuardaPluginInfo(PLUGIN_KD_COMPATIBLE_CUSTOM, PLUGIN_KDE_COMPATIBLE_SI, appli);
        }

        /// <summary>
        /// Passes each constant password to AddCatalogPassword, which encrypts it and skips ones
        /// already stored.
        /// </summary>
        public static void GuardaPasswordsUsuario()
        {
            foreach (String pass in Utils.Config.PasswordsConst)
            {
                if (!Utils.Config.CatalogPasswords.Contains(Utils.Encrypt.EncrypString(pass)))
                {
                    Utils.Config.AddCatalogPassword(pass);
                }
            }
        }
       
        public static void GuardaPluginNoCompatible(KD.SDK.Appli appli)
        {
            GuardaPluginInfo(PLUGIN_KD_COMPATIBLE_CUSTOM, PLUGIN_KDE_COMPATIBLE_NO, appli);
        }

        private static void GuardaPluginInfo(String variable, String valor, KD.SDK.Appli appli)
        {
            appli.Scene.SceneSetCustomInfo(valor, variable);
        }

        /// <summary>
        /// A catalog counts as loaded if the SDK says so or, failing that, if its assistant table
        /// has any lines.
        /// </summary>
        public static Boolean CatalogIsLoaded(KD.SDK.Catalog catalog)
        {
            Boolean retorno = catalog.IsLoaded();
            if (!retorno)
            {
                retorno = catalog.TableGetLinesNb(KD.SDK.CatalogEnum.TableId.TableSQLAssistant, -1) > 0;
            }
            return retorno;
        }
        /// <summary>
        /// Tries passwords in order and returns whether any load succeeded. The order is the
        /// configured CatalogPass, then an empty password, then each constant password, then each
        /// stored password. A constant password that works is saved as current and added to the
        /// stored list. The first success stops the search, and only stored passwords are retried
        /// with fich appended to the application directory.
        /// </summary>
        public static Boolean CatalogLoad(KD.SDK.Appli appli, KD.SDK.Catalog catalog, String fich)
        {
            Boolean catalog_agora_cargado = catalog.IsLoaded();

            catalog_agora_cargado = catalog.FileLoad(fich, Utils.Config.CatalogPass);
            if (!catalog_agora_cargado)
            {
                catalog_agora_cargado=catalog.FileLoad(fich, String.Empty);
                if (!catalog_agora_cargado)
                {
                    foreach (String pass in Utils.Config.PasswordsConst)
                    {
                        catalog_agora_cargado = catalog.FileLoad(fich, pass);
                        if (catalog_agora_cargado)
                        {
                            Utils.Config.CatalogPass = pass;
                            Utils.Config.AddCatalogPassword(pass);
                            break;
                        }
                    }

                    if (!catalog_agora_cargado)
                    {
                        List<String> passes = Utils.Config.CatalogPasswords;
                        // A null list skips the last stage, leaving the result false.
                        if (passes!=null)
                        foreach (String pass in passes)
                        {
                            catalog_agora_cargado = catalog.FileLoad(fich, pass);
                            if (catalog_agora_cargado)
                            {
                                Utils.Config.CatalogPass = pass;
                                break;
                            }
                            else
                            {
                                catalog_agora_cargado = catalog.FileLoad(appli.AppliGetInfo(KD.SDK.AppliEnum.Info.Directory) + "\\" + fich, pass);
                                if (catalog_agora_cargado)
                                {
                                    Utils.Config.CatalogPass = pass;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return catalog_agora_cargado;
        }
        /// <summary>
        /// Comprueba si el catálogo está cargado
        /// sino lo esta pone el password por defecto y si está ok lo guarda como desbloqueado.
        /// si no comprueba con las cargadas sino require pide la pass
        /// </summary>
        /// <param name="appli"></param>
        public static void LoadCatalog(KD.SDK.Appli appli)
        {
            // Uses the catalog's own file name, falling back to the static name kept by the object
            // handlers. When the catalog is not loaded, it is loaded with a key generated for
            // object -2. If it is still not loaded, the load is repeated and that key is saved as
            // CatalogPass.
            KD.SDK.Catalog tempCat = appli.Catalog;
            String catalogName = appli.Catalog.GetInfo(KD.SDK.CatalogEnum.InfoId.CatFileName);

            if (String.IsNullOrEmpty(catalogName))
            {
                catalogName = _CurrentCatalog;
            }
            if (!CatalogIsLoaded(appli.Catalog))
            {
                String keyOnCatalog = GeneracionClavesCatalogos.GeneracionClave.ClaveEnCatalogo(appli, -2);
                appli.Catalog.FileLoad(catalogName, keyOnCatalog);
                if (!CatalogIsLoaded(appli.Catalog))
                {
                    appli.Catalog.FileLoad(catalogName, keyOnCatalog);
                    Utils.Config.CatalogPass = keyOnCatalog;
                }
            }
        }
        /// <summary>
        /// Static so the static LoadCatalog can read the name that the instance handlers store.
        /// </summary>
        private static String _CurrentCatalog;
    }
}

namespace AsistElemBajoEscalera.Utils
{
    /// <summary>
    /// Exceptions for the plugin operations.
    /// </summary>
    public class AsistElemBajoEscaleraException : Exception
    {
        public AsistElemBajoEscaleraException() { }
        public AsistElemBajoEscaleraException(String message) : base(message) { }
    }
}
