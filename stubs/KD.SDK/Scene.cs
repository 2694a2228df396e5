// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace KD.SDK
{
    /// <summary>
    /// Escena de la sesión (una por proceso, compartida por todas las Appli). El id -2 es el objeto activo.
    /// </summary>
    public class Scene
    {
        #region Informaciones

        /// <summary>
        /// Información de un objeto; vacía si el objeto no existe.
        /// </summary>
        public string ObjectGetInfo(int objectId, SceneEnum.ObjectInfo info)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null)
            {
                return string.Empty;
            }
            switch (info)
            {
                case SceneEnum.ObjectInfo.ID:
                    return objeto.Id.ToString();
                case SceneEnum.ObjectInfo._SCRIPT:
                    return objeto.Script;
                default:
                    return objeto.Info(info);
            }
        }

        /// <summary>
        /// Cambia una información de un objeto (el id no se cambia).
        /// </summary>
        public bool ObjectSetInfo(int objectId, string value, SceneEnum.ObjectInfo info)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null || info == SceneEnum.ObjectInfo.ID)
            {
                return false;
            }
            if (info == SceneEnum.ObjectInfo._SCRIPT)
            {
                return ObjectSetScript(objeto.Id, value);
            }
            objeto.Infos[info] = value ?? string.Empty;
            return true;
        }

        /// <summary>
        /// Información con nombre de un objeto; vacía si no la tiene.
        /// </summary>
        public string ObjectGetCustomInfo(int objectId, string name)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            string valor;
            return objeto != null && objeto.CustomInfos.TryGetValue(name, out valor) ? valor : string.Empty;
        }

        /// <summary>
        /// Guarda una información con nombre en un objeto.
        /// </summary>
        public bool ObjectSetCustomInfo(int objectId, string value, string name)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null)
            {
                return false;
            }
            objeto.CustomInfos[name] = value ?? string.Empty;
            return true;
        }

        /// <summary>
        /// Guarda una información con nombre en la escena.
        /// </summary>
        public bool SceneSetCustomInfo(string value, string name)
        {
            Sesion.CustomInfos[name] = value ?? string.Empty;
            return true;
        }

        /// <summary>
        /// Información de la escena: fichero de catálogo de la última inserción, unidades ("mm").
        /// </summary>
        public string SceneGetInfo(SceneEnum.SceneInfo info)
        {
            switch (info)
            {
                case SceneEnum.SceneInfo.INSERTION_PATH:
                    return Sesion.RutaInsercion;
                case SceneEnum.SceneInfo.SCENE_UNITS:
                    return "mm";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Script de un objeto.
        /// </summary>
        public string ObjectGetScript(int objectId)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            return objeto == null ? string.Empty : objeto.Script;
        }

        /// <summary>
        /// Cambia el script de un objeto y pone al día sus hijos (uno por llamada &amp;REF).
        /// </summary>
        public bool ObjectSetScript(int objectId, string script)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null)
            {
                return false;
            }
            objeto.EstablecerScript(script, Sesion.CatalogoDeFichero(objeto.Info(SceneEnum.ObjectInfo.OI_CATALOG_PATH)) ?? Sesion.Catalogo);
            return true;
        }

        /// <summary>
        /// Restaura la descripción mostrada a partir de su fórmula.
        /// </summary>
        public bool ObjectRestoreDescription(int objectId)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null)
            {
                return false;
            }
            objeto.Infos[SceneEnum.ObjectInfo.NAME] = objeto.Info(SceneEnum.ObjectInfo.OI_NAME_FORMULA);
            return true;
        }

        #endregion

        #region Objetos

        /// <summary>
        /// Id del objeto activo; -1 si no hay.
        /// </summary>
        public int GetActiveObject()
        {
            return Sesion.ObjetoActivo;
        }

        /// <summary>
        /// Id del objeto activo; -1 si no hay.
        /// </summary>
        public int SceneGetActiveObjectId()
        {
            return Sesion.ObjetoActivo;
        }

        /// <summary>
        /// Número de objetos de la escena (hijos incluidos).
        /// </summary>
        public int SceneGetObjectsNb()
        {
            return Sesion.Objetos.Count;
        }

        /// <summary>
        /// Id del objeto de la posición dada; -1 si no existe.
        /// </summary>
        public int SceneGetObjectId(int rank)
        {
            return rank >= 0 && rank < Sesion.Objetos.Count ? Sesion.Objetos[rank].Id : -1;
        }

        /// <summary>
        /// Número de hijos de un objeto (todos los descendientes si recursive).
        /// </summary>
        public int ObjectGetChildrenNb(int objectId, bool recursive)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            return objeto == null ? 0 : (recursive ? objeto.Descendientes.Count() : objeto.Hijos.Count);
        }

        /// <summary>
        /// Id del hijo de la posición dada (entre todos los descendientes si recursive); -1 si no existe.
        /// </summary>
        public int ObjectGetChildId(int objectId, int childRank, bool recursive)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null || childRank < 0)
            {
                return -1;
            }
            ObjetoEscena hijo = (recursive ? objeto.Descendientes : objeto.Hijos).ElementAtOrDefault(childRank);
            return hijo == null ? -1 : hijo.Id;
        }

        /// <summary>
        /// Id del padre de un objeto; -1 si no tiene.
        /// </summary>
        public int ObjectGetParentId(int objectId)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            return objeto == null || objeto.Padre == null ? -1 : objeto.Padre.Id;
        }

        /// <summary>
        /// Acabados de un objeto: "tipo,tipo,...;;acabado,acabado,..." (tipos: líneas de la tabla de tipos de acabado).
        /// </summary>
        public string ObjectGetFinishesConfig(int objectId)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null || objeto.TiposAcabado.Count == 0)
            {
                return string.Empty;
            }
            return string.Join(",", objeto.TiposAcabado) + ";;" + string.Join(",", objeto.Acabados);
        }

        /// <summary>
        /// Cambia el acabado de la posición dada de un objeto.
        /// </summary>
        public bool ObjectModifyFinishesConfig(int objectId, int finishRank, int finish, bool apply)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null || finishRank < 0 || finishRank >= objeto.Acabados.Count)
            {
                return false;
            }
            objeto.Acabados[finishRank] = finish;
            return true;
        }

        #endregion

        #region Selección y edición

        /// <summary>
        /// Selecciona un objeto, añadiéndolo a la selección o sustituyéndola.
        /// </summary>
        public bool ObjectSelect(int objectId, bool addToSelection)
        {
            ObjetoEscena objeto = Sesion.Objeto(objectId);
            if (objeto == null)
            {
                return false;
            }
            if (!addToSelection)
            {
                Sesion.Seleccion.Clear();
            }
            if (!Sesion.Seleccion.Contains(objeto.Id))
            {
                Sesion.Seleccion.Add(objeto.Id);
            }
            return true;
        }

        /// <summary>
        /// Ids seleccionados, separados por comas.
        /// </summary>
        public string SelectionGetList()
        {
            return string.Join(",", Sesion.Seleccion);
        }

        /// <summary>
        /// Selecciona los objetos de una lista de ids separados por comas.
        /// </summary>
        public bool SelectionSetList(string list)
        {
            Sesion.Seleccion.Clear();
            foreach (string texto in (list ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (int.TryParse(texto.Trim(), out id) && id != -2 && Sesion.Objeto(id) != null && !Sesion.Seleccion.Contains(id))
                {
                    Sesion.Seleccion.Add(id);
                }
            }
            return true;
        }

        /// <summary>
        /// Borra los objetos seleccionados (con sus hijos).
        /// </summary>
        public bool EditDelete()
        {
            foreach (int id in Sesion.Seleccion.ToList())
            {
                ObjetoEscena objeto = Sesion.Objeto(id);
                if (objeto != null)
                {
                    objeto.Borrar();
                }
            }
            Sesion.Seleccion.Clear();
            return true;
        }

        /// <summary>
        /// Coloca un artículo del catálogo y devuelve el id del objeto nuevo; -1 si no es un artículo del catálogo.
        /// Medidas de 0 o menos: las del artículo.
        /// </summary>
        public int EditPlaceObject(string catalogFileName, string articleRef, int handingType, int width, int depth, int height,
            int x, int y, int altitude, int altitudeType, double oxyAngle, bool opened, bool percussion, bool pool)
        {
            DatosCatalogo datos = Sesion.CatalogoDeFichero(catalogFileName) ?? Sesion.Catalogo;
            ObjetoEscena objeto = new ObjetoEscena(Sesion.NuevoId(), null);
            objeto.Infos[SceneEnum.ObjectInfo.OI_POSITIONX] = x.ToString();
            objeto.Infos[SceneEnum.ObjectInfo.OI_POSITIONY] = y.ToString();
            objeto.Infos[SceneEnum.ObjectInfo.OI_POSITIONZ] = altitude.ToString();
            objeto.Infos[SceneEnum.ObjectInfo.OI_ALTITUDE_TYPE] = altitudeType.ToString();
            objeto.Infos[SceneEnum.ObjectInfo.OI_ORIENTATIONXY] = oxyAngle.ToString(CultureInfo.InvariantCulture);
            Sesion.Objetos.Add(objeto);
            if (!objeto.RellenarDesdeCatalogo(datos, articleRef))
            {
                objeto.Borrar();
                return -1;
            }
            if (width > 0)
            {
                objeto.Infos[SceneEnum.ObjectInfo.OI_SIZEX] = width.ToString();
            }
            if (depth > 0)
            {
                objeto.Infos[SceneEnum.ObjectInfo.OI_SIZEY] = depth.ToString();
            }
            if (height > 0)
            {
                objeto.Infos[SceneEnum.ObjectInfo.OI_SIZEZ] = height.ToString();
            }
            Sesion.RutaInsercion = datos.Fichero;
            return objeto.Id;
        }

        #endregion

        #region Vista e imágenes

        /// <summary>
        /// Refresca la vista: el stand-in no tiene vista, no hace nada.
        /// </summary>
        public void ViewRefresh()
        {
        }

        /// <summary>
        /// Imagen de un objeto: el stand-in no tiene renderizador, escribe un PNG en blanco del tamaño pedido.
        /// </summary>
        public bool ObjectExportImage(int objectId, bool withChildren, SceneEnum.ViewMode viewMode, string fileName, int width, int height,
            string backColor, bool antiAliasing, int quality, int dpiFactor)
        {
            return Sesion.Objeto(objectId) != null && ImagenEnBlanco(fileName, width, height, backColor);
        }

        /// <summary>
        /// Imagen de la escena: un PNG en blanco del tamaño pedido.
        /// </summary>
        public bool FileExportImage(string fileName, int width, int height, string backColor, bool antiAliasing, int quality, int dpiFactor)
        {
            return ImagenEnBlanco(fileName, width, height, backColor);
        }

        /// <summary>
        /// Imagen de un script de catálogo: un PNG en blanco del tamaño pedido.
        /// </summary>
        public bool FileExportCatalogImageFromScript(string catalogFileName, string script, int handingType, int width, int depth, int height,
            bool withChildren, SceneEnum.ViewMode viewMode, string fileName, int imageWidth, int imageHeight, string backColor,
            bool antiAliasing, int quality, int dpiFactor)
        {
            return ImagenEnBlanco(fileName, imageWidth, imageHeight, backColor);
        }

        /// <summary>
        /// Escribe un PNG del tamaño dado, del color de fondo "r,g,b" (blanco si no se da); false si la carpeta no existe.
        /// </summary>
        private static bool ImagenEnBlanco(string fichero, int anchura, int altura, string colorFondo)
        {
            if (string.IsNullOrEmpty(fichero) || anchura <= 0 || altura <= 0)
            {
                return false;
            }
            Color color = Color.White;
            string[] rgb = (colorFondo ?? string.Empty).Split(',');
            byte r, g, b;
            if (rgb.Length == 3 && byte.TryParse(rgb[0].Trim(), out r) && byte.TryParse(rgb[1].Trim(), out g) && byte.TryParse(rgb[2].Trim(), out b))
            {
                color = Color.FromArgb(r, g, b);
            }
            string ruta = fichero.Replace('\\', Path.DirectorySeparatorChar);
            string carpeta = Path.GetDirectoryName(Path.GetFullPath(ruta));
            if (!Directory.Exists(carpeta))
            {
                return false;
            }
            using (Bitmap imagen = new Bitmap(anchura, altura))
            using (Graphics grafico = Graphics.FromImage(imagen))
            {
                grafico.Clear(color);
                imagen.Save(ruta, ImageFormat.Png);
            }
            return true;
        }

        #endregion
    }
}
