namespace QuaneRix
{
    public class Customer
    {
        #region private members
        private string _EmpresaNegocio;
        private string _Empresa;
        private string _Apellidos;
        private string _Nombre;
        private string _Direccion1;
        private string _Direccion2;
        private string _Direccion3;
        private string _CodigoPostal;
        private string _Ciudad;
        private string _Telefono;
        private string _Fax;
        private string _Movil;
        private string _Email;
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

        public string Direccion1
        {
            get
            {
                return _Direccion1;
            }
            set
            {
                _Direccion1 = value;
            }
        }

        public string Direccion2
        {
            get
            {
                return _Direccion2;
            }
            set
            {
                _Direccion2 = value;
            }
        }

        public string Direccion3
        {
            get
            {
                return _Direccion3;
            }
            set
            {
                _Direccion3 = value;
            }
        }

        public string CodigoPostal
        {
            get
            {
                return _CodigoPostal;
            }
            set
            {
                _CodigoPostal = value;
            }
        }

        public string Ciudad
        {
            get
            {
                return _Ciudad;
            }
            set
            {
                _Ciudad = value;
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
        }
        #endregion
    }
}
