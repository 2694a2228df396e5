using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElemBajoEscalera.Classes;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    /// <summary>
    /// Imagen de un tipo de encastre (central, derecho o izquierdo) que se elige en el primer paso del asistente
    /// </summary>
    public partial class ucImagenEncastre : UserControl
    {
        #region Member variables

        private string _Tipo;
        private bool _Activo;

        /// <summary>
        /// Tipo de encastre: CENTRAL, DERECHO o IZQUIERDO
        /// </summary>
        public string Tipo
        {
            get { return _Tipo; }
        }

        /// <summary>
        /// Tipo de encastre como lo usa la escena: 1 central, 2 derecho, 3 izquierdo
        /// </summary>
        public int TipoInt
        {
            get
            {
                switch (_Tipo)
                {
                    case ElementoEncastreHelper.CENTRAL:
                        return AsistScene.ENCASTRE_CENTRAL;
                    case ElementoEncastreHelper.DERECHO:
                        return AsistScene.ENCASTRE_DERECHO;
                    case ElementoEncastreHelper.IZQUIERDO:
                        return AsistScene.ENCASTRE_IZQUIERDO;
                    default:
                        // Any Tipo other than the three known constants maps to -1.
                        return -1;
                }
            }
        }

        /// <summary>
        /// Imagen elegida; se resalta con el color de selección
        /// </summary>
        public bool Activo
        {
            get { return _Activo; }
            set
            {
                _Activo = value;
                // Selection is shown only through the background colour; a deselected image goes
                // back to white.
                BackColor = value ? SystemColors.Highlight : Color.White;
            }
        }

        #endregion

        #region Constructor functions

        public ucImagenEncastre(string rutaImagen, string tipo)
        {
            InitializeComponent();
            _Tipo = tipo;

            // A missing image file leaves the picture box empty instead of throwing.
            if (System.IO.File.Exists(rutaImagen))
            {
                pbImagen.Image = Image.FromFile(rutaImagen);
            }
        }

        #endregion

        #region User interface events

        private void pbImagen_Click(object sender, EventArgs e)
        {
            // Clicks on the picture box would not otherwise raise this control's own Click, so
            // listeners on the control would miss them.
            OnClick(e);
        }

        #endregion
    }
}
