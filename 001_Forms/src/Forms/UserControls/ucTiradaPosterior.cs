/*
 * Lets the user edit the right and left side depths of a piece of furniture, shows the larger of
 * the two as its read-only overall depth, and picks where a chamfer goes with two radio buttons.
 * All values live in the designer controls: string and int properties sit over the text boxes, and
 * TipoChaflan maps the radios to two AsistScene constants. Leaving either side box recomputes the
 * overall depth. That, or a radio change, raises ValorModificado, whose Modificaciones flag
 * compares current values with the snapshot taken in Load.
 */
using System;
using System.Windows.Forms;
using AsistElemBajoEscalera.Classes;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    public partial class ucTiradaPosterior : UserControl
    {
        /// <summary>
        /// Handlers get both side depths as ints and whether either depth text or the chamfer type
        /// differs from the Load snapshot.
        /// </summary>
        public delegate void ValoresModificadoEventHandler(object sender, ValorModificadoEventArgs e);
        public event ValoresModificadoEventHandler ValorModificado;
        protected virtual void OnValorModificado(ValorModificadoEventArgs e)
        {
            ValorModificado?.Invoke(this, e);
        }

        private string _ProfundidadCostadoDerOrig;
        private string _ProfundidadCostadoIzqOrig;
        private int _TipoChaflanOrig;

        public string ProfundidadMueble
        {
            get => tbProfundidadMueble.Text;
            set => tbProfundidadMueble.Text = value;
        }
        public string ProfundidadCostDer
        {
            get => tbProfundidadCostDer.Text;
            set => tbProfundidadCostDer.Text = value;
        }
        public string ProfundidadCostIzq
        {
            get => tbProfundidadCostIzq.Text;
            set => tbProfundidadCostIzq.Text = value;
        }
        /// <summary>
        /// Empty or non-integer text reads as 0 because TryParse leaves its out value at 0; the
        /// setter writes plain decimal text.
        /// </summary>
        public int ProfundidadMuebleInt
        {
            get
            {
                int.TryParse(tbProfundidadMueble.Text, out int value);
                return value;
            }
            set => tbProfundidadMueble.Text = value.ToString();
        }
        public int ProfundidadCostDerInt
        {
            get
            {
                int.TryParse(tbProfundidadCostDer.Text, out int value);
                return value;
            }
            set => tbProfundidadCostDer.Text = value.ToString();
        }
        public int ProfundidadCostIzqInt
        {
            get
            {
                int.TryParse(tbProfundidadCostIzq.Text, out int value);
                return value;
            }
            set => tbProfundidadCostIzq.Text = value.ToString();
        }
        public bool ChaflanEnPuertas
        {
            get => rbChaflanPuertas.Checked;
            set => rbChaflanPuertas.Checked = value;
        }
        public bool ChaflanPosterior
        {
            get => rbChaflanPosterior.Checked;
            set => rbChaflanPosterior.Checked = value;
        }
        /// <summary>
        /// Reads as the doors constant only when that radio is checked, and as the rear constant
        /// otherwise, even when neither radio is checked. Setting any other value leaves both
        /// radios as they are.
        /// </summary>
        public int TipoChaflan
        {
            get => rbChaflanPuertas.Checked ? AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_PRT : AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_POST;
            set
            {
                if (value == AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_PRT)
                    rbChaflanPuertas.Checked = true;
                else if (value == AsistScene.TIRADA_POSTERIOR_POS_CHAFLAN_POST)
                    rbChaflanPosterior.Checked = true;
            }
        }


        public ucTiradaPosterior()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting TipoChaflan here checks a radio and runs rbChaflan_CheckedChanged, but no
        /// handler can be attached yet, so no event is raised. The overall depth starts at the
        /// larger side: 600 and 450 give 600, and two unparsable sides give 0.
        /// </summary>
        public ucTiradaPosterior(string profundidadDerecha, string profundidadIzquierda, int tipoChaflan)
        {
            InitializeComponent();

            tbProfundidadCostDer.Text = profundidadDerecha;
            tbProfundidadCostIzq.Text = profundidadIzquierda;
            TipoChaflan = tipoChaflan;
            ProfundidadMuebleInt = ProfundidadCostDerInt > ProfundidadCostIzqInt ? ProfundidadCostDerInt : ProfundidadCostIzqInt;
        }

        /// <summary>
        /// The snapshot is taken here, after construction, so values passed to the constructor
        /// count as unmodified.
        /// </summary>
        private void ucTiradaPosterior_Load(object sender, EventArgs e)
        {
            _ProfundidadCostadoIzqOrig = ProfundidadCostIzq;
            _ProfundidadCostadoDerOrig = ProfundidadCostDer;
            _TipoChaflanOrig = TipoChaflan;
            lProfundidadMueble.Text = QuaneRix.Utilities.TranslatePlugin.TradProfundidadMueble;
            lProfCostDerecho.Text = QuaneRix.Utilities.TranslatePlugin.TradProfundidadCostDerecho;
            lProfCostIzquierdo.Text = QuaneRix.Utilities.TranslatePlugin.TradProfundidadCostIzquierdo;
            lPosicionChaflan.Text = QuaneRix.Utilities.TranslatePlugin.TradPosicionChaflan;
            rbChaflanPuertas.Text = QuaneRix.Utilities.TranslatePlugin.TradEnPuertas;
            rbChaflanPosterior.Text = QuaneRix.Utilities.TranslatePlugin.TradPosterior;
        }

        /// <summary>
        /// Both branches pick the larger side, so right 600 and left 450 give 600 whichever box was
        /// left. The event is raised even when nothing changed; Modificaciones tells handlers
        /// whether anything differs from the snapshot.
        /// </summary>
        private void tbProfundidadCostado_Leave(object sender, EventArgs e)
        {
            switch (((TextBox) sender).Name)
            {
                case "tbProfundidadCostDer":
                    if (ProfundidadCostDerInt > ProfundidadCostIzqInt)
                        ProfundidadMuebleInt = ProfundidadCostDerInt;
                    else
                        ProfundidadMuebleInt = ProfundidadCostIzqInt;
                    break;

                case "tbProfundidadCostIzq":
                    if (ProfundidadCostDerInt < ProfundidadCostIzqInt)
                        ProfundidadMuebleInt = ProfundidadCostIzqInt;
                    else
                        ProfundidadMuebleInt = ProfundidadCostDerInt;
                    break;
            }
            if (ValorModificado != null)
            {
                ValorModificadoEventArgs arg = new ValorModificadoEventArgs { ProfundidadCostadoDerNuevo = ProfundidadCostDerInt, ProfundidadCostadoIzqNuevo = ProfundidadCostIzqInt , Modificaciones = (ProfundidadCostDer != _ProfundidadCostadoDerOrig || ProfundidadCostIzq != _ProfundidadCostadoIzqOrig || TipoChaflan != _TipoChaflanOrig)};
                ValorModificado.Invoke(this, arg);
            }
        }

        /// <summary>
        /// Swaps through the int properties, so non-numeric text becomes "0". The larger side is
        /// unchanged, so the overall depth still holds, and no event is raised.
        /// </summary>
        public void Invertir()
        {
            var intProfundidadDer = ProfundidadCostDerInt;
            ProfundidadCostDerInt = ProfundidadCostIzqInt;
            ProfundidadCostIzqInt = intProfundidadDer;
        }

        /// <summary>
        /// Wired to both radios, so one selection change can raise the event for the radio being
        /// unchecked as well as for the one being checked.
        /// </summary>
        private void rbChaflan_CheckedChanged(object sender, EventArgs e)
        {
            if (ValorModificado != null)
            {
                ValorModificadoEventArgs arg = new ValorModificadoEventArgs { ProfundidadCostadoDerNuevo = ProfundidadCostDerInt, ProfundidadCostadoIzqNuevo = ProfundidadCostIzqInt, Modificaciones = (ProfundidadCostDer != _ProfundidadCostadoDerOrig || ProfundidadCostIzq != _ProfundidadCostadoIzqOrig || TipoChaflan != _TipoChaflanOrig) };
                ValorModificado.Invoke(this, arg);
            }
        }
    }
}
