// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
// Only the members the project calls; names that address one thing share one value.

namespace KD.SDK
{
    /// <summary>
    /// Enumeraciones de la escena.
    /// </summary>
    public static class SceneEnum
    {
        #region ObjectInfo

        /// <summary>
        /// Informaciones de un objeto de la escena.
        /// </summary>
        public enum ObjectInfo
        {
            /// <summary>Id real del objeto (también para -2, el objeto activo).</summary>
            ID = 0,
            OI_CHILD_OF_ID = ID,

            /// <summary>Nombre del catálogo del objeto.</summary>
            OI_CATALOG_NAME = 1,
            CatalogFileName = OI_CATALOG_NAME,
            ID2DT = OI_CATALOG_NAME,

            /// <summary>Fichero del catálogo del objeto, ruta completa.</summary>
            OI_CATALOG_PATH = 2,
            Generator = OI_CATALOG_PATH,

            /// <summary>Referencia del artículo.</summary>
            OI_REF = 3,

            /// <summary>Código del bloque.</summary>
            OI_GROUP_CODE = 4,
            _BLOCKCODE = OI_GROUP_CODE,

            /// <summary>Nombre del bloque.</summary>
            OI_GROUP_NAME = 5,

            /// <summary>Código de la sección.</summary>
            OI_SECTION_CODE = 6,

            /// <summary>Nombre de la sección.</summary>
            OI_SECTION_NAME = 7,

            /// <summary>Código de la familia.</summary>
            OI_FAMILY_CODE = 8,

            /// <summary>Anchura.</summary>
            OI_SIZEX = 9,

            /// <summary>Profundidad.</summary>
            OI_SIZEY = 10,
            DIMY = OI_SIZEY,

            /// <summary>Altura.</summary>
            OI_SIZEZ = 11,
            DIMZ = OI_SIZEZ,

            /// <summary>Posición X.</summary>
            OI_POSITIONX = 12,

            /// <summary>Posición Y.</summary>
            OI_POSITIONY = 13,

            /// <summary>Altitud.</summary>
            OI_POSITIONZ = 14,

            /// <summary>Tipo de altitud.</summary>
            OI_ALTITUDE_TYPE = 15,

            /// <summary>Orientación en el plano XY (grados).</summary>
            OI_ORIENTATIONXY = 16,

            /// <summary>Nombre (descripción mostrada).</summary>
            NAME = 17,

            /// <summary>Fórmula de la descripción.</summary>
            OI_NAME_FORMULA = 18,

            /// <summary>Script del objeto.</summary>
            _SCRIPT = 19,

            /// <summary>Oculto ("1") o no ("0").</summary>
            OI_HIDDEN = 20,

            /// <summary>Parámetro 1.</summary>
            OI_PARM1 = 21,

            /// <summary>Objeto muerto ("1") o no.</summary>
            OI_DEATH = 22,

            /// <summary>Sistema de coordenadas de la posición.</summary>
            OI_POSITION_COORDINATE = 23,

            /// <summary>Origen de la altitud.</summary>
            OI_ELEM_ALTITUDE_ORIGIN = 24,

            /// <summary>Id del objeto padre (Infomue).</summary>
            OI_IDObjetoPadre = 25,

            /// <summary>Campo de usuario 5.</summary>
            User5 = 26,

            /// <summary>Tipo de elemento.</summary>
            OBJINFO_ELEMENTTYPE = 27
        }

        #endregion

        #region ViewMode

        /// <summary>
        /// Modos de vista para exportar imágenes.
        /// </summary>
        public enum ViewMode
        {
            /// <summary>Vista ajustada a la escena.</summary>
            VM_FIT_SCENE = 0,

            /// <summary>Vista realista.</summary>
            REALISTIC = 1
        }

        #endregion

        #region SceneInfo

        /// <summary>
        /// Informaciones de la escena.
        /// </summary>
        public enum SceneInfo
        {
            /// <summary>Fichero de catálogo de la última inserción.</summary>
            INSERTION_PATH = 0,

            /// <summary>Unidades de la escena.</summary>
            SCENE_UNITS = 1
        }

        #endregion
    }
}
