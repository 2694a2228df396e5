namespace AsistElemBajoEscalera.Forms.UserControls
{
    partial class ucTiradaHorizontal
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbAlturaMueble = new System.Windows.Forms.TextBox();
            this.lAlturaMueble = new System.Windows.Forms.Label();
            this.tbAlturaTrasera = new System.Windows.Forms.TextBox();
            this.lAlturaTrasera = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbAlturaMueble
            // 
            this.tbAlturaMueble.Location = new System.Drawing.Point(121, 1);
            this.tbAlturaMueble.Name = "tbAlturaMueble";
            this.tbAlturaMueble.Size = new System.Drawing.Size(85, 20);
            this.tbAlturaMueble.TabIndex = 62;
            // 
            // lAlturaMueble
            // 
            this.lAlturaMueble.AutoSize = true;
            this.lAlturaMueble.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAlturaMueble.ForeColor = System.Drawing.Color.DimGray;
            this.lAlturaMueble.Location = new System.Drawing.Point(1, 4);
            this.lAlturaMueble.Name = "lAlturaMueble";
            this.lAlturaMueble.Size = new System.Drawing.Size(113, 18);
            this.lAlturaMueble.TabIndex = 63;
            this.lAlturaMueble.Text = "Altura del mueble";
            // 
            // tbAlturaTrasera
            // 
            this.tbAlturaTrasera.Location = new System.Drawing.Point(121, 26);
            this.tbAlturaTrasera.Name = "tbAlturaTrasera";
            this.tbAlturaTrasera.Size = new System.Drawing.Size(85, 20);
            this.tbAlturaTrasera.TabIndex = 64;
            this.tbAlturaTrasera.Leave += new System.EventHandler(this.tbAlturaTrasera_Leave);
            // 
            // lAlturaTrasera
            // 
            this.lAlturaTrasera.AutoSize = true;
            this.lAlturaTrasera.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAlturaTrasera.ForeColor = System.Drawing.Color.DimGray;
            this.lAlturaTrasera.Location = new System.Drawing.Point(1, 29);
            this.lAlturaTrasera.Name = "lAlturaTrasera";
            this.lAlturaTrasera.Size = new System.Drawing.Size(89, 18);
            this.lAlturaTrasera.TabIndex = 61;
            this.lAlturaTrasera.Text = "Altura trasera";
            // 
            // ucTiradaHorizontal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tbAlturaMueble);
            this.Controls.Add(this.lAlturaMueble);
            this.Controls.Add(this.tbAlturaTrasera);
            this.Controls.Add(this.lAlturaTrasera);
            this.Name = "ucTiradaHorizontal";
            this.Size = new System.Drawing.Size(207, 47);
            this.Load += new System.EventHandler(this.ucTiradaHorizontal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbAlturaMueble;
        private System.Windows.Forms.Label lAlturaMueble;
        private System.Windows.Forms.TextBox tbAlturaTrasera;
        private System.Windows.Forms.Label lAlturaTrasera;
    }
}
