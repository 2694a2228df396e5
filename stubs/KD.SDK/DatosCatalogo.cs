// Stand-in for KitchenDraw's SDK (KD.SDK / kd.sdk.dll), which can't be had.
// The stand-in's own catalog file: plain UTF-8 text, one record per line, blank lines ignored;
// header lines PASSWORD=<password, empty for none> and MM=1|0; then per table a line [<TableId name>]
// followed by its rows: <cluster rank> TAB <column 0> TAB <column 1> ...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace KD.SDK
{
    /// <summary>
    /// Datos de un fichero de catálogo: clave, unidades y tablas.
    /// </summary>
    internal class DatosCatalogo
    {
        #region Constantes

        private const string CABECERA_CLAVE = "PASSWORD=";
        private const string CABECERA_MM = "MM=";

        #endregion

        #region Campos

        private string _Fichero;
        private string _Clave = string.Empty;
        private bool _Mm;
        private Dictionary<CatalogEnum.TableId, Tabla> _Tablas = new Dictionary<CatalogEnum.TableId, Tabla>();

        #endregion

        #region Propiedades

        /// <summary>
        /// Fichero del catálogo, ruta completa.
        /// </summary>
        public string Fichero
        {
            get { return _Fichero; }
            set { _Fichero = value; }
        }

        /// <summary>
        /// Clave del catálogo, vacía si no tiene.
        /// </summary>
        public string Clave
        {
            get { return _Clave; }
        }

        /// <summary>
        /// Nombre del catálogo: el fichero sin extensión.
        /// </summary>
        public string Nombre
        {
            get { return Path.GetFileNameWithoutExtension(_Fichero); }
        }

        /// <summary>
        /// Si el catálogo trabaja en mm.
        /// </summary>
        public bool Mm
        {
            get { return _Mm; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Tabla del catálogo (vacía si el fichero no la tiene).
        /// </summary>
        public Tabla Tabla(CatalogEnum.TableId tableId)
        {
            Tabla tabla;
            if (!_Tablas.TryGetValue(tableId, out tabla))
            {
                tabla = new Tabla();
                _Tablas[tableId] = tabla;
            }
            return tabla;
        }

        /// <summary>
        /// Lee un fichero de catálogo; null si no existe o no tiene el formato.
        /// </summary>
        public static DatosCatalogo Leer(string fichero)
        {
            string ruta = RutaFichero(fichero);
            if (!File.Exists(ruta))
            {
                return null;
            }

            DatosCatalogo datos = new DatosCatalogo();
            datos._Fichero = Path.GetFullPath(ruta);
            Tabla tabla = null;
            foreach (string lineaFichero in File.ReadAllLines(ruta, Encoding.UTF8))
            {
                string linea = lineaFichero.TrimEnd('\r');
                if (linea.Trim().Length == 0)
                {
                    continue;
                }
                if (tabla == null && linea.StartsWith(CABECERA_CLAVE))
                {
                    datos._Clave = linea.Substring(CABECERA_CLAVE.Length);
                }
                else if (tabla == null && linea.StartsWith(CABECERA_MM))
                {
                    datos._Mm = linea.Substring(CABECERA_MM.Length).Trim() == "1";
                }
                else if (linea.StartsWith("[") && linea.TrimEnd().EndsWith("]"))
                {
                    string nombre = linea.Trim().Trim('[', ']');
                    CatalogEnum.TableId tableId;
                    if (!Enum.IsDefined(typeof(CatalogEnum.TableId), nombre) || !Enum.TryParse(nombre, out tableId))
                    {
                        return null;
                    }
                    tabla = datos.Tabla(tableId);
                }
                else if (tabla != null)
                {
                    string[] campos = linea.Split('\t');
                    int grupo;
                    if (!int.TryParse(campos[0], out grupo))
                    {
                        return null;
                    }
                    tabla.Lineas.Add(new Linea(grupo, campos.Skip(1)));
                }
                else
                {
                    return null;
                }
            }
            foreach (Tabla t in datos._Tablas.Values)
            {
                t.Ordenar();
            }
            return datos;
        }

        /// <summary>
        /// Escribe el catálogo en el fichero dado.
        /// </summary>
        public void Escribir(string fichero)
        {
            StringBuilder texto = new StringBuilder();
            texto.Append(CABECERA_CLAVE).Append(_Clave).Append('\n');
            texto.Append(CABECERA_MM).Append(_Mm ? "1" : "0").Append('\n');
            foreach (KeyValuePair<CatalogEnum.TableId, Tabla> par in _Tablas.OrderBy(x => (int)x.Key))
            {
                if (par.Value.Lineas.Count == 0)
                {
                    continue;
                }
                texto.Append('[').Append(NombreTabla(par.Key)).Append("]\n");
                foreach (Linea linea in par.Value.Lineas)
                {
                    texto.Append(linea.Grupo);
                    foreach (string columna in linea.Columnas)
                    {
                        texto.Append('\t').Append(columna);
                    }
                    texto.Append('\n');
                }
            }
            File.WriteAllText(RutaFichero(fichero), texto.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Nombre propio de la tabla: el primero que declara la enumeración para su valor.
        /// </summary>
        private static string NombreTabla(CatalogEnum.TableId tableId)
        {
            foreach (FieldInfo campo in typeof(CatalogEnum.TableId).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((CatalogEnum.TableId)campo.GetValue(null) == tableId)
                {
                    return campo.Name;
                }
            }
            return tableId.ToString();
        }

        /// <summary>
        /// Ruta de un fichero tal como lo dan los llamadores: tal cual, con separadores de Windows
        /// pasados a los del sistema, o relativa a la carpeta del programa.
        /// </summary>
        public static string RutaFichero(string fichero)
        {
            if (string.IsNullOrEmpty(fichero) || File.Exists(fichero))
            {
                return fichero;
            }
            string ruta = fichero.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(ruta) && !Path.IsPathRooted(ruta))
            {
                string enPrograma = Path.Combine(Sesion.Directorio, ruta);
                if (File.Exists(enPrograma))
                {
                    ruta = enPrograma;
                }
            }
            return ruta;
        }

        #endregion
    }

    /// <summary>
    /// Tabla del catálogo: líneas de columnas de texto agrupadas por grupo (cluster).
    /// Las líneas se guardan ordenadas por grupo; con grupo -1 se numeran a lo largo de toda la tabla.
    /// </summary>
    internal class Tabla
    {
        #region Campos

        private List<Linea> _Lineas = new List<Linea>();

        #endregion

        #region Propiedades

        /// <summary>
        /// Líneas de la tabla, ordenadas por grupo.
        /// </summary>
        public List<Linea> Lineas
        {
            get { return _Lineas; }
        }

        /// <summary>
        /// Número de columnas: el de la línea más larga.
        /// </summary>
        public int NColumnas
        {
            get { return _Lineas.Count == 0 ? 0 : _Lineas.Max(x => x.Columnas.Count); }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Ordena las líneas por grupo conservando el orden dentro de cada grupo.
        /// </summary>
        public void Ordenar()
        {
            List<Linea> ordenadas = _Lineas.OrderBy(x => x.Grupo).ToList();
            _Lineas.Clear();
            _Lineas.AddRange(ordenadas);
        }

        /// <summary>
        /// Líneas de un grupo, o de toda la tabla si el grupo es negativo.
        /// </summary>
        public List<Linea> LineasDe(int grupo)
        {
            return grupo < 0 ? _Lineas : _Lineas.Where(x => x.Grupo == grupo).ToList();
        }

        /// <summary>
        /// Línea por grupo y número de línea (en el grupo, o en toda la tabla con grupo negativo); null si no existe.
        /// </summary>
        public Linea Linea(int grupo, int numero)
        {
            List<Linea> lineas = LineasDe(grupo);
            return numero >= 0 && numero < lineas.Count ? lineas[numero] : null;
        }

        /// <summary>
        /// Posición en toda la tabla donde empieza un grupo (donde iría su primera línea).
        /// </summary>
        public int InicioGrupo(int grupo)
        {
            return _Lineas.Count(x => x.Grupo < grupo);
        }

        /// <summary>
        /// Línea nueva vacía del grupo dado, con tantas columnas como la tabla.
        /// </summary>
        public Linea LineaVacia(int grupo)
        {
            return new Linea(grupo, Enumerable.Repeat(string.Empty, NColumnas));
        }

        #endregion
    }

    /// <summary>
    /// Línea de una tabla: su grupo y sus columnas.
    /// </summary>
    internal class Linea
    {
        #region Campos

        private int _Grupo;
        private List<string> _Columnas;

        #endregion

        #region Constructores

        /// <summary>
        /// Línea del grupo dado con sus columnas.
        /// </summary>
        public Linea(int grupo, IEnumerable<string> columnas)
        {
            _Grupo = grupo;
            _Columnas = columnas.ToList();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Grupo (cluster) de la línea.
        /// </summary>
        public int Grupo
        {
            get { return _Grupo; }
        }

        /// <summary>
        /// Columnas de la línea.
        /// </summary>
        public List<string> Columnas
        {
            get { return _Columnas; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Valor de una columna, vacío si la línea no la tiene.
        /// </summary>
        public string Columna(int columna)
        {
            return columna >= 0 && columna < _Columnas.Count ? _Columnas[columna] : string.Empty;
        }

        #endregion
    }
}
