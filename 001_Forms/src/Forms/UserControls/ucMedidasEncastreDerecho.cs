/*
 * A user control that collects two lengths and a depth for a right-side recess, kept as text in
 * three text boxes and exposed both as strings and as integers parsed on every read. The reference
 * width comes in through the constructor as text and is parsed once. On Load the boxes are reset
 * to zero, the caption is filled and a plan image is shown if its file exists. Leaving either
 * length box recomputes the other so the two sum to the width, and DatosValidos checks that sum
 * and a positive depth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;
using QuaneRix.Utilities;


namespace AsistElemBajoEscalera.Forms.UserControls
{
    public partial class ucMedidasEncastreDerecho : UserControl
    {

        #region Class members

        /// <summary>
        /// Width text as received by the constructor; it is only used to fill the caption, and
        /// stays null with the parameterless constructor.
        /// </summary>
        private string _AnchoMueble;
        /// <summary>
        /// Parsed width; it stays 0 when the text is not an integer or the parameterless
        /// constructor is used, and validation then needs the two lengths to sum to 0.
        /// </summary>
        private int _AnchoMuebleInt;
        /// <summary>
        /// Nothing sets this before CargarValores, so it takes the translated caption there on
        /// first load.
        /// </summary>
        private string _TextoAnchuraMueble;

        public string LIZQ
        {
            get { return tbLongLado.Text; }
            set { tbLongLado.Text = value; }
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
                // TryParse leaves result at 0 for empty or non-numeric text, so "abc" reads as 0
                // here and in the other Int properties.
                Int32.TryParse(tbLongLado.Text, out result);
                return result;
            }
            set
            {
                tbLongLado.Text = value.ToString();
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

        public ucMedidasEncastreDerecho()
        {
            InitializeComponent();
        }

        public ucMedidasEncastreDerecho(string anchoMueble)
        {
            InitializeComponent();
            _AnchoMueble = anchoMueble;

            // "900" gives 900, but "90.5" fails and leaves 0.
            Int32.TryParse(_AnchoMueble, out _AnchoMuebleInt);
        }

        #endregion

        #region Form events


        /// <summary>
        /// CargarValores resets every box to "0", so values set through the properties before Load
        /// are overwritten.
        /// </summary>
        private void ucMedidasEncastreDerecho_Load(Object sender, EventArgs e)
        {
            CargarValores();
            CargarImagenes();
        }

        #endregion

        #region Auxiliar methods


        private void CargarValores()
        {
            tbLongLado.Text = "0";
            tbLongEncastre.Text = "0";
            tbFondoEncastre.Text = "0";
            tbLongLado.TextAlign = HorizontalAlignment.Right;
            tbLongEncastre.TextAlign = HorizontalAlignment.Right;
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
            if (System.IO.File.Exists(Config.PathImagenesResources + @"plantaEncastreDerecho.jpg"))
            {
                pbImagenEncastre.Image = Image.FromFile(Config.PathImagenesResources + @"plantaEncastreDerecho.jpg");
            }
        }

        /// <summary>
        /// msjError is always left empty, so callers only get the bool; with width 900, lengths 300
        /// and 600 with depth 1 pass, while depth 0 fails.
        /// </summary>
        public bool DatosValidos(out string msjError)
        {
            msjError = "";
            if ((_AnchoMuebleInt != LIZQInt + LENCInt) || 
                PENCInt <= 0)
            {
                return false;
            }
            
            return true;
        }

        #endregion

        #region User interface events

        /// <summary>
        /// With width 900, typing 350 in tbLongLado and leaving sets the recess length to 550; an
        /// entry above 900 produces a negative value.
        /// </summary>
        private void tbMedidas_Leave(object sender, EventArgs e)
        {
            switch (((TextBox)sender).Name)
            {
                case "tbLongLado":

                    LENCInt = _AnchoMuebleInt - LIZQInt;
                    break;

                case "tbLongEncastre":
                    LIZQInt = _AnchoMuebleInt - LENCInt;
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
