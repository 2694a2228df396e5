/*
 * Holds a postal address as six strings: three free-form lines, postal code, city and country.
 * Each sits behind a plain get/set property with no checks, trimming or formatting. Customer and
 * DeliveryAddress both inherit it, so each of them carries its own separate set of these six
 * fields.
 */
namespace QuaneRix
{
    public class Address
    {
        #region private members
        /// <summary>
        /// Three free lines with no rule on which one is filled or in what order; any of them may
        /// stay null.
        /// </summary>
        private string _Direccion1;
        private string _Direccion2;
        private string _Direccion3;
        /// <summary>
        /// Kept as a string, so leading zeros and letters survive exactly as entered.
        /// </summary>
        private string _CodigoPostal;
        private string _Ciudad;
        private string _Pais;
        #endregion

        #region public properties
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
        #endregion
    }
}
