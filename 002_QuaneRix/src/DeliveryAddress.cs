/*
 * Delivery address made of the inherited Address fields plus a contact name, phone, phone
 * extension and TitleId. These are all unchecked strings that stay null until set. Customer
 * creates one empty on the first read of DireccionEntrega.
 */
namespace QuaneRix
{
    public class DeliveryAddress : Address
    {
        #region private members
        private string _TitleId;
        /// <summary>
        /// Separate from Customer.Nombre and Customer.Telefono, so a delivery contact's name and
        /// phone are set on this object alone.
        /// </summary>
        private string _Nombre;
        private string _Telefono;
        private string _Extension;
        #endregion

        #region public properties
        public string TitleId
        {
            get
            {
                return _TitleId;
            }
            set
            {
                _TitleId = value;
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

        public string Extension
        {
            get
            {
                return _Extension;
            }
            set
            {
                _Extension = value;
            }
        }
        #endregion
    }
}
