using System;
using System.Windows.Forms;

namespace AsistElemBajoEscalera.Forms
{
    /// <summary>
    /// Muestra la descripción del objeto activo y la vuelve a colocar en él.
    /// </summary>
    public partial class frmTestSetDescription : Form
    {
        #region Datos privados
        private KD.SDK.Appli _Appli;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor: carga la descripción del objeto activo.
        /// </summary>
        public frmTestSetDescription(KD.SDK.Appli appli)
        {
            InitializeComponent();

            _Appli = appli;
            // The -2 id addresses the active object. The box opens with its current name formula,
            // so accepting unchanged text writes the same value back.
            tbDescripcion.Text = _Appli.Scene.ObjectGetInfo(-2, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
        }
        #endregion

        #region Form events
        /// <summary>
        /// Coloca la descripción en el objeto activo y la restaura para que se muestre.
        /// </summary>
        private void bAceptar_Click(object sender, EventArgs e)
        {
            // Write the formula first, then restore the description so the object shows text
            // rebuilt from the new formula.
            _Appli.Scene.ObjectSetInfo(-2, tbDescripcion.Text, KD.SDK.SceneEnum.ObjectInfo.OI_NAME_FORMULA);
            _Appli.Scene.ObjectRestoreDescription(-2);
            Close();
        }
        #endregion
    }
}
