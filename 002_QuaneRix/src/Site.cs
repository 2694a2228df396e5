/*
 * Holds a site's company details (name, phone and fax, company type and capital, activity and
 * identification codes, web and email, one extra field) together with a postal address and a
 * delivery address. Every string property stores and returns its value unchanged, without checks,
 * so null and empty values are kept as given. The two address properties behave differently from
 * the strings: each getter creates and keeps an empty object the first time it finds its field
 * null. Callers can therefore fill Direccion and DireccionEntrega member by member without
 * constructing them first.
 */
namespace QuaneRix
{
    public class Site
    {
        #region constructor/destructor
        ~Site()
        {
            _Direccion = null;
            _DireccionEntrega = null;
        }
        #endregion

        /// <summary>
        /// The string fields stay null until a caller sets them; the two address fields are also
        /// filled by the lazy getters below.
        /// </summary>
        private string _Codigo;
        private string _Identificador;
        private string _Empresa;
        private string _Telefono;
        private string _Fax;
        private string _TipoSociedad;
        private string _CapitalSocial;
        private string _CodigoActividad;
        private string _NumeroIdentificacion;
        private string _Cif;
        private string _Url;
        private string _Email;
        private string _Extra1;
        private Address _Direccion;
        private DeliveryAddress _DireccionEntrega;

        public string Codigo
        {
            get
            {
                return _Codigo;
            }
            set
            {
                _Codigo = value;
            }
        }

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

        public string Empresa
        {
            get
            {
                return _Empresa;
            }
            set
            {
                _Empresa = value;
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

        public string Fax
        {
            get
            {
                return _Fax;
            }
            set
            {
                _Fax = value;
            }
        }

        public string TipoSociedad
        {
            get
            {
                return _TipoSociedad;
            }
            set
            {
                _TipoSociedad = value;
            }
        }

        public string CapitalSocial
        {
            get
            {
                return _CapitalSocial;
            }
            set
            {
                _CapitalSocial = value;
            }
        }

        public string CodigoActividad
        {
            get
            {
                return _CodigoActividad;
            }
            set
            {
                _CodigoActividad = value;
            }
        }

        public string NumeroIdentificacion
        {
            get
            {
                return _NumeroIdentificacion;
            }
            set
            {
                _NumeroIdentificacion = value;
            }
        }

        public string Cif
        {
            get
            {
                return _Cif;
            }
            set
            {
                _Cif = value;
            }
        }

        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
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

        public string Extra1
        {
            get
            {
                return _Extra1;
            }
            set
            {
                _Extra1 = value;
            }
        }

        /// <summary>
        /// Assigning null does not make this property read as null: the next read stores and
        /// returns a new, empty Address.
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

        /// <summary>
        /// Same lazy pattern as Direccion but with its own DeliveryAddress object. The first read
        /// stores the new instance, so two reads in a row return the same object and edits made
        /// through the first are visible through the second.
        /// </summary>
        public DeliveryAddress DireccionEntrega
        {
            get
            {
                if (_DireccionEntrega == null)
                {
                    _DireccionEntrega = new DeliveryAddress();
                }
                return _DireccionEntrega;
            }
            set
            {
                _DireccionEntrega = value;
            }
        }

    }
}
