/*
 * Holds one seller's identification and contact data as plain get/set properties with no
 * validation, so any value, null included, is stored and returned as given. The address is the one
 * exception: reading Direccion never returns null, because a missing Address is created on the
 * first read and kept. Callers can therefore fill the address member by member without
 * constructing an Address first.
 */
namespace QuaneRix
{
    public class Seller
    {
        #region constructor/destructor
        ~Seller()
        {
            _Direccion = null;
        }
        #endregion

        #region private members
        private string _Identificador;
        private string _Iniciales;
        private string _Telefono;
        private string _CodigoAlmacen;
        private string _Apellidos;
        private string _Nombre;
        private Address _Direccion;
        private string _Email;
        #endregion


        #region public properties
        public string Identificador
        {
            get
            {
                return _Identificador;
            }
            set
            {
                _Identificador = value;
            }
        }

        public string Iniciales
        {
            get
            {
                return _Iniciales;
            }
            set
            {
                _Iniciales = value;
            }
        }

        public string Telefono
        {
            get
            {
                return _Telefono;
            }
            set
            {
                _Telefono = value;
            }
        }

        public string CodigoAlmacen
        {
            get
            {
                return _CodigoAlmacen;
            }
            set
            {
                _CodigoAlmacen = value;
            }
        }

        public string Apellidos
        {
            get
            {
                return _Apellidos;
            }
            set
            {
                _Apellidos = value;
            }
        }

        public string Nombre
        {
            get
            {
                return _Nombre;
            }
            set
            {
                _Nombre = value;
            }
        }

        /// <summary>
        /// Lazily created: the first read after construction, or after Direccion was set to null,
        /// builds an empty Address and stores it. Later reads return that same object, so edits
        /// made through it stay on this seller.
        /// </summary>
        public Address Direccion
        {
            get
            {
                if (_Direccion == null)
                {
                    _Direccion = new Address();
                }
                return _Direccion;
            }
            set
            {
                _Direccion = value;
            }
        }

        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
            }
        }
        #endregion
    }
}
