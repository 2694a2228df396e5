/*
 * Edits a furniture height and a rear height and reports rear height edits to a listener. The
 * constructor may preset the rear height, and the Load handler then snapshots that text as the
 * original and fills the translated labels. Each time the rear height box loses focus, subscribers
 * to ValorModificado receive the parsed new value and a flag saying whether the text now differs
 * from the snapshot.
 */
using System;
using System.Windows.Forms;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    public partial class ucTiradaHorizontal : UserControl
    {
        public event ValoresModificadoEventHandler ValorModificado;
        public delegate void ValoresModificadoEventHandler(object sender, ValorModificadoEventArgs e);
        protected virtual void OnValorModificado(ValorModificadoEventArgs e) {
            if (ValorModificado != null) ValorModificado(this, e);
        }

        /// <summary>
        /// Rear height text captured at Load. It is compared as a string, so "050" against "50"
        /// counts as a change.
        /// </summary>
        string _AlturaTraseraOrig;

        public ucTiradaHorizontal()
        {
            InitializeComponent();
        }

        public ucTiradaHorizontal(string alturaTrasera)
        {
            InitializeComponent();
            this.AlturaTrasera = alturaTrasera;
        }

        public string AlturaMueble
        {
            get { return tbAlturaMueble.Text; }
            set { tbAlturaMueble.Text = value; }
        }

        public string AlturaTrasera
        {
            get { return tbAlturaTrasera.Text; }
            set { tbAlturaTrasera.Text = value; }
        }

        public int AlturaMuebleInt
        {
            get { 
                int valor;
                // Returns 0 when the text is empty or not an integer, since TryParse leaves 0 on
                // failure.
                Int32.TryParse(tbAlturaMueble.Text, out valor);
                return valor;
            }
            set { tbAlturaMueble.Text = value.ToString(); }
        }

        public int AlturaTraseraInt
        {
            get {
                int valor;
                Int32.TryParse(tbAlturaTrasera.Text, out valor);
                return valor;
            }
            set { tbAlturaTrasera.Text = value.ToString(); }
        }

        private void tbAlturaTrasera_Leave(object sender, EventArgs e)
        {
            if (this.ValorModificado != null)
            {
                ValorModificadoEventArgs vMEA = new ValorModificadoEventArgs();
                vMEA.AlturaTraseraNuevo = this.AlturaTraseraInt;
                // Compares against the Load snapshot, not the previous Leave, so the flag stays
                // true on every later Leave until the text matches the original again.
                vMEA.Modificaciones = (this.AlturaTrasera != _AlturaTraseraOrig);
                this.ValorModificado(this, vMEA);
            }
        }

        private void ucTiradaHorizontal_Load(object sender, EventArgs e)
        {
            _AlturaTraseraOrig = this.AlturaTrasera;
            lAlturaTrasera.Text = QuaneRix.Utilities.TranslatePlugin.TradAlturaTrasera;
            lAlturaMueble.Text = QuaneRix.Utilities.TranslatePlugin.TradAlturaMueble;
        }
    }
}
