using System;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    /// <summary>
    /// Datos del evento ValorModificado de los controles de medidas.
    /// </summary>
    public class ValorModificadoEventArgs : EventArgs
    {
        #region Propiedades

        /// <summary>
        /// Hay valores distintos de los originales.
        /// </summary>
        public bool Modificaciones { get; set; }

        /// <summary>
        /// New right side height; the original value is not carried here, so only Modificaciones
        /// tells whether anything changed.
        /// </summary>
        public int AlturaCostadoDerNuevo { get; set; }

        public int AlturaCostadoIzqNuevo { get; set; }

        public int ProfundidadCostadoDerNuevo { get; set; }

        public int ProfundidadCostadoIzqNuevo { get; set; }

        public int AlturaTraseraNuevo { get; set; }

        #endregion
    }
}
