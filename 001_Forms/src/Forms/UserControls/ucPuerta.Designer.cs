namespace AsistElemBajoEscalera.Forms.UserControls
{
    partial class ucPuerta
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si se deben eliminar los recursos administrados; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pContainer = new System.Windows.Forms.Panel();
            this.cbFijarDcho = new System.Windows.Forms.CheckBox();
            this.cbFijarIzq = new System.Windows.Forms.CheckBox();
            this.tbDiferenciaAltura = new System.Windows.Forms.TextBox();
            this.lDiferenciaAltura = new System.Windows.Forms.Label();
            this.tbAlturaCostadoDer = new System.Windows.Forms.TextBox();
            this.lAlturaLadoDer = new System.Windows.Forms.Label();
            this.tbAlturaCostadoIzq = new System.Windows.Forms.TextBox();
            this.tbAlturaMueble = new System.Windows.Forms.TextBox();
            this.lAlturaLadoIzq = new System.Windows.Forms.Label();
            this.lAlturaMueble = new System.Windows.Forms.Label();
            this.pContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pContainer
            // 
            this.pContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pContainer.Controls.Add(this.cbFijarDcho);
            this.pContainer.Controls.Add(this.cbFijarIzq);
            this.pContainer.Controls.Add(this.tbDiferenciaAltura);
            this.pContainer.Controls.Add(this.lDiferenciaAltura);
            this.pContainer.Controls.Add(this.tbAlturaCostadoDer);
            this.pContainer.Controls.Add(this.lAlturaLadoDer);
            this.pContainer.Controls.Add(this.tbAlturaCostadoIzq);
            this.pContainer.Controls.Add(this.tbAlturaMueble);
            this.pContainer.Controls.Add(this.lAlturaLadoIzq);
            this.pContainer.Controls.Add(this.lAlturaMueble);
            this.pContainer.Location = new System.Drawing.Point(0, 0);
            this.pContainer.Name = "pContainer";
            this.pContainer.Size = new System.Drawing.Size(273, 116);
            this.pContainer.TabIndex = 0;
            // 
            // cbFijarDcho
            // 
            this.cbFijarDcho.AutoSize = true;
            this.cbFijarDcho.Location = new System.Drawing.Point(226, 53);
            this.cbFijarDcho.Name = "cbFijarDcho";
            this.cbFijarDcho.Size = new System.Drawing.Size(45, 17);
            this.cbFijarDcho.TabIndex = 50;
            this.cbFijarDcho.Text = "Fijar";
            this.cbFijarDcho.UseVisualStyleBackColor = true;
            this.cbFijarDcho.CheckedChanged += new System.EventHandler(this.cbFijarCostado_CheckedChanged);
            // 
            // cbFijarIzq
            // 
            this.cbFijarIzq.AutoSize = true;
            this.cbFijarIzq.Location = new System.Drawing.Point(226, 28);
            this.cbFijarIzq.Name = "cbFijarIzq";
            this.cbFijarIzq.Size = new System.Drawing.Size(45, 17);
            this.cbFijarIzq.TabIndex = 48;
            this.cbFijarIzq.Text = "Fijar";
            this.cbFijarIzq.UseVisualStyleBackColor = true;
            this.cbFijarIzq.CheckedChanged += new System.EventHandler(this.cbFijarCostado_CheckedChanged);
            // 
            // tbDiferenciaAltura
            // 
            this.tbDiferenciaAltura.Location = new System.Drawing.Point(135, 76);
            this.tbDiferenciaAltura.Name = "tbDiferenciaAltura";
            this.tbDiferenciaAltura.Size = new System.Drawing.Size(85, 20);
            this.tbDiferenciaAltura.TabIndex = 51;
            this.tbDiferenciaAltura.Leave += new System.EventHandler(this.tbDiferenciaAltura_Leave);
            // 
            // lDiferenciaAltura
            // 
            this.lDiferenciaAltura.AutoSize = true;
            this.lDiferenciaAltura.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDiferenciaAltura.ForeColor = System.Drawing.Color.DimGray;
            this.lDiferenciaAltura.Location = new System.Drawing.Point(1, 79);
            this.lDiferenciaAltura.Name = "lDiferenciaAltura";
            this.lDiferenciaAltura.Size = new System.Drawing.Size(123, 18);
            this.lDiferenciaAltura.TabIndex = 56;
            this.lDiferenciaAltura.Text = "Diferencia de altura";
            // 
            // tbAlturaCostadoDer
            // 
            this.tbAlturaCostadoDer.Location = new System.Drawing.Point(135, 51);
            this.tbAlturaCostadoDer.Name = "tbAlturaCostadoDer";
            this.tbAlturaCostadoDer.Size = new System.Drawing.Size(85, 20);
            this.tbAlturaCostadoDer.TabIndex = 49;
            this.tbAlturaCostadoDer.Leave += new System.EventHandler(this.tbDiferenciaAltura_Leave);
            // 
            // lAlturaLadoDer
            // 
            this.lAlturaLadoDer.AutoSize = true;
            this.lAlturaLadoDer.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAlturaLadoDer.ForeColor = System.Drawing.Color.DimGray;
            this.lAlturaLadoDer.Location = new System.Drawing.Point(1, 54);
            this.lAlturaLadoDer.Name = "lAlturaLadoDer";
            this.lAlturaLadoDer.Size = new System.Drawing.Size(110, 18);
            this.lAlturaLadoDer.TabIndex = 55;
            this.lAlturaLadoDer.Text = "Altura lateral der.";
            // 
            // tbAlturaCostadoIzq
            // 
            this.tbAlturaCostadoIzq.Location = new System.Drawing.Point(135, 26);
            this.tbAlturaCostadoIzq.Name = "tbAlturaCostadoIzq";
            this.tbAlturaCostadoIzq.Size = new System.Drawing.Size(85, 20);
            this.tbAlturaCostadoIzq.TabIndex = 47;
            this.tbAlturaCostadoIzq.Leave += new System.EventHandler(this.tbDiferenciaAltura_Leave);
            // 
            // tbAlturaMueble
            // 
            this.tbAlturaMueble.Location = new System.Drawing.Point(135, 1);
            this.tbAlturaMueble.Name = "tbAlturaMueble";
            this.tbAlturaMueble.ReadOnly = true;
            this.tbAlturaMueble.Size = new System.Drawing.Size(85, 20);
            this.tbAlturaMueble.TabIndex = 54;
            // 
            // lAlturaLadoIzq
            // 
            this.lAlturaLadoIzq.AutoSize = true;
            this.lAlturaLadoIzq.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAlturaLadoIzq.ForeColor = System.Drawing.Color.DimGray;
            this.lAlturaLadoIzq.Location = new System.Drawing.Point(1, 29);
            this.lAlturaLadoIzq.Name = "lAlturaLadoIzq";
            this.lAlturaLadoIzq.Size = new System.Drawing.Size(107, 18);
            this.lAlturaLadoIzq.TabIndex = 53;
            this.lAlturaLadoIzq.Text = "Altura lateral izq.";
            // 
            // lAlturaMueble
            // 
            this.lAlturaMueble.AutoSize = true;
            this.lAlturaMueble.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAlturaMueble.ForeColor = System.Drawing.Color.DimGray;
            this.lAlturaMueble.Location = new System.Drawing.Point(1, 4);
            this.lAlturaMueble.Name = "lAlturaMueble";
            this.lAlturaMueble.Size = new System.Drawing.Size(118, 18);
            this.lAlturaMueble.TabIndex = 52;
            this.lAlturaMueble.Text = "Altura de la puerta";
            // 
            // ucPuerta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pContainer);
            this.Name = "ucPuerta";
            this.Size = new System.Drawing.Size(273, 97);
            this.Load += new System.EventHandler(this.ucPuerta_Load);
            this.pContainer.ResumeLayout(false);
            this.pContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pContainer;
        private System.Windows.Forms.CheckBox cbFijarDcho;
        private System.Windows.Forms.CheckBox cbFijarIzq;
        private System.Windows.Forms.TextBox tbDiferenciaAltura;
        private System.Windows.Forms.Label lDiferenciaAltura;
        private System.Windows.Forms.TextBox tbAlturaCostadoDer;
        private System.Windows.Forms.Label lAlturaLadoDer;
        private System.Windows.Forms.TextBox tbAlturaCostadoIzq;
        private System.Windows.Forms.TextBox tbAlturaMueble;
        private System.Windows.Forms.Label lAlturaLadoIzq;
        private System.Windows.Forms.Label lAlturaMueble;
    }
}
