namespace AsistElemBajoEscalera.Forms.UserControls
{
    partial class ucMedidasEncastreIzquierdo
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
            this.pbImagen = new System.Windows.Forms.PictureBox();
            this.tbLongLado = new System.Windows.Forms.TextBox();
            this.tbLongEncastre = new System.Windows.Forms.TextBox();
            this.tbFondoEncastre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lEnMm = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagen)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImagen
            // 
            this.pbImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImagen.Location = new System.Drawing.Point(0, 0);
            this.pbImagen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbImagen.Name = "pbImagen";
            this.pbImagen.Size = new System.Drawing.Size(392, 330);
            this.pbImagen.TabIndex = 0;
            this.pbImagen.TabStop = false;
            // 
            // tbLongLado
            // 
            this.tbLongLado.Location = new System.Drawing.Point(209, 26);
            this.tbLongLado.Name = "tbLongLado";
            this.tbLongLado.Size = new System.Drawing.Size(61, 24);
            this.tbLongLado.TabIndex = 1;
            this.tbLongLado.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbLongEncastre
            // 
            this.tbLongEncastre.Location = new System.Drawing.Point(70, 111);
            this.tbLongEncastre.Name = "tbLongEncastre";
            this.tbLongEncastre.Size = new System.Drawing.Size(61, 24);
            this.tbLongEncastre.TabIndex = 2;
            this.tbLongEncastre.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbFondoEncastre
            // 
            this.tbFondoEncastre.Location = new System.Drawing.Point(182, 117);
            this.tbFondoEncastre.Name = "tbFondoEncastre";
            this.tbFondoEncastre.Size = new System.Drawing.Size(61, 24);
            this.tbFondoEncastre.TabIndex = 3;
            this.tbFondoEncastre.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(143, 275);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "Anchura: {0} mm.";
            // 
            // lEnMm
            // 
            this.lEnMm.AutoSize = true;
            this.lEnMm.BackColor = System.Drawing.Color.White;
            this.lEnMm.Location = new System.Drawing.Point(170, 296);
            this.lEnMm.Name = "lEnMm";
            this.lEnMm.Size = new System.Drawing.Size(50, 17);
            this.lEnMm.TabIndex = 8;
            this.lEnMm.Text = "En mm.";
            // 
            // ucMedidasEncastreIzquierdo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lEnMm);
            this.Controls.Add(this.tbFondoEncastre);
            this.Controls.Add(this.tbLongEncastre);
            this.Controls.Add(this.tbLongLado);
            this.Controls.Add(this.pbImagen);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ucMedidasEncastreIzquierdo";
            this.Size = new System.Drawing.Size(392, 330);
            this.Load += new System.EventHandler(this.ucMedidasEncastreIzquierdo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImagen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbImagen;
        private System.Windows.Forms.TextBox tbLongLado;
        private System.Windows.Forms.TextBox tbLongEncastre;
        private System.Windows.Forms.TextBox tbFondoEncastre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lEnMm;
    }
}
