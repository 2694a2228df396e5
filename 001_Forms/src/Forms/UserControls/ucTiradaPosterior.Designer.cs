namespace AsistElemBajoEscalera.Forms.UserControls
{
    partial class ucTiradaPosterior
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
            this.tbProfundidadCostIzq = new System.Windows.Forms.TextBox();
            this.tbProfundidadCostDer = new System.Windows.Forms.TextBox();
            this.lProfCostIzquierdo = new System.Windows.Forms.Label();
            this.lProfCostDerecho = new System.Windows.Forms.Label();
            this.tbProfundidadMueble = new System.Windows.Forms.TextBox();
            this.lProfundidadMueble = new System.Windows.Forms.Label();
            this.rbChaflanPuertas = new System.Windows.Forms.RadioButton();
            this.rbChaflanPosterior = new System.Windows.Forms.RadioButton();
            this.lPosicionChaflan = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbProfundidadCostIzq
            // 
            this.tbProfundidadCostIzq.Location = new System.Drawing.Point(180, 42);
            this.tbProfundidadCostIzq.Name = "tbProfundidadCostIzq";
            this.tbProfundidadCostIzq.Size = new System.Drawing.Size(85, 20);
            this.tbProfundidadCostIzq.TabIndex = 3;
            this.tbProfundidadCostIzq.Leave += new System.EventHandler(this.tbProfundidadCostado_Leave);
            // 
            // tbProfundidadCostDer
            // 
            this.tbProfundidadCostDer.Location = new System.Drawing.Point(180, 21);
            this.tbProfundidadCostDer.Name = "tbProfundidadCostDer";
            this.tbProfundidadCostDer.Size = new System.Drawing.Size(85, 20);
            this.tbProfundidadCostDer.TabIndex = 2;
            this.tbProfundidadCostDer.Leave += new System.EventHandler(this.tbProfundidadCostado_Leave);
            // 
            // lProfCostIzquierdo
            // 
            this.lProfCostIzquierdo.AutoSize = true;
            this.lProfCostIzquierdo.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProfCostIzquierdo.ForeColor = System.Drawing.Color.DimGray;
            this.lProfCostIzquierdo.Location = new System.Drawing.Point(3, 45);
            this.lProfCostIzquierdo.Name = "lProfCostIzquierdo";
            this.lProfCostIzquierdo.Size = new System.Drawing.Size(173, 18);
            this.lProfCostIzquierdo.TabIndex = 57;
            this.lProfCostIzquierdo.Text = "Profundidad cost. izquierdo";
            // 
            // lProfCostDerecho
            // 
            this.lProfCostDerecho.AutoSize = true;
            this.lProfCostDerecho.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProfCostDerecho.ForeColor = System.Drawing.Color.DimGray;
            this.lProfCostDerecho.Location = new System.Drawing.Point(3, 24);
            this.lProfCostDerecho.Name = "lProfCostDerecho";
            this.lProfCostDerecho.Size = new System.Drawing.Size(166, 18);
            this.lProfCostDerecho.TabIndex = 56;
            this.lProfCostDerecho.Text = "Profundidad cost. derecho";
            // 
            // tbProfundidadMueble
            // 
            this.tbProfundidadMueble.Location = new System.Drawing.Point(180, 0);
            this.tbProfundidadMueble.Name = "tbProfundidadMueble";
            this.tbProfundidadMueble.ReadOnly = true;
            this.tbProfundidadMueble.Size = new System.Drawing.Size(85, 20);
            this.tbProfundidadMueble.TabIndex = 60;
            // 
            // lProfundidadMueble
            // 
            this.lProfundidadMueble.AutoSize = true;
            this.lProfundidadMueble.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProfundidadMueble.ForeColor = System.Drawing.Color.DimGray;
            this.lProfundidadMueble.Location = new System.Drawing.Point(3, 3);
            this.lProfundidadMueble.Name = "lProfundidadMueble";
            this.lProfundidadMueble.Size = new System.Drawing.Size(152, 18);
            this.lProfundidadMueble.TabIndex = 59;
            this.lProfundidadMueble.Text = "Profundidad del mueble";
            // 
            // rbChaflanPuertas
            // 
            this.rbChaflanPuertas.AutoSize = true;
            this.rbChaflanPuertas.Font = new System.Drawing.Font("Open Sans", 9.75F);
            this.rbChaflanPuertas.ForeColor = System.Drawing.Color.DimGray;
            this.rbChaflanPuertas.Location = new System.Drawing.Point(178, 64);
            this.rbChaflanPuertas.Name = "rbChaflanPuertas";
            this.rbChaflanPuertas.Size = new System.Drawing.Size(90, 22);
            this.rbChaflanPuertas.TabIndex = 4;
            this.rbChaflanPuertas.TabStop = true;
            this.rbChaflanPuertas.Text = "En puertas";
            this.rbChaflanPuertas.UseVisualStyleBackColor = true;
            this.rbChaflanPuertas.CheckedChanged += new System.EventHandler(this.rbChaflan_CheckedChanged);
            // 
            // rbChaflanPosterior
            // 
            this.rbChaflanPosterior.AutoSize = true;
            this.rbChaflanPosterior.Font = new System.Drawing.Font("Open Sans", 9.75F);
            this.rbChaflanPosterior.ForeColor = System.Drawing.Color.DimGray;
            this.rbChaflanPosterior.Location = new System.Drawing.Point(178, 81);
            this.rbChaflanPosterior.Name = "rbChaflanPosterior";
            this.rbChaflanPosterior.Size = new System.Drawing.Size(81, 22);
            this.rbChaflanPosterior.TabIndex = 5;
            this.rbChaflanPosterior.TabStop = true;
            this.rbChaflanPosterior.Text = "Posterior";
            this.rbChaflanPosterior.UseVisualStyleBackColor = true;
            this.rbChaflanPosterior.CheckedChanged += new System.EventHandler(this.rbChaflan_CheckedChanged);
            // 
            // lPosicionChaflan
            // 
            this.lPosicionChaflan.AutoSize = true;
            this.lPosicionChaflan.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPosicionChaflan.ForeColor = System.Drawing.Color.DimGray;
            this.lPosicionChaflan.Location = new System.Drawing.Point(3, 66);
            this.lPosicionChaflan.Name = "lPosicionChaflan";
            this.lPosicionChaflan.Size = new System.Drawing.Size(126, 18);
            this.lPosicionChaflan.TabIndex = 63;
            this.lPosicionChaflan.Text = "Posición del chaflán";
            // 
            // ucTiradaPosterior
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lPosicionChaflan);
            this.Controls.Add(this.rbChaflanPosterior);
            this.Controls.Add(this.rbChaflanPuertas);
            this.Controls.Add(this.tbProfundidadMueble);
            this.Controls.Add(this.lProfundidadMueble);
            this.Controls.Add(this.tbProfundidadCostIzq);
            this.Controls.Add(this.tbProfundidadCostDer);
            this.Controls.Add(this.lProfCostIzquierdo);
            this.Controls.Add(this.lProfCostDerecho);
            this.Name = "ucTiradaPosterior";
            this.Size = new System.Drawing.Size(266, 100);
            this.Load += new System.EventHandler(this.ucTiradaPosterior_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox tbProfundidadCostIzq;
        private System.Windows.Forms.TextBox tbProfundidadCostDer;
        private System.Windows.Forms.Label lProfCostIzquierdo;
        private System.Windows.Forms.Label lProfCostDerecho;
        private System.Windows.Forms.TextBox tbProfundidadMueble;
        private System.Windows.Forms.Label lProfundidadMueble;
        private System.Windows.Forms.RadioButton rbChaflanPuertas;
        private System.Windows.Forms.RadioButton rbChaflanPosterior;
        private System.Windows.Forms.Label lPosicionChaflan;
    }
}
