/*
 * Edits the two side depths of a shelf and where its chamfer sits, and reports each change to the
 * host. The read-only shelf depth is kept at the larger of the two side depths each time a side
 * box loses focus. Load stores the starting side texts and chamfer type as a baseline. Every
 * change event then carries both side depths and a flag that tells whether anything now differs
 * from that baseline.
 */
using System;
using System.Windows.Forms;
using AsistElemBajoEscalera.Classes;
using QuaneRix.Utilities;

namespace AsistElemBajoEscalera.Forms.UserControls {
    public partial class ucTiradaPosteriorEstante : UserControl {
        /// <summary>
        /// Baseline captured in Load; values a caller assigns before Load count as the original,
        /// later ones as changes.
        /// </summary>
        private string _ProfundidadCostadoDerOrig;
        private string _ProfundidadCostadoIzqOrig;
        private int _TipoChaflanOrig;

        public event ValoresModificadoEventHandler ValorModificado;
        public delegate void ValoresModificadoEventHandler(object sender, ValorModificadoEventArgs e);
        /// <summary>
        /// Passes the arguments to the subscribers, or does nothing when there are none.
        /// </summary>
        protected virtual void OnValorModificado(ValorModificadoEventArgs e) {
            if (ValorModificado != null) ValorModificado(this, e);
        }

        #region Propiedades
        // Formato string
        public string ProfundidadMueble {
            get { return tbProfundidadMueble.Text; }
            set { tbProfundidadMueble.Text = value; }
        }

        // Formato int
        public int ProfundidadMuebleInt {
            // A text that fails to parse, including an empty box, reads as 0: "12a" gives 0.
            get {
                int valor;
                Int32.TryParse(tbProfundidadMueble.Text, out valor);
                return valor;
            }
            set { tbProfundidadMueble.Text = value.ToString(); }
        }

        // Formato string
        public string ProfundidadCostDer {
            get { return tbProfundidadCostDer.Text; }
            set { tbProfundidadCostDer.Text = value; }
        }

        // Formato int
        public int ProfundidadCostDerInt {
            get {
                int valor;
                Int32.TryParse(tbProfundidadCostDer.Text, out valor);
                return valor;
            }
            set { tbProfundidadCostDer.Text = value.ToString(); }
        }

        // Formato string
        public string ProfundidadCostIzq {
            get { return tbProfundidadCostIzq.Text; }
            set { tbProfundidadCostIzq.Text = value; }
        }

        // Formato int
        public int ProfundidadCostIzqInt {
            get {
                int valor;
                Int32.TryParse(tbProfundidadCostIzq.Text, out valor);
                return valor;
            }
            set { tbProfundidadCostIzq.Text = value.ToString(); }
        }

        // Booleano
        public bool ChaflanEnPuertas {
            get { return rbChaflanPuertas.Checked; }
            set { rbChaflanPuertas.Checked = value; }
        }

        // Booleano
        public bool ChaflanPosterior {
            get { return rbChaflanPosterior.Checked; }
            set { rbChaflanPosterior.Checked = value; }
        }

        // Entero
        public int TipoChaflan {
            // Returns the posterior value whenever "En puertas" is unchecked, even if neither
            // button is checked.
            get { return ((rbChaflanPuertas.Checked) ? AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_PRT : AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_POST); }
            // Any value other than the two constants leaves both buttons as they are.
            set {
                if (value == AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_PRT) {
                    rbChaflanPuertas.Checked = true;
                } else if (value == AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_POST) {
                    rbChaflanPosterior.Checked = true;
                }
            }
        }

        #endregion
        #region Inicialización
        public ucTiradaPosteriorEstante() {
            InitializeComponent();
        }

