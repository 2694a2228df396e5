/*
 * Loads a furniture scene from its XML files and exposes it as headings, items, suppliers and
 * finishes. The constructor reads the scene file, then the setup and supplier files it names,
 * fills seller, site, customer, headings and the main Heading, and last builds the nested
 * SceneHeader. Item queries filter the headings by topic, layer or supplier and mostly build new
 * lists. Finish queries look up type codes in a heading's Acabados and cache the result in fields
 * that Inicializa prepares. SceneHeader snapshots the parent's finishes, then prefers those of the
 * heading chosen with SetSelectedHeading.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneRix
{
    /// <summary>
    /// The constructor builds the scene completely from one scene file; callers then read
    /// properties. Dispose clears the lists the scene holds, after which the lazy getters hand out
    /// new empty objects.
    /// </summary>
    public class Scene : IDisposable
    {
        /// <summary>
        /// This is the only load mode the constructor accepts; any other value throws after
        /// Inicializa has already run.
        /// </summary>
        public const int MODO_XML = 0;
        /// <summary>
        /// Topic codes are strings compared with Heading.TopicCode in ArticulosPorTopic, so they
        /// must match the text stored in the scene file exactly.
        /// </summary>
        public const string TOPIC_COCINA = "0";
        public const string TOPIC_ELECTRO = "3";
        public const string TOPIC_BANYO = "1";
        public const string TOPIC_SANITARIO = "4";
        public const string TOPIC_OFICINA = "2";
        public const string TOPIC_TRABAJOS = "5";
        public const string TOPIC_ACCESORIOS = "6";
        public const string TOPIC_ENTREGA = "7";
        public const string TOPIC_INSTALACION = "8";
        public const string TOPIC_ARMARIOS = "9";
        /// <summary>
        /// Cornisa and HeadingCornisa also pass this value, "11", as a finish type code, not as a
        /// topic.
        /// </summary>
        public const string TOPIC_OTRAS_ENCIMERAS = "11";

        /// <summary>
        /// Built at the very end of the constructor, so it is still null while the load code runs.
        /// </summary>
        private SceneHeader _SceneHeader;

        private string _Nombre;
        private List<Model> _Modelos;
        private String _SetupFullFileName;
        private String _SuppliersFullFileName;
        private String _SceneFullFileName;
        private Seller _Vendedor;
        private List<Seller> _Vendedores;
        private Site _Almacen;
        private Customer _Cliente;
        /// <summary>
        /// Every heading of the budget. ArticulosPorTopic, ArticulosPorProveedor and
        /// SetSelectedHeading search this list, whereas _Articulos holds only the items of the main
        /// heading.
        /// </summary>
        private List<Heading> _Headings;
        private List<Heading> _HeadingsBySupplier;
        /// <summary>
        /// Main heading of the scene; every finish lookup called without an explicit heading reads
        /// its Acabados.
        /// </summary>
        private Heading _Heading;
        private List<Supplier> _Proveedores;
        private List<Supplier> _ProveedoresEnEscena;
        private Supplier _ProveedorGeneral;
        private List<Item> _Articulos;
        private double _Iva;
        private double _PurchasePriceScene;
        private String _SiteExtra1;
        private String _Comment;
        private String _CustomerComment;
        private String _CreationDate;
        /// <summary>
        /// Single-finish caches start as empty FinishModel placeholders from Inicializa. Each
        /// getter replaces its placeholder once the main heading has a finish of the matching type,
        /// and keeps the placeholder while none exists.
        /// </summary>
        private FinishModel _Frente;
        /// <summary>
        /// List caches like this start null, are filled on first read, and are queried again on
        /// every read while they stay empty.
        /// </summary>
        private List<FinishModel> _Frentes;
        private FinishModel _Casco;
        private List<FinishModel> _Cascos;
        private List<FinishModel> _TiposCristal;
        private FinishModel _Zocalo;
        private List<FinishModel> _Zocalos;
        private FinishModel _Encimera;
        private List<FinishModel> _Encimeras;
        private FinishModel _Cornisa;
        private List<FinishModel> _Cornisas;
        private FinishModel _AlturaZocalo;
        private FinishModel _Contorno;
        private List<FinishModel> _Contornos;
        private FinishModel _Perfiles;
        private FinishModel _ColoridoCajon;
        private List<FinishModel> _Tiradores;
        /// <summary>
        /// Cache of layer "5" items, rebuilt by EncimeraArticulos only when the number of such
        /// items changes.
        /// </summary>
        private List<Item> _EncimeraArticulos;
        private FinishModel _Tapaluz;
        private List<FinishModel> _Tapaluces;

        /// <summary>
        /// Holds the scene, setup and supplier XML readers that the constructor opens.
        /// </summary>
        private VellerelFiles _Ficheros;

        /// <summary>
        /// rutaFichero is the scene file path. modo selects the loading method, and only MODO_XML
        /// is handled.
        /// </summary>
        public Scene(int modo, string rutaFichero)
        {
            // Runs first so the single-finish fields and the glass and handle lists are never null
            // when getters such as Casco or Tiradores test them.
            Inicializa(rutaFichero);
            switch (modo)
            {
                case (MODO_XML):
                    // Only the scene path is known here. The setup and supplier paths are stored
                    // inside the scene file and are assigned below.
                    _Ficheros = new VellerelFiles(rutaFichero, "", "");

                    _Nombre = _Ficheros.EscenaXml.Nombre;
                    _SetupFullFileName = _Ficheros.EscenaXml.RutaSetupFullFileName;
                    _SuppliersFullFileName = _Ficheros.EscenaXml.RutaSuppliersFullFileName;
                    _Iva = _Ficheros.EscenaXml.Iva;
                    _PurchasePriceScene = _Ficheros.EscenaXml.PurchasePriceScene;
                    _SiteExtra1 = _Ficheros.EscenaXml.SiteExtra1;
                    _SceneFullFileName = _Ficheros.EscenaXml.SceneFullFileName;

                    // These paths are read from EscenaXml above, so this must come after those
                    // reads and before the SiteXml and SupplierXml reads below.
                    _Ficheros.Site = _SetupFullFileName;
                    _Ficheros.Supplier = _SuppliersFullFileName;

                    _Vendedores = _Ficheros.SiteXml.Vendedores;
                    // The seller is looked up by the code stored in the scene. If none matches,
                    // _Vendedor and _Almacen stay null, and the Vendedor and Almacen getters later
                    // return empty objects instead.
                    _Vendedor = _Ficheros.SiteXml.RecuperarVendedor(_Ficheros.EscenaXml.CodigoVendedor);
                    if (_Vendedor != null)
                        _Almacen = _Ficheros.SiteXml.RecuperarAlmacen(_Vendedor.CodigoAlmacen);
                    _Cliente = _Ficheros.EscenaXml.Cliente;

                    _Headings = _Ficheros.EscenaXml.Headings;

                    _Proveedores = _Ficheros.SupplierXml.Proveedores;
                    // Reduces the full supplier catalogue to the suppliers used in this scene; the
                    // general supplier is then picked from this reduced list.
                    _ProveedoresEnEscena = _Ficheros.EscenaXml.RecuperarProveedoresEnEscena(_Proveedores);

                    // The general supplier is resolved from the main heading only when the scene
                    // file provides one.
                    _Heading = _Ficheros.EscenaXml.Heading;
                    if (_Heading != null)
                    {
                        _ProveedorGeneral = _Ficheros.EscenaXml.RecuperarProveedorGeneral(_ProveedoresEnEscena, _Heading);                         
                    }

                    // _Articulos has not been set earlier in the constructor, so this creates a
                    // new list. Articulos therefore holds only the main heading's items, not those
                    // of every heading.
                    if (_Articulos != null)
                        _Articulos.Clear();
                    else
                        if (_Articulos == null)
                            _Articulos = new List<Item>();
                    if (_Heading != null && _Heading.Articulos !=null)
                        _Articulos.AddRange(_Heading.Articulos);
                    _CustomerComment = _Ficheros.EscenaXml.CustomerComment;
                    _Comment = _Ficheros.EscenaXml.Comment;
                    _CreationDate = _Ficheros.EscenaXml.CreationDate;
                    _HeadingsBySupplier = _Ficheros.EscenaXml.HeadingsBySupplier;
                    // Fallback for when the main heading gave no general supplier, or gave one
                    // without a name, and per-supplier headings exist. _SceneHeader is still null
                    // here, so the first entry of HeadingsBySupplier is the one used.
                    if (_HeadingsBySupplier != null && _HeadingsBySupplier.Any() && (_ProveedorGeneral == null || string.IsNullOrEmpty(_ProveedorGeneral.Nombre)))
                    {
                        _ProveedorGeneral = _Ficheros.EscenaXml.RecuperarProveedorGeneral(_ProveedoresEnEscena, _SceneHeader != null && _SceneHeader.SelectedHeading != null ? _SceneHeader.SelectedHeading : _HeadingsBySupplier.First());
                    }

                    
                    break;
                default:
                    throw new Exception("No se ha indicado un modo de carga.");
            }

             // Created last because the SceneHeader constructor reads Modelo, Frente, Casco,
             // Encimera and other getters that need _Heading and the finish placeholders in place.
             _SceneHeader = new SceneHeader(this);
        }
        /// <summary>
        /// Gives every single-finish field and the glass and handle lists a non-null start value,
        /// so getters can test Codigo or Count directly. The path argument is not read.
        /// </summary>
        private void Inicializa(string rutaFichero)
        {
            _Frente = new FinishModel();
            _Casco = new FinishModel();
            _TiposCristal = new List<FinishModel>();
            _Zocalo = new FinishModel();
            _Encimera = new FinishModel();
            _Cornisa = new FinishModel();
            _Tapaluz = new FinishModel();
            _AlturaZocalo = new FinishModel();
            _Tiradores = new List<FinishModel>();
            _Contorno = new FinishModel();
            _Perfiles = new FinishModel();
            _ColoridoCajon = new FinishModel();
        }
        /// <summary>
        /// Drops the scene's references when the object is finalized. Unlike Dispose, it does not
        /// empty the lists themselves.
        /// </summary>
        ~Scene()
        {
            _Frente = null;
            _Casco = null;
            _Zocalo = null;
            _Encimera = null;
            _Cornisa = null;
            _AlturaZocalo = null;
            _Vendedor = null;
            _Almacen = null;
            _Cliente = null;
            _ProveedorGeneral = null;
            _Contorno = null;
            _Perfiles = null;
            _ColoridoCajon = null;
            _Tiradores = null;
            _TiposCristal = null;
            _Vendedores = null;
            _Headings = null;
            _Heading = null;
            _Proveedores = null;
            _ProveedoresEnEscena = null;
            _Articulos = null;
            _Ficheros = null;
            _SceneHeader = null;
        }
        /// <summary>
        /// Returns null if read from code that runs during construction, since the header is
        /// assigned on the constructor's final line.
        /// </summary>
        public SceneHeader ScnHeader
        {
            get
            {
                return _SceneHeader;
            }
        }
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
        public List<Model> Modelos
        {
            get { return _Modelos; }
            set { _Modelos = value; }
        }
        public String SetupFullFileName
        {
            get { return _SetupFullFileName; }
            set { _SetupFullFileName = value; }
        }
        public String SuppliersFullFileName
        {
            get { return _SuppliersFullFileName; }
            set { _SuppliersFullFileName = value; }
        }
        /// <summary>
        /// When no seller was found, creates an empty Seller and keeps it, so callers never get
        /// null. Almacen, Cliente and the list getters below follow the same lazy pattern.
        /// </summary>
        public Seller Vendedor
        {
            get
            {
                if (_Vendedor == null)
                {
                    _Vendedor = new Seller();
                }
                return _Vendedor;
            }
            set { _Vendedor = value; }
        }
        public Site Almacen
        {
            get
            {
                if (_Almacen == null)
                {
                    _Almacen = new Site();
                }
                return _Almacen;
            }
            set { _Almacen = value; }
        }
        public Customer Cliente
        {
            get
            {
                if (_Cliente == null)
                {
                    _Cliente = new Customer();
                }
                return _Cliente;
            }
            set { _Cliente = value; }
        }
        /// <summary>
        /// Proveedores para los headings de la lista headings
        /// </summary>
        public List<Supplier> ProveedoresEnEscena
        {
            get 
            {
                if (_ProveedoresEnEscena == null)
                {
                    _ProveedoresEnEscena = new List<Supplier>();
                }
                return _ProveedoresEnEscena; 
            }
            set { _ProveedoresEnEscena = value; }
        }
        /// <summary>
        /// Presupuesto: Todos lo artículos dividos en headings
        /// </summary>
        public List<Heading> Headings
        {
            get 
            {
                if (_Headings == null)
                {
                    _Headings = new List<Heading>();
                }
                return _Headings; 
            }
            set { _Headings = value; }
        }
        /// <summary>
        /// Todos los artículos
        /// </summary>
        public List<Item> Articulos
        {
            get 
            {
                if (_Articulos == null)
                {
                    _Articulos = new List<Item>();
                }
                return _Articulos; 
            }
            set { _Articulos = value; }
        }
        /// <summary>
        /// Volumen del mobiliario y artículos hijo de electrodomésticos
        /// </summary>
        public double Volumen
        {
            get
            {
                return this.MueblesVolumen + this.ElectroVolumen;
            }
        }
        /// <summary>
        /// Volumen del mobiliario
        /// </summary>
        public double MueblesVolumen
        {
            get
            {
                // Rebuilds Muebles on each read, so the sum always reflects the current headings.
                return Muebles.Sum(s => s.Volumen * s.Cantidad);
            }
        }
        /// <summary>
        /// Muebles agrupando Topic: 0, 2 y 1
        /// </summary>
        public List<Item> Muebles
        {
            get
            {

                // ArticulosPorTopic returns a new list, so the AddRange calls below never change a
                // heading's own item list.
                List<Item> _Muebles = this.ArticulosPorTopic(TOPIC_COCINA);
                if (_Muebles.Count == 0)
                {
                    _Muebles = ArticulosPorTopic(TOPIC_ARMARIOS);
                }
                else
                {
                    _Muebles.AddRange(ArticulosPorTopic(TOPIC_ARMARIOS));
                }
                if (_Muebles.Count == 0)
                {
                    _Muebles = ArticulosPorTopic(TOPIC_OFICINA);
                }
                else
                {
                    _Muebles.AddRange(ArticulosPorTopic(TOPIC_OFICINA));
                }
                if (_Muebles.Count == 0)
                {
                    _Muebles = ArticulosPorTopic(TOPIC_BANYO);
                }
                else
                {
                    _Muebles.AddRange(ArticulosPorTopic(TOPIC_BANYO));
                }
                if (_Muebles.Count == 0)
                {
                    _Muebles = ArticulosPorTopic(TOPIC_OTRAS_ENCIMERAS);
                }
                else
                {
                    _Muebles.AddRange(ArticulosPorTopic(TOPIC_OTRAS_ENCIMERAS));
                }

                return _Muebles;
            }
        }
        /// <summary>
        /// Muebles ampliando cantidades si es mayor que 1
        /// Si hay dos muebles repetidos en el grupo cocina, se agrupa los de la misma referencia y 
        /// se mandan a IS como si de dos muebles iguales se tratara. En IS al haber muebles con la misma
        /// referencia los elimina por nombre. Esta forma de agrupar no debe afectar a otro ingreso
        /// </summary>
        public List<Item> MueblesSinAgrupar
        {
            get
            {
                List<Item> _Muebles = this.Muebles;
                if (_Muebles.Where(x=>x.Cantidad >1).Any())
                {
                    // Collected first, so the items appended inside the loop are not themselves
                    // scanned again.
                    List<Item> _MueblesParaDesagrupar = _Muebles.Where(x => x.Cantidad > 1).ToList();
                    for (int i = 0; i < _MueblesParaDesagrupar.Count; i++)
                    {
                        Item _Original = _MueblesParaDesagrupar[i];
                        _MueblesParaDesagrupar[i] = _Original.CloneItem(); //Se trabaja con una copia: la escena no se modifica
                        // Puts the copy at the original's position, so the later change of
                        // Cantidad is made on the object returned by CloneItem rather than on the
                        // one in the heading.
                        _Muebles[_Muebles.IndexOf(_Original)] = _MueblesParaDesagrupar[i];
                        // The bound uses _Original.Cantidad, so setting the copy to 1 inside the
                        // loop does not shorten it, and Cantidad - 1 clones are added. On the
                        // first pass, the clone is taken before the copy's Cantidad drops to 1.
                        for (int j = 1; j < _Original.Cantidad; j++)
                        {
                            Item _MueblesParaIncorporar = _MueblesParaDesagrupar[i].CloneItemForUngroup();
                            _MueblesParaDesagrupar[i].Cantidad = 1; //Se modifica la copia del original a 1
                            _Muebles.Add(_MueblesParaIncorporar); //Y se agrega los clones
                        }
                    }
                }
                return _Muebles;
            }
        }
        /// <summary>
        /// Todos los artículos de topic 6: Accesorios
        /// </summary>
        public double AccesoriosVolumen
        {
            get
            {
                return this.Accesorios.Sum(s => s.Volumen * s.Cantidad);
            }
        }
        /// <summary>
        /// Accesorios
        /// </summary>
        public List<Item> Accesorios
        {
            get
            {
                return this.ArticulosPorTopic(TOPIC_ACCESORIOS);
            }
        }
        /// <summary>
        /// Encimeras con layer 5
        /// </summary>
        public List<Item> EncimeraArticulos
        {
            get
            {
                // The layer query runs on every read anyway. The cache is replaced only when the
                // count differs, so swapping one layer "5" item for another keeps the old list.
                if (_EncimeraArticulos != null && _EncimeraArticulos.Count != this.ArticulosPorLayer("5").Count)
                    _EncimeraArticulos = null;
                if (_EncimeraArticulos == null)
                    _EncimeraArticulos = this.ArticulosPorLayer("5");
                return _EncimeraArticulos;
            }
        }
        /// <summary>
        /// Volumen de electrodomésticos
        /// </summary>
        public double ElectroVolumen
        {
            get
            {
                return this.Electrodomesticos.Sum(s => s.Volumen * s.Cantidad);
            }
        }
        /// <summary>
        /// Electrodomésticos
        /// </summary>
        public List<Item> Electrodomesticos
        {
            get
            {
                return this.ArticulosPorTopic(TOPIC_ELECTRO);
            }
        }
        /// <summary>
        /// Vedededores disponibles
        /// </summary>
        public List<Seller> Vendedores
        {
            get
            {
                if (_Vendedores == null)
                {
                    _Vendedores = new List<Seller>();
                }
                return _Vendedores;
            }
            set { _Vendedores = value; }
        }
        /// <summary>
        /// Información del Heading
        /// </summary>
        /// <returns></returns>
        public Model Modelo
        {
            get
            {
                // Heading creates an empty Heading when none was loaded, so this property never
                // dereferences a null heading.
                return Heading.Modelo;
            }
        }
        /// <summary>
        /// Información del Heading
        /// </summary>
        /// <returns></returns>
        public List<FinishModel> Acabados
        {
            get
            {
                return this.Heading.Acabados;
            }
        }
        /// <summary>
        /// Devuelve Frente del Heading (último empleado)
        /// </summary>
        public FinishModel Frente //Reemplazado por Hedings
        {
            // Last type "26" finish of the main heading, or null when it has none. This is the
            // only single-finish getter of Scene that can return null.
            get
            {
                return Frentes.Count == 0 ? null : Frentes.Last();
            }
        }
        /// <summary>
        /// Devuelve Frentes del Heading
        /// </summary>
        public List<FinishModel> Frentes //Reemplazado por Hedings
        {
            get
            {
                // The type "26" lookup reruns on each read while the cache is empty. Once the
                // cache holds entries, it is never refreshed.
                if (_Frentes == null) _Frentes = new List<FinishModel>();
                if (_Frentes.Count == 0)
                {
                    _Frentes = RecuperaAcabados("26");
                }
                return _Frentes;
            }
        }
        /// <summary>
        /// Devuelve Casco del Heading
        /// </summary>
        public FinishModel Casco //Reemplazado por Hedings 
        {
            get
            {
                // The placeholder from Inicializa has no Codigo, so the first read looks for a
                // type "3" finish. When one exists, the last entry of Cascos is preferred over the
                // first match.
                if (String.IsNullOrEmpty(_Casco.Codigo))
                {
                    FinishModel Casco = RecuperaAcabado("3");
                    if (Casco != null)
                    {
                        _Casco = null;
                        // Reading Cascos also fills the _Cascos cache that the next line reads.
                        if (Cascos != null)
                            _Casco = _Cascos.LastOrDefault();
                        if (_Casco == null)
                            _Casco = RecuperaAcabado("3");
                    }
                }
                return _Casco;
            }
        }
        /// <summary>
        /// Devuelve Cascos del Heading
        /// </summary>
        public List<FinishModel> Cascos //Reemplazado por Hedings 
        {
            get
            {
                if (_Cascos == null) _Cascos = new List<FinishModel>();
                if (_Cascos.Count == 0)
                {
                    // All type "3" finishes of the main heading, in their Acabados order.
                    _Cascos = RecuperaAcabados("3");
                }
                return _Cascos;
            }
        }
        /// <summary>
        /// Devuelve Cristales del Heading
        /// </summary>
        public List<FinishModel> TiposCristal //Reemplazado por Hedings
        {
            get
            {
                // Finishes of type "30" or "58". FindAll returns an empty list rather than null,
                // so the assignment always happens, and an empty result is queried again on the
                // next read.
                if (_TiposCristal.Count == 0)
                {
                    List<FinishModel> _Cristales = this.Heading.Acabados.FindAll(x => x.Tipo.Equals("30") || x.Tipo.Equals("58"));
                    if (_Cristales != null)
                    {
                        _TiposCristal = null;
                        _TiposCristal = _Cristales;
                    }
                }
                return _TiposCristal;
            }
        }

        /// <summary>
        /// Devuelve Zocalo del Heading
        /// </summary>
        public FinishModel Zocalo //Reemplazado por Hedings
        {
            get
            {
                // Looks for type "10"; when there is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_Zocalo.Codigo))
                {
                    FinishModel Zocalo = RecuperaAcabado("10");
                    if (Zocalo != null)
                    {
                        _Zocalo = null;
                        _Zocalo = RecuperaAcabado("10");
                    }
                }
                return _Zocalo;
            }
        }
        /// <summary>
        /// Devuelve Zocalos del Heading
        /// </summary>
        public List<FinishModel> Zocalos //Reemplazado por Hedings
        {
            get
            {
                if (_Zocalos == null) _Zocalos = new List<FinishModel>();
                if (_Zocalos.Count == 0)
                {
                    _Zocalos = RecuperaAcabados("10");
                }
                return _Zocalos;
            }
        }
        /// <summary>
        /// Devuelve coloridoCajon del Heading
        /// </summary>
        public FinishModel ColoridoCajon //Reemplazado por Hedings
        {
            get
            {
                // Looks for type "35"; when there is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_ColoridoCajon.Codigo))
                {
                    FinishModel coloridoCajon = RecuperaAcabado("35");
                    if (coloridoCajon != null)
                    {
                        _ColoridoCajon = null;
                        _ColoridoCajon = RecuperaAcabado("35");
                    }
                }
                return _ColoridoCajon;
            }
        }
        /// <summary>
        /// Devuelve Encimera del Heading. (Encimera o cornisa)
        /// </summary>
        public FinishModel Encimera //Reemplazado por Hedings 
        {
            get
            {
                // Type "8" is tried first. Only when that leaves Codigo empty is a type "100"
                // finish tried, so a heading with both returns the type "8" one.
                if (String.IsNullOrEmpty(_Encimera.Codigo))
                {
                    FinishModel encimera = RecuperaAcabado("8");
                    if (encimera != null)
                    {
                        _Encimera = null;
                        _Encimera = encimera;
                    }
                }

                if (String.IsNullOrEmpty(_Encimera.Codigo))
                {
                    FinishModel sobreEncimera = RecuperaAcabado("100");
                    if (sobreEncimera != null)
                    {
                        _Encimera = null;
                        _Encimera = sobreEncimera;
                    }
                }
                return _Encimera;
            }
        }
        /// <summary>
        /// Devuelve Encimeras del Heading
        /// </summary>
        public List<FinishModel> Encimeras //Reemplazado por Hedings
        {
            get
            {
                if (_Encimeras == null) _Encimeras = new List<FinishModel>();
                if (_Encimeras.Count == 0)
                {
                    // All type "8" finishes followed by all type "100" finishes.
                    _Encimeras = RecuperaAcabados("8");
                    if (_Encimeras ==null)_Encimeras = new List<FinishModel>();
                    _Encimeras.AddRange(RecuperaAcabados("100"));
                }
                return _Encimeras;
            }
        }
        /// <summary>
        /// Devuelve cornisa
        /// </summary>
        public FinishModel Cornisa //Reemplazado por Hedings
        {
            get
            {
                // Uses the value "11" of TOPIC_OTRAS_ENCIMERAS as the finish type code; when there
                // is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_Cornisa.Codigo))
                {
                    FinishModel cornisa = RecuperaAcabado(TOPIC_OTRAS_ENCIMERAS);
                    if (cornisa != null)
                    {
                        _Cornisa = null;
                        _Cornisa = RecuperaAcabado(TOPIC_OTRAS_ENCIMERAS);
                    }
                }
                return _Cornisa;
            }
        }
        /// <summary>
        /// Devuelve cornisas
        /// </summary>
        public List<FinishModel> Cornisas //Reemplazado por Hedings
        {
            get
            {
                if (_Cornisas == null) _Cornisas = new List<FinishModel>();
                if (_Cornisas.Count == 0)
                {
                    _Cornisas = RecuperaAcabados(TOPIC_OTRAS_ENCIMERAS);
                }
                return _Cornisas;
            }
        }
        /// <summary>
        /// Devuelve AlturaZocalo del Heading
        /// </summary>
        public FinishModel AlturaZocalo //Reemplazado por Hedings
        {
            get
            {
                // Looks for type "7"; when there is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_AlturaZocalo.Codigo))
                {
                    FinishModel alturaZocalo = RecuperaAcabado("7");
                    if (alturaZocalo != null)
                    {
                        _AlturaZocalo = null;
                        _AlturaZocalo = alturaZocalo;
                    }
                }
                return _AlturaZocalo;
            }
        }
        /// <summary>
        /// Devuelve tapaluz del Heading
        /// </summary>
        public FinishModel Tapaluz //Reemplazado por Hedings
        {
            get
            {
                // Looks for type "12"; when there is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_Tapaluz.Codigo))
                {
                    FinishModel tapaluz = RecuperaAcabado("12");
                    if (tapaluz != null)
                    {
                        _Tapaluz = null;
                        _Tapaluz = tapaluz;
                    }
                }
                return _Tapaluz;
            }
        }
        /// <summary>
        /// Devuelve tapaluces del Heading
        /// </summary>
        public List<FinishModel> Tapaluces //Reemplazado por Hedings
        {
            get
            {
                if (_Tapaluces == null) _Tapaluces = new List<FinishModel>();
                if (_Tapaluces.Count == 0)
                {
                    _Tapaluces = RecuperaAcabados("12");
                }
                return _Tapaluces;
            }
        }
        /// <summary>
        /// Devuelve todos los tiradores del Heading
        /// Tipo 5 Tirador Mobiliario
        /// Tipo 24 Tirador Image
        /// Tipo 25 Tirador
        /// </summary>
        public List<FinishModel> Tiradores //Reemplazado por Hedings
        {
            get
            {
                // Collected grouped by type: all "5" finishes, then "24", then "25", whatever
                // their order in Acabados. HeadingTiradores instead keeps Acabados order.
                if (_Tiradores.Count == 0)
                {
                    List<FinishModel> _Tiradores1 = this.Heading.Acabados.FindAll(x => x.Tipo.Equals("5"));
                    List<FinishModel> _Tiradores2 = this.Heading.Acabados.FindAll(x => x.Tipo.Equals("24"));
                    List<FinishModel> _Tiradores3 = this.Heading.Acabados.FindAll(x => x.Tipo.Equals("25"));
                    if (_Tiradores1 != null || _Tiradores2 != null || _Tiradores3 != null)
                    {
                        if (_Tiradores == null) _Tiradores = new List<FinishModel>();
                        _Tiradores.Clear();
                        if (_Tiradores1 != null)
                        {
                            _Tiradores.AddRange(_Tiradores1);
                        }
                        if (_Tiradores2 != null)
                        {
                            _Tiradores.AddRange(_Tiradores2);
                        }
                        if (_Tiradores3 != null)
                        {
                            _Tiradores.AddRange(_Tiradores3);
                        }
                    }
                }
                return _Tiradores;
            }
        }
        /// <summary>
        /// Devuelve Contorno del Heading
        /// </summary>
        public FinishModel Contorno //Reemplazado por Hedings
        {
            get
            {
                // Looks for type "2"; when there is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_Contorno.Codigo))
                {
                    FinishModel contorno = RecuperaAcabado("2");
                    if (contorno != null)
                    {
                        _Contorno = null;
                        _Contorno = RecuperaAcabado("2");
                    }
                }
                return _Contorno;
            }
        }
        /// <summary>
        /// Devuelve Perfiles del Heading
        /// </summary>
        public FinishModel Perfiles //Reemplazado por Hedings
        {
            get
            {
                // Looks for type "29"; when there is none, the empty placeholder is returned.
                if (String.IsNullOrEmpty(_Perfiles.Codigo))
                {
                    FinishModel perfiles = RecuperaAcabado("29");
                    if (perfiles != null)
                    {
                        _Perfiles = null;
                        _Perfiles = perfiles;
                    }
                }
                return _Perfiles;
            }
        }
        /// <summary>
        /// Busca en todos los acabados de los Heading (Primero devuelde el primero que encuentre)
        /// </summary>
        /// <param name="titulo"></param>
        /// <returns></returns>
        public FinishModel AcabadoPorTitulo(string titulo) //Reemplazado por Hedings
        {
            // Compares titles case-insensitively by lowering both sides. If the first match is
            // flagged Empty, the last match is used instead. No match at all yields a new empty
            // FinishModel, never null.
            FinishModel fm = this.Acabados.Where(x => x.Titulo.ToLower() == titulo.ToLower()).FirstOrDefault();
            if (fm != null) { if (fm.Empty) fm = AcabadoPorTituloLast(titulo); } //Solo se recupera el último si no hay en el primero la imagen
            return fm == null ? new FinishModel() : fm;
        }
        /// <summary>
        /// Busca en todos los acabados de los Heading (Nuevo Busca el último heading)
        /// </summary>
        /// <param name="titulo"></param>
        /// <returns></returns>
        public FinishModel AcabadoPorTituloLast(string titulo) //Reemplazado por Hedings
        {
            // Same comparison as AcabadoPorTitulo but takes the last match, again returning an
            // empty FinishModel instead of null.
            FinishModel fm = this.Acabados.Where(x => x.Titulo.ToLower() == titulo.ToLower()).LastOrDefault();
            return fm == null ? new FinishModel() : fm;
        }
        /// <summary>
        /// Busca en todos los acabados de los Heading
        /// </summary>
        /// <param name="acabado"></param>
        /// <returns></returns>
        public FinishModel AcabadoPorTipo(string acabado) //Reemplazado por Hedings
        {
            // The cast selects the two-argument overload, which falls back to the main Heading
            // when given null.
            return AcabadoPorTipo(acabado, (Heading)null);
        }


        /// <summary>
        /// Busca en todos los acabados del Heading o hedingacordado (Si el heading llega nulo, se selecciona el este.Heading)
        /// </summary>
        /// <param name="acabado"></param>
        /// <returns></returns>
        public FinishModel AcabadoPorTipo(string acabado, Heading heading = null)
        {
            // With a null heading this searches the main Heading; it returns the first finish of
            // the given type, or null.
            return RecuperaAcabado(acabado,heading);
        }
        /// <summary>
        /// Busca en todos los acabados del Heading o hedingacordado (Si el heading llega nulo, se selecciona el este.Heading)
        /// </summary>
        /// <param name="acabados"></param>
        /// <param name="heading"></param>
        /// <returns></returns>
        public List<FinishModel> AcabadosPorTipos(List<string> acabados, Heading heading = null)
        {
            // A finish matches when its Tipo is any code in acabados. Results keep the order of
            // the heading's Acabados, not the order of the code list.
            return RecuperaAcabados(acabados, heading);
        }

        private FinishModel RecuperaAcabado(string acabado)
        {
            return  RecuperaAcabado(acabado, (Heading)null);
        }
        private FinishModel RecuperaAcabado(string acabado, Heading heading = null)
        {
            // A null heading means the main Heading, which the getter creates empty if none was
            // loaded. Find returns the first finish of the type, or null.
            if (heading == null) heading = this.Heading;
            List<FinishModel> _Acabados = heading.Acabados;
            FinishModel _Dato = _Acabados.Find(x => x.Tipo.Equals(acabado));
            return _Dato;
        }
        private List<FinishModel> RecuperaAcabados(string acabado)
        {
            return RecuperaAcabados(acabado, (Heading)null);
        }
        private List<FinishModel> RecuperaAcabados(string acabado, Heading heading = null)
        {
            if (heading == null) heading = this.Heading;
            List<FinishModel> _Acabados = heading.Acabados;
            // Returns every match, or an empty list, never null.
            List<FinishModel> _Datos = _Acabados.FindAll(x => x.Tipo.Equals(acabado));
            return _Datos;
        }
        private List<FinishModel> RecuperaAcabados(List<string> acabados, Heading heading = null)
        {
            if (heading == null) heading = this.Heading;
            List<FinishModel> _Acabados = heading.Acabados;
            // Duplicate codes in acabados do not duplicate results, because each finish is tested
            // once.
            List<FinishModel> _Datos = _Acabados.FindAll(x => acabados.Contains( x.Tipo));
            return _Datos;
        }

        /// <summary>
        /// Información del Heading
        /// </summary>
        /// <returns></returns>
        public Heading Heading
        {
            get
            {
                // Creates and keeps an empty Heading when the scene had none, so the finish
                // lookups above always have a heading to search.
                if (_Heading == null)
                {
                    _Heading = new Heading();
                }
                return _Heading;
            }
            set { _Heading = value; }
        }
        public double Iva
        {
            get
            {
                return _Iva;
            }
            set
            {
                _Iva = value;
            }
        }
        public double PurchasePriceScene
        {
            get
            {
                return _PurchasePriceScene;
            }
            set
            {
                _PurchasePriceScene = value;
            }
        }
        public String SiteExtra1
        {
            get
            {
                return _SiteExtra1;
            }
            set
            {
                _SiteExtra1 = value;
            }
        }
        public String SceneFullFileName
        {
            get { return _SceneFullFileName; }
            set { _SceneFullFileName = value; }
        }

        /// <summary>
        /// Lista de proveedores
        /// </summary>
        public List<Supplier> Proveedores
        {
            get 
            {
                if (_Proveedores == null)
                {
                    _Proveedores = new List<Supplier>();
                }
                return _Proveedores; 
            }
            set { _Proveedores = value; }
        }
        /// <summary>
        /// Proveedor general de la escena
        /// </summary>
        public Supplier ProveedorGeneral
        {
            get
            {
                if (_ProveedorGeneral == null)
                {
                    _ProveedorGeneral = new Supplier();
                }
                return _ProveedorGeneral;
            }
            set { _ProveedorGeneral = value; }
        }
        public String Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        public String CustomerComment
        {
            get { return _CustomerComment; }
            set { _CustomerComment = value; }
        }
        public DateTime CreationDateDt
        {
            get
            {
                DateTime dt;
                // Parses with the current culture. A null, empty or unparseable CreationDate
                // leaves dt at DateTime.MinValue instead of throwing.
                DateTime.TryParse(_CreationDate, out dt);
                return dt;
            }
        }
        public String CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }
        /// <summary>
        /// Per-supplier headings read from the scene file. The constructor uses them to choose the
        /// general supplier when the main heading provides none.
        /// </summary>
        public List<Heading> HeadingsBySupplier { get => _HeadingsBySupplier; set => _HeadingsBySupplier = value; }

        /// <summary>
        /// Recupera lista de items agrupados por topic. Topic 0 cocina 2 oficina. Carga subitems.
        /// </summary>
        /// <param name="topic"></param>
        /// <returns></returns>
        public List<Item> ArticulosPorTopic(string topic)
        {
            List<Item> arts = new List<Item>();
            // A null or empty topic matches nothing and gives an empty list. Items are shared with
            // the headings, but the returned list is always new.
            List<Heading> _HeadingsTopic = Headings.Where(x => x.TopicCode == topic && !string.IsNullOrEmpty(topic)).ToList();
            foreach (var h in _HeadingsTopic)
            {
                arts.AddRange(h.Articulos);
            }
            return arts;
        }
        /// <summary>
        /// Articulos por layer. Incluidos en el heading
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public List<Item> ArticulosPorLayer(string layer)
        {
            List<Item> arts = new List<Item>();
            // Searches Articulos, which holds only the main heading's items, and compares Layer as
            // an exact string.
            arts.AddRange(this.Articulos.Where(x => x.Layer == layer).ToList());
            return arts;
        }
        /// <summary>
        /// Suma de puntos del proveedor en topic (sin subitems)
        /// </summary>
        /// <param name="proveedor"></param>
        /// <param name="topic"></param>
        /// <returns></returns>
        public double PuntosPorProveedorTopic(string proveedor, string topic)
        {
            // Example: an item with Cantidad 2 and Puntos 10 whose only subitem has Cantidad 1 and
            // Puntos 3 adds 20 + 3 = 23. Subitem points are added but are not multiplied by the
            // parent's Cantidad.
            double _Puntos = 0;
            List<Item> _ArticulosProveedor = new List<Item>();
            List<Item> _ArticulosProveedorTopic = new List<Item>();
            _ArticulosProveedor = this.ArticulosPorProveedor(proveedor);
            // Filters on each item's own Topic, not on the TopicCode of its heading.
            _ArticulosProveedorTopic = _ArticulosProveedor.Where(x => x.Topic == topic).ToList();
            double puntos;
            foreach (var item in _ArticulosProveedorTopic)
            {
                puntos = item.Cantidad * item.Puntos;
                _Puntos += puntos;
                _Puntos += PuntosPorProveedorTopicSubItems(item);
            }
            return _Puntos;
        }
        /// <summary>
        /// Suma de puntos por subitems
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public double PuntosPorProveedorTopicSubItems(Item item)
        {
            double _Puntos = 0;
            // Only one level of subitems is counted; subitems of subitems are not visited.
            foreach (var subitem in item.SubItems)
            {
                _Puntos += subitem.Cantidad * subitem.Puntos;
            }
            return _Puntos;
        }
        /// <summary>
        /// Carga articulos filtrados por proveedor.
        /// Recupera el proveedor de cada idheading
        /// </summary>
        /// <param name="proveedor"></param>
        /// <returns></returns>
        public List<Item> ArticulosPorProveedor(string proveedor)
        {
            //Solo en el caso de IS hacemos empleo de este método.
            List<Item> arts = new List<Item>();
            // Scans every heading, not only the main one, comparing Proveedor by exact string
            // equality.
            foreach (var h in this.Headings)
            {
                foreach (var a in h.Articulos)
                {
                    if (a.Proveedor == proveedor)
                        arts.Add(a);
                }
            }
            return arts;
        }
        public List<Item> ArticulosPorProveedorYPorTopic(string proveedor, string topic)
        {
            //Solo en el caso de IS hacemos empleo de este método.
            List<Item> arts = new List<Item>();
            // Same scan as ArticulosPorProveedor, but an item must match both the supplier and its
            // own Topic; no points are computed.
            foreach (var h in this.Headings)
            {
                foreach (var a in h.Articulos)
                {
                    if (a.Proveedor == proveedor && a.Topic == topic)
                        arts.Add(a);
                }
            }
            return arts;
        }
        #region IDisposable Support
        /// <summary>
        /// Makes the cleanup run once; later Dispose calls do nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Lists are emptied before their references are dropped. Clear acts on the list object
            // itself, so any other holder of one of these lists also sees it empty afterwards.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose de los de Scene
                    _Frente = null;
                    _Casco = null;
                    _TiposCristal = null;
                    _Zocalo = null;
                    _Encimera = null;
                    _Cornisa = null;
                    _AlturaZocalo = null;
                    _Vendedor = null;
                    _Almacen = null;
                    _Cliente = null;
                    _ProveedorGeneral = null;
                    if (_Tiradores != null)
                        _Tiradores.Clear();
                    if (_Vendedores != null)
                        _Vendedores.Clear();
                    if (_Headings != null)
                        _Headings.Clear();
                    if (_Proveedores != null)
                        _Proveedores.Clear();
                    if (_ProveedoresEnEscena != null)
                        _ProveedoresEnEscena.Clear();
                    if (_Articulos != null)
                        _Articulos.Clear();

                    _Tiradores = null;
                    _Vendedores = null;
                    _Headings = null;
                    _Heading = null;
                    _Proveedores = null;
                    _ProveedoresEnEscena = null;
                    // From here on, getters such as Headings, Articulos and Proveedores hand out
                    // new empty lists.
                    _Articulos = null;
                }
                
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion IDisposable Support

        /// <summary>
        /// Each Heading* getter looks first at _SelectedHeading, then at the snapshot taken in the
        /// constructor, then returns an empty object. Until SetSelectedHeading succeeds, lookups
        /// with a null heading fall back to the parent's main Heading.
        /// </summary>
        public class SceneHeader
        {
            private Model _Modelo;
            private FinishModel _Frente;
            private FinishModel _Casco;
            private List<FinishModel> _Cascos;
            private FinishModel _Cristal;
            private List<FinishModel> _Cristales;
            private FinishModel _Zocalo;
            private FinishModel _AlturaZocalo;
            private FinishModel _Encimera;
            private List<FinishModel> _Encimeras;
            private FinishModel _Cornisa;
            private FinishModel _Tapaluz;
            private FinishModel _Tirador;
            private List<FinishModel> _Tiradores;
            /// <summary>
            /// One line per handle, in the form "Codigo Nombre", built in the constructor.
            /// </summary>
            private string _TextoTiradores;

            /// <summary>
            /// Set only when the constructor receives a scene; most getters below call through it
            /// without checking.
            /// </summary>
            private Scene _SceneParent;

            /// <summary>
            /// Changed only by SetSelectedHeading, and null until a call to it succeeds.
            /// </summary>
            private Heading _SelectedHeading;
            /// <summary>
            /// Modelo del Heading seleccionado
            /// </summary>
            public Model HeadingModelo
            {
                get
                {
                    // Fallback order: the model of the selected heading, then the one snapshotted
                    // from the parent, then a new empty Model.
                    Model modelo = null;
                    if (_SelectedHeading != null)
                    {
                        modelo = _SelectedHeading.Modelo;
                    }
                    if (modelo == null)
                    {
                        modelo = _Modelo;
                    }
                    if (modelo == null)
                    {
                        modelo = new Model();
                    }
                    return modelo;
                }
            }
            /// <summary>
            /// Devuelve el Frente del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public FinishModel HeadingFrente
            {
                get
                {
                    FinishModel frente = null;
                    if (_SelectedHeading != null)
                    {
                        if (_SceneParent != null)
                        {
                            // Last type "26" finish of the selected heading. The list is fetched a
                            // second time for Last, and an empty result falls through to the
                            // snapshot.
                            var _Frentes = _SceneParent.RecuperaAcabados("26", _SelectedHeading); //Si viene nulo se trata de presupuesto de proveedores del almacén
                            if (_Frentes!=null && _Frentes.Count > 0)frente = _SceneParent.RecuperaAcabados("26", _SelectedHeading).Last();
                        }
                    }

                    if (frente == null)
                    {
                        frente = _Frente;
                    }
                    if (frente == null)
                    {
                        frente = new FinishModel();
                    }
                    return frente;
                }
            }
            /// <summary>
            /// Devuelve el casco del Heading seleccionado
            /// </summary>
            public FinishModel HeadingCasco
            {
                get
                {
                    FinishModel _Hcasco = null; ;
                    if (_SelectedHeading != null)
                    {
                        // Type "3" shells are tried first; when there are none, type "239" is
                        // tried. The last entry of whichever list is non-empty wins.
                        var _Cascos = _SceneParent.RecuperaAcabados("3", _SelectedHeading).ToList(); 
                        if (_Cascos != null && _Cascos.Count > 0) _Hcasco = _Cascos.Last();
                        else
                        {
                            _Cascos = _SceneParent.RecuperaAcabados("239", _SelectedHeading).ToList();
                            if (_Cascos != null && _Cascos.Count > 0) _Hcasco = _Cascos.Last();
                        }
                    }

                    if (_Hcasco == null)
                    {
                        // _Casco starts as the parent's Casco, but HeadingCascos overwrites it, so
                        // calling that getter first changes this fallback.
                        _Hcasco = _Casco;
                    }
                    if (_Hcasco == null)
                    {
                        _Hcasco = new FinishModel();
                    }
                    return _Hcasco;
                }
            }
            /// <summary>
            /// Devuelve los cascos del Heading seleccionado
            /// </summary>
            public List<FinishModel> HeadingCascos
            {
                get
                {
                    // With no selection, AcabadosPorTipos searches the parent's main Heading. As a
                    // side effect, _Casco moves to the last shell found.
                    _Cascos = _SceneParent.AcabadosPorTipos(new List<string> { "3" }, _SelectedHeading);
                    if (_Cascos != null)
                    {
                        if(_Cascos.Any()) _Casco = _Cascos.Last();
                        return _Cascos;
                    }
                    else return  _SceneParent.Cascos.Any() ? _SceneParent.Cascos : new List<FinishModel>();
                }
            }
            /// <summary>
            /// Devuelve cristal del Heading seleccionado
            /// </summary>
            public FinishModel HeadingCristal
            {
                get
                {
                    // Evaluates HeadingTiposCristal twice and returns its last entry, or a new
                    // empty FinishModel when there is none.
                    return HeadingTiposCristal.Any()? HeadingTiposCristal.Last() : new FinishModel();
                }
            }
            /// <summary>
            /// Devuelve cristales del Heading seleccionado
            /// </summary>
            public List<FinishModel> HeadingTiposCristal
            {
                get
                {
                    // Types "30" and "58" in Acabados order; as a side effect, _Cristal moves to
                    // the last one found.
                    _Cristales = _SceneParent.AcabadosPorTipos(new List<string> { "30", "58" }, _SelectedHeading);
                    if (_Cristales != null)
                    {
                        if (_Cristales.Any()) _Cristal = _Cristales.Last();
                        return _Cristales;
                    }
                    else return _SceneParent.TiposCristal.Any() ? _SceneParent.TiposCristal : new List<FinishModel>();
                }
            }
            /// <summary>
            /// Devuelve el Zocalo del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public FinishModel HeadingZocalo
            {
                get
                {
                    FinishModel zocalo = null;
                    if (_SelectedHeading != null)
                    {
                        // First type "10" finish of the selected heading; null leads to the
                        // snapshot.
                        zocalo = _SceneParent.RecuperaAcabado("10", _SelectedHeading);
                    }

                    if (zocalo == null)
                    {
                        zocalo = _Zocalo;
                    }
                    if (zocalo == null)
                    {
                        zocalo = new FinishModel();
                    }
                    return zocalo;
                }
            }
            /// <summary>
            /// Devuelve la AlturaZocalo del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public FinishModel HeadingAlturaZocalo
            {
                get
                {
                    FinishModel alturaZocalo = null;
                    if (_SelectedHeading != null)
                    {
                        // First type "7" finish of the selected heading; null leads to the
                        // snapshot.
                        alturaZocalo = _SceneParent.RecuperaAcabado("7", _SelectedHeading);
                    }

                    if (alturaZocalo == null)
                    {
                        alturaZocalo = _AlturaZocalo;
                    }
                    if (alturaZocalo == null)
                    {
                        alturaZocalo = new FinishModel();
                    }
                    return alturaZocalo;
                }
            }
            /// <summary>
            /// Devuelve Cornisa del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public FinishModel HeadingCornisa
            {
                get
                {
                    FinishModel cornisa = null;
                    if (_SelectedHeading != null)
                    {
                        // Uses "11" as the finish type code, matching Scene.Cornisa.
                        cornisa = _SceneParent.RecuperaAcabado(TOPIC_OTRAS_ENCIMERAS, _SelectedHeading);
                    }

                    if (cornisa == null)
                    {
                        cornisa = _Cornisa;
                    }
                    if (cornisa == null)
                    {
                        cornisa = new FinishModel();
                    }
                    return cornisa;
                }
            }
            /// <summary>
            /// Devuelve Tapaluz del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public FinishModel HeadingTapaluz
            {
                get
                {
                    FinishModel tapaluz = null;
                    if (_SelectedHeading != null)
                    {
                        // First type "12" finish of the selected heading; null leads to the
                        // snapshot.
                        tapaluz = _SceneParent.RecuperaAcabado("12", _SelectedHeading);
                    }

                    if (tapaluz == null)
                    {
                        tapaluz = _Tapaluz;
                    }
                    if (tapaluz == null)
                    {
                        tapaluz = new FinishModel();
                    }
                    return tapaluz;
                }
            }
            /// <summary>
            /// Devuelve Encimeras del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public FinishModel HeadingEncimera
            {
                get
                {
                    // Takes the first type "8" or "100" finish in Acabados order, so whichever
                    // comes first in the heading wins, unlike Scene.Encimera, which prefers type
                    // "8". The choice is stored in _Encimera.
                    _Encimeras = _SceneParent.AcabadosPorTipos(new List<string> { "8", "100" }, _SelectedHeading);
                    if (_Encimeras != null && _Encimeras.Count >0)
                    {
                        _Encimera = _Encimeras.First();
                        return _Encimera;
                    }
                    else return _SceneParent.Encimera !=null? _SceneParent.Encimera : new FinishModel();
                }
            }
            /// <summary>
            /// Devuelve los tiradores del Heading seleccionado
            /// </summary>
            /// <returns></returns>
            public List<FinishModel> HeadingTiradores
            {
                get
                {
                    // Keeps Acabados order, unlike Scene.Tiradores, which groups the finishes by
                    // type code.
                    _Tiradores = _SceneParent.AcabadosPorTipos(new List<string> { "5", "24", "25" }, _SelectedHeading);
                    if (_Tiradores != null)
                    {
                        return _Tiradores;
                    }
                    else return _SceneParent.Tiradores.Any() ? _SceneParent.Tiradores : new List<FinishModel>();
                }
            }
            /// <summary>
            /// Instancia constructor, se pasa el Scene creado
            /// </summary>
            /// <param name="parent"></param>
            public SceneHeader(Scene parent)
            {
                // Reading the parent's getters here also fills the parent's caches, such as
                // _Frentes and _Cascos. The snapshot is not refreshed afterwards, except for
                // _Casco, _Cristal and _Encimera, which HeadingCascos, HeadingTiposCristal and
                // HeadingEncimera overwrite.
                if (parent != null)
                {
                    _SceneParent = parent;
                }
                if (_SceneParent !=null)
                {
                    _Modelo = _SceneParent.Modelo;
                    // The parent's Frente can be null; HeadingFrente then falls back to a new
                    // empty FinishModel.
                    _Frente = _SceneParent.Frente;
                    _Casco = _SceneParent.Casco;
                    // Last glass finish of type "30" or "58", or an empty placeholder.
                    _Cristal = _SceneParent.TiposCristal.Any()? _SceneParent.TiposCristal.Last() : new FinishModel();
                    _Zocalo = _SceneParent.Zocalo;
                    _Encimera = _SceneParent.Encimera;
                    _Cornisa = _SceneParent.Cornisa;
                    _Zocalo = _SceneParent.Zocalo;
                    _AlturaZocalo = _SceneParent.AlturaZocalo;

                    // _TextoTiradores starts null, and concatenating null adds nothing, so the
                    // first handle yields just "Codigo Nombre" plus a newline.
                    foreach (var t in _SceneParent.Tiradores)
                    {
                        _TextoTiradores = _TextoTiradores + t.Codigo + " " + t.Nombre + Environment.NewLine;
                    }
                }
            }
            /// <summary>
            /// Heading selecto
            /// </summary>
            public Heading SelectedHeading //Readonly
            {
                get { return _SelectedHeading; }
            }
            public List<FinishModel> HeadingAcabados
            {
                get
                {
                    // Without a selection, this returns the main Heading's finishes through the
                    // parent.
                    if (_SelectedHeading != null) return _SelectedHeading.Acabados;
                    else return this._SceneParent.Acabados;
                }
            }
            /// <summary>
            /// Establece el heading que está seleccionado
            /// </summary>
            /// <param name="heading"></param>
            public bool SetSelectedHeading(Heading heading)
            {
                // Candidates are the parent's headings with the same SupplierId and
                // FicheroCatalogo as the given one. A single candidate is taken as is; with none
                // or several, the one whose Modelo.Nombre matches is chosen. Example: two headings
                // from one supplier and catalogue with models A and B, given a heading with model
                // B, selects the second.
                List<Heading> _RecHeadings = _SceneParent.Headings.Where(x => x.SupplierId == heading.SupplierId && x.FicheroCatalogo == heading.FicheroCatalogo).ToList();
                Heading _Heading = null;
                if (_RecHeadings.Count == 1) _Heading = _RecHeadings.FirstOrDefault();
                else _Heading = _RecHeadings.Where(x => x.Modelo.Nombre == heading.Modelo.Nombre).FirstOrDefault(); 
                // When nothing matches, the previous selection is kept and false is returned.
                if(_Heading != null)
                {
                    _SelectedHeading = _Heading;
                }
                return _Heading != null;
            }
        }
    }
}
