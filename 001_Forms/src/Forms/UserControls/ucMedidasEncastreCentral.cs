using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    /// <summary>
    /// Medidas del encastre central en casco interior: lado izquierdo (LIZQ), encastre (LENC) y lado derecho (LDER)
    /// suman la anchura del mueble; PENC es el fondo del encastre
    /// </summary>
    public class ucMedidasEncastreCentral : ucMedidasEncastreDerechoLAbierta
    {
        #region Constructor functions

        public ucMedidasEncastreCentral(string anchuraMueble)
            : base(anchuraMueble)
        {
            Load += ucMedidasEncastreCentral_Load;
        }

        #endregion

        #region Form events

        private void ucMedidasEncastreCentral_Load(Object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Config.PathImagenesResources + @"plantaEncastreCentral.jpg"))
            {
                ((PictureBox)Controls["pbImagen"]).Image = Image.FromFile(Config.PathImagenesResources + @"plantaEncastreCentral.jpg");
            }
        }

        #endregion
    }
}
