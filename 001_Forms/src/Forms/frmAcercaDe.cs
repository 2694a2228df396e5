/*
 * Fills the about dialog from version metadata read from a plugin DLL file, then adds an optional
 * picture and window icon from the resource image folder. The constructor calls
 * InitializeComponent first so the label and picture box exist. It then reads the version info,
 * builds the label text through the private properties, and finally loads the images. Each
 * property returns an empty string while the version info is null.
 */
using AsistElemBajoEscalera.Utils;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AsistElemBajoEscalera.Forms
{
    /// <summary>
    /// Form acerca de. El enlace http://www.codeproject.com/Articles/33077/About-Dialog-Box ha sido útil en su
    /// implementación.
    /// </summary>
    public partial class frmAcercaDe : Form
    {
        #region Datos privados
        /// <summary>
        /// Stays null until the constructor reads it, which is the case the property getters guard
        /// against.
        /// </summary>
        private FileVersionInfo _VersionInfo = null;
        #endregion

        #region Properties

        /// <summary>
        /// Empresa.
        /// </summary>
        private string CompanyName
        {
            get
            {
                if (this._VersionInfo == null)
                {
                    return "";
                }

                return this._VersionInfo.CompanyName;
            }
        }

        /// <summary>
        /// Versión.
        /// </summary>
        private string FileVersion
        {
            get
            {
                if (this._VersionInfo == null)
                {
                    return "";
                }

                return this._VersionInfo.FileVersion;
            }
        }

        /// <summary>
        /// Copyright
        /// </summary>
        private string Copyright
        {
            get
            {
                if (this._VersionInfo == null)
                {
                    return "";
                }

                return this._VersionInfo.LegalCopyright;
            }
        }

        /// <summary>
        /// Título del pugin.
        /// </summary>
        private string Titulo
        {
            get
            {
                if (this._VersionInfo == null)
                {
                    return "";
                }

                return this._VersionInfo.FileDescription;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constuctor.
        /// </summary>
        public frmAcercaDe()
        {
            InitializeComponent();

            // The DLL path is Config.PathPlugin joined with the file name; Path.Combine adds a
            // separator only when the folder path lacks one.
            this._VersionInfo = FileVersionInfo.GetVersionInfo(Path.Combine(Config.PathPlugin, "AsistElemBajoEscalera.dll"));

            this.lAcercaDe.Text = this.Titulo + Environment.NewLine
                + "Versión: " + this._VersionInfo.FileVersion + Environment.NewLine
                + "Autores: " + this.CompanyName + Environment.NewLine
                + this.Copyright;

            CargarImagenes();
        }

        /// <summary>
        /// Método que carga las imágenes del plugin en caso de que existan en la carpeta definida
        /// </summary>
        private void CargarImagenes()
        {
            // The file name is appended to Config.PathImagenesResources by plain concatenation, so
            // that folder path must already end with a separator.
            if (File.Exists(Config.PathImagenesResources + "ImagenAcercaDe.PNG"))
            {
                pictureBox1.Image = Image.FromFile(Config.PathImagenesResources + "ImagenAcercaDe.PNG");
                // The icon is only looked for when the picture exists, so a missing picture also
                // leaves the default icon in place.
                if (File.Exists(Config.PathImagenesResources + "logoin.ico"))
                {
                    this.Icon = new System.Drawing.Icon(Config.PathImagenesResources + "logoin.ico");
                }
            }
        }
        #endregion
    }
}
