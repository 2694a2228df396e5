// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
// Only the members the project calls; names that address one thing share one value.

namespace KD.SDK
{
    /// <summary>
    /// Enumeraciones de la aplicación.
    /// </summary>
    public static class AppliEnum
    {
        #region Info

        /// <summary>
        /// Informaciones de la aplicación.
        /// </summary>
        public enum Info
        {
            /// <summary>Carpeta del programa.</summary>
            Directory = 0,
            INFO_RESOURCES = Directory
        }

        #endregion

        #region CallParamId

        /// <summary>
        /// Valores de un bloque de parámetros de llamada.
        /// </summary>
        public enum CallParamId
        {
            /// <summary>Modo de la aplicación.</summary>
            OSAppMode = 0,

            /// <summary>Id del objeto de la llamada.</summary>
            ObjectId = 1
        }

        #endregion

        #region ControlKey

        /// <summary>
        /// Teclas de control de un atajo.
        /// </summary>
        public enum ControlKey
        {
            /// <summary>Tecla Alt.</summary>
            ControlKeyMaskAlt = 1
        }

        #endregion

        #region VirtualKeyCode

        /// <summary>
        /// Teclas de un atajo.
        /// </summary>
        public enum VirtualKeyCode
        {
            /// <summary>Tecla M.</summary>
            MSKC_M = 0x4D
        }

        #endregion
    }
}
