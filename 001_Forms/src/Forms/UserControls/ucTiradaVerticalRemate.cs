namespace AsistElemBajoEscalera.Forms.UserControls
{
    /// <summary>
    /// Tirada vertical de un remate: se editan las mismas medidas que en la tirada vertical del casco
    /// (altura del mueble, alturas de sus costados y su diferencia)
    /// </summary>
    public class ucTiradaVerticalRemate : ucTiradaVertical
    {
        #region Constructor functions

        /// <summary>
        /// Constructor con las medidas del remate colocado en la escena
        /// </summary>
        /// <param name="alturaMueble"></param>
        /// <param name="profInstalada">Profundidad instalada del remate; la tirada vertical no la cambia</param>
        /// <param name="alturaDerecha"></param>
        /// <param name="alturaIzquierda"></param>
        public ucTiradaVerticalRemate(string alturaMueble, string profInstalada, string alturaDerecha, string alturaIzquierda)
            : base(alturaMueble, alturaDerecha, alturaIzquierda)
        {
        }

        #endregion
    }
}
