/*
 * Model holds a model's name, code, description and points-column text, all starting as empty
 * strings. Clonar returns a field-by-field copy through Clone, which Item uses so that each copied
 * item gets its own model instance.
 */
using System;

namespace QuaneRix
{
    public class Model : ICloneable
    {
        private string _Nombre;
        private string _Codigo;
        private string _Descripcion;
        private string _ColumnaPuntos;

        #region CONSTRUCTOR
        public Model() 
        {
            _Descripcion = "";
            _Nombre = "";
            _Codigo = "";
            _ColumnaPuntos = "";
        }
        #endregion

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public string ColumnaPuntos
        {
            get { return _ColumnaPuntos; }
            set { _ColumnaPuntos = value; }
        }

        #region CLONAR - COPIAR

        public Model Clonar()
        {
            return (Model)this.Clone();
        }


        /// <summary>
        /// Copies all four strings into a new instance; strings are immutable, so nothing mutable
        /// is shared with the original.
        /// </summary>
        public object Clone()
        {
            Model model = new Model();
            model.Codigo = this.Codigo;
            model.ColumnaPuntos = this.ColumnaPuntos;
            model.Descripcion = this.Descripcion;
            model.Nombre = this.Nombre;
            return model;
        }
        #endregion
    }
}
