/*
 * Builds, from the open catalog, the list of finishes for one family and, for each finish, an
 * optional nested list of sub-finishes with color swatches. AsistFamilia reads its family string
 * as a one-based row number, looks up that row in the class table, and has
 * ListaAsistFamiliaAcabado fill itself from the door composition and door style tables. Each
 * resulting AsistFamiliaAcabado then loads its own sub-finishes through the same Carga method,
 * with an explicit cluster, and turns them into DataTable rows that pair a 20x20 color bitmap with
 * the finish name. Sub-lists take their catalog from the list that created their parent finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using KD.SDK;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace AsistElemBajoEscalera.Classes
{
    /// <summary>
    /// Representa una familia con la lista de acabados que contiene el catalogo.
    /// </summary>
    public class AsistFamilia
    {
        private Appli _Appli;
        private Catalog _Catalog;
        private Int32 _FamiliaLine;
        private string _FamiliaRef;
        private string _FamiliaCode;
        private string _Familia;
        private ListaAsistFamiliaAcabado _ListaFamiliaAcabado;

        #region Constructor

        /// <summary>
        /// Loading runs inside the constructor. The list must exist before CargaAcabados is called,
        /// because that method fills the field and not its argument.
        /// </summary>
        public AsistFamilia(Appli appli, string familia)
        {
            _Appli = appli;
            _Catalog = _Appli.Catalog;
            _Familia = familia;

            _ListaFamiliaAcabado = new ListaAsistFamiliaAcabado(this._Catalog);

            this.CargaAcabados(_ListaFamiliaAcabado);
        }

        #endregion

        #region Propiedades

        public ListaAsistFamiliaAcabado ListaFamiliaAcabado
        {
            get { return _ListaFamiliaAcabado; }
            set { _ListaFamiliaAcabado = value; }
        }

        public string Familia
        {
            get { return _Familia; }
            set { _Familia = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Fills _ListaFamiliaAcabado and does not clear it first, so a second call appends another
        /// copy of every finish.
        /// </summary>
        public void CargaAcabados(ListaAsistFamiliaAcabado lista)
        {
            // The family string is one-based, so "3" selects row 2. If parsing fails, the value
            // becomes 0 and then -1.
            Int32.TryParse(_Familia, out _FamiliaLine);
            _FamiliaLine -= 1;

            // Column 1 of the class row becomes the reference that each finish stores as its
            // family, and column 0 becomes the code.
            _FamiliaRef = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_CLASS, (int)CatalogEnum.ConstantValue.CatalogEnum_NONE, _FamiliaLine, 1);
            _FamiliaCode = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_CLASS, (int)CatalogEnum.ConstantValue.CatalogEnum_NONE, _FamiliaLine, 0);

            // The zero-based row index is also used as the cluster rank in the door composition
            // table.
            _ListaFamiliaAcabado.Carga(_FamiliaRef, _FamiliaLine);


            // Sub-finishes are loaded only after every top-level finish exists, with one extra
            // Carga per finish that has a sub-finish reference.
            foreach (AsistFamiliaAcabado fam in _ListaFamiliaAcabado)
            {
                fam.CargaSubAcabados();
            }
        }
        #endregion
    }

    /// <summary>
    /// Representa una lista de clases AsistFamiliaAcabado
    /// </summary>
    public class ListaAsistFamiliaAcabado : List<AsistFamiliaAcabado>
    {
        /// <summary>
        /// These fields hold the values from the most recent Add call only.
        /// </summary>
        private string _FamiliaSubAcabados;
        private string _Familia;

        private Catalog _Catalog;

        public ListaAsistFamiliaAcabado(Catalog catalog)
        {
            _Catalog = catalog;
        }

        public Catalog CurrentCatalog
        {
            get { return this._Catalog; }
            set { this._Catalog = value; }
        }

        public void Add(string codigo, string acabado, string familia, string familiaSubAcabados, string color)
        {
            this.Add(new AsistFamiliaAcabado(this, codigo, acabado, familia, familiaSubAcabados, color));

            this._FamiliaSubAcabados = familiaSubAcabados;
            this._Familia = familia;
        }

        /// <summary>
        /// When subAcabado is 0, the cluster in the door style table comes from the first line rank
        /// of the door composition cluster for familiaLine. When subAcabado is positive, it is
        /// one-based and used directly, so 4 gives cluster 3. The method appends to the list and
        /// never clears it.
        /// </summary>
        public void Carga(string familia, Int32 familiaLine, Int32 subAcabado = 0)
        {
            Int32 clusterRank = this._Catalog.TableGetFirstLineRankFromClusterRank(CatalogEnum.TableId.CatalogEnum_TABLE_DOOR_COMPOSITION, familiaLine);
            if (subAcabado > 0)
            {
                clusterRank = subAcabado - 1;
            }

            Int32 lineRank = this._Catalog.TableGetFirstLineRankFromClusterRank(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRank);

            // The line rank is converted back to its owning cluster, and that cluster's line count
            // bounds the loop.
            Int32 clusterRankSub = this._Catalog.TableGetClusterRankFromLineRank(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, lineRank);

            Int32 linesNb = this._Catalog.TableGetLinesNb(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub);

            // For each door style line, column 2 gives the code, column 3 the finish name, column
            // 21 the sub-finish reference and column 5 the color type.
            for (Int32 clustLine = 0; clustLine < linesNb; clustLine++)
            {
                string codigo = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub, clustLine,  2);
                string acabado = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub, clustLine,  3);
                string backColor = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub, clustLine, 19);
                string frontColor = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub, clustLine, 20);
                string posicion1 = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub, clustLine, 21);

                string colorType = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COMPOSITION_DOORSTYLE, clusterRankSub, clustLine, 5);
                Int32 colorTypeInt;

                Int32.TryParse(colorType, out colorTypeInt);
                // The color type is a one-based row in the color type table. Its column 2 is split
                // on commas and the second entry is kept, so "a,b" yields "b" and a single entry
                // yields "".
                string color = this._Catalog.TableGetLineInfo(CatalogEnum.TableId.CatalogEnum_TABLE_COLOR_TYPE, (int)CatalogEnum.ConstantValue.CatalogEnum_NONE, (colorTypeInt - 1), 2);
                string[] valores = color.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                byte[] bytes = Encoding.Unicode.GetBytes(color);

                // A reference of "0" becomes empty, so CargaSubAcabados skips that finish.
                posicion1 = posicion1 == "0" ? "" : posicion1;

                string FrontColorHtm = valores.Count() > 1 ? valores[1] : "";

                // The color is left empty when the color type is "0" or blank, whatever the color
                // table holds.
                this.Add(codigo, acabado, familia, posicion1, colorType == "0" || colorType == "" ? "" :  FrontColorHtm );
            }
        }
    }


    /// <summary>
    /// Representa una clase con toda la informacion que contiene la tabla Acabado.
    /// </summary>
    public class AsistFamiliaAcabado
    {
        private ListaAsistFamiliaAcabado _Padre;
        private ListaAsistFamiliaAcabado _Subacabados;
        private string _Acabado;
        private string _Codigo;
        private string _Familia;
        private string _FamiliaSubAcabados;
        private string _Color;
        private Int32 _ColorInt;

        private DataTable _SubacabadosTable;

        #region Constructor

        /// <summary>
        /// A color that does not parse as an integer, including null or empty, is stored as -1.
        /// That value later produces a white swatch.
        /// </summary>
        public AsistFamiliaAcabado(ListaAsistFamiliaAcabado padre, string codigo, string acabado, string familia, string familiaSubAcabados = null, string color = null)
        {
            _Padre = padre;
            this._Subacabados = new ListaAsistFamiliaAcabado(_Padre.CurrentCatalog);
            _Acabado = acabado;
            _Codigo = codigo;
            _Familia = familia;
            _FamiliaSubAcabados = familiaSubAcabados;
            _Color = color;

            if (!Int32.TryParse(_Color, out _ColorInt))
            {
                _ColorInt = -1;
            }

            _SubacabadosTable = new DataTable();
            // The table has two columns: the encoded swatch image bytes and the finish name.
            _SubacabadosTable.Columns.Add("Bitmap", Type.GetType("System.Byte[]"));
            _SubacabadosTable.Columns.Add("Acabado");
        }

        #endregion

        #region Propiedades

        public ListaAsistFamiliaAcabado Subacabados
        {
            get { return _Subacabados; }
            set { _Subacabados = value; }
        }

        public DataTable TablaSubacabados
        {
            get { return _SubacabadosTable; }
            set { _SubacabadosTable = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// The reference is passed both as familiaLine and as subAcabado, so a positive number
        /// selects the cluster directly. A non-numeric reference parses to 0, which makes Carga
        /// resolve the cluster from door composition cluster 0.
        /// </summary>
        public void CargaSubAcabados()
        {
            Int32 familiaSubLine;

            Int32.TryParse(_FamiliaSubAcabados, out familiaSubLine);

            if (!String.IsNullOrEmpty(_FamiliaSubAcabados))
            {
                _Subacabados.Carga(_Familia, familiaSubLine, familiaSubLine);
                this.SubacabadosToTable();
            }
        }

        private void SubacabadosToTable()
        {
            if (_Subacabados != null)
            {
                foreach (AsistFamiliaAcabado subacabado in _Subacabados)
                {
                    Bitmap bitmap = new Bitmap(20, 20);
                    // ColorTranslator.FromOle reads the integer as an OLE color value.
                    Color color = ColorTranslator.FromOle(subacabado._ColorInt);

                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // Negative values, which come from unparseable colors, are painted white
                        // instead.
                        if (subacabado._ColorInt < 0)
                            color = Color.White;

                        using (SolidBrush brush = new SolidBrush(color))
                        {
                            g.FillRectangle(brush, 0, 0, 20, 20);
                        }
                    }

                    ImageConverter converter = new ImageConverter();
                    // ImageConverter encodes the bitmap into a byte array that fits the Bitmap
                    // column.
                    byte[] stream = (byte[])converter.ConvertTo(bitmap, typeof(byte[]));
                    _SubacabadosTable.Rows.Add(stream, subacabado._Acabado);
                }
            }
        }

        /// <summary>
        /// Returning the finish name makes list controls display it for the item.
        /// </summary>
        public override string ToString()
        {
            return _Acabado;
        }

        #endregion
    }
}
