namespace AsistElemBajoEscalera.Classes
{
    /// <summary>
    /// Valores con nombre del asistente.
    /// </summary>
    public static class AsistEnum
    {
        /// <summary>
        /// Tipo de tirada del elemento bajo escalera (AsistScene.TipoTirada).
        /// </summary>
        public static class TipoTirada
        {
            /// <summary>
            /// Aliases of the AsistScene constants, so both sides stay equal if those values
            /// change.
            /// </summary>
            public const int Vertical = AsistScene.TIRADA_VERTICAL;
            public const int Horizontal = AsistScene.TIRADA_HORIZONTAL;
            public const int Posterior = AsistScene.TIRADA_POSTERIOR;
        }

        /// <summary>
        /// Costado cuya altura se fija.
        /// </summary>
        public enum FijarCostado
        {
            /// <summary>
            /// The values equal FIJAR_ALTURA_DER (0) and FIJAR_ALTURA_IZQ (1), so casting to int
            /// matches AsistScene.
            /// </summary>
            Dcho = AsistScene.FIJAR_ALTURA_DER,
            Izq = AsistScene.FIJAR_ALTURA_IZQ
        }
    }
}
