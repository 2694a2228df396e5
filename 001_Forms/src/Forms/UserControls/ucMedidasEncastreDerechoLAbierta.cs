/*
 * A user control that collects three lengths (left side, recess, right side) and a depth, kept as
 * text in four text boxes and exposed both as strings and as integers parsed on every read. The
 * reference width comes in through the constructor as text and is parsed once. On Load the boxes
 * are reset to zero, the caption is filled and a plan image is shown if its file exists. Leaving a
 * length box fills in one of the other two so the three sum to the width, and which one is filled
 * depends on which are still zero. DatosValidos checks that sum and a positive depth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;
using QuaneRix.Utilities;


namespace AsistElemBajoEscalera.Forms.UserControls
{
    public partial class ucMedidasEncastreDerechoLAbierta : UserControl
    {

        #region Member variables

        /// <summary>
        /// Width text as received by the constructor; it is only used to fill the caption, and
        /// stays null with the parameterless constructor.
        /// </summary>
        private string _AnchoMueble;
        /// <summary>
        /// Parsed width; it stays 0 when the text is not an integer, and then the three lengths
        /// must sum to 0 to validate.
        /// </summary>
        private int _AnchoMuebleInt;
        /// <summary>
        /// Nothing sets this before CargarValores, so it always takes the translated caption there.
        /// </summary>
        private string _TextoAnchuraMueble;

        public string LIZQ
        {
            get { return tbLongLadoIzquierdo.Text; }
            set { tbLongLadoIzquierdo.Text = value; }
        }

        public string LDER
        {
            get { return tbLongLadoDerecho.Text; }
            set { tbLongLadoDerecho.Text = value; }
        }

        public string LENC
        {
            get { return tbLongEncastre.Text; }
            set { tbLongEncastre.Text = value; }
        }

        public string PENC
        {
            get { return tbFondoEncastre.Text; }
            set { tbFondoEncastre.Text = value; }
        }

        public int LIZQInt
        {
            get
            {
                int result;
                // Empty or non-numeric text reads as 0, which the Leave handler treats as "not
                // entered yet".
                Int32.TryParse(tbLongLadoIzquierdo.Text, out result);
                return result;
            }
            set
            {
                tbLongLadoIzquierdo.Text = value.ToString();
            }
        }

        public int LDERInt
        {
            get
            {
                int result;
                Int32.TryParse(tbLongLadoDerecho.Text, out result);
                return result;
            }
            set
            {
                tbLongLadoDerecho.Text = value.ToString();
            }
        }

        public int LENCInt
        {
            get
            {
                int result;
                Int32.TryParse(tbLongEncastre.Text, out result);
                return result;
            }
            set
            {
                tbLongEncastre.Text = value.ToString();
            }
        }

        public int PENCInt
        {
            get
            {
                int result;
                Int32.TryParse(tbFondoEncastre.Text, out result);
                return result;
            }
            set
            {
                tbFondoEncastre.Text = value.ToString();
            }
        }

        #endregion


        #region Constructor functions

        public ucMedidasEncastreDerechoLAbierta()
        {
            InitializeComponent();
        }

        public ucMedidasEncastreDerechoLAbierta(string anchuraMueble)
        {
            InitializeComponent();
            _AnchoMueble = anchuraMueble;

            // "1000" gives 1000, but "1000mm" fails and leaves 0.
            Int32.TryParse(_AnchoMueble, out _AnchoMuebleInt);
        }

        #endregion

        #region Form events

        /// <summary>
        /// Reset happens on Load, so any values assigned through the properties before the control
        /// is shown are replaced by "0".
        /// </summary>
        private void ucMedidasEncastreDerechoLAbierta_Load(Object sender, EventArgs e)
        {
            CargarValores();
            CargarImagenes();
        }

        #endregion


        #region Auxiliar methods


        private void CargarValores()
        {
            tbLongLadoIzquierdo.Text = "0";
            tbLongEncastre.Text = "0";
            tbLongLadoDerecho.Text = "0";
            tbFondoEncastre.Text = "0";
            tbLongLadoIzquierdo.TextAlign = HorizontalAlignment.Right;
            tbLongEncastre.TextAlign = HorizontalAlignment.Right;
            tbLongLadoDerecho.TextAlign = HorizontalAlignment.Right;
            tbFondoEncastre.TextAlign = HorizontalAlignment.Right;
            if (string.IsNullOrEmpty(_TextoAnchuraMueble))
            {
                _TextoAnchuraMueble = TranslatePlugin.TradAnchuraMueble;
            }
            // The caption is a format string whose {0} receives the raw width text.
            this.label1.Text = String.Format(_TextoAnchuraMueble, _AnchoMueble);
            this.lEnMm.Text = TranslatePlugin.TradEnmm;   
        }

        private void CargarImagenes()
        {
            // If the file is absent, the picture box keeps its designer image.
            if (System.IO.File.Exists(Config.PathImagenesResources + @"plantaEncastreDerechoLAbierta.jpg"))
            {
                pbImagen.Image = Image.FromFile(Config.PathImagenesResources + @"plantaEncastreDerechoLAbierta.jpg");
            }
        }

        /// <summary>
        /// msjError is never filled; with width 1000, lengths 250, 400 and 350 with depth 200 pass,
        /// while any other sum or a depth of 0 fails.
        /// </summary>
        public bool DatosValidos(out string msjError)
        {
            msjError = "";
            if ((_AnchoMuebleInt != LIZQInt + LENCInt + LDERInt) ||
                PENCInt <= 0)
            {
                return false;
            }
            
            return true;
        }

        #endregion

        #region User interface events

        private void tbMedidas_Leave(object sender, EventArgs e)
        {
            switch (((TextBox)sender).Name)
            {
                case "tbLongLadoIzquierdo":


                    // The condition reduces to LENCInt != 0, so the right side is recomputed
                    // whenever a recess length exists. Only a zero recess with a nonzero right
                    // side fills the recess, and when both are zero nothing changes. With width
                    // 1000, recess 400 and left 250, the right side becomes 350.
                    if ((LENCInt != 0 && LDERInt != 0) ||
                        (LDERInt == 0 && LENCInt != 0))
                    {
                        LDERInt = _AnchoMuebleInt - LENCInt - LIZQInt;
                    }
                    else if (LENCInt == 0 && LDERInt != 0)
                    {
                        LENCInt = _AnchoMuebleInt - LDERInt - LIZQInt;
                    }
                    break;

                case "tbLongLadoDerecho":

                    // Mirror of the left-side case: a nonzero recess always recomputes the left
                    // side, a zero recess with a nonzero left side fills the recess, and when both
                    // are zero nothing changes.
                    if ((LENCInt != 0 && LIZQInt != 0) ||
                        (LIZQInt == 0 && LENCInt != 0))
                    {
                        LIZQInt = _AnchoMuebleInt - LENCInt - LDERInt;
                    }
                    else if (LENCInt == 0 && LIZQInt != 0)
                    {
                        LENCInt = _AnchoMuebleInt - LIZQInt - LDERInt;
                    }
                    break;

                case "tbLongEncastre":
                    // When both sides are set, or only the right one is, the left side is
                    // recomputed. When only the left side is set, the right side is filled, and
                    // when both are zero nothing changes. With width 1000, recess 500 and right
                    // 300, the left side becomes 200.
                    if (LDERInt != 0 && LIZQInt != 0)
                    {
                        LIZQInt = _AnchoMuebleInt - LENCInt - LDERInt;
                    }
                    else if (LDERInt == 0 && LIZQInt != 0)
                    {
                        LDERInt = _AnchoMuebleInt - LENCInt - LIZQInt;
                    }
                    else if (LIZQInt == 0 && LDERInt != 0)
                    {
                        LIZQInt = _AnchoMuebleInt - LENCInt - LDERInt;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