        private void ucTiradaPosteriorEstante_Load(object sender, EventArgs e) {
            _ProfundidadCostadoIzqOrig = this.ProfundidadCostIzq;
            _ProfundidadCostadoDerOrig = this.ProfundidadCostDer;
            _TipoChaflanOrig = this.TipoChaflan;

            lProfundidadMueble.Text = TranslatePlugin.TradProfundidadMueble;
            lProfundidadLadoDer.Text = TranslatePlugin.TradLadoDerechoEstante;
            lProfundidadLadoIzq.Text = TranslatePlugin.TradLadoIzquierdoEstante;
            lPosicionChaflan.Text = TranslatePlugin.TradPosicionChaflan;
            rbChaflanPuertas.Text = TranslatePlugin.TradEnPuertas;
            rbChaflanPosterior.Text = TranslatePlugin.TradPosterior;
        }
        #endregion
        #region Eventos controles

        /// <summary>
        /// Cuando se ha modificado alguna de las medidas de los costados, recalcula la profundidad total del mueble en función de la profundidad máxima de los costados
        /// </summary>
        private void tbProfundidadCostado_Leave(object sender, EventArgs e) {
            // Only the two side boxes are wired to this handler, so the switch covers every
            // sender.
            TextBox textBox = (TextBox)sender;
            switch (textBox.Name) {
                // Both branches give the maximum, and a tie gives the same number either way:
                // right 300 and left 250 set the depth to 300. Non-numeric sides count as 0.
                case "tbProfundidadCostDer":
                    if (ProfundidadCostDerInt > ProfundidadCostIzqInt) {
                        ProfundidadMuebleInt = ProfundidadCostDerInt;
                    } else {
                        ProfundidadMuebleInt = ProfundidadCostIzqInt;
                    }
                    break;
                case "tbProfundidadCostIzq":
                    if (ProfundidadCostDerInt < ProfundidadCostIzqInt) {
                        ProfundidadMuebleInt = ProfundidadCostIzqInt;
                    } else {
                        ProfundidadMuebleInt = ProfundidadCostDerInt;
                    }
                    break;
            }

            // Fires on every focus loss, even when nothing changed, in which case Modificaciones
            // is false.
            if (this.ValorModificado != null) {
                ValorModificadoEventArgs vMEA = new ValorModificadoEventArgs();
                vMEA.ProfundidadCostadoDerNuevo = this.ProfundidadCostDerInt;
                vMEA.ProfundidadCostadoIzqNuevo = this.ProfundidadCostIzqInt;
                // Compares raw text, not numbers, so retyping "300" as "0300" counts as a
                // modification.
                vMEA.Modificaciones = (this.ProfundidadCostDer != _ProfundidadCostadoDerOrig ||
                                       this.ProfundidadCostIzq != _ProfundidadCostadoIzqOrig ||
                                       this.TipoChaflan != _TipoChaflanOrig);
                this.ValorModificado(this, vMEA);
            }
        }

        public void Invertir() {
            // The swap goes through the int properties, so a non-numeric side becomes "0" after
            // it. The shelf depth is left unchanged and no event is raised.
            int valorTemp = this.ProfundidadCostDerInt;
            this.ProfundidadCostDerInt = this.ProfundidadCostIzqInt;
            this.ProfundidadCostIzqInt = valorTemp;
        }
        #endregion

        /// <summary>
        /// Wired to both radio buttons. Switching from one to the other unchecks one and checks the
        /// other, so subscribers can receive two events for a single click.
        /// </summary>
        private void rbChaflan_CheckedChanged(object sender, EventArgs e) {
            if (this.ValorModificado != null) {
                ValorModificadoEventArgs vMEA = new ValorModificadoEventArgs();
                vMEA.ProfundidadCostadoDerNuevo = this.ProfundidadCostDerInt;
                vMEA.ProfundidadCostadoIzqNuevo = this.ProfundidadCostIzqInt;
                // Same baseline comparison as the side-depth handler, so the flag clears again
                // when the user goes back to the original chamfer.
                vMEA.Modificaciones = (this.ProfundidadCostDer != _ProfundidadCostadoDerOrig ||
                                       this.ProfundidadCostIzq != _ProfundidadCostadoIzqOrig ||
                                       this.TipoChaflan != _TipoChaflanOrig);
                this.ValorModificado(this, vMEA);
            }
        }
    }
}
