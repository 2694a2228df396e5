/*
 * Loads an XML file and offers lookups of child elements by name and of elements whose attributes
 * all match given values. It also reads element text and attributes, returning empty strings for
 * anything missing. The class derives from XDocument, but every query runs against the separately
 * held _Doc. _Doc is filled either by the path constructor, which shows a message box on failure
 * and rethrows, or by setting Ruta, which loads without a dialog. Document-level lookups match
 * only the root element, since that is a document's only child element. Nested data is reached by
 * passing an element to the ...EnElement variants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;


namespace QuaneRix.Utilities
{
    public class XmlHelper : XDocument
    {
        /// <summary>
        /// Document that all queries read. No code here fills the XDocument base object itself.
        /// </summary>
        XDocument _Doc = null;
        string _Ruta = null;

        public XmlHelper()
        {

        }
        /// <summary>
        /// Does not set _Ruta, so Ruta reads null afterwards even though _Doc is loaded.
        /// </summary>
        public XmlHelper(string ruta)
        {
            this.Inicializa(ruta);
        }

        protected void Inicializa(string ruta)
        {
            try
            {
                _Doc = XDocument.Load(ruta);
            }
            catch (Exception)
            {
                MessageBox.Show("Error de configuración. No se han podido cargar los datos de escena, almacén o proveedor. Por favor, revisa la configuración.",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The dialog appears before the rethrow, so construction still fails and the
                // caller must handle the exception.
                throw;
            }
        }
        public virtual string Ruta
        {
            get { return _Ruta; }
            // _Ruta takes the new value before loading, so a bad path throws from the setter after
            // Ruta already reports that path.
            set
            {
                _Ruta = value;
                Cargar(_Ruta);
            }
        }

        private void Cargar(string ruta)
        {
            _Doc = XDocument.Load(ruta);
        }

        protected string ValorDeNodoPorNombre(string nombre)
        {
            XElement elemResult = ObtenerNodoPorNombre(nombre);
            // XElement.Value concatenates the text of all descendants. A missing element yields an
            // empty string rather than null.
            return elemResult==null? "" :elemResult.Value;
        }
        protected string ValorDeNodoPorNombreEnElement(string nombre, XElement elem)
        {
            XElement elemResult = ObtenerNodoPorNombreEnElement(nombre,elem);
            return elemResult==null? "" : elemResult.Value;
        }

        public XElement ObtenerNodoPorValorDeAtributoEnElement(string nombreNodo,
                                                               XElement elem,
                                                               XAttribute attr)
        {
            List<XAttribute> l = new List<XAttribute>();
            l.Add(attr);
            return ObtenerNodoPorValoresDeAtributosEnElement(nombreNodo, elem, l);
        }

        /// <summary>
        /// Returns the first child named nombreNodo whose attributes include every entry of attrs
        /// with an equal value. Example: for id=3 and tipo=A it skips &lt;n id="3"/&gt;, where the
        /// count stops at 1, and returns &lt;n id="3" tipo="A"/&gt;. An empty attrs list matches
        /// the first child, and no match or a null elem gives null.
        /// </summary>
        public XElement ObtenerNodoPorValoresDeAtributosEnElement(string nombreNodo, 
                                                                  XElement elem, 
                                                                  List<XAttribute> attrs)
        {
            XElement result = null;
            var nodos = ObtenerNodosPorNombreEnElement(nombreNodo, elem);
            foreach(var node in nodos)
            {
                int atributosEncontrados = 0;
                foreach(var attr in attrs)
                {
                    // Exact, case-sensitive string comparison. The first mismatch ends the inner
                    // loop, so the count reaches attrs.Count only on a full match.
                    if(node.Attribute(attr.Name)!=null 
                        && node.Attribute(attr.Name).Value==attr.Value)
                        atributosEncontrados++;
                    else
                        break;
                }
                if(atributosEncontrados==attrs.Count)
                {
                    result = node;
                    break;
                }
            }
            return result;
        }

        public XElement ObtenerNodoPorNombre(string nombre)
        {
            // Loads lazily from _Ruta. If neither a path nor a document was set, Load receives
            // null and throws.
            if (_Doc == null)
                Cargar(_Ruta);

            // Elements on the document sees only the root, so this returns the root when it is
            // named nombre and null otherwise.
            XElement result = (from elementos in _Doc.Elements(nombre)
                               select elementos).FirstOrDefault();

            return result;
        }

        public XElement ObtenerNodoPorNombreEnElement(string nombre, XElement element)
        {
            if (_Doc == null)
                Cargar(_Ruta);

            XElement result = null;

            if(element!=null)
            {
                result = (from elementos in element.Elements(nombre)
                          select elementos).FirstOrDefault();
            }
            return result;
        }

        public List<XElement> ObtenerNodosPorNombre(string nombre)
        {
            // Unlike ObtenerNodoPorNombre, this does not load lazily, so _Doc must already be
            // loaded before the call.
            IEnumerable<XElement> result = null;

            if (_Doc.Elements(nombre) != null)
                result = from elementos in _Doc.Elements(nombre) select elementos;

            return result == null? new List<XElement>() : result.ToList();
        }

        public List<XElement> ObtenerNodosPorNombreEnElement(string nombre,XElement element)
        {
            IEnumerable<XElement> result = null;

            if(element!=null)
            {
                if(element.Elements(nombre)!=null)
                    result = from elementos in element.Elements(nombre) select elementos;
            }
            return result == null ? new List<XElement>() : result.ToList();
        }

        /// <summary>
        /// Searches the root only, as ObtenerNodoPorNombre does. Returns empty when the root has
        /// another name or lacks the attribute.
        /// </summary>
        protected string ObtenerAtributo(string atributo, string elementoXml)
        {
            XElement result = ObtenerNodoPorNombre(elementoXml);

            return result == null? string.Empty: ObtenerAtributoPorNombre(atributo, result);
        }

        protected string ObtenerAtributoEnElement(string atributo, string elementoXml, XElement elem)
        {
            XElement result = ObtenerNodoPorNombreEnElement(elementoXml,elem);
            return result == null ? string.Empty : ObtenerAtributoPorNombre(atributo, result);
        }

        /// <summary>
        /// elemento must not be null. A missing attribute gives an empty string.
        /// </summary>
        public string ObtenerAtributoPorNombre(string nombre, XElement elemento)
        {
            XAttribute attr = elemento.Attribute(nombre);
            return attr == null ? string.Empty : attr.Value;
        }

    }
}
