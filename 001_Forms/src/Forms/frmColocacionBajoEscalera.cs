/*
 * Runs a wizard that edits the scene object chosen through AsistScene. On Load, Inicializa reads
 * the object's measurements and picks one of six user controls: a vertical, remate, posterior,
 * shelf-posterior or horizontal control for cascos, estantes and remates, or a door control for
 * anything else. It hosts that control in pUserControl. For cascos, a cascade of door list →
 * finish family combo → sub-finish grid chooses the doors to place. Edits in the hosted control
 * raise ValorModificado, which clears _Save and records pending changes. Aplicar and Colocar push
 * the values back into the scene, refresh the preview image and set _Save. FormClosing then either
 * stores the door selections or asks before discarding unsaved edits.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using KD.SDK;
using AsistElemBajoEscalera.Classes;
using AsistElemBajoEscalera.Forms.UserControls;
using AsistElemBajoEscalera.Utils;
using QuaneRix.Utilities;

namespace AsistElemBajoEscalera.Forms
{
    /// <summary>
    /// Formulario principal del asistente, Colocación de elementos bajo escalera
    /// </summary>
    public partial class frmColocacionBajoEscalera : Form
    {
        /// <summary>
        /// Taken from the AsistScene given to the constructor. It is used for the language, for
        /// refreshing the scene view on exit and for recording plugin compatibility.
        /// </summary>
        private Appli _Appli = null;
        /// <summary>
        /// Every read and write of the scene object goes through this. Inicializa rebuilds it from
        /// _Appli only if it is null.
        /// </summary>
        private AsistScene _AsistScene = null;
        /// <summary>
        /// When true and the catalog is not Aele, Inicializa shows the incompatibility message
        /// before closing the form.
        /// </summary>
        private bool _MostrarMensaje = false;
        /// <summary>
        /// Inicializa creates at most one of these six controls and leaves the others null. Invert,
        /// apply and closing logic choose their branch by testing which one is non-null.
        /// </summary>
        private ucTiradaVertical _UCTiradaVertical;
        private ucTiradaVerticalRemate _UCTiradaVerticalRemate;
        private ucTiradaHorizontal _UCTiradaHorizontal;
        private ucTiradaPosterior _UCTiradaPosterior;
        private ucTiradaPosteriorEstante _UCTiradaPosteriorEstante;
        private ucPuerta _UCPuerta;
        /// <summary>
        /// Set to true by Aplicar and Colocar and set back to false by any edit in the hosted
        /// control. At closing, true means the door selections are stored and no confirmation is
        /// asked.
        /// </summary>
        private bool _Save = false;
        /// <summary>
        /// Holds the last Modificaciones value reported by the hosted control. It is reset after
        /// Inicializa fills the controls. It makes Colocar apply the measurements first and
        /// triggers the close confirmation.
        /// </summary>
        private bool _CambiosPendientes = false;
        /// <summary>
        /// True while the selected sub-finish row differs from the saved index _Acabado2Custom.
        /// </summary>
        private bool _CambiosPuertaPendientes = false;
        /// <summary>
        /// Chosen in Inicializa according to the control kind. bAyuda_Click appends _UrlLanguage to
        /// it.
        /// </summary>
        private string _UrlAyudaOnline;
        private string _UrlLanguage;

        /// <summary>
        /// Maps the three opening radio buttons to the AsistScene opening constants and returns -1
        /// when none is checked. All three share one container, so checking one unchecks the
        /// others.
        /// </summary>
        private int Apertura
        {
            get
            {
                if (rbIzquierda.Checked)
                    return AsistScene.APERTURA_IZQ;
                else if (rbDerecha.Checked)
                    return AsistScene.APERTURA_DER;
                else if (rbDosPuertas.Checked)
                    return AsistScene.APERTURA_2P;
                else 
                    return -1;
            }
            // Any value other than the three constants clears all three buttons, so reading the
            // property afterwards returns -1.
            set
            {
                switch (value)
                {
                    case AsistScene.APERTURA_IZQ:
                        rbIzquierda.Checked = true;
                        break;
                    case AsistScene.APERTURA_DER:
                        rbDerecha.Checked = true;
                        break;
                    case AsistScene.APERTURA_2P:
                        rbDosPuertas.Checked = true;
                        break;
                    default:
                        rbIzquierda.Checked = false;
                        rbDerecha.Checked = false;
                        rbDosPuertas.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Selections saved with the object, read by InicializaIndices through
        /// RecuperarAsistenteCustom. A negative _AperturaCustom means they have not been read yet.
        /// </summary>
        private int _AperturaCustom = -1;
        private int _Acabado1Custom = -1;
        private int _Acabado2Custom = -1;
        private int _PuertaSelCustom = -1;

        #region Constructor

        /// <summary>
        /// Constructor del formulario principal del asistente, Colocación de elementos bajo escalera
        /// </summary>
        /// <param name="mostrarMensaje">Boolean para mostrar mensaje si el catálogo no es compatible</param>
        /// <param name="asist">Clase que maneja las peticiones del SDK</param>
        public frmColocacionBajoEscalera(AsistScene asist, bool mostrarMensaje = false)
        {
            // Must run first, because the lines below use controls it creates.
            InitializeComponent();
            this.Visible = false;
            _MostrarMensaje = mostrarMensaje;
            _AsistScene = asist;
            _Appli = asist.Appli;
            _Save = false;
            // InicializaTextos overwrites Text with the translated title on Load, while lTitulo
            // keeps the value set here.
            Text = Plugin.Titulo(asist);
            lTitulo.Text = Text;

            // The language code is turned into a URL suffix that is appended to the help address.
            string idioma = asist.Appli.GetLanguage();
            _UrlLanguage = Config.GetAuxLanguageUrl(idioma);
        }
        /// <summary>
        /// All setup is deferred to Load, so the form exists before it can close itself for an
        /// unsupported object.
        /// </summary>
        private void frmColocacionBajoEscalera_Load(object sender, EventArgs e)
        {
            Inicializa();
        }

        /// <summary>
        /// Only when the catalog is Aele and the object belongs to the assistant does this build
        /// the UI. Otherwise it records incompatibility and closes the form. The early return keeps
        /// the compatible path from falling through to Close.
        /// </summary>
        private void Inicializa()
        {
            InicializaTextos();
            _Save = false;
            _CambiosPendientes = false;
            if (_AsistScene == null)
                _AsistScene = new AsistScene(_Appli);
            if (_AsistScene.EsCatalogoAele && _AsistScene.EsElementoAsistente)
            {
                // The preview is updated only when CargarImagen reports success; otherwise the
                // picture box stays empty.
                if (_AsistScene.CargarImagen())
                    pbVistaPrevia.ImageLocation = _AsistScene.ArchivoImagen;

                // These are filled by reference from the scene. Numbers that fail to parse stay at
                // 0 in the int copies below.
                string altura = string.Empty;
                string anchura = string.Empty;
                string anchuraMueble = string.Empty;
                string profundidadCostadoBajo = string.Empty;
                string profundidadCostadoSup = string.Empty;
                string profundidadMueble = string.Empty;
                int tipoChaflan = -1;
                int alturaInt = 0;
                int anchoInt = 0;
                int anchoMuebleInt = 0;

                // Argument order is height, furniture width, width, lower and upper side depths,
                // furniture depth and chamfer type. The second and third arguments differ from the
                // order the locals are declared in.
                _AsistScene.RecuperarMedidasObjetoActual(ref altura, ref anchuraMueble, ref anchura,
                    ref profundidadCostadoBajo, ref profundidadCostadoSup, ref profundidadMueble, ref tipoChaflan);
                Int32.TryParse(altura, out alturaInt);
                Int32.TryParse(anchura, out anchoInt);
                Int32.TryParse(anchuraMueble, out anchoMuebleInt);

                // Shows the door list panels only for cascos and hides them for every other
                // object.
                DetectarConfiguracion();
                bool esRemate = _AsistScene.EsRemate;

                CargarImagenes();

                // Cascos, estantes and remates get a control matched to the run type. Every other
                // object falls to the door control in the else branch.
                if ((_AsistScene.EsCasco || _AsistScene.EsEstante) || esRemate)
                {
                    switch (_AsistScene.TipoTirada)
                    {
                        case AsistEnum.TipoTirada.Vertical:
                            if (_AsistScene.EsCasco)
                            {
                                // An empty furniture width or width is replaced by the height
                                // before the control is built.
                                _UCTiradaVertical = new ucTiradaVertical(altura, string.IsNullOrEmpty(anchuraMueble) ? altura : anchuraMueble, string.IsNullOrEmpty(anchura) ? altura : anchura);
                                _UCTiradaVertical.ValorModificado += _UCTirada_ValorModificado;
                                pUserControl.Controls.Add(_UCTiradaVertical);

                                _UrlAyudaOnline = Config.UrlAyudaOnline;
                                // Raises AlturaMueble to the largest of the three parsed values.
                                // For example, height 700, furniture width 900 and width 800 give
                                // alturaInt 900 and AlturaMueble "900". The difference set below
                                // is then |800 − 900| = 100.
                                if (alturaInt < anchoMuebleInt)
                                {
                                    alturaInt = anchoMuebleInt;
                                    _UCTiradaVertical.AlturaMueble = alturaInt.ToString();
                                }
                                if (alturaInt < anchoInt)
                                {
                                    alturaInt = anchoInt;
                                    _UCTiradaVertical.AlturaMueble = alturaInt.ToString();
                                }
                                // Absolute difference between width and furniture width, written
                                // without Math.Abs.
                                _UCTiradaVertical.DiferenciaAltura = ((anchoInt - anchoMuebleInt > 0) ? anchoInt - anchoMuebleInt : anchoMuebleInt - anchoInt).ToString();
                                
                                // Only a vertical casco gets a door list in this case. The remate
                                // branch leaves the list unbound.
                                lbPuertasDisponibles.DataSource = _AsistScene.ListaPuertasTiradaVertical();
                            }
                            else if (esRemate)
                            {
                                _UrlAyudaOnline = Config.UrlAyudaOnline2;

                                // The remate control also receives the furniture width currently
                                // installed in the scene, taken from the helper.
                                var profInstalada = _AsistScene.HelperBajoEscalera.AnchuraMuebleEnEscena;
                                _UCTiradaVerticalRemate = new ucTiradaVerticalRemate(altura, profInstalada, string.IsNullOrEmpty(anchuraMueble) ? altura : anchuraMueble, string.IsNullOrEmpty(anchura) ? altura : anchura);
                                _UCTiradaVerticalRemate.ValorModificado += _UCTirada_ValorModificado;
                                pUserControl.Controls.Add(_UCTiradaVerticalRemate);
                            }
                            break;
                        case AsistEnum.TipoTirada.Posterior:
                            if (_AsistScene.EsCasco)
                            {
                                _UrlAyudaOnline = Config.UrlAyudaOnline4;

                                // A posterior casco starts from the lower side depth as its
                                // furniture depth.
                                _UCTiradaPosterior = new ucTiradaPosterior(profundidadCostadoBajo, profundidadCostadoSup, tipoChaflan);
                                _UCTiradaPosterior.ValorModificado += _UCTirada_ValorModificado;
                                pUserControl.Controls.Add(_UCTiradaPosterior);
                                _UCTiradaPosterior.ProfundidadMueble = profundidadCostadoBajo;
                            }
                            else if (_AsistScene.EsEstante)
                            {
                                _UrlAyudaOnline = Config.UrlAyudaOnline5;

                                // For a shelf, the right side takes the lower depth and the left
                                // side takes the upper depth.
                                _UCTiradaPosteriorEstante = new ucTiradaPosteriorEstante();
                                _UCTiradaPosteriorEstante.ValorModificado += _UCTirada_ValorModificado;
                                pUserControl.Controls.Add(_UCTiradaPosteriorEstante);
                                _UCTiradaPosteriorEstante.ProfundidadMueble = profundidadCostadoBajo;
                                _UCTiradaPosteriorEstante.ProfundidadCostDer = profundidadCostadoBajo;
                                _UCTiradaPosteriorEstante.ProfundidadCostIzq = profundidadCostadoSup;
                                _UCTiradaPosteriorEstante.TipoChaflan = tipoChaflan;
                            }
                            // Sliding-door models are listed when either the element or the casco
                            // uses sliding doors; otherwise the ordinary door list is used.
                            if (_AsistScene.EsElementoPuertasCorrederas || _AsistScene.EsCascoPuertasCorrederas)
                                lbPuertasDisponibles.DataSource = _AsistScene.ListaPuertasCorredera();
                            else
                                lbPuertasDisponibles.DataSource = _AsistScene.ListaPuertas();
                            break;
                        case AsistEnum.TipoTirada.Horizontal:
                            _UrlAyudaOnline = Config.UrlAyudaOnline3;

                            _UCTiradaHorizontal = new ucTiradaHorizontal(profundidadMueble);
                            _UCTiradaHorizontal.ValorModificado += _UCTirada_ValorModificado;
                            pUserControl.Controls.Add(_UCTiradaHorizontal);
                            _UCTiradaHorizontal.AlturaMueble = altura;
                            if (_AsistScene.EsElementoPuertasCorrederas || _AsistScene.EsCascoPuertasCorrederas)
                                lbPuertasDisponibles.DataSource = _AsistScene.ListaPuertasCorredera();
                            else
                                lbPuertasDisponibles.DataSource = _AsistScene.ListaPuertas();
                            break;
                    }
                    // Remates have no door list, so there is no saved selection to restore.
                    if (!esRemate)
                        InicializaIndices();
                    // Only the vertical casco control receives initial focus.
                    if (_UCTiradaVertical != null)
                        _UCTiradaVertical.Focus();
                }
                else
                {
                    _UrlAyudaOnline = Config.UrlAyudaOnline2;
                    _UCPuerta = new ucPuerta(altura, string.IsNullOrEmpty(anchuraMueble) ? altura : anchuraMueble, string.IsNullOrEmpty(anchura) ? altura : anchura);
                    _UCPuerta.ValorModificado += _UCTirada_ValorModificado;
                    pUserControl.Controls.Add(_UCPuerta);
                    if (alturaInt < anchoMuebleInt)
                    {
                        alturaInt = anchoMuebleInt;
                        _UCPuerta.AlturaMueble = alturaInt.ToString();
                    }
                    if (alturaInt < anchoInt)
                    {
                        alturaInt = anchoInt;
                        _UCPuerta.AlturaMueble = alturaInt.ToString();
                    }
                    _UCPuerta.DiferenciaAltura = ((anchoInt - anchoMuebleInt > 0) ? anchoInt - anchoMuebleInt : anchoMuebleInt - anchoInt).ToString();
                }
                //Los valores que se acaban de poner en los controles no son cambios del usuario
                _CambiosPendientes = false;
                Plugin.GuardaPluginCompatible(_Appli);
                return;
            }
            // The message appears only when asked for and only for a non-Aele catalog. An Aele
            // catalog with an unsupported element closes silently.
            if (_MostrarMensaje && !_AsistScene.EsCatalogoAele)
                Plugin.MensajePluginNoCompatible(_Appli);
            _CambiosPendientes = false;
            Plugin.GuardaPluginNoCompatible(_Appli);
            // Closing from inside Load ends the form before it is shown. _CambiosPendientes is
            // false, so FormClosing will not ask for confirmation.
            Close();
        }

        /// <summary>
        /// Restores the saved opening, door, finish family and sub-finish, in that order. Choosing
        /// a door fills the family combo, and choosing a family rebuilds the grid, so each step
        /// needs the previous one. An index out of range makes the setter throw, and the catch then
        /// falls back to the first item when one exists.
        /// </summary>
        private void InicializaIndices()
        {
            if (_AperturaCustom < 0)
            {
                _AsistScene.RecuperarAsistenteCustom(ref _AperturaCustom, ref _Acabado1Custom, ref _Acabado2Custom, ref _PuertaSelCustom);

                // Set before the door is selected, so EstadoRadioButtons, run by the list's change
                // handler, checks the restored opening.
                Apertura = _AperturaCustom;

                try
                {
                    if (_PuertaSelCustom >= 0)
                        lbPuertasDisponibles.SelectedIndex = _PuertaSelCustom;
                }
                catch
                {
                    if (lbPuertasDisponibles.DataSource != null && ((ListaAsistBloque)lbPuertasDisponibles.DataSource).Count > 0)
                        lbPuertasDisponibles.SelectedIndex = 0;
                }

                try
                {
                    if (_Acabado1Custom >= 0)
                        cbAcabadosPuerta.SelectedIndex = _Acabado1Custom;
                }
                catch
                {
                    if (cbAcabadosPuerta.DataSource != null && ((ListaAsistFamiliaAcabado)cbAcabadosPuerta.DataSource).Count > 0)
                        cbAcabadosPuerta.SelectedIndex = 0;
                }

                try
                {
                    // The family combo's handler has already selected row 0, so all rows are
                    // deselected before the saved one is picked.
                    for (var i = 0; i < dgvAcabadosPuerta.Rows.Count; i++)
                        dgvAcabadosPuerta.Rows[i].Selected = false;
                    // A saved index beyond the grid's rows throws, and the catch then selects row
                    // 0.
                    if (_Acabado2Custom >= 0)
                        dgvAcabadosPuerta.Rows[_Acabado2Custom].Selected = true;
                }
                catch
                {
                    if (dgvAcabadosPuerta.Rows.Count > 0)
                        dgvAcabadosPuerta.Rows[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Replaces the designer's texts with translations. This also overrides the title that the
        /// constructor set on Text.
        /// </summary>
        private void InicializaTextos()
        {
            Text = TranslatePlugin.TradAsistTitulo;
            lDocumentacion.Text = TranslatePlugin.TradDocumentacion;
            lMedidas.Text = TranslatePlugin.TradMedidas;
            lVistaPrevia.Text = TranslatePlugin.TradVistaPrevia + ":";
            bAplicar.Text = TranslatePlugin.TradAplicarCambios;
            bInvertirAplicar.Text = TranslatePlugin.TradInvertir;
            lApertura.Text = TranslatePlugin.TradApertura;
            rbIzquierda.Text = TranslatePlugin.TradIzquierdaAbrv;
            rbDerecha.Text = TranslatePlugin.TradDerechaAbrv;
            rbDosPuertas.Text = TranslatePlugin.Trad2puertasAbrv;
            bColocar.Text = TranslatePlugin.TradColocarPuertas;
            asistenteToolStripMenuItem.Text = TranslatePlugin.TradAsistente;
            salirToolStripMenuItem.Text = TranslatePlugin.TradSalir;
            ayudaToolStripMenuItem.Text = TranslatePlugin.TradAyuda;
            acercaDeToolStripMenuItem.Text = TranslatePlugin.TradAcercaDe;
            documentacionDeToolStripMenuItem.Text = TranslatePlugin.TradDocumentacion;

            // This label is translated from its Spanish source text, because there is no dedicated
            // property for it.
            lListadoPuertas.Text = TranslatePlugin.TextoTraducir("Puertas disponibles:", false);
            tToolTipAyuda.SetToolTip(bSalir, TranslatePlugin.TradSalir);
        }

        /// <summary>
        /// Button images and the icon are loaded only when OK.png is present in the resources
        /// folder.
        /// </summary>
        private void CargarImagenes()
        {
            if (File.Exists(Config.PathImagenesResources + "OK.png"))
            {
                bGuardarCambios.Image = Image.FromFile(Config.PathImagenesResources + "OK.png");
                bSalir.Image = Image.FromFile(Config.PathImagenesResources + "Close.png");
                bAyuda.Image = Image.FromFile(Config.PathImagenesResources + "help.png");
                Icon = new Icon(Config.PathImagenesResources + "logoin.ico");
            }
        }

        /// <summary>
        /// Cascos show the door selection panels; every other object hides them.
        /// </summary>
        private void DetectarConfiguracion()
        {
            if (_AsistScene.EsCasco)
                ConfiguracionCasco();
            else
                ConfiguracionPuerta();
        }

        private void ConfiguracionCasco()
        {
            pListadoPuertas.Visible = true;
            pListadoPuertasTitulo.Visible = true;
        }

        private void ConfiguracionPuerta()
        {
            pListadoPuertas.Visible = false;
            pListadoPuertasTitulo.Visible = false;
        }

        /// <summary>
        /// Builds an image column bound to Bitmap and a text column bound to Acabado.
        /// AutoGenerateColumns is off, so only these two columns appear. The family combo handler
        /// calls this after clearing the columns each time it rebinds.
        /// </summary>
        private void InicializaListadoAcabados()
        {
            dgvAcabadosPuerta.ColumnHeadersVisible = false;
            dgvAcabadosPuerta.RowHeadersVisible = false;
            dgvAcabadosPuerta.AutoGenerateColumns = false;
            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.DataPropertyName = "Bitmap";
            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Acabado";
            dgvAcabadosPuerta.Columns.Add(imageColumn);
            dgvAcabadosPuerta.Columns.Add(textColumn);
            dgvAcabadosPuerta.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAcabadosPuerta.ReadOnly = true;
            if (dgvAcabadosPuerta.Columns.Count > 0)
            {
                // Fixed width for the swatch; the finish name fills the rest of the row.
                imageColumn.Width = 50;
                textColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Enables the opening buttons according to whether the scene allows one or two doors for
        /// this block, the current opening and the chamfer. It then moves the opening away from a
        /// disallowed choice.
        /// </summary>
        private void EstadoRadioButtons(AsistBloque bloque)
        {
            bool apertura0Seteo = false;
            // With no posterior control, the chamfer defaults to the scene's rear-chamfer
            // constant.
            var tipoChaflan = (_UCTiradaPosterior == null) ? AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_POST : _UCTiradaPosterior.TipoChaflan;
            rbDerecha.Enabled = _AsistScene.PermitidoColocarUnaPuerta(bloque, Apertura, tipoChaflan);
            // Left and right are always allowed or refused together.
            rbIzquierda.Enabled = rbDerecha.Enabled;
            rbDosPuertas.Enabled = _AsistScene.PermitidoColocarDosPuertas(bloque, Apertura, tipoChaflan);
            if (!rbDosPuertas.Enabled)
            {
                // With two doors refused, a two-door or empty opening becomes left. The flag stops
                // the next block from switching it straight back to two doors.
                if (Apertura == AsistScene.APERTURA_2P || Apertura == -1)
                {
                    Apertura = AsistScene.APERTURA_IZQ;
                    apertura0Seteo = true;
                }
            }
            // With one door refused, left or right becomes two doors, unless the block above has
            // just chosen left. For example, if both are refused and nothing was checked, the
            // result is left.
            if (!rbDerecha.Enabled && !rbIzquierda.Enabled)
            {
                if (Apertura == AsistScene.APERTURA_IZQ || Apertura == AsistScene.APERTURA_DER)
                {
                    if (!apertura0Seteo)
                    {
                        Apertura = AsistScene.APERTURA_2P;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the current control's values to the matching scene call. Remates are tested before
        /// ordinary vertical runs; any other object takes the door path.
        /// </summary>
        private void AplicarCambiosSegunTirada()
        {
            if (_AsistScene.EsCasco || _AsistScene.EsEstante || _AsistScene.EsRemate)
            {
                switch (_AsistScene.TipoTirada)
                {
                    case AsistEnum.TipoTirada.Vertical:
                        if (_AsistScene.EsRemate)
                            AplicarCambiosTiradaVerticalRemate();
                        else
                            AplicarCambiosTiradaVertical();
                        break;
                    case AsistEnum.TipoTirada.Posterior:
                        AplicarCambiosTiradaPosterior();
                        break;
                    case AsistEnum.TipoTirada.Horizontal:
                        AplicarCambiosTiradaHorizontal();
                        break;
                }
            }
            else
            {
                AplicarCambiosPuerta();
            }
        }

        /// <summary>
        /// Fixing the left side is tested last, so it wins when both are ticked. -1 means neither
        /// side is fixed.
        /// </summary>
        private void AplicarCambiosTiradaVertical()
        {
            var fijarCostado = -1;

            if (_UCTiradaVertical.FijarDcho)
                fijarCostado = (int) AsistEnum.FijarCostado.Dcho;

            if (_UCTiradaVertical.FijarIzq)
                fijarCostado = (int) AsistEnum.FijarCostado.Izq;

            _AsistScene.AplicarCambiosTiradaVertical(_UCTiradaVertical.AlturaCostadoDer,
                    _UCTiradaVertical.AlturaCostadoIzq,
                    _UCTiradaVertical.DiferenciaAltura,
                    fijarCostado, -1);

            // The preview is reloaded after the scene change so it shows the new geometry.
            if (_AsistScene.CargarImagen())
                pbVistaPrevia.ImageLocation = _AsistScene.ArchivoImagen;

            // The difference is recomputed from the two side heights actually entered. For
            // example, 900 and 750 give "150"; a value that fails to parse counts as 0.
            var alturaDerInt = 0;
            Int32.TryParse(_UCTiradaVertical.AlturaCostadoDer, out alturaDerInt);
            var alturaIzqInt = 0;
            Int32.TryParse(_UCTiradaVertical.AlturaCostadoIzq, out alturaIzqInt);
            var diffAltura = Math.Abs(alturaDerInt - alturaIzqInt);
            _UCTiradaVertical.DiferenciaAltura = diffAltura.ToString();
        }

        /// <summary>
        /// Same sequence as the vertical run, reading from the remate control.
        /// </summary>
        private void AplicarCambiosTiradaVerticalRemate()
        {
            var fijarCostado = -1;

            if (_UCTiradaVerticalRemate.FijarDcho)
                fijarCostado = (int)AsistEnum.FijarCostado.Dcho;

            if (_UCTiradaVerticalRemate.FijarIzq)
                fijarCostado = (int)AsistEnum.FijarCostado.Izq;

            _AsistScene.AplicarCambiosTiradaVertical(_UCTiradaVerticalRemate.AlturaCostadoDer,
                    _UCTiradaVerticalRemate.AlturaCostadoIzq,
                    _UCTiradaVerticalRemate.DiferenciaAltura,
                    fijarCostado, -1);

            if (_AsistScene.CargarImagen())
                pbVistaPrevia.ImageLocation = _AsistScene.ArchivoImagen;

            int alturaDerInt;
            int.TryParse(_UCTiradaVerticalRemate.AlturaCostadoDer, out alturaDerInt);
            int alturaIzqInt;
            int.TryParse(_UCTiradaVerticalRemate.AlturaCostadoIzq, out alturaIzqInt);
            var diffAltura = Math.Abs(alturaDerInt - alturaIzqInt);
            _UCTiradaVerticalRemate.DiferenciaAltura = diffAltura.ToString();
        }

        /// <summary>
        /// Sends rear height, -1 and furniture height to the scene, then reloads the preview.
        /// </summary>
        private void AplicarCambiosTiradaHorizontal()
        {
            _AsistScene.AplicarCambiosTiradaHorizontal(_UCTiradaHorizontal.AlturaTrasera,
                -1, _UCTiradaHorizontal.AlturaMueble);

            if (_AsistScene.CargarImagen())
                pbVistaPrevia.ImageLocation = _AsistScene.ArchivoImagen;
        }

        /// <summary>
        /// Reads depths and chamfer from the casco or the shelf control, whichever matches the
        /// object. Neither call is made for any other object.
        /// </summary>
        private void AplicarCambiosTiradaPosterior()
        {
            if (_AsistScene.EsCasco)
                _AsistScene.AplicarCambiosTiradaPosterior(_UCTiradaPosterior.ProfundidadCostDer,
                    _UCTiradaPosterior.ProfundidadCostIzq,
                    _UCTiradaPosterior.TipoChaflan, -1);
            else if (_AsistScene.EsEstante)
                _AsistScene.AplicarCambiosTiradaPosterior(_UCTiradaPosteriorEstante.ProfundidadCostDer,
                   _UCTiradaPosteriorEstante.ProfundidadCostIzq,
                   _UCTiradaPosteriorEstante.TipoChaflan, -1);

            if (_AsistScene.CargarImagen())
                pbVistaPrevia.ImageLocation = _AsistScene.ArchivoImagen;
        }

        /// <summary>
        /// A door edit goes through the same scene call as a vertical run, then the height
        /// difference is recomputed the same way.
        /// </summary>
        private void AplicarCambiosPuerta()
        {
            var fijarCostado = -1;

            if (_UCPuerta.FijarDcho)
                fijarCostado = (int)AsistEnum.FijarCostado.Dcho;

            if (_UCPuerta.FijarIzq)
                fijarCostado = (int)AsistEnum.FijarCostado.Izq;

            _AsistScene.AplicarCambiosTiradaVertical(_UCPuerta.AlturaCostadoDer,
                    _UCPuerta.AlturaCostadoIzq,
                    _UCPuerta.DiferenciaAltura,
                    fijarCostado, -1);
            _AsistScene.CargarImagen();

            if (_AsistScene.CargarImagen())
                pbVistaPrevia.ImageLocation = _AsistScene.ArchivoImagen;

            var alturaDerInt = 0;
            Int32.TryParse(_UCPuerta.AlturaCostadoDer, out alturaDerInt);
            var alturaIzqInt = 0;
            Int32.TryParse(_UCPuerta.AlturaCostadoIzq, out alturaIzqInt);
            var diffAltura = Math.Abs(alturaDerInt - alturaIzqInt);
            _UCPuerta.DiferenciaAltura = diffAltura.ToString();
        }

        /// <summary>
        /// Deletes doors already placed before placing them again, so the doors are not duplicated.
        /// </summary>
        private bool RecolocarPuertas()
        {
            if (_AsistScene.DetectarPuertasColocadas)
                _AsistScene.BorrarPuertas();
            return ColocarPuertas();
        }
        /// <summary>
        /// Places the selected door model with the chosen opening, finish family and sub-finish row
        /// (-1 when no row is selected). The chamfer is -1 without a posterior control.
        /// </summary>
        private bool ColocarPuertas()
        {
            var error = false;
            try
            {
                var selApertura = Apertura;
                var selAcabado = -1;
                if (dgvAcabadosPuerta.SelectedRows.Count > 0)
                    selAcabado = dgvAcabadosPuerta.SelectedRows[0].Index;
                // The opening is passed by reference; the value the scene returns is written back
                // to the radio buttons.
                _AsistScene.ColocarPuertas(lbPuertasDisponibles.SelectedValue, ref selApertura,
                   cbAcabadosPuerta.SelectedIndex, selAcabado, (_UCTiradaPosterior != null) ? _UCTiradaPosterior.TipoChaflan : -1);
                Apertura = selApertura;
            }
            catch (ColocacionPuertaException ex)
            {
                // Only ColocacionPuertaException is turned into a message and a false result.
                // Other exceptions reach the caller's handler.
                MessageBox.Show(ex.Message, TranslatePlugin.TradAtencion, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                error = true;
            }
            return (!error);
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Changing the door loads that door's finish families and selects the first one, which
        /// rebuilds the grid. It then updates which openings are allowed.
        /// </summary>
        private void lbPuertasDisponibles_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lista = (ListaAsistBloque)lbPuertasDisponibles.DataSource;
            if (lista.Count > 0)
            {
                var elegido = lista[lbPuertasDisponibles.SelectedIndex];
                cbAcabadosPuerta.DataSource = elegido.Familia.ListaFamiliaAcabado;
                cbAcabadosPuerta.SelectedIndex = 0;
                EstadoRadioButtons(elegido);
            }
        }

        /// <summary>
        /// The grid's source is cleared and its columns rebuilt before binding the new family's
        /// sub-finish table. Row 0 is then selected.
        /// </summary>
        private void cbAcabadosPuerta_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lista = (ListaAsistFamiliaAcabado)cbAcabadosPuerta.DataSource;
            var elegido = lista[cbAcabadosPuerta.SelectedIndex];
            dgvAcabadosPuerta.DataSource = null;
            dgvAcabadosPuerta.Columns.Clear();
            InicializaListadoAcabados();
            dgvAcabadosPuerta.DataSource = elegido.TablaSubacabados;
            if (dgvAcabadosPuerta.Rows.Count > 0)
                dgvAcabadosPuerta.Rows[0].Selected = true;
        }

        /// <summary>
        /// A door change is pending while the selected row differs from the sub-finish index saved
        /// with the object.
        /// </summary>
        private void dgvAcabadosPuerta_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvAcabadosPuerta.SelectedRows.Count > 0)
            {
                var index = dgvAcabadosPuerta.SelectedRows[0].Index;
                _CambiosPuertaPendientes = (index != _Acabado2Custom);
            }
        }

        #endregion

        #region Eventos formulario

        /// <summary>
        /// After Aplicar or Colocar, the door selections are saved as strings for cascos, with "-1"
        /// when no row is selected. This happens only when the vertical, posterior, horizontal or
        /// door control exists. Without a save, pending edits bring up a Yes/No prompt, and any
        /// answer but Yes cancels the close.
        /// </summary>
        private void frmColocacionBajoEscalera_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Save)
            {
                if (_UCTiradaVertical != null || _UCTiradaPosterior != null || _UCTiradaHorizontal != null || _UCPuerta != null)
                {
                    if (_AsistScene.EsCasco)
                        _AsistScene.GuardarAsistenteCustom(Apertura.ToString(), cbAcabadosPuerta.SelectedIndex.ToString(),
                                dgvAcabadosPuerta.SelectedRows.Count > 0 ? dgvAcabadosPuerta.SelectedRows[0].Index.ToString() : "-1", lbPuertasDisponibles.SelectedIndex.ToString());
                }
            }
            else if (_CambiosPendientes || _CambiosPuertaPendientes)
            {
                if (DialogResult.Yes != MessageBox.Show(TranslatePlugin.TradMsjCerrarSinGuardar, TranslatePlugin.TradAtencion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// All three exit handlers refresh the scene view and then close. Closing runs FormClosing,
        /// which may still cancel.
        /// </summary>
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Appli.Scene.ViewRefresh();
            Close();
        }

        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            _Appli.Scene.ViewRefresh();
            Close();
        }

        private void bSalir_Click(object sender, EventArgs e)
        {
            _Appli.Scene.ViewRefresh();
            Close();
        }

        /// <summary>
        /// Shared by both apply buttons; the sender's name decides whether the hosted control is
        /// inverted first. Only the first non-null control is inverted.
        /// </summary>
        private void bAplicar_Click(object sender, EventArgs e)
        {
            try
            {
                if (((Button)sender).Name == "bInvertirAplicar")
                {
                   if (_UCTiradaVertical != null)
                    {
                        _UCTiradaVertical.Invertir();
                    }
                    else if (_UCTiradaVerticalRemate != null)
                    {
                        _UCTiradaVerticalRemate.Invertir();
                    }
                    else if (_UCTiradaPosterior != null)
                    {
                        _UCTiradaPosterior.Invertir();
                    }
                    else if (_UCTiradaPosteriorEstante != null)
                    {
                        _UCTiradaPosteriorEstante.Invertir();
                    }
                    else if (_UCPuerta != null)
                    {
                        _UCPuerta.Invertir();
                    }
                }

                // Set before applying, so a later close saves the selections even if applying
                // fails and a message is shown.
                _Save = true;

                AplicarCambiosSegunTirada();

                // Doors already in the scene are replaced so they match the new measurements. A
                // placement failure is only shown as a message here.
                if (_AsistScene.DetectarPuertasColocadas)
                    RecolocarPuertas();

                // Opening permissions depend on the new measurements, so they are checked again
                // for the selected door.
                var listaPuertas = (ListaAsistBloque)lbPuertasDisponibles.DataSource;
                if (listaPuertas != null && listaPuertas.Count > 0)
                {
                    var elegidoPuerta = listaPuertas[lbPuertasDisponibles.SelectedIndex];
                    EstadoRadioButtons(elegidoPuerta);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TranslatePlugin.TradMsjErrTituloAplicarCambios, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies any unapplied measurement edits, then replaces the doors. The form closes only
        /// when placement succeeds; _Save makes FormClosing store the chosen selections.
        /// </summary>
        private void bColocar_Click(object sender, EventArgs e)
        {
            try
            {
                _Save = true;
                if (_CambiosPendientes)
                    AplicarCambiosSegunTirada();
                if (RecolocarPuertas())
                    Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TranslatePlugin.TradMsjErrTituloColocarPuertas, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The help address is the base URL for the control kind plus the language suffix, opened
        /// with the shell's default handler.
        /// </summary>
        private void bAyuda_Click(object sender, EventArgs e)
        {
            //Navegar a ayuda online
            Process.Start(_UrlAyudaOnline + _UrlLanguage);
        }

        private void lDocumentacion_Click(object sender, EventArgs e)
        {
            // The documentation label and menu item reuse the help button's action.
            bAyuda_Click(null, null);
        }

        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, so the wizard waits until it is closed.
            var frmAcercaDe = new frmAcercaDe();
            frmAcercaDe.ShowDialog();
        }

        private void documentacionDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bAyuda_Click(null, null);
        }

        /// <summary>
        /// Any edit in the hosted control makes a close ask for confirmation, until the next
        /// Aplicar or Colocar.
        /// </summary>
        private void _UCTirada_ValorModificado(object sender, ValorModificadoEventArgs e)
        {
            _Save = false;
            _CambiosPendientes = e.Modificaciones;
        }

        /// <summary>
        /// Adaptación para moverse por los userControls con la tecla tabulador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmColocacionBajoEscalera_KeyDown(object sender, KeyEventArgs e)
        {
            // A plain Tab moves forward through nested controls and wraps around. The key press is
            // suppressed so the focused control does not receive it.
            if (e.KeyData == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                SelectNextControl(ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // A Tab pressed with modifiers goes backward for Shift and forward for any other
                // modifier.
                if (e.Modifiers == Keys.Shift)
                    ProcessTabKey(false);
                else
                    ProcessTabKey(true);
            }
        }
        #endregion
    }
}
