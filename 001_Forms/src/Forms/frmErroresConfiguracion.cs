/*
 * Shows a dialog where the user picks which catalog sections should carry the codes 999, 004 and
 * 005, and edits a list of element chapters, one per line. The constructor binds the section table
 * to the grid and keeps the sections that already hold those codes. Load fills the text boxes from
 * them and from the config, then snapshots the values in a State. Double-clicking a grid row fills
 * the first empty code box or adds the row's reference to the chapter list. When the dialog
 * closes, the State drives the unsaved-changes warning, and a save writes the changed codes to the
 * catalog through a session opened from the call parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using MobiScriptHelper = MelbeRo.MobiScriptHelper;
using KD.SDK;

namespace AsistElemBajoEscalera.Forms
{
    public class frmErroresConfiguracion : Form
    {
        #region Variables

        /// <summary>
        /// Sections found with code 004, 005 and 999 when the dialog was built; each is null if no
        /// section has that code.
        /// </summary>
        private MobiScriptHelper.Seccion _Sec004;
        private MobiScriptHelper.Seccion _Sec005;
        private MobiScriptHelper.Seccion _Sec999;
        //Sección actual seleccionada
        private MobiScriptHelper.Seccion _Current;
        /// <summary>
        /// Values shown right after Load; FormClosing compares the current text with them to find
        /// user edits.
        /// </summary>
        private State _State;

        private Appli _Appli;
        /// <summary>
        /// Separate application object, unbound until closing opens a session from the call
        /// parameter block; all catalog writes go through it, while _Appli is only used to read the
        /// active object id.
        /// </summary>
        private Appli _AppliSave;
        /// <summary>
        /// Set by the two buttons; if the window is closed another way it keeps the enum default,
        /// None, which closing treats like a cancel.
        /// </summary>
        private DialogResult _Dlg;
        /// <summary>
        /// Negative by default, which turns off the catalog update on save.
        /// </summary>
        private int _iCallParamsBlock;

        #endregion

        #region ... Controles ...

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip tToolTipAyuda;
        private System.Windows.Forms.Panel pTitulo;
        private System.Windows.Forms.Label lTitulo;
        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Button bGuardarCambios;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Panel pAsistente;
        private System.Windows.Forms.GroupBox gbListadoDeCapitulos;
        private System.Windows.Forms.DataGridView dgvSecciones;
        private System.Windows.Forms.Panel pConfiguraciones;
        private System.Windows.Forms.TextBox tbSecc004;
        private System.Windows.Forms.TextBox tbSecc999;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lCodigo999;
        private System.Windows.Forms.TextBox tbConfigElementosAsistente;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbSecc005;
        private System.Windows.Forms.Label label4;

        #endregion

        #region ... Constructores ...

        /// <summary>
        /// Builds only the controls; the grid gets no data and the section fields stay null, so
        /// Load leaves the code boxes empty.
        /// </summary>
        public frmErroresConfiguracion()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmErroresConfiguracion(Appli appli, MobiScriptHelper.TablaSecciones seccs, int iCallParamsBlock = -1)
        {
            InitializeComponent();
            // Columns must exist before the data source is set, because automatic column
            // generation is turned off there.
            ConfigDataGrid();

            dgvSecciones.DataSource = seccs.ToList();
            dgvSecciones.MultiSelect = false;
            dgvSecciones.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // If several sections share a code the first one wins; with none the field stays null
            // and its box starts empty.
            _Sec004 = seccs.Where(c => c.Codigo == "004").FirstOrDefault();
            _Sec005 = seccs.Where(c => c.Codigo == "005").FirstOrDefault();
            _Sec999 = seccs.Where(c => c.Codigo == "999").FirstOrDefault();
            _Appli = appli;
            _AppliSave = new Appli();
            _iCallParamsBlock = iCallParamsBlock;
        }

        #endregion

        #region ... Eventos formulario ...

        private void frmErroresConfiguracion_Load(object sender, EventArgs e)
        {
            CargarImagenes();

            if (_Sec004 != null)
            {
                tbSecc004.Text = _Sec004.Referencia;
            }

            if (_Sec005 != null)
            {
                tbSecc005.Text = _Sec005.Referencia;
            }

            if (_Sec999 != null)
            {
                tbSecc999.Text = _Sec999.Referencia;
            }

            // Chapters are joined one per line, matching the "one chapter per line" hint next to
            // the box.
            if (Utils.Config.TypeConfigElemAsistente.Count > 0)
            {
                tbConfigElementosAsistente.Text = String.Join(Environment.NewLine,
                                                              Utils.Config.TypeConfigElemAsistente.ToArray());
            }

            // The snapshot is taken after the boxes are filled, so only later edits count as
            // changes; Capitulos stays empty when the box is empty, which still compares equal.
            this._State = new State();
            this._State.Secc004 = tbSecc004.Text;
            this._State.Secc005 = tbSecc005.Text;
            this._State.Secc999 = tbSecc999.Text;

            if (!String.IsNullOrEmpty(tbConfigElementosAsistente.Text))
            {
                this._State.Capitulos = tbConfigElementosAsistente.Text;
            }
        }

        /// <summary>
        /// Carga las imagenes para los botones.
        /// </summary>
        private void CargarImagenes()
        {
            // Only OK.png is checked; Close.png and logoin.ico are expected in the same folder.
            if (File.Exists(Utils.Config.PathImagenesResources + "OK.png"))
            {
                bGuardarCambios.Image = Image.FromFile(Utils.Config.PathImagenesResources + "OK.png");
                bSalir.Image = Image.FromFile(Utils.Config.PathImagenesResources + "Close.png");
                this.Icon = new Icon(Utils.Config.PathImagenesResources + "logoin.ico");
            }
        }

        private void ConfigDataGrid()
        {
            dgvSecciones.Columns.Clear();
            dgvSecciones.AutoGenerateColumns = false;

            // The column name is also used as the key for the lookups that follow.
            dgvSecciones.Columns.Add("Codigo", "Código");
            dgvSecciones.Columns["Codigo"].DataPropertyName = "Codigo";
            dgvSecciones.Columns["Codigo"].ValueType = Type.GetType("System.String");

            dgvSecciones.Columns.Add("Referencia", "Referencia");
            dgvSecciones.Columns["Referencia"].DataPropertyName = "Referencia";
            dgvSecciones.Columns["Referencia"].ValueType = Type.GetType("System.String");
            dgvSecciones.Columns["Referencia"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void dgvSecciones_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged can fire with no selected row; _Current then keeps the previous
            // selection.
            if (dgvSecciones.SelectedRows.Count > 0)
            {
                _Current = (MobiScriptHelper.Seccion)dgvSecciones.SelectedRows[0].DataBoundItem;
            }
        }

        /// <summary>
        /// Boxes are filled in the order 999, 004, 005, and the actualizar flag limits each
        /// double-click to one box. Example: with 999 and 004 both empty, the first double-click
        /// fills 999 and the second fills 004.
        /// </summary>
        private void dgvSecciones_DoubleClick(object sender, EventArgs e)
        {
            if (_Current != null)
            {
                bool actualizar = false;
                if (String.IsNullOrEmpty(tbSecc999.Text))
                {
                    tbSecc999.Text = _Current.Referencia;
                    // Changes the code on the bound section object itself, so the checks below see
                    // the new code.
                    _Current.Codigo = "999";
                    actualizar = true;
                }

                if (String.IsNullOrEmpty(tbSecc004.Text) && !actualizar)
                {
                    tbSecc004.Text = _Current.Referencia;
                    _Current.Codigo = "004";
                    actualizar = true;
                }

                if (String.IsNullOrEmpty(tbSecc005.Text) && !actualizar)
                {
                    tbSecc005.Text = _Current.Referencia;
                    _Current.Codigo = "005";
                    actualizar = true;
                }

                // A row goes into the chapter list only when 004 and 999 are filled, 005 need not
                // be, and the row holds none of the three codes. Contains matches substrings, so a
                // reference that already appears inside the text is not added again.
                if (!String.IsNullOrEmpty(tbSecc004.Text) &&
                    !String.IsNullOrEmpty(tbSecc999.Text) &&
                    _Current.Codigo != "004" &&
                    _Current.Codigo != "005" &&
                    _Current.Codigo != "999" &&
                    !tbConfigElementosAsistente.Text.Contains(_Current.Referencia))
                {
                    tbConfigElementosAsistente.Text += Environment.NewLine + _Current.Referencia;
                }

                if (actualizar)
                {
                    // The section is written only when a code box was filled, using the grid index
                    // of the selected row.
                    _Current.Write(-1, dgvSecciones.SelectedRows[0].Index, false);
                }
            }
        }

        /// <summary>
        /// Both buttons only record the choice and close; all the saving happens in FormClosing.
        /// </summary>
        private void bSalir_Click(object sender, EventArgs e)
        {
            _Dlg = DialogResult.Cancel;
            Close();
        }

        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            _Dlg = DialogResult.OK;
            Close();
        }

        private void frmErroresConfiguracion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The warning appears only when some value differs from the snapshot and the user did
            // not press Save; answering No cancels the close and the form stays open.
            if (this._State.CheckChanges(tbSecc004.Text, tbSecc005.Text, tbSecc999.Text, tbConfigElementosAsistente.Text))
            {
                if (!(_Dlg == DialogResult.OK))
                {
                    DialogResult result =
                        MessageBox.Show("Vas a salir sin guardar los cambios, ¿estás seguro?",
                                        "Cambios sin guardar.",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        e.Cancel = true;   
                    }
                }
            }

            if (!e.Cancel)
            {
                #region ... Modificar código y referencia seccion ...

                // The catalog is only touched when a row has been selected, Save was pressed and a
                // call parameter block was given.
                if (_Current != null && _Dlg == DialogResult.OK)
                {
                    if (_iCallParamsBlock >= 0)
                    {
                        // The active object comes from the calling application; its Generator info
                        // gives the catalog code that is loaded into _AppliSave.
                        int activeObj = _Appli.Scene.SceneGetActiveObjectId();

                        _AppliSave.StartSessionFromCallParams(_iCallParamsBlock);

                        if (activeObj > 0)
                        {
                            Boolean update = false;
                            string codigoId = _AppliSave.Scene.ObjectGetInfo(activeObj, SceneEnum.ObjectInfo.Generator);
                            _AppliSave.CatalogGetInfo(codigoId, CatalogEnum.InfoId.ExtractDate);
                            Plugin.CatalogLoad(_AppliSave, _AppliSave.Catalog, codigoId);

                            int ind = -1;

                            // Only boxes that differ from the snapshot are written. The line is
                            // looked up by its text and then given the new code, and the result
                            // counts only if a line was found.
                            if (_State.Secc004 != tbSecc004.Text)
                            {
                                ind = _AppliSave.Catalog.TableGetLineRankFromName(CatalogEnum.TableId.MainTitle, -1, 0, tbSecc004.Text, false);
                                bool actualizado004 = _AppliSave.Catalog.TableSetLineInfo(CatalogEnum.TableId.MainTitle, -1, ind, 0, "004");
                                if (ind >= 0)
                                {
                                    // Plain assignment because this is the first check; the later
                                    // ones OR their results in, so any single success triggers the
                                    // save. Example: 004 fails and 005 succeeds, so update ends
                                    // true.
                                    update = actualizado004;
                                }
                            }

                            if (_State.Secc005 != tbSecc005.Text)
                            {
                                ind = _AppliSave.Catalog.TableGetLineRankFromName(CatalogEnum.TableId.MainTitle, -1, 0, tbSecc005.Text, false);
                                bool actualizado005 = _AppliSave.Catalog.TableSetLineInfo(CatalogEnum.TableId.MainTitle, -1, ind, 0, "005");
                                if (ind >= 0)
                                {
                                    update |= actualizado005;
                                }
                            }

                            if (_State.Secc999 != tbSecc999.Text)
                            {
                                ind = _AppliSave.Catalog.TableGetLineRankFromName(CatalogEnum.TableId.MainTitle, -1, 0, tbSecc999.Text, false);
                                bool actualizado999 = _AppliSave.Catalog.TableSetLineInfo(CatalogEnum.TableId.MainTitle, -1, ind, 0, "999");
                                if (ind >= 0)
                                {
                                    update |= actualizado999;
                                }
                            }

                            if (update)
                            {
                                // The catalog file is saved once, after all three codes are
                                // handled.
                                _AppliSave.Catalog.FileSave(codigoId);
                            }
                        }
                    }
                }

                #endregion

                // Line breaks become commas, so the lines "A" and "B" are stored as "A,B".
                if (this._State.CheckChangesCapitulos(tbConfigElementosAsistente.Text))
                {
                    Utils.Config.TypeConfigElemAsistenteStr = tbConfigElementosAsistente.Text.Replace(Environment.NewLine, ",");
                }

                // Setting the form's DialogResult hands the choice to the caller of ShowDialog.
                this.DialogResult = this._Dlg;
            }
        }
        #endregion

        #region ... Diseñador ...

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the title panel at the top, the buttons at the bottom and the code boxes above the
        /// read-only grid, and wires the Load, FormClosing, grid and button events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tToolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.bGuardarCambios = new System.Windows.Forms.Button();
            this.bSalir = new System.Windows.Forms.Button();
            this.pTitulo = new System.Windows.Forms.Panel();
            this.lTitulo = new System.Windows.Forms.Label();
            this.pBotones = new System.Windows.Forms.Panel();
            this.pAsistente = new System.Windows.Forms.Panel();
            this.gbListadoDeCapitulos = new System.Windows.Forms.GroupBox();
            this.dgvSecciones = new System.Windows.Forms.DataGridView();
            this.pConfiguraciones = new System.Windows.Forms.Panel();
            this.tbSecc005 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbConfigElementosAsistente = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSecc004 = new System.Windows.Forms.TextBox();
            this.tbSecc999 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lCodigo999 = new System.Windows.Forms.Label();
            this.pTitulo.SuspendLayout();
            this.pBotones.SuspendLayout();
            this.pAsistente.SuspendLayout();
            this.gbListadoDeCapitulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecciones)).BeginInit();
            this.pConfiguraciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // bGuardarCambios
            // 
            this.bGuardarCambios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardarCambios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardarCambios.Location = new System.Drawing.Point(3, 3);
            this.bGuardarCambios.Name = "bGuardarCambios";
            this.bGuardarCambios.Size = new System.Drawing.Size(51, 51);
            this.bGuardarCambios.TabIndex = 1;
            this.tToolTipAyuda.SetToolTip(this.bGuardarCambios, "Guardar");
            this.bGuardarCambios.UseVisualStyleBackColor = true;
            this.bGuardarCambios.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // bSalir
            // 
            this.bSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalir.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Location = new System.Drawing.Point(462, 3);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(51, 51);
            this.bSalir.TabIndex = 0;
            this.tToolTipAyuda.SetToolTip(this.bSalir, "Salir");
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.White;
            this.pTitulo.Controls.Add(this.lTitulo);
            this.pTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitulo.Location = new System.Drawing.Point(0, 0);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(516, 29);
            this.pTitulo.TabIndex = 3;
            // 
            // lTitulo
            // 
            this.lTitulo.AutoSize = true;
            this.lTitulo.Font = new System.Drawing.Font("Open Sans", 12F);
            this.lTitulo.ForeColor = System.Drawing.Color.Coral;
            this.lTitulo.Location = new System.Drawing.Point(3, 4);
            this.lTitulo.Name = "lTitulo";
            this.lTitulo.Size = new System.Drawing.Size(265, 22);
            this.lTitulo.TabIndex = 4;
            this.lTitulo.Text = "Posibles errores de configuración";
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bGuardarCambios);
            this.pBotones.Controls.Add(this.bSalir);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 417);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(516, 58);
            this.pBotones.TabIndex = 4;
            // 
            // pAsistente
            // 
            this.pAsistente.BackColor = System.Drawing.Color.White;
            this.pAsistente.Controls.Add(this.gbListadoDeCapitulos);
            this.pAsistente.Controls.Add(this.pConfiguraciones);
            this.pAsistente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pAsistente.Location = new System.Drawing.Point(0, 29);
            this.pAsistente.Name = "pAsistente";
            this.pAsistente.Size = new System.Drawing.Size(516, 388);
            this.pAsistente.TabIndex = 5;
            // 
            // gbListadoDeCapitulos
            // 
            this.gbListadoDeCapitulos.Controls.Add(this.dgvSecciones);
            this.gbListadoDeCapitulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbListadoDeCapitulos.Location = new System.Drawing.Point(0, 160);
            this.gbListadoDeCapitulos.Name = "gbListadoDeCapitulos";
            this.gbListadoDeCapitulos.Size = new System.Drawing.Size(516, 228);
            this.gbListadoDeCapitulos.TabIndex = 1;
            this.gbListadoDeCapitulos.TabStop = false;
            this.gbListadoDeCapitulos.Text = "Listado de capítulos del catálogo";
            // 
            // dgvSecciones
            // 
            this.dgvSecciones.AllowUserToAddRows = false;
            this.dgvSecciones.AllowUserToDeleteRows = false;
            this.dgvSecciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSecciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSecciones.Location = new System.Drawing.Point(3, 21);
            this.dgvSecciones.Name = "dgvSecciones";
            this.dgvSecciones.ReadOnly = true;
            this.dgvSecciones.Size = new System.Drawing.Size(510, 204);
            this.dgvSecciones.TabIndex = 0;
            this.dgvSecciones.SelectionChanged += new System.EventHandler(this.dgvSecciones_SelectionChanged);
            this.dgvSecciones.DoubleClick += new System.EventHandler(this.dgvSecciones_DoubleClick);
            // 
            // pConfiguraciones
            // 
            this.pConfiguraciones.Controls.Add(this.tbSecc005);
            this.pConfiguraciones.Controls.Add(this.label4);
            this.pConfiguraciones.Controls.Add(this.label3);
            this.pConfiguraciones.Controls.Add(this.tbConfigElementosAsistente);
            this.pConfiguraciones.Controls.Add(this.label2);
            this.pConfiguraciones.Controls.Add(this.tbSecc004);
            this.pConfiguraciones.Controls.Add(this.tbSecc999);
            this.pConfiguraciones.Controls.Add(this.label1);
            this.pConfiguraciones.Controls.Add(this.lCodigo999);
            this.pConfiguraciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pConfiguraciones.Location = new System.Drawing.Point(0, 0);
            this.pConfiguraciones.Name = "pConfiguraciones";
            this.pConfiguraciones.Size = new System.Drawing.Size(516, 160);
            this.pConfiguraciones.TabIndex = 0;
            // 
            // tbSecc005
            // 
            this.tbSecc005.Location = new System.Drawing.Point(184, 62);
            this.tbSecc005.Name = "tbSecc005";
            this.tbSecc005.Size = new System.Drawing.Size(144, 25);
            this.tbSecc005.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Código 005 no encontrado";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Open Sans", 7F);
            this.label3.ForeColor = System.Drawing.Color.Crimson;
            this.label3.Location = new System.Drawing.Point(12, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "(un capítulo por linea)";
            // 
            // tbConfigElementosAsistente
            // 
            this.tbConfigElementosAsistente.Location = new System.Drawing.Point(184, 91);
            this.tbConfigElementosAsistente.Multiline = true;
            this.tbConfigElementosAsistente.Name = "tbConfigElementosAsistente";
            this.tbConfigElementosAsistente.Size = new System.Drawing.Size(321, 60);
            this.tbConfigElementosAsistente.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 18);
            this.label2.TabIndex = 4;
            this.label2.Text = "Capítulos de elementos";
            // 
            // tbSecc004
            // 
            this.tbSecc004.Location = new System.Drawing.Point(184, 34);
            this.tbSecc004.Name = "tbSecc004";
            this.tbSecc004.Size = new System.Drawing.Size(144, 25);
            this.tbSecc004.TabIndex = 3;
            // 
            // tbSecc999
            // 
            this.tbSecc999.Location = new System.Drawing.Point(184, 6);
            this.tbSecc999.Name = "tbSecc999";
            this.tbSecc999.Size = new System.Drawing.Size(144, 25);
            this.tbSecc999.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código 004 no encontrado";
            // 
            // lCodigo999
            // 
            this.lCodigo999.AutoSize = true;
            this.lCodigo999.Location = new System.Drawing.Point(4, 9);
            this.lCodigo999.Name = "lCodigo999";
            this.lCodigo999.Size = new System.Drawing.Size(166, 18);
            this.lCodigo999.TabIndex = 0;
            this.lCodigo999.Text = "Código 999 no encontrado";
            // 
            // frmErroresConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 475);
            this.Controls.Add(this.pAsistente);
            this.Controls.Add(this.pBotones);
            this.Controls.Add(this.pTitulo);
            this.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmErroresConfiguracion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmErroresConfiguracion_FormClosing);
            this.Load += new System.EventHandler(this.frmErroresConfiguracion_Load);
            this.pTitulo.ResumeLayout(false);
            this.pTitulo.PerformLayout();
            this.pBotones.ResumeLayout(false);
            this.pAsistente.ResumeLayout(false);
            this.gbListadoDeCapitulos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecciones)).EndInit();
            this.pConfiguraciones.ResumeLayout(false);
            this.pConfiguraciones.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Holds the snapshot of the three code boxes and the chapter text.
        /// </summary>
        public class State
        {
            public string Secc004;
            public string Secc005;
            public string Secc999;
            public string Capitulos;

            public State()
            {
                Secc004 = String.Empty;
                Secc005 = String.Empty;
                Secc999 = String.Empty;
                Capitulos = String.Empty;
            }

            /// <summary>
            /// Case-sensitive ordinal comparison: any difference in any of the four values counts
            /// as a change.
            /// </summary>
            public bool CheckChanges(string secc004,
                                     string secc005,
                                     string secc999,
                                     string capitulos)
            {
                return secc004 != Secc004 ||
                       secc005 != Secc005 ||
                       secc999 != Secc999 ||
                       capitulos != Capitulos;
            }

            /// <summary>
            /// Checks only the chapter text, so closing can save the chapter list without looking
            /// at the code boxes.
            /// </summary>
            public bool CheckChangesCapitulos(string capitulos)
            {
                return capitulos != Capitulos;
            }
        }
    }
}
