using System.Collections.Generic;

namespace AsistElemBajoEscalera.Forms.UserControls
{
    /// <summary>
    /// Imágenes de los tipos de encastre del primer paso del asistente; sólo una de ellas está activa
    /// </summary>
    public class ListaControlesEncastre : List<ucImagenEncastre>
    {
        /// <summary>
        /// Imagen elegida; null mientras no se haya elegido ninguna
        /// </summary>
        public ucImagenEncastre ControlActivo
        {
            get { return Find(control => control.Activo); }
        }

        /// <summary>
        /// Crea la imagen de un tipo de encastre y la añade a la lista; al pulsarla pasa a ser la activa
        /// </summary>
        /// <param name="rutaImagen">Ruta del archivo de la imagen</param>
        /// <param name="tipo">CENTRAL, IZQUIERDO o DERECHO</param>
        public ucImagenEncastre Add(string rutaImagen, string tipo)
        {
            var control = new ucImagenEncastre(rutaImagen, tipo);
            control.Click += (sender, e) => Activar(tipo);
            Add(control);
            return control;
        }

        /// <summary>
        /// Activa la imagen del tipo indicado y desactiva las demás
        /// </summary>
        public void Activar(string tipo)
        {
            ForEach(control => control.Activo = control.Tipo == tipo);
        }
    }
}
