namespace AsistElemBajoEscalera.Forms.UserControls
{
    partial class ucMedidasEncastreDerechoLAbierta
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
            if (disposing && (pbImagen.Image != null))
            {
                pbImagen.Image.Dispose();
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
            this.tbLongLadoIzquierdo = new System.Windows.Forms.TextBox();
            this.tbLongEncastre = new System.Windows.Forms.TextBox();
            this.tbLongLadoDerecho = new System.Windows.Forms.TextBox();
            this.tbFondoEncastre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lEnMm = new System.Windows.Forms.Label();
            this.pbImagen = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagen)).BeginInit();
            this.SuspendLayout();
            // 
            // tbLongLadoIzquierdo
            // 
            this.tbLongLadoIzquierdo.Location = new System.Drawing.Point(94, 10);
            this.tbLongLadoIzquierdo.Name = "tbLongLadoIzquierdo";
            this.tbLongLadoIzquierdo.Size = new System.Drawing.Size(61, 24);
            this.tbLongLadoIzquierdo.TabIndex = 3;
            this.tbLongLadoIzquierdo.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbLongEncastre
            // 
            this.tbLongEncastre.Location = new System.Drawing.Point(176, 10);
            this.tbLongEncastre.Name = "tbLongEncastre";
            this.tbLongEncastre.Size = new System.Drawing.Size(61, 24);
            this.tbLongEncastre.TabIndex = 4;
            this.tbLongEncastre.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbLongLadoDerecho
            // 
            this.tbLongLadoDerecho.Location = new System.Drawing.Point(249, 10);
            this.tbLongLadoDerecho.Name = "tbLongLadoDerecho";
            this.tbLongLadoDerecho.Size = new System.Drawing.Size(61, 24);
            this.tbLongLadoDerecho.TabIndex = 5;
            this.tbLongLadoDerecho.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // tbFondoEncastre
            // 
            this.tbFondoEncastre.Location = new System.Drawing.Point(76, 95);
            this.tbFondoEncastre.Name = "tbFondoEncastre";
            this.tbFondoEncastre.Size = new System.Drawing.Size(61, 24);
            this.tbFondoEncastre.TabIndex = 6;
            this.tbFondoEncastre.Leave += new System.EventHandler(this.tbMedidas_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(146, 317);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "Anchura: {0} mm.";
            // 
            // lEnMm
            // 
            this.lEnMm.AutoSize = true;
            this.lEnMm.BackColor = System.Drawing.Color.White;
            this.lEnMm.Location = new System.Drawing.Point(173, 338);
            this.lEnMm.Name = "lEnMm";
            this.lEnMm.Size = new System.Drawing.Size(50, 17);
            this.lEnMm.TabIndex = 10;
            this.lEnMm.Text = "En mm.";
            // 
            // pbImagen
            // 
            this.pbImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImagen.Location = new System.Drawing.Point(0, 0);
            this.pbImagen.Name = "pbImagen";
            this.pbImagen.Size = new System.Drawing.Size(392, 360);
            this.pbImagen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbImagen.TabIndex = 0;
            this.pbImagen.TabStop = false;
            // 
            // ucMedidasEncastreDerechoLAbierta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lEnMm);
            this.Controls.Add(this.tbFondoEncastre);
            this.Controls.Add(this.tbLongLadoDerecho);
            this.Controls.Add(this.tbLongEncastre);
            this.Controls.Add(this.tbLongLadoIzquierdo);
            this.Controls.Add(this.pbImagen);
            this.Font = new System.Drawing.Font("Open Sans", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ucMedidasEncastreDerechoLAbierta";
            this.Size = new System.Drawing.Size(392, 360);
            this.Load += new System.EventHandler(this.ucMedidasEncastreDerechoLAbierta_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImagen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbImagen;
        private System.Windows.Forms.TextBox tbLongLadoIzquierdo;
        private System.Windows.Forms.TextBox tbLongEncastre;
        private System.Windows.Forms.TextBox tbLongLadoDerecho;
        private System.Windows.Forms.TextBox tbFondoEncastre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lEnMm;
    }
}
