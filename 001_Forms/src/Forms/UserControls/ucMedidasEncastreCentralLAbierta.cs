using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    /// <summary>
    /// Medidas del encastre central en casco en L abierta: lado derecho (LDER) y encastre (LENC)
    /// suman la anchura del mueble; PENC es el fondo del encastre
    /// </summary>
    public class ucMedidasEncastreCentralLAbierta : ucMedidasEncastreIzquierdo
    {
        #region Constructor functions

        public ucMedidasEncastreCentralLAbierta(string anchuraMueble)
            : base(anchuraMueble)
        {
            Load += ucMedidasEncastreCentralLAbierta_Load;
        }

        #endregion

        #region Form events

        private void ucMedidasEncastreCentralLAbierta_Load(Object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Config.PathImagenesResources + @"plantaEncastreCentralLAbierta.jpg"))
            {
                ((PictureBox)Controls["pbImagen"]).Image = Image.FromFile(Config.PathImagenesResources + @"plantaEncastreCentralLAbierta.jpg");
            }
        }

        #endregion
    }
}
