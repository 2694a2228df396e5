/*
 * Collects the plan measurements of a left-side encastre on an open L layout: left side length,
 * encastre length, right side length and encastre depth, checked against a furniture width handed
 * in as text. The width string is parsed once in the constructor. The Load handler then zeroes the
 * four boxes and fills the translated labels. When a length box loses focus, the Leave handler
 * recomputes one of the other two lengths so the three add up to the width, and DatosValidos tests
 * that same sum plus a positive depth.
 */
using System;
using System.Windows.Forms;

namespace AsistElemBajoEscalera.Forms.UserControls {
    public partial class ucMedidasEncastreIzquierdoLAbierta : UserControl {
        private string _AnchoMueble;
        private int _AnchoMuebleInt;
        private string _TextoAnchuraMueble;

        public string LIZQ {
            get { return this.tbLongLadoIzquierdo.Text; }
            set { this.tbLongLadoIzquierdo.Text = value; }
        }

        public string LDER {
            get { return this.tbLongLadoDerecho.Text; }
            set { this.tbLongLadoDerecho.Text = value; }
        }

        public string LENC {
            get { return this.tbLongEncastre.Text; }
            set { this.tbLongEncastre.Text = value; }
        }

        public string PENC {
            get { return this.tbFondoEncastre.Text; }
            set { this.tbFondoEncastre.Text = value; }
        }

        /// <summary>
        /// Empty or unparsable text yields 0, because TryParse sets the out value to 0 on failure.
        /// The sibling Int properties behave the same, so the recalculation and the validation
        /// treat a bad entry as an empty one.
        /// </summary>
        public int LIZQInt {
            get { 
                int num;
                Int32.TryParse(tbLongLadoIzquierdo.Text, out num);
                return num;
            }
            set { this.tbLongLadoIzquierdo.Text = value.ToString(); }
        }

        public int LDERInt {
            get {
                int num;
                Int32.TryParse(tbLongLadoDerecho.Text, out num);
                return num;
            }
            set { this.tbLongLadoDerecho.Text = value.ToString(); }
        }

        public int LENCInt {
            get {
                int num;
                Int32.TryParse(tbLongEncastre.Text, out num);
                return num;
            }
            set { this.tbLongEncastre.Text = value.ToString(); }
        }

        public int PENCInt {
            get { 
                int num;
                Int32.TryParse(tbFondoEncastre.Text, out num);
                return num;
            }
            set { this.tbFondoEncastre.Text = value.ToString(); }
        }

        public ucMedidasEncastreIzquierdoLAbierta() {
            InitializeComponent();
        }

        public ucMedidasEncastreIzquierdoLAbierta(string anchuraMueble) {
            InitializeComponent();
            this._AnchoMueble = anchuraMueble;
            // A width that doesn't parse leaves _AnchoMuebleInt at 0, so only all-zero lengths
            // would then sum to it.
            Int32.TryParse(this._AnchoMueble, out _AnchoMuebleInt);
        }

        private void ucMedidasEncastreIzquierdoLAbierta_Load(object sender, EventArgs e) {
            CargarValores();
            CargarImagenes();
        }

        private void CargarValores() {
            this.tbLongLadoIzquierdo.Text = "0";
            this.tbLongEncastre.Text = "0";
            this.tbLongLadoDerecho.Text = "0";
            this.tbFondoEncastre.Text = "0";
            this.tbLongLadoIzquierdo.TextAlign = HorizontalAlignment.Right;
            this.tbLongEncastre.TextAlign = HorizontalAlignment.Right;
            this.tbLongLadoDerecho.TextAlign = HorizontalAlignment.Right;
            this.tbFondoEncastre.TextAlign = HorizontalAlignment.Right;
            // The format string is taken from the translations only when none is already set, and
            // label1 then shows it with the raw width text.
            if (String.IsNullOrEmpty(_TextoAnchuraMueble)) {
                this._TextoAnchuraMueble = QuaneRix.Utilities.TranslatePlugin.TradAnchuraMueble;
            }
            label1.Text = String.Format(this._TextoAnchuraMueble, this._AnchoMueble);
            lEnMm.Text = QuaneRix.Utilities.TranslatePlugin.TradEnmm;
        }

        private void CargarImagenes() {
            if (System.IO.File.Exists(AsistElemBajoEscalera.Utils.Config.PathImagenesResources + "plantaEncastreIzquierdoLAbierta.jpg")) {
                pbImagen.Image = System.Drawing.Image.FromFile(AsistElemBajoEscalera.Utils.Config.PathImagenesResources + "plantaEncastreIzquierdoLAbierta.jpg");
            }
        }

        public bool DatosValidos(out string msjError) {
            msjError = "";
            // Example: a width of 1000 passes with lengths 300 + 400 + 300 and a depth of 50.
            // msjError stays empty whatever the outcome.
            return ((this._AnchoMuebleInt == (this.LIZQInt + this.LENCInt + this.LDERInt)) && this.PENCInt > 0);
        }

        private void tbMedidas_Leave(object sender, EventArgs e) {
            TextBox textBox = (TextBox)sender;

            // Dispatches on the control's Name, so a renamed text box stops being recalculated.
            // Nothing changes when both other lengths are 0.
            switch (textBox.Name) {
                case "tbLongLadoIzquierdo":
                    // This test reduces to LENCInt != 0. With width 1000, left 300 and encastre
                    // 400, the right side becomes 1000 - 400 - 300 = 300, overwriting any earlier
                    // right value.
                    if ((LENCInt != 0 && LDERInt != 0) || (LDERInt == 0 && LENCInt != 0)) {
                        LDERInt = _AnchoMuebleInt - LENCInt - LIZQInt;
                    } else if (LENCInt == 0 && LDERInt != 0) {
                        LENCInt = _AnchoMuebleInt - LDERInt - LIZQInt;
                    }
                    break;
                case "tbLongEncastre":
                    // With both sides filled, the left side absorbs the change and the right side
                    // is kept.
                    if (LDERInt != 0 && LIZQInt != 0) {
                        LIZQInt = _AnchoMuebleInt - LENCInt - LDERInt;
                    } else if (LDERInt == 0 && LIZQInt != 0) {
                        LDERInt = _AnchoMuebleInt - LENCInt - LIZQInt;
                    } else if (LIZQInt == 0 && LDERInt != 0) {
                        LIZQInt = _AnchoMuebleInt - LENCInt - LDERInt;
                    }
                    break;
                case "tbLongLadoDerecho":
                    if ((LENCInt != 0 && LIZQInt != 0) || (LIZQInt == 0 && LENCInt != 0)) {
                        LIZQInt = _AnchoMuebleInt - LENCInt - LDERInt;
                    } else if (LENCInt == 0 && LIZQInt != 0) {
                        LENCInt = _AnchoMuebleInt - LIZQInt - LDERInt;
                    }
                    break;
            }
        }
    }
}
