// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
// Only the members the project calls; names that address one thing share one value.

namespace KD.SDK
{
    /// <summary>
    /// Enumeraciones del catálogo.
    /// </summary>
    public static class CatalogEnum
    {
        #region TableId

        /// <summary>
        /// Tablas del catálogo.
        /// </summary>
        public enum TableId
        {
            /// <summary>Ninguna tabla.</summary>
            NoSuchTable = -1,

            /// <summary>Secciones: código en la columna 0, nombre en la 1.</summary>
            SECTION = 0,
            Section = SECTION,
            GROUPALLS = SECTION,
            TABLE_SECTION = SECTION,
            MainTitle = SECTION,
            TableSQLAssistant = SECTION,

            /// <summary>Bloques, un grupo por sección.</summary>
            Block = 1,
            TABLE_ENTITE_BLOCS = Block,
            TABLE_BLOCK = Block,

            /// <summary>Artículos, un grupo por bloque.</summary>
            TABLE_ARTICLE = 2,
            Articulo = TABLE_ARTICLE,
            ITEM_TABLE = TABLE_ARTICLE,

            /// <summary>Texturas.</summary>
            TEXTURE = 3,
            TextureTable = TEXTURE,
            eTableTextures = TEXTURE,

            /// <summary>Configuración por sección: la línea i es el grupo i.</summary>
            TABLE_CONFIG = 4,

            /// <summary>Precios por referencia.</summary>
            Precio = 5,
            eTableBlocPrices = Precio,

            /// <summary>Referencias de accesorios.</summary>
            Acc = 6,
            FIRSTDREF = Acc,

            /// <summary>Familias.</summary>
            Familias = 7,
            CatalogEnum_TABLE_CLASS = Familias,

            /// <summary>Tipos de acabado de las familias.</summary>
            FamiliaTiposAcabado = 8,
            TipoAcabadoTable = FamiliaTiposAcabado,

            /// <summary>Modelos.</summary>
            MODELES = 9,
            ModelosCatalogoTable = MODELES,

            /// <summary>Acabados de los modelos.</summary>
            ARTICLESLIE_1 = 10,

            /// <summary>Tipos de acabado de los modelos.</summary>
            COMPO_ARTICLESLIE_1 = 11,
            eTableModelsFinish = COMPO_ARTICLESLIE_1,

            /// <summary>Elementos de los modelos.</summary>
            ELEMENTS = 12,

            /// <summary>Entidades 3D.</summary>
            Entidades3D = 13,
            eTable3DShapes = Entidades3D,
            _3DPRIMENT = Entidades3D,

            /// <summary>Primitivas 3D, un grupo por entidad 3D.</summary>
            _3DPRIMCODES = 14,
            eTable3DShapePrimitives = _3DPRIMCODES,

            /// <summary>Primitivas 2D.</summary>
            eTableShapePrimitives = 15,

            /// <summary>Acabados de las familias, un grupo por tipo de acabado.</summary>
            ArticleTable = 16,

            /// <summary>Tipos de composición de puertas.</summary>
            CatalogEnum_TABLE_DOOR_COMPOSITION = 17,

            /// <summary>Estilos de composición de puertas.</summary>
            CatalogEnum_TABLE_COMPOSITION_DOORSTYLE = 18,

            /// <summary>Tipos de color.</summary>
            CatalogEnum_TABLE_COLOR_TYPE = 19,

            /// <summary>Materiales.</summary>
            MaterialTable = 20,

            /// <summary>Datos técnicos.</summary>
            TechnicalTable = 21,

            /// <summary>Capturas.</summary>
            TablaCaptura = 22,

            /// <summary>Grupos.</summary>
            ClusterTable = 23,

            /// <summary>Relación referencia - artículo.</summary>
            RelationRefArtTable = 24,

            /// <summary>Relación referencia - grupo.</summary>
            RelationRefClTable = 25,

            /// <summary>Descripciones de artículos.</summary>
            ArtDescriptionTable = 26,

            /// <summary>Empresa.</summary>
            EnterpriseTable = 27,

            /// <summary>Clasificación de artículos.</summary>
            ArtClassificationTable = 28
        }

        #endregion

        #region InfoId

        /// <summary>
        /// Informaciones del catálogo.
        /// </summary>
        public enum InfoId
        {
            /// <summary>Nombre del catálogo (fichero sin extensión).</summary>
            NAME = 0,
            INFO_CATALOG_NAME = NAME,

            /// <summary>Fichero del catálogo, ruta completa.</summary>
            FILEPATH = 1,
            INFO_PATH = FILEPATH,
            CatFileName = FILEPATH,
            TARIFF_FILE = FILEPATH,
            CURRENT_TARIFF_FILE = FILEPATH,
            eInfoLoadedBase = FILEPATH,

            /// <summary>"1" si el catálogo trabaja en mm, "0" si no.</summary>
            CATINFO_ISMILIMETER = 2,

            /// <summary>Fecha de modificación del fichero del catálogo.</summary>
            ExtractDate = 3
        }

        #endregion

        #region ConstantValue

        /// <summary>
        /// Valores constantes.
        /// </summary>
        public enum ConstantValue
        {
            /// <summary>Ninguno: toda la tabla.</summary>
            CatalogEnum_NONE = -1
        }

        #endregion
    }
}
