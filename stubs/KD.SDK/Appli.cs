// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace KD.SDK
{
    /// <summary>
    /// Aplicación KitchenDraw: todas las Appli del proceso ven la misma sesión (ver <see cref="Sesion"/>).
    /// </summary>
    public class Appli
    {
        #region Enumeraciones

        /// <summary>
        /// Elementos del menú contextual de un objeto.
        /// </summary>
        public enum ObjectMenuItemsId
        {
            /// <summary>Taladrado de bloque múltiple cuadrado.</summary>
            Object3DMenuDrillingBlocMultipleSquare = 2401
        }

        #endregion

        #region Campos

        /// <summary>
        /// Campos de las listas exportadas: sección, bloque y artículo (@r es el número de línea en toda la tabla).
        /// </summary>
        private static readonly Dictionary<string, int> _CamposSeccion = new Dictionary<string, int> { { "@c", 0 }, { "@n", 1 } };
        private static readonly Dictionary<string, int> _CamposBloque = new Dictionary<string, int> { { "@c", 0 }, { "@n", 2 }, { "@de", 8 }, { "@s", 1 } };
        private static readonly Dictionary<string, int> _CamposArticulo = new Dictionary<string, int> { { "@n", 0 }, { "@w", 2 }, { "@d", 3 }, { "@h", 4 }, { "@ht", 1 } };
        private const string CAMPO_LINEA = "@r";

        private Scene _Scene = new Scene();
        private Catalog _Catalog = new Catalog();

        #endregion

        #region Propiedades

        /// <summary>
        /// Escena de la sesión.
        /// </summary>
        public Scene Scene
        {
            get { return _Scene; }
        }

        /// <summary>
        /// Catálogo cargado en la sesión.
        /// </summary>
        public Catalog Catalog
        {
            get { return _Catalog; }
        }

        #endregion

        #region Aplicación

        /// <summary>
        /// Idioma de la sesión.
        /// </summary>
        public string GetLanguage()
        {
            return Sesion.Idioma;
        }

        /// <summary>
        /// Información de la aplicación: la carpeta del programa.
        /// </summary>
        public string AppliGetInfo(AppliEnum.Info info)
        {
            return info == AppliEnum.Info.Directory ? Sesion.Directorio : string.Empty;
        }

        /// <summary>
        /// Valor de un bloque de parámetros de llamada; vacío si no lo tiene.
        /// </summary>
        public string GetCallParamsInfoDirect(int callParamsBlock, AppliEnum.CallParamId paramId)
        {
            Dictionary<AppliEnum.CallParamId, string> valores = Sesion.BloqueParametros(callParamsBlock);
            string valor;
            return valores != null && valores.TryGetValue(paramId, out valor) ? valor : string.Empty;
        }

        /// <summary>
        /// Empieza la sesión de una llamada: el objeto del bloque pasa a ser el activo. Devuelve el bloque, -1 si no existe.
        /// </summary>
        public int StartSessionFromCallParams(int callParamsBlock)
        {
            if (Sesion.BloqueParametros(callParamsBlock) == null)
            {
                return -1;
            }
            int id;
            int.TryParse(GetCallParamsInfoDirect(callParamsBlock, AppliEnum.CallParamId.ObjectId), out id);
            Sesion.ObjetoActivo = id > 0 && Sesion.Objeto(id) != null ? id : -1;
            return callParamsBlock;
        }

        /// <summary>
        /// Inserta un elemento en el menú contextual del objeto activo: queda en <see cref="Sesion.ElementosMenu"/>.
        /// </summary>
        public bool ActiveObjectInsertContextualMenuItemFromId(string text, AppliEnum.ControlKey controlKey, AppliEnum.VirtualKeyCode virtualKey,
            string helpText, bool enabled, int afterItemId, string dllName, string className, string methodName)
        {
            Sesion.ElementosMenu.Add(new ElementoMenuContextual(text, dllName, className, methodName, afterItemId));
            return true;
        }

        #endregion

        #region Catálogos

        /// <summary>
        /// Información de un fichero de catálogo.
        /// </summary>
        public string CatalogGetInfo(string catalogFileName, CatalogEnum.InfoId infoId)
        {
            return Catalog.Info(Sesion.CatalogoDeFichero(catalogFileName), infoId);
        }

        /// <summary>
        /// Nombre del tipo de acabado: columna 1 de esa línea de la tabla de tipos de acabado.
        /// </summary>
        public string CatalogGetFinishTypeName(string catalogFileName, int finishType)
        {
            DatosCatalogo datos = Sesion.CatalogoDeFichero(catalogFileName);
            Linea linea = datos == null ? null : datos.Tabla(CatalogEnum.TableId.FamiliaTiposAcabado).Linea(-1, finishType);
            return linea == null ? string.Empty : linea.Columna(1);
        }

        /// <summary>
        /// Lista de secciones con el formato dado por registro (@c código, @n nombre, @r línea).
        /// </summary>
        public string CatalogGetSectionsList(string catalogFileName, bool withHidden, string format)
        {
            return Exportar(catalogFileName, CatalogEnum.TableId.SECTION, -1, withHidden, format, _CamposSeccion);
        }

        /// <summary>
        /// Lista de bloques de una sección (-1: todos) con el formato dado (@c código, @n nombre, @de descripción, @r línea, @s script).
        /// </summary>
        public string CatalogGetBlocksList(string catalogFileName, int sectionRank, bool withHidden, string format)
        {
            return Exportar(catalogFileName, CatalogEnum.TableId.Block, sectionRank, withHidden, format, _CamposBloque);
        }

        /// <summary>
        /// Lista de artículos de un bloque (línea del bloque en toda la tabla; -1: todos) con el formato dado
        /// (@n referencia, @w anchura, @d profundidad, @h altura, @ht mano, @r línea).
        /// </summary>
        public string CatalogGetArticlesList(string catalogFileName, int blockRank, bool withHidden, string format)
        {
            return Exportar(catalogFileName, CatalogEnum.TableId.TABLE_ARTICLE, blockRank, withHidden, format, _CamposArticulo);
        }

        /// <summary>
        /// Rellena el formato con cada línea del grupo (toda la tabla con -1); sin ocultos, salta los nombres que empiezan por "@".
        /// </summary>
        private static string Exportar(string fichero, CatalogEnum.TableId tableId, int grupo, bool conOcultos, string formato, Dictionary<string, int> campos)
        {
            DatosCatalogo datos = Sesion.CatalogoDeFichero(fichero);
            if (datos == null || string.IsNullOrEmpty(formato))
            {
                return string.Empty;
            }
            List<Linea> lineas = datos.Tabla(tableId).Lineas;
            StringBuilder texto = new StringBuilder();
            for (int i = 0; i < lineas.Count; i++)
            {
                if ((grupo >= 0 && lineas[i].Grupo != grupo) || (!conOcultos && lineas[i].Columna(campos["@n"]).StartsWith("@")))
                {
                    continue;
                }
                for (int c = 0; c < formato.Length; c++)
                {
                    string campo = formato[c] == '@'
                        ? campos.Keys.Concat(new[] { CAMPO_LINEA }).Where(x => string.CompareOrdinal(formato, c, x, 0, x.Length) == 0).OrderByDescending(x => x.Length).FirstOrDefault()
                        : null;
                    if (campo == null)
                    {
                        texto.Append(formato[c]);
                    }
                    else
                    {
                        texto.Append(campo == CAMPO_LINEA ? i.ToString() : lineas[i].Columna(campos[campo]));
                        c += campo.Length - 1;
                    }
                }
            }
            return texto.ToString();
        }

        #endregion
    }
}
