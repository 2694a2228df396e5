namespace AsistElemBajoEscalera.Forms
{
    partial class frmColocacionBajoEscalera
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tToolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.bAyuda = new System.Windows.Forms.Button();
            this.bGuardarCambios = new System.Windows.Forms.Button();
            this.bSalir = new System.Windows.Forms.Button();
            this.bColocar = new System.Windows.Forms.Button();
            this.bAplicar = new System.Windows.Forms.Button();
            this.bInvertirAplicar = new System.Windows.Forms.Button();
            this.msMenuPrincipal = new System.Windows.Forms.MenuStrip();
            this.asistenteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ayudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentacionDeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaDeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pTitulo = new System.Windows.Forms.Panel();
            this.lDocumentacion = new System.Windows.Forms.Label();
            this.lTitulo = new System.Windows.Forms.Label();
            this.pBotones = new System.Windows.Forms.Panel();
            this.pAsistente = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pListadoPuertas = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lbPuertasDisponibles = new System.Windows.Forms.ListBox();
            this.dgvAcabadosPuerta = new System.Windows.Forms.DataGridView();
            this.pListadoAcabados = new System.Windows.Forms.Panel();
            this.cbAcabadosPuerta = new System.Windows.Forms.ComboBox();
            this.pBotonListadoPuertas = new System.Windows.Forms.Panel();
            this.pListadoPuertasTitulo = new System.Windows.Forms.Panel();
            this.rbDosPuertas = new System.Windows.Forms.RadioButton();
            this.rbDerecha = new System.Windows.Forms.RadioButton();
            this.rbIzquierda = new System.Windows.Forms.RadioButton();
            this.lApertura = new System.Windows.Forms.Label();
            this.lListadoPuertas = new System.Windows.Forms.Label();
            this.pMedidas = new System.Windows.Forms.Panel();
            this.pUserControl = new System.Windows.Forms.Panel();
            this.pAplicarCambios = new System.Windows.Forms.Panel();
            this.pTituloMedidas = new System.Windows.Forms.Panel();
            this.lMedidas = new System.Windows.Forms.Label();
            this.pbVistaPrevia = new System.Windows.Forms.PictureBox();
            this.pTituloVistaPrevia = new System.Windows.Forms.Panel();
            this.lVistaPrevia = new System.Windows.Forms.Label();
            this.msMenuPrincipal.SuspendLayout();
            this.pTitulo.SuspendLayout();
            this.pBotones.SuspendLayout();
            this.pAsistente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pListadoPuertas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAcabadosPuerta)).BeginInit();
            this.pListadoAcabados.SuspendLayout();
            this.pBotonListadoPuertas.SuspendLayout();
            this.pListadoPuertasTitulo.SuspendLayout();
            this.pMedidas.SuspendLayout();
            this.pAplicarCambios.SuspendLayout();
            this.pTituloMedidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVistaPrevia)).BeginInit();
            this.pTituloVistaPrevia.SuspendLayout();
            this.SuspendLayout();
            // 
            // bAyuda
            // 
            this.bAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bAyuda.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bAyuda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAyuda.Location = new System.Drawing.Point(888, 10);
            this.bAyuda.Name = "bAyuda";
            this.bAyuda.Size = new System.Drawing.Size(37, 41);
            this.bAyuda.TabIndex = 6;
            this.tToolTipAyuda.SetToolTip(this.bAyuda, "Navegar a ayuda online");
            this.bAyuda.UseVisualStyleBackColor = true;
            this.bAyuda.Click += new System.EventHandler(this.bAyuda_Click);
            // 
            // bGuardarCambios
            // 
            this.bGuardarCambios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardarCambios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardarCambios.Location = new System.Drawing.Point(3, 8);
            this.bGuardarCambios.Name = "bGuardarCambios";
            this.bGuardarCambios.Size = new System.Drawing.Size(87, 84);
            this.bGuardarCambios.TabIndex = 1;
            this.tToolTipAyuda.SetToolTip(this.bGuardarCambios, "Finalizar asistente");
            this.bGuardarCambios.UseVisualStyleBackColor = true;
            this.bGuardarCambios.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // bSalir
            // 
            this.bSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalir.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Location = new System.Drawing.Point(846, 8);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(87, 84);
            this.bSalir.TabIndex = 0;
            this.tToolTipAyuda.SetToolTip(this.bSalir, "Salir");
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // bColocar
            // 
            this.bColocar.BackColor = System.Drawing.Color.White;
            this.bColocar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bColocar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColocar.Location = new System.Drawing.Point(-2, 1);
            this.bColocar.Name = "bColocar";
            this.bColocar.Size = new System.Drawing.Size(230, 33);
            this.bColocar.TabIndex = 7;
            this.bColocar.Text = "Colocar puertas >>>>>";
            this.tToolTipAyuda.SetToolTip(this.bColocar, "Guardar");
            this.bColocar.UseVisualStyleBackColor = false;
            this.bColocar.Click += new System.EventHandler(this.bColocar_Click);
            // 
            // bAplicar
            // 
            this.bAplicar.BackColor = System.Drawing.Color.White;
            this.bAplicar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bAplicar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAplicar.Location = new System.Drawing.Point(0, 2);
            this.bAplicar.Name = "bAplicar";
            this.bAplicar.Size = new System.Drawing.Size(213, 33);
            this.bAplicar.TabIndex = 7;
            this.bAplicar.Text = "Aplicar cambios";
            this.tToolTipAyuda.SetToolTip(this.bAplicar, "Guardar");
            this.bAplicar.UseVisualStyleBackColor = false;
            this.bAplicar.Click += new System.EventHandler(this.bAplicar_Click);
            // 
            // bInvertirAplicar
            // 
            this.bInvertirAplicar.BackColor = System.Drawing.Color.White;
            this.bInvertirAplicar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bInvertirAplicar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bInvertirAplicar.Location = new System.Drawing.Point(219, 2);
            this.bInvertirAplicar.Name = "bInvertirAplicar";
            this.bInvertirAplicar.Size = new System.Drawing.Size(222, 33);
            this.bInvertirAplicar.TabIndex = 8;
            this.bInvertirAplicar.Text = "Invertir y aplicar";
            this.tToolTipAyuda.SetToolTip(this.bInvertirAplicar, "Guardar");
            this.bInvertirAplicar.UseVisualStyleBackColor = false;
            this.bInvertirAplicar.Click += new System.EventHandler(this.bAplicar_Click);
            // 
            // msMenuPrincipal
            // 
            this.msMenuPrincipal.BackColor = System.Drawing.Color.White;
            this.msMenuPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asistenteToolStripMenuItem,
            this.ayudaToolStripMenuItem});
            this.msMenuPrincipal.Location = new System.Drawing.Point(0, 0);
            this.msMenuPrincipal.Name = "msMenuPrincipal";
            this.msMenuPrincipal.Padding = new System.Windows.Forms.Padding(8, 3, 0, 3);
            this.msMenuPrincipal.Size = new System.Drawing.Size(937, 25);
            this.msMenuPrincipal.TabIndex = 2;
            this.msMenuPrincipal.Text = "menuStrip1";
            // 
            // asistenteToolStripMenuItem
            // 
            this.asistenteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirToolStripMenuItem});
            this.asistenteToolStripMenuItem.Name = "asistenteToolStripMenuItem";
            this.asistenteToolStripMenuItem.Size = new System.Drawing.Size(67, 19);
            this.asistenteToolStripMenuItem.Text = "Asistente";
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // ayudaToolStripMenuItem
            // 
            this.ayudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentacionDeToolStripMenuItem,
            this.acercaDeToolStripMenuItem});
            this.ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            this.ayudaToolStripMenuItem.Size = new System.Drawing.Size(53, 19);
            this.ayudaToolStripMenuItem.Text = "Ayuda";
            // 
            // documentacionDeToolStripMenuItem
            // 
            this.documentacionDeToolStripMenuItem.Name = "documentacionDeToolStripMenuItem";
            this.documentacionDeToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.documentacionDeToolStripMenuItem.Text = "Documentación";
            this.documentacionDeToolStripMenuItem.Click += new System.EventHandler(this.documentacionDeToolStripMenuItem_Click);
            // 
            // acercaDeToolStripMenuItem
            // 
            this.acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
            this.acercaDeToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.acercaDeToolStripMenuItem.Text = "Acerca de ...";
            this.acercaDeToolStripMenuItem.Click += new System.EventHandler(this.acercaDeToolStripMenuItem_Click);
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.White;
            this.pTitulo.Controls.Add(this.bAyuda);
            this.pTitulo.Controls.Add(this.lDocumentacion);
            this.pTitulo.Controls.Add(this.lTitulo);
            this.pTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitulo.Location = new System.Drawing.Point(0, 25);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(937, 68);
            this.pTitulo.TabIndex = 3;
            // 
            // lDocumentacion
            // 
            this.lDocumentacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lDocumentacion.AutoSize = true;
            this.lDocumentacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDocumentacion.ForeColor = System.Drawing.Color.DimGray;
            this.lDocumentacion.Location = new System.Drawing.Point(731, 16);
            this.lDocumentacion.Name = "lDocumentacion";
            this.lDocumentacion.Size = new System.Drawing.Size(148, 25);
            this.lDocumentacion.TabIndex = 5;
            this.lDocumentacion.Text = "Documentación";
            this.lDocumentacion.Click += new System.EventHandler(this.lDocumentacion_Click);
            // 
            // lTitulo
            // 
            this.lTitulo.AutoSize = true;
            this.lTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitulo.ForeColor = System.Drawing.Color.Coral;
            this.lTitulo.Location = new System.Drawing.Point(6, 12);
            this.lTitulo.Name = "lTitulo";
            this.lTitulo.Size = new System.Drawing.Size(438, 29);
            this.lTitulo.TabIndex = 4;
            this.lTitulo.Text = "Colocación de elementos bajo escalera";
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bGuardarCambios);
            this.pBotones.Controls.Add(this.bSalir);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 566);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(937, 95);
            this.pBotones.TabIndex = 4;
            // 
            // pAsistente
            // 
            this.pAsistente.BackColor = System.Drawing.Color.White;
            this.pAsistente.Controls.Add(this.splitContainer1);
            this.pAsistente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pAsistente.Location = new System.Drawing.Point(0, 93);
            this.pAsistente.Name = "pAsistente";
            this.pAsistente.Size = new System.Drawing.Size(937, 473);
            this.pAsistente.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pListadoPuertas);
            this.splitContainer1.Panel1.Controls.Add(this.pListadoPuertasTitulo);
            this.splitContainer1.Panel1.Controls.Add(this.pMedidas);
            this.splitContainer1.Panel1.Controls.Add(this.pTituloMedidas);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pbVistaPrevia);
            this.splitContainer1.Panel2.Controls.Add(this.pTituloVistaPrevia);
            this.splitContainer1.Size = new System.Drawing.Size(937, 473);
            this.splitContainer1.SplitterDistance = 444;
            this.splitContainer1.TabIndex = 0;
            // 
            // pListadoPuertas
            // 
            this.pListadoPuertas.Controls.Add(this.splitContainer2);
            this.pListadoPuertas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pListadoPuertas.Location = new System.Drawing.Point(0, 236);
            this.pListadoPuertas.Name = "pListadoPuertas";
            this.pListadoPuertas.Size = new System.Drawing.Size(444, 237);
            this.pListadoPuertas.TabIndex = 3;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lbPuertasDisponibles);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dgvAcabadosPuerta);
            this.splitContainer2.Panel2.Controls.Add(this.pListadoAcabados);
            this.splitContainer2.Panel2.Controls.Add(this.pBotonListadoPuertas);
            this.splitContainer2.Size = new System.Drawing.Size(444, 237);
            this.splitContainer2.SplitterDistance = 213;
            this.splitContainer2.TabIndex = 0;
            // 
            // lbPuertasDisponibles
            // 
            this.lbPuertasDisponibles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPuertasDisponibles.FormattingEnabled = true;
            this.lbPuertasDisponibles.ItemHeight = 16;
            this.lbPuertasDisponibles.Location = new System.Drawing.Point(0, 0);
            this.lbPuertasDisponibles.Name = "lbPuertasDisponibles";
            this.lbPuertasDisponibles.Size = new System.Drawing.Size(213, 237);
            this.lbPuertasDisponibles.TabIndex = 11;
            this.lbPuertasDisponibles.SelectedIndexChanged += new System.EventHandler(this.lbPuertasDisponibles_SelectedIndexChanged);
            // 
            // dgvAcabadosPuerta
            // 
            this.dgvAcabadosPuerta.AllowUserToAddRows = false;
            this.dgvAcabadosPuerta.AllowUserToDeleteRows = false;
            this.dgvAcabadosPuerta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAcabadosPuerta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAcabadosPuerta.Location = new System.Drawing.Point(0, 31);
            this.dgvAcabadosPuerta.Name = "dgvAcabadosPuerta";
            this.dgvAcabadosPuerta.ReadOnly = true;
            this.dgvAcabadosPuerta.Size = new System.Drawing.Size(227, 172);
            this.dgvAcabadosPuerta.TabIndex = 13;
            this.dgvAcabadosPuerta.SelectionChanged += new System.EventHandler(this.dgvAcabadosPuerta_SelectionChanged);
            // 
            // pListadoAcabados
            // 
            this.pListadoAcabados.Controls.Add(this.cbAcabadosPuerta);
            this.pListadoAcabados.Dock = System.Windows.Forms.DockStyle.Top;
            this.pListadoAcabados.Location = new System.Drawing.Point(0, 0);
            this.pListadoAcabados.Name = "pListadoAcabados";
            this.pListadoAcabados.Size = new System.Drawing.Size(227, 31);
            this.pListadoAcabados.TabIndex = 1;
            // 
            // cbAcabadosPuerta
            // 
            this.cbAcabadosPuerta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAcabadosPuerta.FormattingEnabled = true;
            this.cbAcabadosPuerta.ItemHeight = 16;
            this.cbAcabadosPuerta.Location = new System.Drawing.Point(0, 0);
            this.cbAcabadosPuerta.Name = "cbAcabadosPuerta";
            this.cbAcabadosPuerta.Size = new System.Drawing.Size(227, 24);
            this.cbAcabadosPuerta.TabIndex = 12;
            this.cbAcabadosPuerta.SelectedIndexChanged += new System.EventHandler(this.cbAcabadosPuerta_SelectedIndexChanged);
            // 
            // pBotonListadoPuertas
            // 
            this.pBotonListadoPuertas.Controls.Add(this.bColocar);
            this.pBotonListadoPuertas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotonListadoPuertas.Location = new System.Drawing.Point(0, 203);
            this.pBotonListadoPuertas.Name = "pBotonListadoPuertas";
            this.pBotonListadoPuertas.Size = new System.Drawing.Size(227, 34);
            this.pBotonListadoPuertas.TabIndex = 0;
            // 
            // pListadoPuertasTitulo
            // 
            this.pListadoPuertasTitulo.Controls.Add(this.rbDosPuertas);
            this.pListadoPuertasTitulo.Controls.Add(this.rbDerecha);
            this.pListadoPuertasTitulo.Controls.Add(this.rbIzquierda);
            this.pListadoPuertasTitulo.Controls.Add(this.lApertura);
            this.pListadoPuertasTitulo.Controls.Add(this.lListadoPuertas);
            this.pListadoPuertasTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pListadoPuertasTitulo.Location = new System.Drawing.Point(0, 203);
            this.pListadoPuertasTitulo.Name = "pListadoPuertasTitulo";
            this.pListadoPuertasTitulo.Size = new System.Drawing.Size(444, 33);
            this.pListadoPuertasTitulo.TabIndex = 2;
            // 
            // rbDosPuertas
            // 
            this.rbDosPuertas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbDosPuertas.AutoSize = true;
            this.rbDosPuertas.ForeColor = System.Drawing.Color.DimGray;
            this.rbDosPuertas.Location = new System.Drawing.Point(389, 4);
            this.rbDosPuertas.Name = "rbDosPuertas";
            this.rbDosPuertas.Size = new System.Drawing.Size(47, 20);
            this.rbDosPuertas.TabIndex = 10;
            this.rbDosPuertas.TabStop = true;
            this.rbDosPuertas.Text = "2 p.";
            this.rbDosPuertas.UseVisualStyleBackColor = true;
            // 
            // rbDerecha
            // 
            this.rbDerecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbDerecha.AutoSize = true;
            this.rbDerecha.ForeColor = System.Drawing.Color.DimGray;
            this.rbDerecha.Location = new System.Drawing.Point(329, 4);
            this.rbDerecha.Name = "rbDerecha";
            this.rbDerecha.Size = new System.Drawing.Size(51, 20);
            this.rbDerecha.TabIndex = 9;
            this.rbDerecha.TabStop = true;
            this.rbDerecha.Text = "Der.";
            this.rbDerecha.UseVisualStyleBackColor = true;
            // 
            // rbIzquierda
            // 
            this.rbIzquierda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbIzquierda.AutoSize = true;
            this.rbIzquierda.ForeColor = System.Drawing.Color.DimGray;
            this.rbIzquierda.Location = new System.Drawing.Point(274, 4);
            this.rbIzquierda.Name = "rbIzquierda";
            this.rbIzquierda.Size = new System.Drawing.Size(53, 20);
            this.rbIzquierda.TabIndex = 8;
            this.rbIzquierda.TabStop = true;
            this.rbIzquierda.Text = "Izqu.";
            this.rbIzquierda.UseVisualStyleBackColor = true;
            // 
            // lApertura
            // 
            this.lApertura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lApertura.AutoSize = true;
            this.lApertura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lApertura.ForeColor = System.Drawing.Color.DimGray;
            this.lApertura.Location = new System.Drawing.Point(202, 6);
            this.lApertura.Name = "lApertura";
            this.lApertura.Size = new System.Drawing.Size(62, 16);
            this.lApertura.TabIndex = 19;
            this.lApertura.Text = "Apertura:";
            // 
            // lListadoPuertas
            // 
            this.lListadoPuertas.AutoSize = true;
            this.lListadoPuertas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lListadoPuertas.ForeColor = System.Drawing.Color.DimGray;
            this.lListadoPuertas.Location = new System.Drawing.Point(0, 6);
            this.lListadoPuertas.Name = "lListadoPuertas";
            this.lListadoPuertas.Size = new System.Drawing.Size(130, 16);
            this.lListadoPuertas.TabIndex = 18;
            this.lListadoPuertas.Text = "Puertas disponibles:";
            // 
            // pMedidas
            // 
            this.pMedidas.Controls.Add(this.pUserControl);
            this.pMedidas.Controls.Add(this.pAplicarCambios);
            this.pMedidas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pMedidas.Location = new System.Drawing.Point(0, 33);
            this.pMedidas.Name = "pMedidas";
            this.pMedidas.Size = new System.Drawing.Size(444, 170);
            this.pMedidas.TabIndex = 1;
            // 
            // pUserControl
            // 
            this.pUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pUserControl.Location = new System.Drawing.Point(0, 0);
            this.pUserControl.Name = "pUserControl";
            this.pUserControl.Size = new System.Drawing.Size(444, 135);
            this.pUserControl.TabIndex = 6;
            this.pUserControl.TabStop = true;
            // 
            // pAplicarCambios
            // 
            this.pAplicarCambios.Controls.Add(this.bInvertirAplicar);
            this.pAplicarCambios.Controls.Add(this.bAplicar);
            this.pAplicarCambios.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pAplicarCambios.Location = new System.Drawing.Point(0, 135);
            this.pAplicarCambios.Name = "pAplicarCambios";
            this.pAplicarCambios.Size = new System.Drawing.Size(444, 35);
            this.pAplicarCambios.TabIndex = 3;
            // 
            // pTituloMedidas
            // 
            this.pTituloMedidas.Controls.Add(this.lMedidas);
            this.pTituloMedidas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTituloMedidas.Location = new System.Drawing.Point(0, 0);
            this.pTituloMedidas.Name = "pTituloMedidas";
            this.pTituloMedidas.Size = new System.Drawing.Size(444, 33);
            this.pTituloMedidas.TabIndex = 0;
            // 
            // lMedidas
            // 
            this.lMedidas.AutoSize = true;
            this.lMedidas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMedidas.ForeColor = System.Drawing.Color.DimGray;
            this.lMedidas.Location = new System.Drawing.Point(1, 6);
            this.lMedidas.Name = "lMedidas";
            this.lMedidas.Size = new System.Drawing.Size(143, 16);
            this.lMedidas.TabIndex = 18;
            this.lMedidas.Text = "Introduce las medidas:";
            // 
            // pbVistaPrevia
            // 
            this.pbVistaPrevia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbVistaPrevia.Location = new System.Drawing.Point(0, 33);
            this.pbVistaPrevia.Name = "pbVistaPrevia";
            this.pbVistaPrevia.Size = new System.Drawing.Size(489, 440);
            this.pbVistaPrevia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbVistaPrevia.TabIndex = 1;
            this.pbVistaPrevia.TabStop = false;
            // 
            // pTituloVistaPrevia
            // 
            this.pTituloVistaPrevia.Controls.Add(this.lVistaPrevia);
            this.pTituloVistaPrevia.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTituloVistaPrevia.Location = new System.Drawing.Point(0, 0);
            this.pTituloVistaPrevia.Name = "pTituloVistaPrevia";
            this.pTituloVistaPrevia.Size = new System.Drawing.Size(489, 33);
            this.pTituloVistaPrevia.TabIndex = 0;
            // 
            // lVistaPrevia
            // 
            this.lVistaPrevia.AutoSize = true;
            this.lVistaPrevia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lVistaPrevia.ForeColor = System.Drawing.Color.DimGray;
            this.lVistaPrevia.Location = new System.Drawing.Point(3, 6);
            this.lVistaPrevia.Name = "lVistaPrevia";
            this.lVistaPrevia.Size = new System.Drawing.Size(82, 16);
            this.lVistaPrevia.TabIndex = 8;
            this.lVistaPrevia.Text = "Vista previa:";
            // 
            // frmColocacionBajoEscalera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 661);
            this.Controls.Add(this.pAsistente);
            this.Controls.Add(this.pBotones);
            this.Controls.Add(this.pTitulo);
            this.Controls.Add(this.msMenuPrincipal);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmColocacionBajoEscalera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Colocación de elementos bajo escalera";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmColocacionBajoEscalera_FormClosing);
            this.Load += new System.EventHandler(this.frmColocacionBajoEscalera_Load);
            this.msMenuPrincipal.ResumeLayout(false);
            this.msMenuPrincipal.PerformLayout();
            this.pTitulo.ResumeLayout(false);
            this.pTitulo.PerformLayout();
            this.pBotones.ResumeLayout(false);
            this.pAsistente.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pListadoPuertas.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAcabadosPuerta)).EndInit();
            this.pListadoAcabados.ResumeLayout(false);
            this.pBotonListadoPuertas.ResumeLayout(false);
            this.pListadoPuertasTitulo.ResumeLayout(false);
            this.pListadoPuertasTitulo.PerformLayout();
            this.pMedidas.ResumeLayout(false);
            this.pAplicarCambios.ResumeLayout(false);
            this.pTituloMedidas.ResumeLayout(false);
            this.pTituloMedidas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVistaPrevia)).EndInit();
            this.pTituloVistaPrevia.ResumeLayout(false);
            this.pTituloVistaPrevia.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip tToolTipAyuda;
        private System.Windows.Forms.MenuStrip msMenuPrincipal;
        private System.Windows.Forms.ToolStripMenuItem asistenteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentacionDeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acercaDeToolStripMenuItem;
        private System.Windows.Forms.Panel pTitulo;
        private System.Windows.Forms.Button bAyuda;
        private System.Windows.Forms.Label lDocumentacion;
        private System.Windows.Forms.Label lTitulo;
        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Button bGuardarCambios;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Panel pAsistente;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox pbVistaPrevia;
        private System.Windows.Forms.Panel pTituloVistaPrevia;
        private System.Windows.Forms.Label lVistaPrevia;
        private System.Windows.Forms.Panel pListadoPuertas;
        private System.Windows.Forms.Panel pListadoPuertasTitulo;
        private System.Windows.Forms.Label lListadoPuertas;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListBox lbPuertasDisponibles;
        private System.Windows.Forms.Panel pListadoAcabados;
        private System.Windows.Forms.ComboBox cbAcabadosPuerta;
        private System.Windows.Forms.Panel pBotonListadoPuertas;
        private System.Windows.Forms.Button bColocar;
        private System.Windows.Forms.DataGridView dgvAcabadosPuerta;
        private System.Windows.Forms.RadioButton rbDerecha;
        private System.Windows.Forms.RadioButton rbIzquierda;
        private System.Windows.Forms.Label lApertura;
        private System.Windows.Forms.RadioButton rbDosPuertas;
        private System.Windows.Forms.Panel pMedidas;
        private System.Windows.Forms.Panel pUserControl;
        private System.Windows.Forms.Panel pAplicarCambios;
        private System.Windows.Forms.Button bAplicar;
        private System.Windows.Forms.Panel pTituloMedidas;
        private System.Windows.Forms.Label lMedidas;
        private System.Windows.Forms.Button bInvertirAplicar;
    }
}
