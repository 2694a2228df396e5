using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;

namespace AsistElemBajoEscalera.Classes
{
    /// <summary>
    /// Representa un bloque del catálogo (una puerta o un script de encastre) con sus artículos.
    /// </summary>
    public class AsistBloque
    {
        private Appli _Appli;
        private Bloque _Bloque;
        private AsistFamilia _Familia;
        private ListaAsistArticulo _ListaArticulos;

        #region Constructor

        /// <summary>
        /// Every article of the block is wrapped once here. ListaArticulos always returns this same
        /// list, so later callers see any changes made to it.
        /// </summary>
        public AsistBloque(Appli appli, Bloque bloque)
        {
            _Appli = appli;
            _Bloque = bloque;
            _ListaArticulos = new ListaAsistArticulo();

            foreach (Articulo articulo in _Bloque.Articulos)
            {
                _ListaArticulos.Add(new AsistArticulo(articulo));
            }
        }

        #endregion

        #region Propiedades

        public string Codigo
        {
            get { return _Bloque.Codigo; }
        }

        public string Script
        {
            get { return _Bloque.Script; }
        }

        /// <summary>
        /// Familia del bloque con sus acabados (se carga al pedirla).
        /// </summary>
        public AsistFamilia Familia
        {
            get
            {
                // Built on first read and then kept. AsistFamilia reads the catalog tables and
                // every sub-finish in its constructor, so a block whose family is never asked for
                // skips that work.
                if (_Familia == null)
                {
                    _Familia = new AsistFamilia(_Appli, _Bloque.Familia);
                }
                return _Familia;
            }
        }

        public ListaAsistArticulo ListaArticulos
        {
            get { return _ListaArticulos; }
        }

        #endregion

        #region Metodos

        public override string ToString()
        {
            return _Bloque.DescripcionCorta;
        }

        #endregion
    }

    /// <summary>
    /// Representa la lista de bloques de una sección del catálogo.
    /// </summary>
    public class ListaAsistBloque : List<AsistBloque>
    {
        /// <summary>
        /// Sección de las puertas abatibles, la que se lee cuando no se indica otra.
        /// </summary>
        public const string SECCION_PUERTAS_ABATIBLES = "004";

        #region Constructor

        /// <param name="idObjeto">Elemento de la escena para el que se ofrecen los bloques (-1 ninguno)</param>
        /// <param name="codigoSeccion">"004" (o vacío) puertas abatibles, "005" correderas, "999" scripts de encastre</param>
        /// <param name="cargarOcultos">Lee también la sección si está oculta (referencia con @)</param>
        public ListaAsistBloque(Appli appli, int idObjeto, string ficheroCatalogo, string claveCatalogo, string nombreCatalogo,
            string codigoSeccion, bool cargarOcultos)
        {
            TablaSecciones secciones = new TablaSecciones(appli, ficheroCatalogo, claveCatalogo);
            Seccion seccion = new Seccion(secciones);
            // A null or empty code reads the swinging-door section "004". cargarOcultos is passed
            // on unchanged.
            seccion.LoadSeccionByCode(string.IsNullOrEmpty(codigoSeccion) ? SECCION_PUERTAS_ABATIBLES : codigoSeccion, cargarOcultos);

            foreach (Bloque bloque in seccion.Bloques)
            {
                this.Add(new AsistBloque(appli, bloque));
            }
        }

        /// <param name="tipoTirada">Tirada del elemento (AsistEnum.TipoTirada)</param>
        public ListaAsistBloque(Appli appli, int idObjeto, int tipoTirada, string ficheroCatalogo, string claveCatalogo, string nombreCatalogo,
            string codigoSeccion)
            : this(appli, idObjeto, ficheroCatalogo, claveCatalogo, nombreCatalogo, codigoSeccion, false)
        {
        }

        #endregion
    }

    /// <summary>
    /// Representa un artículo de un bloque.
    /// </summary>
    public class AsistArticulo
    {
        private Articulo _Articulo;

        #region Constructor

        public AsistArticulo(Articulo articulo)
        {
            _Articulo = articulo;
        }

        #endregion

        #region Propiedades

        public string Referencia
        {
            get { return _Articulo.Referencia; }
        }

        public string Anchura
        {
            // Width as text. Callers compare it with width.ToString() for exact matches, and
            // ArticuloPorAnchuraApertura parses it back to an int.
            get { return _Articulo.Ancho.ToString(); }
        }

        public int ProfundidadInt
        {
            get { return _Articulo.Profundidad; }
        }

        public int AlturaInt
        {
            get { return _Articulo.Altura; }
        }

        /// <summary>
        /// Apertura del artículo ("I", "D"...).
        /// </summary>
        public string Apertura
        {
            get { return _Articulo.Sentido; }
        }

        #endregion
    }

    /// <summary>
    /// Representa la lista de artículos de un bloque.
    /// </summary>
    public class ListaAsistArticulo : List<AsistArticulo>
    {
        /// <summary>
        /// Artículo de la apertura indicada ("I", "D"; vacío cualquiera) con la anchura pedida o, si no lo hay, la más cercana.
        /// </summary>
        /// <returns>null si el bloque no tiene artículos de esa apertura</returns>
        public AsistArticulo ArticuloPorAnchuraApertura(int anchura, string apertura)
        {
            // The closest width wins by absolute distance, and OrderBy keeps list order on ties.
            // Asking for 600 among 550, 650 and 590 gives 590; among 550 and 650 only, it gives
            // whichever comes first. An empty list, or no article with that opening, yields null.
            return this.Where(x => string.IsNullOrEmpty(apertura) || x.Apertura == apertura)
                       .OrderBy(x => Math.Abs(int.Parse(x.Anchura) - anchura))
                       .FirstOrDefault();
        }
    }
}
