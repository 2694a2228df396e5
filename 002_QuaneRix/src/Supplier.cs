/*
 * Holds a supplier's code, identifier, name, country, phone, email and address plus a list of
 * catalogue names. The strings are stored and returned exactly as given. Direccion and Catalogos
 * are created on first read whenever their field is null, so callers can add catalogue names or
 * fill the address directly on a new supplier.
 */
using System.Collections.Generic;

namespace QuaneRix
{
    public class Supplier
    {
        #region constructor/destructor
        ~Supplier()
        {
                _Catalogos = null;
                _Direccion = null;
        }
        #endregion

        #region private members
        private string _Codigo;
        private string _Identificador;
        private string _Nombre;
        private Address _Direccion;     //Address obj
        private string _Pais;
        private string _Telefono;
        private string _Email;
        private List<string> _Catalogos;
        #endregion

        #region public properties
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
        /// A read that finds the field null creates and keeps an empty Address; setting null later
        /// restarts that cycle.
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

        public string Pais
        {
            get
            {
                return _Pais;
            }
            set
            {
                _Pais = value;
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
        /// Never returns null: a null field is replaced by a new empty list on read, so
        /// Catalogos.Add works on a fresh supplier.
        /// </summary>
        public List<string> Catalogos
        {
            get
            {
                if (_Catalogos == null)
                {
                    _Catalogos = new List<string>();
                }
                return _Catalogos;
            }
            // Stores the caller's list reference itself, so changes made to that list through
            // either reference are seen by both. Setting null makes the next read return a new
            // empty list.
            set
            {
                if (_Catalogos != null)
                {
                    _Catalogos = null;
                 } 

                _Catalogos = value;

            }
        }
        #endregion

    }

}
