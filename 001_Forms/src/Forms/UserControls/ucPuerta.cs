/*
 * Lets the user edit the left and right side heights of a door whose displayed height is the
 * larger of the two, optionally pinning one side to that height and deriving the other from a
 * height difference. Every value lives only as text in the designer text boxes; the string and int
 * properties read and write those boxes, and the int getters turn unparsable text into 0. Leaving
 * any side or difference box, or ticking a pin box, runs one recalculation that rewrites the door
 * height and difference and then raises ValorModificado. Load snapshots the side texts so that
 * later edits can be compared against them.
 */
using System;
using System.Windows.Forms;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    public partial class ucPuerta: UserControl
    {
        /// <summary>
        /// Subscribers receive the new side heights as ints and whether either side text now
        /// differs from the snapshot taken in Load.
        /// </summary>
        public delegate void ValoresModificadoEventHandler(object sender, ValorModificadoEventArgs e);
        public event ValoresModificadoEventHandler ValorModificado;
        protected virtual void OnValorModificado(ValorModificadoEventArgs e)
        {
            ValorModificado?.Invoke(this, e);
        }

        /// <summary>
        /// Side texts captured in ucPuerta_Load; they stay null until Load has run.
        /// </summary>
        private string _AlturaCostadoDerOrig;
        private string _AlturaCostadoIzqOrig;

        #region Propiedades Controles 

        public string AlturaMueble
        {
            get => tbAlturaMueble.Text;
            set => tbAlturaMueble.Text = value;
        }
        public string AlturaCostadoDer
        {
            get => tbAlturaCostadoDer.Text;
            set => tbAlturaCostadoDer.Text = value;
        }
        public string AlturaCostadoIzq
        {
            get => tbAlturaCostadoIzq.Text;
            set => tbAlturaCostadoIzq.Text = value;
        }
        /// <summary>
        /// TryParse leaves 0 when the text is empty or not an integer, so "abc" reads as 0; the
        /// setter writes plain decimal text.
        /// </summary>
        public int AlturaMuebleInt
        {
            get
            {
                int.TryParse(tbAlturaMueble.Text, out int value);
                return value;
            }
            set => tbAlturaMueble.Text = value.ToString();
        }
        public int AlturaCostadoDerInt
        {
            get
            {
                int.TryParse(tbAlturaCostadoDer.Text, out int value);
                return value;
            }
            set => tbAlturaCostadoDer.Text = value.ToString();
        }
        public int AlturaCostadoIzqInt
        {
            get
            {
                int.TryParse(tbAlturaCostadoIzq.Text, out int value);
                return value;
            }
            set => tbAlturaCostadoIzq.Text = value.ToString();
        }
        public string DiferenciaAltura
        {
            get => tbDiferenciaAltura.Text;
            set => tbDiferenciaAltura.Text = value;
        }
        public bool FijarIzq
        {
            get => cbFijarIzq.Checked;
            set => cbFijarIzq.Checked = value;
        }
        public bool FijarDcho
        {
            get => cbFijarDcho.Checked;
            set => cbFijarDcho.Checked = value;
        }
        /// <summary>
        /// Compares text, not parsed numbers, so "0100" against a snapshot of "100" counts as a
        /// change.
        /// </summary>
        public bool HayModificaciones
        {
            get => _AlturaCostadoDerOrig != AlturaCostadoDer || _AlturaCostadoIzqOrig != AlturaCostadoIzq;
        }
        
        #endregion

        public ucPuerta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filling the boxes here does not fire Leave, so no recalculation or event happens; these
        /// texts become the originals once Load takes its snapshot.
        /// </summary>
        public ucPuerta(string alturaMueble, string alturaCostadoDer, string alturaCostadoIzq)
        {
            InitializeComponent();
            tbAlturaMueble.Text = alturaMueble;
            tbAlturaCostadoDer.Text = alturaCostadoDer;
            tbAlturaCostadoIzq.Text = alturaCostadoIzq;
        }

        /// <summary>
        /// Wired to both pin boxes. Ticking one copies the current door height into that side and
        /// unticks the other, so at most one side is pinned; the other box's own CheckedChanged
        /// then runs with Checked false and does nothing. Unticking changes no value.
        /// </summary>
        private void cbFijarCostado_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            if (cb.Checked)
            {
                switch (cb.Name)
                {
                    case "cbFijarDcho":
                        AlturaCostadoDer = tbAlturaMueble.Text;
                        cbFijarIzq.Checked = false;
                        break;
                    case "cbFijarIzq":
                        AlturaCostadoIzq = tbAlturaMueble.Text;
                        cbFijarDcho.Checked = false;
                        break;
                }
                // Recalculates at once so the free side follows the pinned one without waiting for
                // a Leave.
                tbDiferenciaAltura_Leave(null, null);
            }
        }

        /// <summary>
        /// Shared Leave handler of the difference box and both side boxes, also called directly
        /// with null arguments. With a positive difference and a pinned side, that side gets the
        /// door height and the other gets door height minus difference: door 2000, difference 50,
        /// right pinned gives right 2000 and left 1950. The door height then becomes the larger
        /// side and the difference becomes the absolute gap, here 2000 and 50.
        /// </summary>
        private void tbDiferenciaAltura_Leave(object sender, EventArgs e)
        {
            int intCddNueva, intCdiNueva;
            int intHueco;

            int.TryParse(tbDiferenciaAltura.Text, out intHueco);
            // A zero, negative or unparsable difference skips pinning; only the door height and
            // difference are recomputed from the sides as typed, so right 1800 and left 1750 give
            // 1800 and 50.
            if (intHueco > 0)
            {
                if (cbFijarDcho.Checked)
                {
                    AlturaCostadoDer = tbAlturaMueble.Text;
                    int.TryParse(tbAlturaCostadoDer.Text, out intCddNueva);
                    AlturaCostadoIzq = (intCddNueva - intHueco).ToString();
                }
                if (cbFijarIzq.Checked)
                {
                    AlturaCostadoIzq = tbAlturaMueble.Text;
                    int.TryParse(tbAlturaCostadoIzq.Text, out intCdiNueva);
                    AlturaCostadoDer = (intCdiNueva - intHueco).ToString();
                }
            }

            int.TryParse(tbAlturaCostadoDer.Text, out intCddNueva);
            int.TryParse(tbAlturaCostadoIzq.Text, out intCdiNueva);

            int intAlturaMueble;
            int.TryParse(tbAlturaMueble.Text, out intAlturaMueble);
            int intDesfase = Math.Abs(AlturaCostadoDerInt - AlturaCostadoIzqInt);

                // On a tie the first branch runs; both branches would write the same number.
                if (intCddNueva >= intCdiNueva)
                {
                    tbAlturaMueble.Text = intCddNueva.ToString();
                }
                if (intCdiNueva > intCddNueva)
                {
                    tbAlturaMueble.Text = intCdiNueva.ToString();
                }
                tbDiferenciaAltura.Text = intDesfase.ToString();

            // Modificaciones uses the same text comparison as HayModificaciones.
            if (ValorModificado != null)
            {
                ValorModificadoEventArgs arg = new ValorModificadoEventArgs { AlturaCostadoDerNuevo = AlturaCostadoDerInt, AlturaCostadoIzqNuevo = AlturaCostadoIzqInt, Modificaciones = (AlturaCostadoDer != _AlturaCostadoDerOrig || AlturaCostadoIzq!= _AlturaCostadoIzqOrig) };
                ValorModificado.Invoke(this, arg);
            }
        }

        /// <summary>
        /// The snapshot is taken first; later edits are judged against these texts. Labels then
        /// take translated captions, and both pin boxes share one caption.
        /// </summary>
        private void ucPuerta_Load(object sender, EventArgs e)
        {
            _AlturaCostadoDerOrig = AlturaCostadoDer;
            _AlturaCostadoIzqOrig = AlturaCostadoIzq;
            lAlturaLadoDer.Text = QuaneRix.Utilities.TranslatePlugin.TradAlturaPuertaLadoDer;
            lAlturaLadoIzq.Text = QuaneRix.Utilities.TranslatePlugin.TradAlturaPuertaLadoIzq;
            lAlturaMueble.Text = QuaneRix.Utilities.TranslatePlugin.TradAlturaPuerta;
            lDiferenciaAltura.Text = QuaneRix.Utilities.TranslatePlugin.TradDiferenciaAltura;
            cbFijarDcho.Text = QuaneRix.Utilities.TranslatePlugin.TradFijar;
            cbFijarIzq.Text = cbFijarDcho.Text;
        }

        /// <summary>
        /// Swaps the sides through the int properties, so non-numeric text becomes "0". The larger
        /// side and the absolute gap stay the same, so for integer texts the door height and
        /// difference boxes remain valid without a recalculation; no event is raised.
        /// </summary>
        public void Invertir()
        {
            var intAlturaDer = AlturaCostadoDerInt;
            AlturaCostadoDerInt = AlturaCostadoIzqInt;
            AlturaCostadoIzqInt = intAlturaDer;
        }
    }
}
