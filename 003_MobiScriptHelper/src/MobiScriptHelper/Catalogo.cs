/*
 * Groups the table wrappers of one catalog file: sections, blocks, models, and 2D and 3D entities,
 * all built with the same application, file name and key. The application and file name are kept
 * to count section lines and to save the file, while the key is only handed to the tables.
 */
namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Clase que agrupa las tablas de un catálogo de Mobiscript
    /// </summary>
    public class Catalogo
    {
        #region Propiedades
        public TablaSecciones Secciones
        {
            get { return _Secciones; }
            set { _Secciones = value; }
        }
        public TablaBloques Bloques
        {
            get { return _Bloques; }
            set { _Bloques = value; }
        }

        public TablaModelos Modelos
        {
            get { return _Modelos; }
            set { _Modelos = value; }
        }

        public TablaEntidades2D Entidades2D
        {
            get { return _Entidades2D; }
            set { _Entidades2D = value; }
        }

        public TablaEntidades3D Entidades3D
        {
            get { return _Entidades3D; }
            set { _Entidades3D = value; }
        }

        /// <summary>
        /// Counted from the section table on every read rather than cached. Returns 0 when no
        /// application was given.
        /// </summary>
        public int NCapitulos
        {
            get
            {
                int ncap = 0;
                if (_Appli != null)
                {
                    ncap = _Appli.Catalog.TableGetLinesNb(KD.SDK.CatalogEnum.TableId.TABLE_SECTION, -1);
                }
                return ncap;
            }
        }
        #endregion

        #region Variables

        private TablaSecciones _Secciones;
        private TablaBloques _Bloques;
        private TablaModelos _Modelos;
        private TablaEntidades2D _Entidades2D;
        private TablaEntidades3D _Entidades3D;

        private KD.SDK.Appli _Appli;
        private string _FicheroCatalogo;

        #endregion Variables 

        #region Constructor


        /// <summary>
        /// Each table gets its own instance, built with the same application, file and key.
        /// </summary>
        public Catalogo(KD.SDK.Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _Secciones = new TablaSecciones(appli, ficheroCatalogo, claveCatalogo);
            _Bloques = new TablaBloques(appli, ficheroCatalogo, claveCatalogo);
            _Modelos = new TablaModelos(appli, ficheroCatalogo, claveCatalogo);
            _Entidades2D = new TablaEntidades2D(appli, ficheroCatalogo, claveCatalogo);
            _Entidades3D = new TablaEntidades3D(appli, ficheroCatalogo, claveCatalogo);
            this._FicheroCatalogo = ficheroCatalogo;
            this._Appli = appli;
        }
        #endregion

        #region Carga
        /// <summary>
        /// Returns whatever the model table's Carga returns.
        /// </summary>
        public int CargaModelos()
        {
            return _Modelos.Carga();
        }
        #endregion

        #region Guardado Catalogo

        /// <summary>
        /// Saves the whole catalog file named at construction through the application's catalog and
        /// returns the result of that save.
        /// </summary>
        public bool Save()
        {
            return this._Appli.Catalog.FileSave(_FicheroCatalogo);
        }
        #endregion

    }
}
