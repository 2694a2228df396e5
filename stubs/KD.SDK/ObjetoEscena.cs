// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace KD.SDK
{
    /// <summary>
    /// Objeto de la escena: informaciones, informaciones con nombre, script, hijos y acabados.
    /// </summary>
    internal class ObjetoEscena
    {
        #region Campos

        /// <summary>
        /// Llamada de un script: &amp;REF, con o sin (...).
        /// </summary>
        private static readonly Regex _Llamada = new Regex(@"&([^\s(),;&]+)(\([^)]*\))?");

        private int _Id;
        private ObjetoEscena _Padre;
        private string _Script = string.Empty;
        private Dictionary<SceneEnum.ObjectInfo, string> _Infos = new Dictionary<SceneEnum.ObjectInfo, string>();
        private Dictionary<string, string> _CustomInfos = new Dictionary<string, string>();
        private List<ObjetoEscena> _Hijos = new List<ObjetoEscena>();
        private List<int> _TiposAcabado = new List<int>();
        private List<int> _Acabados = new List<int>();

        #endregion

        #region Constructores

        /// <summary>
        /// Objeto nuevo con su id y su padre (null si no tiene).
        /// </summary>
        public ObjetoEscena(int id, ObjetoEscena padre)
        {
            _Id = id;
            _Padre = padre;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Id del objeto.
        /// </summary>
        public int Id
        {
            get { return _Id; }
        }

        /// <summary>
        /// Objeto padre; null si no tiene.
        /// </summary>
        public ObjetoEscena Padre
        {
            get { return _Padre; }
        }

        /// <summary>
        /// Script del objeto.
        /// </summary>
        public string Script
        {
            get { return _Script; }
        }

        /// <summary>
        /// Informaciones del objeto.
        /// </summary>
        public Dictionary<SceneEnum.ObjectInfo, string> Infos
        {
            get { return _Infos; }
        }

        /// <summary>
        /// Informaciones con nombre.
        /// </summary>
        public Dictionary<string, string> CustomInfos
        {
            get { return _CustomInfos; }
        }

        /// <summary>
        /// Hijos, uno por llamada del script.
        /// </summary>
        public List<ObjetoEscena> Hijos
        {
            get { return _Hijos; }
        }

        /// <summary>
        /// Tipos de acabado: líneas de la tabla de tipos de acabado.
        /// </summary>
        public List<int> TiposAcabado
        {
            get { return _TiposAcabado; }
        }

        /// <summary>
        /// Acabado elegido para cada tipo.
        /// </summary>
        public List<int> Acabados
        {
            get { return _Acabados; }
        }

        /// <summary>
        /// Descendientes en preorden.
        /// </summary>
        public IEnumerable<ObjetoEscena> Descendientes
        {
            get
            {
                foreach (ObjetoEscena hijo in _Hijos)
                {
                    yield return hijo;
                    foreach (ObjetoEscena nieto in hijo.Descendientes)
                    {
                        yield return nieto;
                    }
                }
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Valor de una información, vacío si no la tiene.
        /// </summary>
        public string Info(SceneEnum.ObjectInfo info)
        {
            string valor;
            return _Infos.TryGetValue(info, out valor) ? valor : string.Empty;
        }

        /// <summary>
        /// Rellena el objeto con un artículo del catálogo: referencia, bloque, sección, familia, catálogo, medidas
        /// del artículo, nombre, acabados de la familia y el script del bloque (con sus hijos).
        /// Si la referencia no es un artículo del catálogo, solo queda la referencia.
        /// </summary>
        public bool RellenarDesdeCatalogo(DatosCatalogo datos, string referencia)
        {
            _Infos[SceneEnum.ObjectInfo.OI_REF] = referencia;
            if (datos == null)
            {
                return false;
            }
            Tabla articulos = datos.Tabla(CatalogEnum.TableId.TABLE_ARTICLE);
            Linea articulo = articulos.Lineas.FirstOrDefault(x => x.Columna(0) == referencia);
            if (articulo == null)
            {
                return false;
            }
            Linea bloque = datos.Tabla(CatalogEnum.TableId.Block).Linea(-1, articulo.Grupo);
            Linea seccion = bloque == null ? null : datos.Tabla(CatalogEnum.TableId.SECTION).Linea(-1, bloque.Grupo);
            string familia = bloque == null ? string.Empty : bloque.Columna(7);

            _Infos[SceneEnum.ObjectInfo.OI_CATALOG_NAME] = datos.Nombre;
            _Infos[SceneEnum.ObjectInfo.OI_CATALOG_PATH] = datos.Fichero;
            _Infos[SceneEnum.ObjectInfo.OI_GROUP_CODE] = bloque == null ? string.Empty : bloque.Columna(0);
            _Infos[SceneEnum.ObjectInfo.OI_GROUP_NAME] = bloque == null ? string.Empty : bloque.Columna(2);
            _Infos[SceneEnum.ObjectInfo.OI_SECTION_CODE] = seccion == null ? string.Empty : seccion.Columna(0);
            _Infos[SceneEnum.ObjectInfo.OI_SECTION_NAME] = seccion == null ? string.Empty : seccion.Columna(1);
            _Infos[SceneEnum.ObjectInfo.OI_FAMILY_CODE] = familia;
            _Infos[SceneEnum.ObjectInfo.OI_SIZEX] = articulo.Columna(2);
            _Infos[SceneEnum.ObjectInfo.OI_SIZEY] = articulo.Columna(3);
            _Infos[SceneEnum.ObjectInfo.OI_SIZEZ] = articulo.Columna(4);
            _Infos[SceneEnum.ObjectInfo.NAME] = _Infos[SceneEnum.ObjectInfo.OI_GROUP_NAME];
            _Infos[SceneEnum.ObjectInfo.OI_NAME_FORMULA] = _Infos[SceneEnum.ObjectInfo.OI_GROUP_NAME];

            _TiposAcabado.Clear();
            _Acabados.Clear();
            Tabla tiposAcabado = datos.Tabla(CatalogEnum.TableId.FamiliaTiposAcabado);
            for (int i = 0; familia.Length > 0 && i < tiposAcabado.Lineas.Count; i++)
            {
                if (tiposAcabado.Lineas[i].Columna(0) == familia)
                {
                    _TiposAcabado.Add(i);
                    _Acabados.Add(0);
                }
            }

            EstablecerScript(bloque == null ? string.Empty : bloque.Columna(1), datos);
            return true;
        }

        /// <summary>
        /// Pone el script y rehace los hijos, como KitchenDraw: los anteriores dejan la escena y cada llamada &amp;REF
        /// da un hijo nuevo, relleno desde el catálogo como al colocarlo.
        /// </summary>
        public void EstablecerScript(string script, DatosCatalogo datos)
        {
            _Script = script ?? string.Empty;
            foreach (ObjetoEscena anterior in _Hijos.ToList())
            {
                anterior.Borrar();
            }
            foreach (Match llamada in _Llamada.Matches(_Script))
            {
                string referencia = llamada.Groups[1].Value;
                ObjetoEscena hijo = new ObjetoEscena(Sesion.NuevoId(), this);
                Sesion.Objetos.Add(hijo);
                hijo.CopiarPosicion(this);
                if (!EsAncestro(referencia))
                {
                    hijo.RellenarDesdeCatalogo(datos, referencia);
                }
                else
                {
                    hijo._Infos[SceneEnum.ObjectInfo.OI_REF] = referencia;
                }
                _Hijos.Add(hijo);
            }
        }

        /// <summary>
        /// Quita el objeto y sus descendientes de la escena.
        /// </summary>
        public void Borrar()
        {
            foreach (ObjetoEscena objeto in new[] { this }.Concat(Descendientes).ToList())
            {
                Sesion.Objetos.Remove(objeto);
                Sesion.Seleccion.Remove(objeto.Id);
                if (Sesion.ObjetoActivo == objeto.Id)
                {
                    Sesion.ObjetoActivo = -1;
                }
            }
            if (_Padre != null)
            {
                _Padre._Hijos.Remove(this);
            }
        }

        /// <summary>
        /// Si la referencia es la de este objeto o la de uno de sus ascendientes (para no llamarse sin fin).
        /// </summary>
        private bool EsAncestro(string referencia)
        {
            for (ObjetoEscena objeto = this; objeto != null; objeto = objeto._Padre)
            {
                if (objeto.Info(SceneEnum.ObjectInfo.OI_REF) == referencia)
                {
                    return true;
                }
            }
            return false;
        }

        private void CopiarPosicion(ObjetoEscena otro)
        {
            foreach (SceneEnum.ObjectInfo info in new[] { SceneEnum.ObjectInfo.OI_POSITIONX, SceneEnum.ObjectInfo.OI_POSITIONY,
                SceneEnum.ObjectInfo.OI_POSITIONZ, SceneEnum.ObjectInfo.OI_ALTITUDE_TYPE, SceneEnum.ObjectInfo.OI_ORIENTATIONXY })
            {
                _Infos[info] = otro.Info(info);
            }
        }

        #endregion
    }
}
