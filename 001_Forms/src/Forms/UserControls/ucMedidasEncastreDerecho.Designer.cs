namespace AsistElemBajoEscalera.Forms.UserControls
{
    partial class ucMedidasEncastreDerecho
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            this.tbLongLado = new System.Windows.Forms.TextBox();
            this.tbLongEncastre = new System.Windows.Forms.TextBox();
            this.tbFondoEncastre = new System.Windows.Forms.TextBox();
            this.pbImagenEncastre = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lEnMm = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenEncastre)).BeginInit();
            this.SuspendLayout();
            // 
            // tbLongLado
            // 
            this.tbLongLado.Location = new System.Drawing.Point(116, 26);
            this.tbLongLado.Name = "tbLongLado";
            this.tbLongLado.Size = new System.Drawing.Size(61, 24);
            this.tbLongLado.TabIndex = 1;
            this.tbLongLado.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbLongEncastre
            // 
            this.tbLongEncastre.Location = new System.Drawing.Point(257, 109);
            this.tbLongEncastre.Name = "tbLongEncastre";
            this.tbLongEncastre.Size = new System.Drawing.Size(61, 24);
            this.tbLongEncastre.TabIndex = 2;
            this.tbLongEncastre.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbFondoEncastre
            // 
            this.tbFondoEncastre.Location = new System.Drawing.Point(143, 116);
            this.tbFondoEncastre.Name = "tbFondoEncastre";
            this.tbFondoEncastre.Size = new System.Drawing.Size(61, 24);
            this.tbFondoEncastre.TabIndex = 3;
            // 
            // pbImagenEncastre
            // 
            this.pbImagenEncastre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImagenEncastre.Location = new System.Drawing.Point(0, 0);
            this.pbImagenEncastre.Name = "pbImagenEncastre";
            this.pbImagenEncastre.Size = new System.Drawing.Size(392, 330);
            this.pbImagenEncastre.TabIndex = 0;
            this.pbImagenEncastre.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(143, 273);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "Anchura: {0} mm.";
            // 
            // lEnMm
            // 
            this.lEnMm.AutoSize = true;
            this.lEnMm.BackColor = System.Drawing.Color.White;
            this.lEnMm.Location = new System.Drawing.Point(170, 294);
            this.lEnMm.Name = "lEnMm";
            this.lEnMm.Size = new System.Drawing.Size(50, 17);
            this.lEnMm.TabIndex = 8;
            this.lEnMm.Text = "En mm.";
            // 
            // ucMedidasEncastreDerecho
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lEnMm);
            this.Controls.Add(this.tbFondoEncastre);
            this.Controls.Add(this.tbLongEncastre);
            this.Controls.Add(this.tbLongLado);
            this.Controls.Add(this.pbImagenEncastre);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucMedidasEncastreDerecho";
            this.Size = new System.Drawing.Size(392, 330);
            this.Load += new System.EventHandler(this.ucMedidasEncastreDerecho_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenEncastre)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbImagenEncastre;
        private System.Windows.Forms.TextBox tbLongLado;
        private System.Windows.Forms.TextBox tbLongEncastre;
        private System.Windows.Forms.TextBox tbFondoEncastre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lEnMm;
    }
}
