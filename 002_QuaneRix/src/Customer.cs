/*
 * Describes a customer whose own address comes from the inherited Address fields, adding company,
 * name and contact strings plus a separate delivery address. Every string property is a plain
 * pass-through that stays null until set. The delivery address is the only member with logic: it
 * is created empty on first read and then reused.
 */
namespace QuaneRix
{
    public class Customer : Address
    {
        #region private members
        /// <summary>
        /// EmpresaNegocio and Empresa are independent fields; setting one never changes the other.
        /// </summary>
        private string _EmpresaNegocio;
        private string _Empresa;
        private string _Apellidos;
        private string _Nombre;
        private string _Telefono;
        private string _Fax;
        private string _Movil;
        private string _Email;
        /// <summary>
        /// Null until DireccionEntrega is first read; nothing else in this class assigns it.
        /// </summary>
        private DeliveryAddress _DireccionEntrega;
        #endregion

        #region public properties
        public string EmpresaNegocio
        {
            get
            {
                return _EmpresaNegocio;
            }
            set
            {
                _EmpresaNegocio = value;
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

        public string Movil
        {
            get
            {
                return _Movil;
            }
            set
            {
                _Movil = value;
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

        /// <summary>
        /// Read-only: callers fill the delivery address through the returned object's setters.
        /// Every read gives back that same instance, never null.
        /// </summary>
        public DeliveryAddress DireccionEntrega
        {
            get
            {
                // The first read creates an empty DeliveryAddress, so a customer with no delivery
                // data still returns an object whose fields are all null.
                if (_DireccionEntrega == null)
                {
                    _DireccionEntrega = new DeliveryAddress();
                }
                return _DireccionEntrega;
            }
        }
        #endregion
    }
}
