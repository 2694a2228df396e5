/*
 * Holds the sections (Seccion) of a catalog, one for each line of its GROUPALLS table. The
 * constructors record the catalog file and key, split a full path into file name and full path,
 * and load the catalog when it is not loaded or has no sections. Sections are loaded into the list
 * by rank, name or code. The AddWrite methods add a section to the list and also write it, and its
 * blocks, to the catalog. The totals NArticulos and ListadoArticulos are worked out from the
 * loaded sections on first read and then kept.
 */
using MelbeRo;
using KD.SDK;
using System.Collections.Generic;
using System.Linq;
namespace MelbeRo.MobiScriptHelper
{
    public class TablaSecciones : List<Seccion>
    {
        #region Campos
        private Appli _Appli;
        private Catalog _Catalog;
        private int _Rank;
        private string _FicheroCatalogoCompleto;
        private string _NombreCatalogo;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;
        private List<Articulo> _ListadoArticulos;
        private int _NArticulos = -1;
        private bool _LoadCatalog;
        #endregion Campos

        #region Constructores
        public TablaSecciones() { _LoadCatalog = true; }
        /// <summary>
        /// Same as the four-argument constructor with loading always on. A call with three
        /// arguments picks this overload, because C# prefers the candidate that needs no default
        /// values.
        /// </summary>
        public TablaSecciones(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            bool load = true;
            _Appli = appli;
            _LoadCatalog = load;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            _FicheroCatalogoCompleto = appli.Catalog.GetInfo(CatalogEnum.InfoId.FILEPATH);
            _NombreCatalogo = appli.Catalog.GetInfo(CatalogEnum.InfoId.NAME);

            // _Catalog has not been assigned yet at this point, so this block runs every time an
            // object is built.
            if (_Catalog == null || this.Secciones == 0)
            {
                int lastSlash = -1;
                // A path such as "dir\\file" becomes FicheroCatalogo "file", and the whole path
                // replaces the path read from the catalog. ficheroCatalogo must not be null, or
                // Contains throws.
                if (_FicheroCatalogo.Contains(@"\"))
                {
                    lastSlash = _FicheroCatalogo.LastIndexOf(@"\");
                    ficheroCatalogo = _FicheroCatalogo.Substring(lastSlash + 1);
                    _FicheroCatalogoCompleto = _FicheroCatalogo;
                    _FicheroCatalogo = ficheroCatalogo;
                }
                if (load)
                {
                    // Loads the file when the catalog is not loaded, and also when it is loaded
                    // but its GROUPALLS table has no lines.
                    if (!appli.Catalog.IsLoaded())
                        appli.Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
                    else
                    {
                        if (appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.GROUPALLS, -1) <= 0)
                        {
                            appli.Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
                        }
                    }
                }
                // The name is read again after a possible FileLoad, because the name read earlier
                // came from whatever catalog was open before.
                _Catalog = appli.Catalog;
                _NombreCatalogo = appli.Catalog.GetInfo(CatalogEnum.InfoId.NAME);
            }
        }
        public TablaSecciones(Appli appli, string ficheroCatalogo, string claveCatalogo, bool loadCatalog = true)
        {
            _Appli = appli;
            _LoadCatalog = loadCatalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            _FicheroCatalogoCompleto = appli.Catalog.GetInfo(CatalogEnum.InfoId.FILEPATH);
            _NombreCatalogo = appli.Catalog.GetInfo(CatalogEnum.InfoId.NAME);

            if (_Catalog == null || this.Secciones == 0)
            {
                int lastSlash = -1;
                if (_FicheroCatalogo.Contains(@"\"))
                {
                    lastSlash = _FicheroCatalogo.LastIndexOf(@"\");
                    ficheroCatalogo = _FicheroCatalogo.Substring(lastSlash + 1);
                    _FicheroCatalogoCompleto = _FicheroCatalogo;
                    _FicheroCatalogo = ficheroCatalogo;
                }
                if (loadCatalog)
                {
                    if (!appli.Catalog.IsLoaded())
                        appli.Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
                    else
                    {
                        if (appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.GROUPALLS, -1) <= 0)
                        {
                            appli.Catalog.FileLoad(ficheroCatalogo, claveCatalogo);
                        }
                    }
                }

                _Catalog = appli.Catalog;
                _NombreCatalogo = appli.Catalog.GetInfo(CatalogEnum.InfoId.NAME);
            }
        }
        #endregion Constructores
        #region Propiedades

        public Appli CurrentAppli
        {
            get { return _Appli; }
        }

        public Catalog CurrentCatalog
        {
            get { return _Catalog; }
        }

        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
            set { _FicheroCatalogo = value; }
        }

        public string ClaveCatalogo
        {
            get { return _ClaveCatalogo; }
            set { _ClaveCatalogo = value; }
        }

        public string NombreFicheroCatalogo
        {
            get { return _FicheroCatalogoCompleto; }
            set { _FicheroCatalogoCompleto = value; }
        }

        /// <summary>
        /// Returns 0 when there is no catalog; otherwise it is the line count of GROUPALLS, which
        /// can be more than Count after LoadSecciones skips empty sections.
        /// </summary>
        public int Secciones
        {
            get
            {
                return _Catalog == null ? 0 : _Catalog.TableGetLinesNb(CatalogEnum.TableId.GROUPALLS, -1);
            }
        }

        /// <summary>
        /// Uses -1 to mean not yet computed. The sum over the loaded sections is taken once and
        /// never reset in this class, so sections added after the first read are not counted.
        /// </summary>
        public int NArticulos
        {
            get
            {
                if (_NArticulos < 0)
                {
                    _NArticulos = this.Sum(x => x.NArticulos);
                }
                return _NArticulos;
            }
        }

        /// <summary>
        /// Joins each section's articles in list order on first read and then keeps the list; like
        /// NArticulos, it does not change when sections are added later.
        /// </summary>
        public List<Articulo> ListadoArticulos
        {
            get
            {
                if (_ListadoArticulos == null)
                {
                    _ListadoArticulos = new List<Articulo>();
                    foreach (Seccion seccion in this)
                        _ListadoArticulos.AddRange(seccion.ListadoArticulos);
                }
                return _ListadoArticulos;
            }
        }

        #endregion Propiedades
        #region Métodos
        public void Carga()
        {
            LoadSecciones();
        }

        public void CargaPorNombres(List<string> nombresSecciones, bool loadCatalog = false)
        {
            foreach (string nombre in nombresSecciones)
            {
                LoadByName(nombre);
            }
        }

        public void CargaPorCodigos(List<string> codigosSecciones)
        {
            foreach (string codigo in codigosSecciones)
            {
                LoadByCode(codigo);
            }
        }

        /// <summary>
        /// Adds the section only if it has a reference or at least one block, so empty GROUPALLS
        /// lines are left out of the list.
        /// </summary>
        public void LoadByRank(int rank, bool loadPrices = false, bool loadOcultos = true)
        {
            Seccion seccion = new Seccion(this);
            seccion.Rank = rank;
            // Este método es el que carga la lista completa de artículos y bloques, por eso lo carga al final.
            // Si lo cargara mientras carga los campos normales podría afectar al bool LoadCatalog
            // En lugar de ello, le pasamos el bool que tiene TablaSecciones para saber explícitamente si debe 
            // o no cargar _ListadoArticulos.
            seccion.LoadSeccionByRank(rank, loadPrices, loadOcultos, _LoadCatalog);

            if (!string.IsNullOrEmpty(seccion.Referencia) || seccion.NBloques > 0)
                Add(seccion);
        }

        /// <summary>
        /// Unlike LoadByRank, adds the section even if nothing was found; empty or null names are
        /// ignored.
        /// </summary>
        public void LoadByName(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Seccion seccion = new Seccion(this);
                seccion.LoadSeccionByName(name, true, _LoadCatalog);
                Add(seccion);
            }
        }

        /// <summary>
        /// Passes fixed values true and false to LoadSeccionByCode instead of the table's
        /// LoadCatalog flag.
        /// </summary>
        public void LoadByCode(string code)
        {
            bool load = true;
            if (!string.IsNullOrEmpty(code))
            {
                Seccion seccion = new Seccion(this);
                seccion.LoadSeccionByCode(code, load, false);
                Add(seccion);
            }
        }

        public void AddOculta(string codigo, string referencia, int nb, int rank, int line)
        {
            if (rank < 0)
            {
                line = _Catalog.TableGetLinesNb(CatalogEnum.TableId.GROUPALLS, -1);
            }
            AddWrite(codigo, "@" + referencia, nb, rank, line, false);
        }

        public void AddWrite(string codigo, string referencia, int nb)
        {
            Seccion seccion = new Seccion(codigo, referencia, nb, this);
            AddWrite(seccion);
        }

        /// <summary>
        /// Writes the section with rank 0 and its own Rank as the line. The blocks are then written
        /// into the new entry that AddWrite appended, not into the seccion passed in.
        /// </summary>
        public void AddWrite(Seccion seccion, bool insert = false)
        {
            AddWrite(seccion.Codigo, seccion.Referencia, seccion.NBloques, 0, seccion.Rank, insert);

            Seccion lastSeccion = Enumerable.Last(this);
            int paragraphLine = -1, paragraphRank = -1;
            foreach (Bloque bloque in seccion.Bloques)
            {
                // paragraphLine counts 0, 1, 2… over the blocks, so a block with no rank takes the
                // section's rank and its own position as the line. paragraphRank is passed by ref
                // so that each AddWrite call can carry it on to the next.
                paragraphLine++;
                if (bloque.Rank < 0)
                {
                    bloque.Rank = seccion.Rank;
                    bloque.Line = paragraphLine;
                }
                lastSeccion.Bloques.AddWrite(bloque, bloque.Rank, bloque.Line, ref paragraphRank, false);
            }
        }

        /// <summary>
        /// Appends a new Seccion to the list and writes that last entry to the catalog; the list is
        /// never empty after Add, so Last cannot throw here.
        /// </summary>
        public void AddWrite(string codigo, string referencia, int nb, int rank, int line, bool insert = false)
        {
            Add(codigo, referencia, nb);
            Seccion seccion = Enumerable.Last(this);
            if (seccion != null)
                seccion.WriteByReferenciaComp(rank, line, insert);
        }

        public void Add(string codigo, string referencia, int nb)
        {
            Seccion seccion = new Seccion(codigo, referencia, nb, this);
            Add(seccion);
        }

        /// <summary>
        /// Returns null on an empty table instead of throwing, as Enumerable.Last would.
        /// </summary>
        public Seccion Last
        {
            get { return this.LastOrDefault(); }
        }

        /// <summary>
        /// Rebuilds the list from scratch, passing each GROUPALLS line index 0..n-1 to LoadByRank
        /// as the rank.
        /// </summary>
        public void LoadSecciones(bool loadPrices = false, bool loadOcultos = true)
        {
            Clear();
            int nSecciones = _Catalog.TableGetLinesNb(CatalogEnum.TableId.GROUPALLS, -1);

            for (int line = 0; line < nSecciones; line++)
            {
                LoadByRank(line, loadPrices, loadOcultos);
            }
        }

        #endregion Métodos

        public string NombreCatalogo
        {
            get { return _NombreCatalogo; }
            set { _NombreCatalogo = value; }
        }

        public string FicheroCatalogoCompleto
        {
            get { return _FicheroCatalogoCompleto; }
            set { _FicheroCatalogoCompleto = value; }
        }

        public bool LoadCatalog
        {
            get { return _LoadCatalog; }
            set { _LoadCatalog = value; }
        }

        /// <summary>
        /// Clears the list, then loads every GROUPALLS line whose column 1 is exactly nombre, so
        /// each duplicate name loads its own section.
        /// </summary>
        public void LoadSeccionPorNombre(string nombre, bool loadPrices = false, bool loadOcultos = true)
        {
            Clear();
            int nSecciones = _Catalog.TableGetLinesNb(CatalogEnum.TableId.GROUPALLS, -1);

            for (int line = 0; line < nSecciones; line++)
            {
                if (_Catalog.TableGetLineInfo(CatalogEnum.TableId.GROUPALLS, -1, line, 1) == nombre)
                    LoadByRank(line, loadPrices, loadOcultos);
            }
        }

        public void BorrarSeccion(int rank, int line)
        {
            BorrarSecciones(rank, line, 1);
        }

        /// <summary>
        /// The temporary Seccion is used only to delete catalog lines; sections already in this
        /// list stay where they are.
        /// </summary>
        public void BorrarSecciones(int rank, int line, int nSecciones = 1)
        {
            Seccion seccion = new Seccion(this);
            seccion.DeleteLines(rank, line, nSecciones);
            seccion = null;
        }

        /// <summary>
        /// Returns the first section, in list order, with a block holding an article with that
        /// exact reference, or null if none has one. The inner break leaves the block loop, and the
        /// result check then leaves the section loop.
        /// </summary>
        public Seccion RecuperaSeccionPorReferencia(string referencia)
        {
            Seccion result = null;
            foreach (Seccion seccion in this)
            {
                foreach (Bloque bloque in seccion.Bloques)
                {
                    if (bloque.Articulos.Where(x => x.Referencia == referencia).Any())
                    {
                        result = seccion;
                        break;
                    }
                }
                if (result != null)
                    break;
            }
            return result;
        }
    }
}
