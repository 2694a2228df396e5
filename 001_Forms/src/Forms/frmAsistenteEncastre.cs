/*
 * A two-step wizard that lets the user pick an encastre image for the chosen casco type and then
 * enter its measurements, after which the piece is placed through AsistScene. Load fills the casco
 * combo, and setting its index fires cbTipoDeCasco_SelectedIndexChanged, which rebuilds the three
 * image controls inside _ListaControles. Moving to the second tab shows the measurement user
 * control that matches the active image and casco. That control is created once, cached in a field
 * and prefilled from the helper's VAR values. The save button moves from step 1 to step 2 or, on
 * step 2, calls ColocarObjeto, which validates, places the piece, stores custom data and lets the
 * form close. State shared across handlers is the combo index, _ListaControles.ControlActivo and
 * the cached measurement controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElemBajoEscalera.Classes;
using AsistElemBajoEscalera.Forms.UserControls;
using AsistElemBajoEscalera.Utils;
using System.IO;
using QuaneRix;
using QuaneRix.Utilities;
using System.Diagnostics;

namespace AsistElemBajoEscalera.Forms
{
    public partial class frmAsistenteEncastre : Form
    {
        /// <summary>
        /// Source of TipoEncastre, HelperEncastre, the family and the placement calls; only the
        /// scene constructor assigns it, and every handler dereferences it.
        /// </summary>
        private AsistScene _AsistScene;
        /// <summary>
        /// Holds the three image controls for the current casco mode and which one is active; a
        /// null ControlActivo blocks the move to step 2 and the save button's advance.
        /// </summary>
        private ListaControlesEncastre _ListaControles;
        /// <summary>
        /// Set by ModoCascoInterior/ModoCascoLAbierta when the first tab is still selected;
        /// ColocarObjeto builds its own script for each call instead of reading this.
        /// </summary>
        private string _ScriptObjeto;
        /// <summary>
        /// Family recovered in Load; CheckFamiliaEncastre on it picks GAMA_COLLECTION when true and
        /// GAMA_PREMIUM otherwise for every ScriptImagenEncastre call.
        /// </summary>
        private string _Familia;
        /// <summary>
        /// Help page base, chosen in the scene constructor from EsEstante; bAyuda_Click appends
        /// _UrlLanguage to it.
        /// </summary>
        private string _UrlAyudaOnline;
        private string _UrlLanguage;
        
        #region Controles dinámicos

        /// <summary>
        /// Measurement controls are created lazily on the first visit to step 2 for each type/casco
        /// pair and are kept for the form's lifetime, so typed values survive tab and casco
        /// switches unless the helper prefill overwrites them.
        /// </summary>
        ucMedidasEncastreCentral _ControlMedidasEncastreCentral;
        ucMedidasEncastreCentralLAbierta _ControlMedidasEncastreCentralLAbierta;
        ucMedidasEncastreDerecho _ControlMedidasEncastreDerecho;
        ucMedidasEncastreDerechoLAbierta _ControlMedidasEncastreDerechoLAbierta;
        ucMedidasEncastreIzquierdo _ControlMedidasEncastreIzquierdo;
        ucMedidasEncastreIzquierdoLAbierta _ControlMedidasEncastreIzquierdoLAbierta;
        
        #endregion

        /// <summary>
        /// Relies on Load adding the interior item first; before Load adds items SelectedIndex is
        /// -1, so both this and CascoLAbierta are false.
        /// </summary>
        private bool CascoInterior
        {
            get { return cbTipoDeCasco.SelectedIndex == 0; }
        }

        /// <summary>
        /// True only for the second combo item; ColocarObjeto also maps this index to the "RINCON"
        /// casco tag.
        /// </summary>
        private bool CascoLAbierta
        {
            get { return cbTipoDeCasco.SelectedIndex == 1; }
        }

        public frmAsistenteEncastre()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The help URL is picked here, once: EsEstante true gives UrlAyudaOnline7, false gives
        /// UrlAyudaOnline6; the language suffix comes from the host application's language.
        /// </summary>
        public frmAsistenteEncastre(AsistScene scene)
        {
            InitializeComponent();

            _AsistScene = scene;
            _UrlAyudaOnline = scene.EsEstante ? Config.UrlAyudaOnline7 : Config.UrlAyudaOnline6;
            _UrlLanguage = Config.GetAuxLanguageUrl(scene.Appli.GetLanguage());
        }

        private void frmAsistenteEncastre_Load(object sender, EventArgs e)
        {
            // Must exist before SelectedIndex is set below, because that assignment fires
            // cbTipoDeCasco_SelectedIndexChanged and the Modo methods call Add on this list
            // without a null check.
            _ListaControles = new ListaControlesEncastre();

            // Interior wins over L-abierta, and neither flag falls back to 0; for example
            // EncastreInterior false and EncastreLAbierta true gives index 1.
            int tipoCasco = _AsistScene.EncastreInterior ? 0 :
                            _AsistScene.EncastreLAbierta ? 1 : 0;
            
            // Read before the combo index is set, because the Modo methods pass _Familia to
            // CheckFamiliaEncastre.
            _Familia = _AsistScene.RecuperaFamilia();

            // Runs while both tabs still exist; the Modo methods may remove the first tab, after
            // which TabPages[1] would not exist.
            InicializaTextos();

            // Item order fixes the meaning of the indices: 0 is interior and 1 is L-abierta, as
            // read by CascoInterior and CascoLAbierta.
            cbTipoDeCasco.Items.Add(TranslatePlugin.TradTipoCascoOpcInterior);
            cbTipoDeCasco.Items.Add(TranslatePlugin.TradTipoCascoOpcLAbierta);
            // Changing from -1 fires SelectedIndexChanged, which builds the images and may jump
            // straight to step 2.
            cbTipoDeCasco.SelectedIndex = tipoCasco;

            //Modificamos el comportamiento del combo del casco en función de lo configurado
            cbTipoDeCasco.Enabled = Config.HabilitarCambioTipoCasco;

            // Loaded last; it only sets images and the icon, so nothing above depends on it.
            CargarImagenes();
        }

        /// <summary>
        /// Replaces the designer's fixed texts with translated ones; the form caption uses the same
        /// text as the documentation label.
        /// </summary>
        private void InicializaTextos()
        {
            Text = TranslatePlugin.TradDocumentacion;
            lTitulo.Text = TranslatePlugin.TradAsistCajeados;
            lDocumentacion.Text = TranslatePlugin.TradDocumentacion;

            //Primera pestaña
            tcPasosColocacionEncastre.TabPages[0].Text = TranslatePlugin.TradPaso1;

            //Segunda pestaña
            tcPasosColocacionEncastre.TabPages[1].Text = TranslatePlugin.TradPaso2;

            lTitulo1.Text = TranslatePlugin.TradSeleccionaTipoMueble;
            lTitulo2.Text = TranslatePlugin.TradIntroduceMedidas;
            lTipoDeCasco.Text = TranslatePlugin.TradTipoCasco;
        }

        /// <summary>
        /// Builds the interior-casco images: the central one fills the left splitter panel, while
        /// the izquierdo and derecho ones go into the two halves of the nested right splitter. Each
        /// panel is cleared first, so a casco switch replaces the controls instead of stacking
        /// them. Each Add registers the control under its key so Activar and ControlActivo can find
        /// it.
        /// </summary>
        private void ModoCascoInterior()
        {
            var helper = _AsistScene.HelperEncastre;
            var tipo = _AsistScene.TipoEncastre;

            ucImagenEncastre control;

            control = _ListaControles.Add(helper.GeneraImagenEncastreCentral(), ElementoEncastreHelper.CENTRAL);
            scContainerImg1Images23.Panel1.Controls.Clear();
            scContainerImg1Images23.Panel1.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Dock = DockStyle.Fill;

            control = _ListaControles.Add(helper.GeneraImagenEncastreIzquierdo(), ElementoEncastreHelper.IZQUIERDO);
            scImage2Image3.Panel1.Controls.Clear();
            scImage2Image3.Panel1.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Dock = DockStyle.Fill;

            control = _ListaControles.Add(helper.GeneraImagenEncastreDerecho(), ElementoEncastreHelper.DERECHO);
            scImage2Image3.Panel2.Controls.Clear();
            scImage2Image3.Panel2.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Dock = DockStyle.Fill;

            //Activamos el control si sólo se debe aparecer una única imagen
            switch (tipo)
            {
                case AsistScene.ENCASTRE_CENTRAL:
                    _ListaControles.Activar(ElementoEncastreHelper.CENTRAL);
                    break;
                case AsistScene.ENCASTRE_IZQUIERDO:
                    _ListaControles.Activar(ElementoEncastreHelper.IZQUIERDO);
                    break;
                case AsistScene.ENCASTRE_DERECHO:
                    _ListaControles.Activar(ElementoEncastreHelper.DERECHO);
                    break;
            }

            //No debe aparecer el Paso 1
            if (tipo == AsistScene.ENCASTRE_CENTRAL ||
                tipo == AsistScene.ENCASTRE_IZQUIERDO ||
                tipo == AsistScene.ENCASTRE_DERECHO)
            {
                tcPasosColocacionEncastre.SelectedIndex = 1;
                tcPasosColocacionEncastre.TabPages.RemoveAt(0);
            }
            
            // Computes the script with an empty casco tag, matching the "" casco that
            // ColocarObjeto uses when the combo is on index 0.
            if (tcPasosColocacionEncastre.SelectedIndex == 0)
            {
                _ScriptObjeto = _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, "",
                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM);
            }
        }

        /// <summary>
        /// Same layout and preselection rules as ModoCascoInterior, but with the L-abierta images,
        /// and the script uses the "RINCON" casco tag that ColocarObjeto also uses for combo index
        /// 1.
        /// </summary>
        private void ModoCascoLAbierta()
        {
            var helper = _AsistScene.HelperEncastre;
            var tipo = _AsistScene.TipoEncastre;

            ucImagenEncastre control;

            control = _ListaControles.Add(helper.GeneraImagenEncastreCentralLAbierta(), ElementoEncastreHelper.CENTRAL);
            scContainerImg1Images23.Panel1.Controls.Clear();
            scContainerImg1Images23.Panel1.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Dock = DockStyle.Fill;

            control = _ListaControles.Add(helper.GeneraImagenEncastreIzquierdoLAbierta(), ElementoEncastreHelper.IZQUIERDO);
            scImage2Image3.Panel1.Controls.Clear();
            scImage2Image3.Panel1.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Dock = DockStyle.Fill;

            control = _ListaControles.Add(helper.GeneraImagenEncastreDerechoLAbierta(), ElementoEncastreHelper.DERECHO);
            scImage2Image3.Panel2.Controls.Clear();
            scImage2Image3.Panel2.Controls.Add(control);
            control.Dock = DockStyle.None;
            control.Dock = DockStyle.Fill;

            //Activamos el control si sólo se debe aparecer una única imagen
            switch (tipo)
            {
                case AsistScene.ENCASTRE_CENTRAL:
                    _ListaControles.Activar(ElementoEncastreHelper.CENTRAL);
                    break;
                case AsistScene.ENCASTRE_IZQUIERDO:
                    _ListaControles.Activar(ElementoEncastreHelper.IZQUIERDO);
                    break;
                case AsistScene.ENCASTRE_DERECHO:
                    _ListaControles.Activar(ElementoEncastreHelper.DERECHO);
                    break;
            }

            //No debe aparecer el Paso 1
            if (tipo == AsistScene.ENCASTRE_CENTRAL ||
                tipo == AsistScene.ENCASTRE_IZQUIERDO ||
                tipo == AsistScene.ENCASTRE_DERECHO)
            {
                tcPasosColocacionEncastre.SelectedIndex = 1;
                tcPasosColocacionEncastre.TabPages.RemoveAt(0);
            }

            if (tcPasosColocacionEncastre.SelectedIndex == 0)
            {
                _ScriptObjeto = _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, "RINCON",
                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM);
            }
        }

        /// <summary>
        /// Only OK.png is checked; when it is present, help.png and logoin.ico are loaded from the
        /// same folder, and when it is missing the buttons stay without images and the form keeps
        /// its default icon.
        /// </summary>
        private void CargarImagenes()
        {
            var rutaOk = Config.PathImagenesResources + "OK.png";

            if (File.Exists(rutaOk))
            {
                bGuardarCambios.Image = Image.FromFile(Config.PathImagenesResources + "OK.png");
                bAyuda.Image = Image.FromFile(Config.PathImagenesResources + "help.png");

                Icon = new Icon(Config.PathImagenesResources + "logoin.ico");
            }
        }

        /// <summary>
        /// On step 1 the button works as "next"; the Count &gt; 1 test matters because after the
        /// first tab is removed, index 0 is the measurement page and must go straight to placement.
        /// </summary>
        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            if (tcPasosColocacionEncastre.SelectedIndex == 0 && tcPasosColocacionEncastre.TabPages.Count > 1)
            {
                // An active image exists only after the user picks one or the scene preselects
                // one; without it a message is shown and the tab stays put.
                if (_ListaControles.ControlActivo != null)
                {
                    tcPasosColocacionEncastre.SelectedIndex = 1;

                    return;
                }
                MessageBox.Show(TranslatePlugin.TradOpcionSeleccionarEncastre, TranslatePlugin.TradSeleccionarEncastre, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            // The form stays open when placement fails, so the user can correct the measurements
            // after the warning.
            if (!ColocarObjeto())
            {
                return;
            }

            Close();
        }

        /// <summary>
        /// Validates the measurement control that matches the casco and encastre type, then places
        /// the piece through the scene and returns true only after the custom data is saved.
        /// medidaPasillo doubles as the success flag: it is filled only inside a DatosValidos
        /// branch, so it stays empty when validation fails or the type matches no case.
        /// </summary>
        private bool ColocarObjeto()
        {
            var strError = string.Empty;
            var tipo = _AsistScene.TipoEncastre;
            string medidaDerecha = "";
            string medidaEncastre = "";
            string medidaIzquierda = "";
            string medidaPasillo = "";
            string casco = "";

            // Combo index 1 selects the "RINCON" tag, and any other index keeps the empty casco;
            // the tag feeds ScriptImagenEncastre and the "ConApertura" placement.
            if (cbTipoDeCasco.SelectedIndex == 1)
            {
                casco = "RINCON";
            }

            // -1 means the scene did not fix the type, so the image the user picked on step 1
            // supplies it.
            if (tipo == -1)
                tipo = _ListaControles.ControlActivo.TipoInt;

            // Interior placements pass the empty string as the last argument, while L-abierta
            // placements pass the casco tag and an extra number.
            if (CascoInterior)
            {
                switch (tipo)
                {
                    //Central
                    case AsistScene.ENCASTRE_CENTRAL:

                        if (_ControlMedidasEncastreCentral.DatosValidos(out strError))
                        {
                            medidaDerecha = _ControlMedidasEncastreCentral.LDER;
                            medidaEncastre = _ControlMedidasEncastreCentral.LENC;
                            medidaIzquierda = _ControlMedidasEncastreCentral.LIZQ;
                            medidaPasillo = _ControlMedidasEncastreCentral.PENC;

                            _AsistScene.ColocarMedidasEncastreEnFondo(tipo,
                                _ControlMedidasEncastreCentral.LDERInt,
                                _ControlMedidasEncastreCentral.LENCInt,
                                _ControlMedidasEncastreCentral.LIZQInt,
                                _ControlMedidasEncastreCentral.PENCInt,
                                _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, casco,
                                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM),
                                "");
                        }
                        break;

                    //Derecho
                    case AsistScene.ENCASTRE_DERECHO:

                        // The derecho piece has no right length: "-1" is stored in the custom data
                        // and -1 is sent to the scene in place of a right value.
                        if (_ControlMedidasEncastreDerecho.DatosValidos(out strError))
                        {
                            medidaDerecha = "-1";
                            medidaEncastre = _ControlMedidasEncastreDerecho.LENC;
                            medidaIzquierda = _ControlMedidasEncastreDerecho.LIZQ;
                            medidaPasillo = _ControlMedidasEncastreDerecho.PENC;

                            _AsistScene.ColocarMedidasEncastreEnFondo(tipo,
                                -1,
                                _ControlMedidasEncastreDerecho.LENCInt,
                                _ControlMedidasEncastreDerecho.LIZQInt,
                                _ControlMedidasEncastreDerecho.PENCInt,
                                _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, casco,
                                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM),
                                "");
                        }
                        break;

                    //Izquierdo
                    case AsistScene.ENCASTRE_IZQUIERDO:

                        // The izquierdo control's LDER value fills the left slot, both in the
                        // string saved and in the int passed as the fourth argument; the prefill
                        // in the tab handler writes VARLIzq into that same LDER, so the mapping is
                        // consistent.
                        if (_ControlMedidasEncastreIzquierdo.DatosValidos(out strError))
                        {
                            medidaDerecha = "-1";
                            medidaEncastre = _ControlMedidasEncastreIzquierdo.LENC;
                            medidaIzquierda = _ControlMedidasEncastreIzquierdo.LDER;
                            medidaPasillo = _ControlMedidasEncastreIzquierdo.PENC;

                            _AsistScene.ColocarMedidasEncastreEnFondo(tipo,
                                -1,
                                _ControlMedidasEncastreIzquierdo.LENCInt,
                                _ControlMedidasEncastreIzquierdo.LDERInt,
                                _ControlMedidasEncastreIzquierdo.PENCInt,
                                _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, casco,                                    
                                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM),
                                "");
                        }
                        break;
                }
            }
            else if (CascoLAbierta)
            {
                switch (tipo)
                {
                    //Central
                    case AsistScene.ENCASTRE_CENTRAL:

                        // The L-abierta central case has no left length: -1 goes to the scene and
                        // medidaIzquierda stays "", which is what gets saved.
                        if (_ControlMedidasEncastreCentralLAbierta.DatosValidos(out strError))
                        {
                            medidaDerecha = _ControlMedidasEncastreCentralLAbierta.LDER;
                            medidaEncastre = _ControlMedidasEncastreCentralLAbierta.LENC;
                            medidaPasillo = _ControlMedidasEncastreCentralLAbierta.PENC;

                            _AsistScene.ColocarMedidasEncastreEnFondoConApertura(tipo,
                                _ControlMedidasEncastreCentralLAbierta.LDERInt,
                                _ControlMedidasEncastreCentralLAbierta.LENCInt,
                                -1,
                                _ControlMedidasEncastreCentralLAbierta.PENCInt,
                                _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, casco,
                                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM),
                                casco,
                                1);
                        }
                        break;

                    //Derecho
                    case AsistScene.ENCASTRE_DERECHO:

                        if (_ControlMedidasEncastreDerechoLAbierta.DatosValidos(out strError))
                        {
                            medidaDerecha = _ControlMedidasEncastreDerechoLAbierta.LDER;
                            medidaEncastre = _ControlMedidasEncastreDerechoLAbierta.LENC;
                            medidaIzquierda = _ControlMedidasEncastreDerechoLAbierta.LIZQ;
                            medidaPasillo = _ControlMedidasEncastreDerechoLAbierta.PENC;

                            _AsistScene.ColocarMedidasEncastreEnFondoConApertura(tipo,
                                _ControlMedidasEncastreDerechoLAbierta.LDERInt,
                                _ControlMedidasEncastreDerechoLAbierta.LENCInt,
                                _ControlMedidasEncastreDerechoLAbierta.LIZQInt,
                                _ControlMedidasEncastreDerechoLAbierta.PENCInt,
                                _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, casco,
                                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM),
                                casco,
                                1);
                        }
                        break;

                    //Izquierdo
                    case AsistScene.ENCASTRE_IZQUIERDO:

                        if (_ControlMedidasEncastreIzquierdoLAbierta.DatosValidos(out strError))
                        {
                            medidaDerecha = _ControlMedidasEncastreIzquierdoLAbierta.LDER;
                            medidaEncastre = _ControlMedidasEncastreIzquierdoLAbierta.LENC;
                            medidaIzquierda = _ControlMedidasEncastreIzquierdoLAbierta.LIZQ;
                            medidaPasillo = _ControlMedidasEncastreIzquierdoLAbierta.PENC;

                            // The izquierdo case passes 2 as the last argument, where the central
                            // and derecho L-abierta cases pass 1.
                            _AsistScene.ColocarMedidasEncastreEnFondoConApertura(tipo,
                                _ControlMedidasEncastreIzquierdoLAbierta.LDERInt,
                                _ControlMedidasEncastreIzquierdoLAbierta.LENCInt,
                                _ControlMedidasEncastreIzquierdoLAbierta.LIZQInt,
                                _ControlMedidasEncastreIzquierdoLAbierta.PENCInt,
                                _AsistScene.HelperEncastre.ScriptImagenEncastre(tipo, casco,
                                    ElementoEncastreHelper.CheckFamiliaEncastre(_Familia) ? ElementoEncastreHelper.GAMA_COLLECTION : ElementoEncastreHelper.GAMA_PREMIUM),
                                casco,
                                2);
                        }
                        break;
                }
            }

            //Sin medidas válidas no se coloca nada: se avisa y no se guardan las "customData"
            if (string.IsNullOrEmpty(medidaPasillo))
            {
                // Shows the validator's message when DatosValidos produced one; with no message
                // (for instance when no case matched), it falls back to the generic "enter
                // measurements" text.
                MessageBox.Show(string.IsNullOrEmpty(strError) ? TranslatePlugin.TradIntroduceMedidas : strError, TranslatePlugin.TradAtencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            //Guardamos las "customData"
            _AsistScene.HelperEncastre.GuardarCustomOrigEncastre(
                tipo.ToString(),
                medidaDerecha,
                medidaIzquierda,
                medidaEncastre,
                medidaPasillo,
                _AsistScene.BlockCodeEncastre);

            return true;
        }

        /// <summary>
        /// Guards the move to step 2 and loads the measurement control for the active image and
        /// casco into pCargaControlMedidas. Resetting SelectedIndex to 0 re-enters this handler,
        /// but with index 0 it passes the guard and does nothing.
        /// </summary>
        private void tcPasosColocacionEncastre_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ListaControles.ControlActivo == null && tcPasosColocacionEncastre.SelectedIndex != 0)
            {
                tcPasosColocacionEncastre.SelectedIndex = 0;
                
                MessageBox.Show(TranslatePlugin.TradOpcionSeleccionarEncastre, TranslatePlugin.TradSeleccionarEncastre, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            if (tcPasosColocacionEncastre.SelectedIndex == 1)
            {
                // Read on every visit, but a control receives it only when first constructed, so
                // later changes to the scene width do not reach an already cached control.
                var anchura = _AsistScene.HelperEncastre.AnchuraMuebleEnEscena;
                switch (_ListaControles.ControlActivo.Tipo)
                {
                    case ElementoEncastreHelper.CENTRAL:
                        if (CascoInterior)
                        {
                            if (_ControlMedidasEncastreCentral == null)
                                _ControlMedidasEncastreCentral = new ucMedidasEncastreCentral(anchura);

                            // Clearing first keeps exactly one measurement control in the panel;
                            // the cached instance is reattached rather than rebuilt.
                            pCargaControlMedidas.Controls.Clear();
                            pCargaControlMedidas.Controls.Add(_ControlMedidasEncastreCentral);

                            // The prefill runs only when VARLAgu is non-empty, and it runs on
                            // every visit, so values the user typed earlier are overwritten by the
                            // helper's values.
                            if (!string.IsNullOrEmpty(_AsistScene.HelperEncastre.VARLAgu))
                            {
                                _ControlMedidasEncastreCentral.LENC = _AsistScene.HelperEncastre.VARLAgu;
                                _ControlMedidasEncastreCentral.LIZQ = _AsistScene.HelperEncastre.VARLIzq;
                                _ControlMedidasEncastreCentral.LDER = _AsistScene.HelperEncastre.VARLDer;
                                _ControlMedidasEncastreCentral.PENC = _AsistScene.HelperEncastre.VARPagu;
                            }
                        }
                        else
                        {
                            if (_ControlMedidasEncastreCentralLAbierta == null)
                                _ControlMedidasEncastreCentralLAbierta = new ucMedidasEncastreCentralLAbierta(anchura);

                            pCargaControlMedidas.Controls.Clear();
                            pCargaControlMedidas.Controls.Add(_ControlMedidasEncastreCentralLAbierta);

                            // The central L-abierta control has no left field, so VARLIzq is not
                            // applied here.
                            if (!string.IsNullOrEmpty(_AsistScene.HelperEncastre.VARLAgu))
                            {
                                _ControlMedidasEncastreCentralLAbierta.LENC = _AsistScene.HelperEncastre.VARLAgu;
                                _ControlMedidasEncastreCentralLAbierta.LDER = _AsistScene.HelperEncastre.VARLDer;
                                _ControlMedidasEncastreCentralLAbierta.PENC = _AsistScene.HelperEncastre.VARPagu;
                            }
                        }
                        break;

                    case ElementoEncastreHelper.IZQUIERDO:
                        if (CascoInterior)
                        {
                            if (_ControlMedidasEncastreIzquierdo == null)
                                _ControlMedidasEncastreIzquierdo = new ucMedidasEncastreIzquierdo(anchura);

                            pCargaControlMedidas.Controls.Clear();
                            pCargaControlMedidas.Controls.Add(_ControlMedidasEncastreIzquierdo);

                            // As in ColocarObjeto, the izquierdo interior control stores the left
                            // length in its LDER field, so VARLIzq is written there.
                            if (!string.IsNullOrEmpty(_AsistScene.HelperEncastre.VARLAgu))
                            {
                                _ControlMedidasEncastreIzquierdo.LENC = _AsistScene.HelperEncastre.VARLAgu;
                                _ControlMedidasEncastreIzquierdo.LDER = _AsistScene.HelperEncastre.VARLIzq;
                                _ControlMedidasEncastreIzquierdo.PENC = _AsistScene.HelperEncastre.VARPagu;
                            }
                        }
                        else
                        {
                            if (_ControlMedidasEncastreIzquierdoLAbierta == null)
                                _ControlMedidasEncastreIzquierdoLAbierta = new ucMedidasEncastreIzquierdoLAbierta(anchura);

                            pCargaControlMedidas.Controls.Clear();
                            pCargaControlMedidas.Controls.Add(_ControlMedidasEncastreIzquierdoLAbierta);

                            if (!string.IsNullOrEmpty(_AsistScene.HelperEncastre.VARLAgu))
                            {
                                _ControlMedidasEncastreIzquierdoLAbierta.LENC = _AsistScene.HelperEncastre.VARLAgu;
                                _ControlMedidasEncastreIzquierdoLAbierta.LIZQ = _AsistScene.HelperEncastre.VARLIzq;
                                _ControlMedidasEncastreIzquierdoLAbierta.LDER = _AsistScene.HelperEncastre.VARLDer;
                                _ControlMedidasEncastreIzquierdoLAbierta.PENC = _AsistScene.HelperEncastre.VARPagu;
                            }
                        }
                        break;

                    case ElementoEncastreHelper.DERECHO:
                        if (CascoInterior)
                        {
                            if (_ControlMedidasEncastreDerecho == null)
                                _ControlMedidasEncastreDerecho = new ucMedidasEncastreDerecho(anchura);

                            pCargaControlMedidas.Controls.Clear();
                            pCargaControlMedidas.Controls.Add(_ControlMedidasEncastreDerecho);

                            // The derecho interior control has no right field, so VARLDer is
                            // skipped.
                            if (!string.IsNullOrEmpty(_AsistScene.HelperEncastre.VARLAgu))
                            {
                                _ControlMedidasEncastreDerecho.LENC = _AsistScene.HelperEncastre.VARLAgu;
                                _ControlMedidasEncastreDerecho.LIZQ = _AsistScene.HelperEncastre.VARLIzq;
                                _ControlMedidasEncastreDerecho.PENC = _AsistScene.HelperEncastre.VARPagu;
                            }
                        }
                        else
                        {
                            if (_ControlMedidasEncastreDerechoLAbierta == null)
                                _ControlMedidasEncastreDerechoLAbierta = new ucMedidasEncastreDerechoLAbierta(anchura);

                            pCargaControlMedidas.Controls.Clear();
                            pCargaControlMedidas.Controls.Add(_ControlMedidasEncastreDerechoLAbierta);

                            if (!string.IsNullOrEmpty(_AsistScene.HelperEncastre.VARLAgu))
                            {
                                _ControlMedidasEncastreDerechoLAbierta.LENC = _AsistScene.HelperEncastre.VARLAgu;
                                _ControlMedidasEncastreDerechoLAbierta.LIZQ = _AsistScene.HelperEncastre.VARLIzq;
                                _ControlMedidasEncastreDerechoLAbierta.LDER = _AsistScene.HelperEncastre.VARLDer;
                                _ControlMedidasEncastreDerechoLAbierta.PENC = _AsistScene.HelperEncastre.VARPagu;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the image set for the new casco; clearing the list drops the previous active
        /// image, so the user must pick again unless the scene's TipoEncastre preselects one. The
        /// null test covers a call made before Load creates the list.
        /// </summary>
        private void cbTipoDeCasco_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ListaControles != null)
                _ListaControles.Clear();

            // An index outside 0 and 1 matches neither mode and leaves the list empty.
            if (CascoInterior)
            {
                ModoCascoInterior();

                return;
            }

            if (CascoLAbierta)
            {
                ModoCascoLAbierta();
                
                return;
            }
        }

        /// <summary>
        /// Opens the about dialog modally, blocking this form until it is closed.
        /// </summary>
        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAcercaDe frmAcercaDe = new frmAcercaDe();
            frmAcercaDe.ShowDialog();
        }

        /// <summary>
        /// Opens the help URL with its language suffix through the shell's default handler, so a
        /// browser is launched rather than anything embedded in the form.
        /// </summary>
        private void bAyuda_Click(object sender, EventArgs e)
        {
            Process.Start(_UrlAyudaOnline + _UrlLanguage);
        }

        /// <summary>
        /// The documentation label and the menu item reuse the help button's handler, passing nulls
        /// since it ignores its arguments.
        /// </summary>
        private void lDocumentacion_Click(object sender, EventArgs e)
        {
            bAyuda_Click(null, null);
        }

        private void documentacionDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bAyuda_Click(null, null);
        }

        /// <summary>
        /// Closes without placing anything or saving custom data.
        /// </summary>
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
