 namespace AsistElemBajoEscalera.Forms
{
    partial class frmAsistenteEncastre
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tToolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.bGuardarCambios = new System.Windows.Forms.Button();
            this.bAyuda = new System.Windows.Forms.Button();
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
            this.tcPasosColocacionEncastre = new System.Windows.Forms.TabControl();
            this.tpPaso1 = new System.Windows.Forms.TabPage();
            this.scContainerImg1Images23 = new System.Windows.Forms.SplitContainer();
            this.scImage2Image3 = new System.Windows.Forms.SplitContainer();
            this.pTituloOpcionesGenerales = new System.Windows.Forms.Panel();
            this.cbTipoDeCasco = new System.Windows.Forms.ComboBox();
            this.lTipoDeCasco = new System.Windows.Forms.Label();
            this.lTitulo1 = new System.Windows.Forms.Label();
            this.tpPaso2 = new System.Windows.Forms.TabPage();
            this.pCargaControlMedidas = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lTitulo2 = new System.Windows.Forms.Label();
            this.msMenuPrincipal.SuspendLayout();
            this.pTitulo.SuspendLayout();
            this.pBotones.SuspendLayout();
            this.pAsistente.SuspendLayout();
            this.tcPasosColocacionEncastre.SuspendLayout();
            this.tpPaso1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scContainerImg1Images23)).BeginInit();
            this.scContainerImg1Images23.Panel2.SuspendLayout();
            this.scContainerImg1Images23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scImage2Image3)).BeginInit();
            this.scImage2Image3.SuspendLayout();
            this.pTituloOpcionesGenerales.SuspendLayout();
            this.tpPaso2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bGuardarCambios
            // 
            this.bGuardarCambios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardarCambios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardarCambios.Location = new System.Drawing.Point(897, 3);
            this.bGuardarCambios.Name = "bGuardarCambios";
            this.bGuardarCambios.Size = new System.Drawing.Size(87, 84);
            this.bGuardarCambios.TabIndex = 1;
            this.tToolTipAyuda.SetToolTip(this.bGuardarCambios, "Guardar");
            this.bGuardarCambios.UseVisualStyleBackColor = true;
            this.bGuardarCambios.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // bAyuda
            // 
            this.bAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bAyuda.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bAyuda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAyuda.Location = new System.Drawing.Point(942, 3);
            this.bAyuda.Name = "bAyuda";
            this.bAyuda.Size = new System.Drawing.Size(37, 41);
            this.bAyuda.TabIndex = 6;
            this.tToolTipAyuda.SetToolTip(this.bAyuda, "Navegar a ayuda online");
            this.bAyuda.UseVisualStyleBackColor = true;
            this.bAyuda.Click += new System.EventHandler(this.bAyuda_Click);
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
            this.msMenuPrincipal.Size = new System.Drawing.Size(991, 25);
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
            this.pTitulo.Size = new System.Drawing.Size(991, 48);
            this.pTitulo.TabIndex = 3;
            // 
            // lDocumentacion
            // 
            this.lDocumentacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lDocumentacion.AutoSize = true;
            this.lDocumentacion.Font = new System.Drawing.Font("Open Sans", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDocumentacion.ForeColor = System.Drawing.Color.DimGray;
            this.lDocumentacion.Location = new System.Drawing.Point(785, 9);
            this.lDocumentacion.Name = "lDocumentacion";
            this.lDocumentacion.Size = new System.Drawing.Size(160, 27);
            this.lDocumentacion.TabIndex = 5;
            this.lDocumentacion.Text = "Documentación";
            this.lDocumentacion.Click += new System.EventHandler(this.lDocumentacion_Click);
            // 
            // lTitulo
            // 
            this.lTitulo.AutoSize = true;
            this.lTitulo.Font = new System.Drawing.Font("Open Sans", 17.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitulo.ForeColor = System.Drawing.Color.Coral;
            this.lTitulo.Location = new System.Drawing.Point(6, 5);
            this.lTitulo.Name = "lTitulo";
            this.lTitulo.Size = new System.Drawing.Size(334, 32);
            this.lTitulo.TabIndex = 4;
            this.lTitulo.Text = "Asistente elementos cajeados";
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bGuardarCambios);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 592);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(991, 95);
            this.pBotones.TabIndex = 4;
            // 
            // pAsistente
            // 
            this.pAsistente.BackColor = System.Drawing.Color.White;
            this.pAsistente.Controls.Add(this.tcPasosColocacionEncastre);
            this.pAsistente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pAsistente.Location = new System.Drawing.Point(0, 73);
            this.pAsistente.Name = "pAsistente";
            this.pAsistente.Size = new System.Drawing.Size(991, 519);
            this.pAsistente.TabIndex = 5;
            // 
            // tcPasosColocacionEncastre
            // 
            this.tcPasosColocacionEncastre.Controls.Add(this.tpPaso1);
            this.tcPasosColocacionEncastre.Controls.Add(this.tpPaso2);
            this.tcPasosColocacionEncastre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPasosColocacionEncastre.Location = new System.Drawing.Point(0, 0);
            this.tcPasosColocacionEncastre.Name = "tcPasosColocacionEncastre";
            this.tcPasosColocacionEncastre.SelectedIndex = 0;
            this.tcPasosColocacionEncastre.Size = new System.Drawing.Size(991, 519);
            this.tcPasosColocacionEncastre.TabIndex = 0;
            this.tcPasosColocacionEncastre.SelectedIndexChanged += new System.EventHandler(this.tcPasosColocacionEncastre_SelectedIndexChanged);
            // 
            // tpPaso1
            // 
            this.tpPaso1.Controls.Add(this.scContainerImg1Images23);
            this.tpPaso1.Controls.Add(this.pTituloOpcionesGenerales);
            this.tpPaso1.Location = new System.Drawing.Point(4, 27);
            this.tpPaso1.Name = "tpPaso1";
            this.tpPaso1.Padding = new System.Windows.Forms.Padding(3);
            this.tpPaso1.Size = new System.Drawing.Size(983, 488);
            this.tpPaso1.TabIndex = 0;
            this.tpPaso1.Text = "Paso 1";
            this.tpPaso1.UseVisualStyleBackColor = true;
            // 
            // scContainerImg1Images23
            // 
            this.scContainerImg1Images23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scContainerImg1Images23.Location = new System.Drawing.Point(3, 80);
            this.scContainerImg1Images23.Name = "scContainerImg1Images23";
            // 
            // scContainerImg1Images23.Panel2
            // 
            this.scContainerImg1Images23.Panel2.Controls.Add(this.scImage2Image3);
            this.scContainerImg1Images23.Size = new System.Drawing.Size(977, 405);
            this.scContainerImg1Images23.SplitterDistance = 329;
            this.scContainerImg1Images23.TabIndex = 1;
            // 
            // scImage2Image3
            // 
            this.scImage2Image3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scImage2Image3.Location = new System.Drawing.Point(0, 0);
            this.scImage2Image3.Name = "scImage2Image3";
            this.scImage2Image3.Size = new System.Drawing.Size(644, 405);
            this.scImage2Image3.SplitterDistance = 330;
            this.scImage2Image3.TabIndex = 0;
            // 
            // pTituloOpcionesGenerales
            // 
            this.pTituloOpcionesGenerales.Controls.Add(this.cbTipoDeCasco);
            this.pTituloOpcionesGenerales.Controls.Add(this.lTipoDeCasco);
            this.pTituloOpcionesGenerales.Controls.Add(this.lTitulo1);
            this.pTituloOpcionesGenerales.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTituloOpcionesGenerales.Location = new System.Drawing.Point(3, 3);
            this.pTituloOpcionesGenerales.Name = "pTituloOpcionesGenerales";
            this.pTituloOpcionesGenerales.Size = new System.Drawing.Size(977, 77);
            this.pTituloOpcionesGenerales.TabIndex = 0;
            // 
            // cbTipoDeCasco
            // 
            this.cbTipoDeCasco.FormattingEnabled = true;
            this.cbTipoDeCasco.Location = new System.Drawing.Point(108, 41);
            this.cbTipoDeCasco.Name = "cbTipoDeCasco";
            this.cbTipoDeCasco.Size = new System.Drawing.Size(274, 26);
            this.cbTipoDeCasco.TabIndex = 8;
            this.cbTipoDeCasco.SelectedIndexChanged += new System.EventHandler(this.cbTipoDeCasco_SelectedIndexChanged);
            // 
            // lTipoDeCasco
            // 
            this.lTipoDeCasco.AutoSize = true;
            this.lTipoDeCasco.Location = new System.Drawing.Point(7, 44);
            this.lTipoDeCasco.Name = "lTipoDeCasco";
            this.lTipoDeCasco.Size = new System.Drawing.Size(88, 18);
            this.lTipoDeCasco.TabIndex = 7;
            this.lTipoDeCasco.Text = "Tipo de casco";
            // 
            // lTitulo1
            // 
            this.lTitulo1.AutoSize = true;
            this.lTitulo1.Font = new System.Drawing.Font("Open Sans", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitulo1.ForeColor = System.Drawing.Color.DimGray;
            this.lTitulo1.Location = new System.Drawing.Point(5, 5);
            this.lTitulo1.Name = "lTitulo1";
            this.lTitulo1.Size = new System.Drawing.Size(457, 27);
            this.lTitulo1.TabIndex = 6;
            this.lTitulo1.Text = "Selecciona el tipo de mueble y el tipo de cajeado";
            // 
            // tpPaso2
            // 
            this.tpPaso2.Controls.Add(this.pCargaControlMedidas);
            this.tpPaso2.Controls.Add(this.panel1);
            this.tpPaso2.Location = new System.Drawing.Point(4, 27);
            this.tpPaso2.Name = "tpPaso2";
            this.tpPaso2.Padding = new System.Windows.Forms.Padding(3);
            this.tpPaso2.Size = new System.Drawing.Size(983, 488);
            this.tpPaso2.TabIndex = 1;
            this.tpPaso2.Text = "Paso 2";
            this.tpPaso2.UseVisualStyleBackColor = true;
            // 
            // pCargaControlMedidas
            // 
            this.pCargaControlMedidas.Location = new System.Drawing.Point(270, 72);
            this.pCargaControlMedidas.Name = "pCargaControlMedidas";
            this.pCargaControlMedidas.Size = new System.Drawing.Size(462, 395);
            this.pCargaControlMedidas.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lTitulo2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(977, 50);
            this.panel1.TabIndex = 1;
            // 
            // lTitulo2
            // 
            this.lTitulo2.AutoSize = true;
            this.lTitulo2.Font = new System.Drawing.Font("Open Sans", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitulo2.ForeColor = System.Drawing.Color.DimGray;
            this.lTitulo2.Location = new System.Drawing.Point(5, 5);
            this.lTitulo2.Name = "lTitulo2";
            this.lTitulo2.Size = new System.Drawing.Size(505, 27);
            this.lTitulo2.TabIndex = 6;
            this.lTitulo2.Text = "Introduce las medidas y acepta para colocar el objeto";
            // 
            // frmAsistenteEncastre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 687);
            this.Controls.Add(this.pAsistente);
            this.Controls.Add(this.pBotones);
            this.Controls.Add(this.pTitulo);
            this.Controls.Add(this.msMenuPrincipal);
            this.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmAsistenteEncastre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cajeados";
            this.Load += new System.EventHandler(this.frmAsistenteEncastre_Load);
            this.msMenuPrincipal.ResumeLayout(false);
            this.msMenuPrincipal.PerformLayout();
            this.pTitulo.ResumeLayout(false);
            this.pTitulo.PerformLayout();
            this.pBotones.ResumeLayout(false);
            this.pAsistente.ResumeLayout(false);
            this.tcPasosColocacionEncastre.ResumeLayout(false);
            this.tpPaso1.ResumeLayout(false);
            this.scContainerImg1Images23.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scContainerImg1Images23)).EndInit();
            this.scContainerImg1Images23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scImage2Image3)).EndInit();
            this.scImage2Image3.ResumeLayout(false);
            this.pTituloOpcionesGenerales.ResumeLayout(false);
            this.pTituloOpcionesGenerales.PerformLayout();
            this.tpPaso2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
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
        private System.Windows.Forms.Panel pAsistente;
        private System.Windows.Forms.TabControl tcPasosColocacionEncastre;
        private System.Windows.Forms.TabPage tpPaso1;
        private System.Windows.Forms.SplitContainer scContainerImg1Images23;
        private System.Windows.Forms.Panel pTituloOpcionesGenerales;
        private System.Windows.Forms.ComboBox cbTipoDeCasco;
        private System.Windows.Forms.Label lTipoDeCasco;
        private System.Windows.Forms.Label lTitulo1;
        private System.Windows.Forms.TabPage tpPaso2;
        private System.Windows.Forms.SplitContainer scImage2Image3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lTitulo2;
        private System.Windows.Forms.Panel pCargaControlMedidas;
    }
}
