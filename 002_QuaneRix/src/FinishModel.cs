/*
 * Holds one finish's type, title, model, code and name, all starting as empty strings. It offers a
 * field-by-field copy and two separate comparisons: one on the code alone and one on every other
 * field. CodigoBase passes a non-empty code through the FinishCodeClean extension.
 */
using QuaneRix.Utilities;

namespace QuaneRix
{
    public class FinishModel
    {

        #region Private Vars
        private string _Tipo;
        private string _Titulo;
        private string _Modelo;
        private string _Codigo;
        private string _Nombre;

        #endregion

        #region Constructors

        public FinishModel()
        {
            _Tipo = string.Empty;
            _Titulo = string.Empty;
            _Modelo = string.Empty;
            _Codigo = string.Empty;
            _Nombre = string.Empty;
        }

        #endregion

        #region Properties

        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }

        public string Modelo
        {
            get { return _Modelo; }
            set { _Modelo = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string CodigoBase
        {
            // A null or empty code is returned as it is, so FinishCodeClean only ever receives
            // text.
            get { return !string.IsNullOrEmpty(_Codigo) ? _Codigo.FinishCodeClean() : _Codigo; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public bool Empty
        {
            // Both "" and "-" count as empty; a null code gives false here.
            get { return Codigo == "" || Codigo == "-"; }
        }

        #endregion

        public FinishModel Clone()
        {
            var item = new FinishModel();
            item.Codigo = Codigo;
            item.Modelo = Modelo;
            item.Nombre = Nombre;
            item.Tipo = Tipo;
            item.Titulo = Titulo;

            return item;
        }

        public bool EqualsCodigo(object obj)
        {
            FinishModel fc = (FinishModel)obj;
            // Only the code is compared, whatever the other fields hold.
            return Codigo == fc.Codigo;
        }

        public override bool Equals(object obj)
        {
            FinishModel fc = (FinishModel)obj;
            // Codigo is left out, so two finishes that differ only in code are equal here; use
            // EqualsCodigo to match on the code.
            return Nombre == fc.Nombre && Modelo == fc.Modelo && Tipo == fc.Tipo && Titulo == fc.Titulo;
        }

    }


}
