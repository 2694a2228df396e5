// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
//
// Tables of the stand-in's catalog and their columns, as the project's readers use them
// (cluster = cluster rank written at the start of each row; "name" = column searched by TableGetLineRankFromName;
// the code searched by TableGetLineRankFromCode is always column 0):
// - SECTION (Section, GROUPALLS, TABLE_SECTION, MainTitle, TableSQLAssistant): cluster 0; 0 code (004, 005, 999...),
//   1 name, 2 number of blocks. Name: 1. (TablaSecciones / Seccion in Tabla_Seccion.cs, PluginBM, frmErroresConfiguracion)
// - TABLE_CONFIG: line i in cluster i, one line per section; 8 description. (AsistScene.RecuperaSeccion, ColocarDescripcionTirada)
// - Block (TABLE_ENTITE_BLOCS, TABLE_BLOCK): cluster = line rank of its section; 0 code, 1 script, 2 name,
//   3 number of articles, 4 installation type, 5 installation height, 6 pricing, 7 family code, 8 long description.
//   Name: 2. (TablaBloques._Bloque.cs)
// - TABLE_ARTICLE (Articulo, ITEM_TABLE): cluster = line rank of its block in the whole blocks table
//   (the block link: articles follow the order of their blocks, a block's column 3 counting them);
//   0 reference, 1 handing, 2 width, 3 depth, 4 height, 5 code, 7 internal code, 8 weight. Name: 0. (Articulo.cs)
// - Precio (eTableBlocPrices): one line per article line; 0 reference, 1 handing, 2... prices. Name: 0.
//   (PrecioTableItem.cs, ArticuloPrecioHelper.cs)
// - Acc (FIRSTDREF): one line per article line; 0 reference, 1 handing, 2... references. Name: 0. (ReferenciaTableItem.cs, Articulo.cs)
// - Familias (CatalogEnum_TABLE_CLASS): 0 code, 1 name, 2-9 models, side, glass, price, 9 number of finish types. Name: 1. (Familia.cs)
// - FamiliaTiposAcabado (TipoAcabadoTable): 0 family code, 1 name, 2 number, 3 selection, 4 linked, 5 code,
//   6 number of finishes. Name: 1. (TablaFamiliaTipoAcabado.cs; CatalogGetFinishTypeName gives column 1 of line N)
// - ArticleTable: finishes of the families, cluster = line rank of its finish type; 0 family, 1 cod, 2 code, 3 name,
//   4-5 colours, 12 article price, 13 price, 14 pricing, 19 thread, 20-22 finish types. Name: 3. (TablaFamiliaAcabado.cs)
// - TEXTURE (TextureTable, eTableTextures): 0 code, 1 name, 2 colour, 3 file, 4 width, 5 code, 8 height... Name: 1. (Tabla_Texturas.cs)
// - MODELES (ModelosCatalogoTable): 0 code, 1 group, 2 name, 3 script, 4 description, 5 number, 6 model prices. Name: 2. (Modelo.cs)
// - COMPO_ARTICLESLIE_1 (eTableModelsFinish): 0 model, 1 name, 2 finish type, 3 selection, 4 linked, 5 number. Name: 1.
//   (ModeloTipoAcabado.cs)
// - ARTICLESLIE_1: finishes of the models, cluster = line rank of its model finish type; 0 model, 1 name, 4-6 colours,
//   12-19 prices and finish types. Name: 1. (TablaModeloAcabado.cs)
// - ELEMENTS: 2D entities, cluster = line rank of the model's entity line; 0 name, 1... Name: 0. (Modelo.cs, Entidad2D.cs)
// - Entidades3D (eTable3DShapes, _3DPRIMENT): 0 name, 1-11 values. Name: 0. (Entidad3D.cs, Primitiva3D.cs)
// - _3DPRIMCODES (eTable3DShapePrimitives): primitives, cluster = line rank of their 3D entity; 0 code, 1 entity... (Primitiva3D.cs)
// - eTableShapePrimitives: 2D primitives. Other tables: name 0.
// Tables with no cluster keep their rows in cluster 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace KD.SDK
{
    /// <summary>
    /// Catálogo cargado en la sesión (uno por proceso, compartido por todas las Appli).
    /// </summary>
    public class Catalog
    {
        #region Campos

        /// <summary>
        /// Columna del nombre de cada tabla (las demás, 0).
        /// </summary>
        private static readonly Dictionary<CatalogEnum.TableId, int> _ColumnaNombre = new Dictionary<CatalogEnum.TableId, int>
        {
            { CatalogEnum.TableId.SECTION, 1 },
            { CatalogEnum.TableId.Block, 2 },
            { CatalogEnum.TableId.Familias, 1 },
            { CatalogEnum.TableId.FamiliaTiposAcabado, 1 },
            { CatalogEnum.TableId.ArticleTable, 3 },
            { CatalogEnum.TableId.TEXTURE, 1 },
            { CatalogEnum.TableId.MODELES, 2 },
            { CatalogEnum.TableId.COMPO_ARTICLESLIE_1, 1 },
            { CatalogEnum.TableId.ARTICLESLIE_1, 1 }
        };

        #endregion

        #region Tablas

        /// <summary>
        /// Número de líneas de un grupo, o de toda la tabla con grupo -1.
        /// </summary>
        public int TableGetLinesNb(CatalogEnum.TableId tableId, int clusterRank)
        {
            Tabla tabla = TablaCargada(tableId);
            return tabla == null ? 0 : tabla.LineasDe(clusterRank).Count;
        }

        /// <summary>
        /// Valor de una columna; vacío si la línea o la columna no existen.
        /// </summary>
        public string TableGetLineInfo(CatalogEnum.TableId tableId, int clusterRank, int lineRank, int columnRank)
        {
            Linea linea = LineaCargada(tableId, clusterRank, lineRank);
            return linea == null ? string.Empty : linea.Columna(columnRank);
        }

        /// <summary>
        /// Escribe una columna de una línea existente.
        /// </summary>
        public bool TableSetLineInfo(CatalogEnum.TableId tableId, int clusterRank, int lineRank, int columnRank, string value)
        {
            Linea linea = LineaCargada(tableId, clusterRank, lineRank);
            if (linea == null || columnRank < 0)
            {
                return false;
            }
            while (linea.Columnas.Count <= columnRank)
            {
                linea.Columnas.Add(string.Empty);
            }
            linea.Columnas[columnRank] = value ?? string.Empty;
            return true;
        }

        /// <summary>
        /// Línea entera, con las columnas separadas por tabuladores.
        /// </summary>
        public string TableGetLine(CatalogEnum.TableId tableId, int clusterRank, int lineRank)
        {
            Linea linea = LineaCargada(tableId, clusterRank, lineRank);
            return linea == null ? string.Empty : string.Join("\t", linea.Columnas);
        }

        /// <summary>
        /// Grupo de una línea de toda la tabla; -1 si no existe.
        /// </summary>
        public int TableGetClusterRankFromLineRank(CatalogEnum.TableId tableId, int lineRank)
        {
            Linea linea = LineaCargada(tableId, -1, lineRank);
            return linea == null ? -1 : linea.Grupo;
        }

        /// <summary>
        /// Línea (en toda la tabla) donde empieza un grupo.
        /// </summary>
        public int TableGetFirstLineRankFromClusterRank(CatalogEnum.TableId tableId, int clusterRank)
        {
            Tabla tabla = TablaCargada(tableId);
            return tabla == null || clusterRank < 0 ? -1 : tabla.InicioGrupo(clusterRank);
        }

        /// <summary>
        /// Busca una línea por su nombre desde la línea dada; -1 si no está.
        /// </summary>
        public int TableGetLineRankFromName(CatalogEnum.TableId tableId, int clusterRank, int startLineRank, string name, bool backward = false)
        {
            int columna;
            if (!_ColumnaNombre.TryGetValue(tableId, out columna))
            {
                columna = 0;
            }
            return Buscar(tableId, clusterRank, startLineRank, columna, name, backward);
        }

        /// <summary>
        /// Busca una línea por su código (columna 0) desde la línea dada; -1 si no está.
        /// </summary>
        public int TableGetLineRankFromCode(CatalogEnum.TableId tableId, int clusterRank, int startLineRank, string code, bool backward = false)
        {
            return Buscar(tableId, clusterRank, startLineRank, 0, code, backward);
        }

        /// <summary>
        /// Añade líneas vacías al final de un grupo (o de la tabla con grupo -1); devuelve la primera añadida.
        /// </summary>
        public int TableAddLines(CatalogEnum.TableId tableId, int clusterRank, int linesNb)
        {
            Tabla tabla = TablaCargada(tableId);
            if (tabla == null || linesNb <= 0)
            {
                return -1;
            }
            int grupo = clusterRank >= 0 ? clusterRank : (tabla.Lineas.Count == 0 ? 0 : tabla.Lineas.Last().Grupo);
            int posicion = tabla.InicioGrupo(grupo + 1);
            int primera = clusterRank >= 0 ? tabla.LineasDe(grupo).Count : posicion;
            for (int i = 0; i < linesNb; i++)
            {
                tabla.Lineas.Insert(posicion + i, tabla.LineaVacia(grupo));
            }
            return primera;
        }

        /// <summary>
        /// Inserta líneas vacías antes de la línea dada; devuelve la primera insertada.
        /// </summary>
        public int TableInsertLines(CatalogEnum.TableId tableId, int clusterRank, int lineRank, int linesNb)
        {
            Tabla tabla = TablaCargada(tableId);
            Linea linea = LineaCargada(tableId, clusterRank, lineRank);
            if (linea == null || linesNb <= 0)
            {
                return -1;
            }
            int posicion = tabla.Lineas.IndexOf(linea);
            for (int i = 0; i < linesNb; i++)
            {
                tabla.Lineas.Insert(posicion + i, tabla.LineaVacia(linea.Grupo));
            }
            return lineRank;
        }

        /// <summary>
        /// Borra líneas desde la línea dada; devuelve cuántas ha borrado.
        /// </summary>
        public int TableDeleteLines(CatalogEnum.TableId tableId, int clusterRank, int lineRank, int linesNb)
        {
            Tabla tabla = TablaCargada(tableId);
            if (tabla == null || lineRank < 0)
            {
                return 0;
            }
            List<Linea> borrar = tabla.LineasDe(clusterRank).Skip(lineRank).Take(Math.Max(linesNb, 0)).ToList();
            foreach (Linea linea in borrar)
            {
                tabla.Lineas.Remove(linea);
            }
            return borrar.Count;
        }

        /// <summary>
        /// Número de columnas de la tabla.
        /// </summary>
        public int TableGetColumnsNb(CatalogEnum.TableId tableId)
        {
            Tabla tabla = TablaCargada(tableId);
            return tabla == null ? 0 : tabla.NColumnas;
        }

        /// <summary>
        /// Título de una columna: los ficheros del stand-in no guardan títulos, así que es vacío.
        /// </summary>
        public string TableGetColumnTitle(CatalogEnum.TableId tableId, int clusterRank, int lineRank, int columnsNb, int columnRank)
        {
            return string.Empty;
        }

        /// <summary>
        /// Línea activa de la tabla en el editor de catálogos: el stand-in no tiene editor, -1.
        /// </summary>
        public int TableGetActiveLineRank(CatalogEnum.TableId tableId)
        {
            return -1;
        }

        #endregion

        #region Fichero

        /// <summary>
        /// Carga un catálogo; con clave errónea no carga nada y devuelve false (un catálogo sin clave carga con cualquiera).
        /// </summary>
        public bool FileLoad(string fileName, string password)
        {
            DatosCatalogo datos = DatosCatalogo.Leer(fileName);
            if (datos == null || (datos.Clave.Length > 0 && datos.Clave != password))
            {
                return false;
            }
            Sesion.Catalogo = datos;
            return true;
        }

        /// <summary>
        /// Guarda el catálogo cargado en el fichero dado, que pasa a ser el suyo.
        /// </summary>
        public bool FileSave(string fileName)
        {
            DatosCatalogo datos = Sesion.Catalogo;
            if (datos == null || string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            try
            {
                datos.Escribir(fileName);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            datos.Fichero = Path.GetFullPath(DatosCatalogo.RutaFichero(fileName));
            return true;
        }

        /// <summary>
        /// Si hay un catálogo cargado.
        /// </summary>
        public bool IsLoaded()
        {
            return Sesion.Catalogo != null;
        }

        /// <summary>
        /// Información del catálogo cargado; vacía si no hay.
        /// </summary>
        public string GetInfo(CatalogEnum.InfoId infoId)
        {
            return Info(Sesion.Catalogo, infoId);
        }

        /// <summary>
        /// Información de un catálogo.
        /// </summary>
        internal static string Info(DatosCatalogo datos, CatalogEnum.InfoId infoId)
        {
            if (datos == null)
            {
                return string.Empty;
            }
            switch (infoId)
            {
                case CatalogEnum.InfoId.NAME:
                    return datos.Nombre;
                case CatalogEnum.InfoId.FILEPATH:
                    return datos.Fichero;
                case CatalogEnum.InfoId.CATINFO_ISMILIMETER:
                    return datos.Mm ? "1" : "0";
                case CatalogEnum.InfoId.ExtractDate:
                    return File.Exists(datos.Fichero) ? File.GetLastWriteTime(datos.Fichero).ToString("yyyy-MM-dd") : string.Empty;
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Auxiliares

        private static Tabla TablaCargada(CatalogEnum.TableId tableId)
        {
            return Sesion.Catalogo == null ? null : Sesion.Catalogo.Tabla(tableId);
        }

        private static Linea LineaCargada(CatalogEnum.TableId tableId, int clusterRank, int lineRank)
        {
            Tabla tabla = TablaCargada(tableId);
            return tabla == null ? null : tabla.Linea(clusterRank, lineRank);
        }

        /// <summary>
        /// Busca el valor en una columna, hacia delante o hacia atrás desde la línea dada.
        /// </summary>
        private static int Buscar(CatalogEnum.TableId tableId, int clusterRank, int startLineRank, int columna, string valor, bool haciaAtras)
        {
            Tabla tabla = TablaCargada(tableId);
            if (tabla == null)
            {
                return -1;
            }
            List<Linea> lineas = tabla.LineasDe(clusterRank);
            if (haciaAtras)
            {
                int desde = startLineRank < 0 || startLineRank >= lineas.Count ? lineas.Count - 1 : startLineRank;
                for (int i = desde; i >= 0; i--)
                {
                    if (lineas[i].Columna(columna) == valor)
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int i = Math.Max(startLineRank, 0); i < lineas.Count; i++)
                {
                    if (lineas[i].Columna(columna) == valor)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        #endregion
    }
}
