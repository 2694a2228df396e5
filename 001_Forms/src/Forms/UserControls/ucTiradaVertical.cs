/*
 * A Windows Forms control that edits three linked heights: a read-only furniture height, a left
 * side, a right side, and the difference between the sides. Leaving any editable box runs one
 * recalculation. If a side is fixed, the other side becomes the fixed side minus the difference.
 * The furniture height then becomes the larger side, and the difference becomes the absolute gap.
 * After that, ValorModificado is raised with the new side values and a flag saying whether either
 * side's text differs from the snapshot taken on Load.
 */
using System;
using System.Windows.Forms;
using QuaneRix.Utilities;

namespace AsistElemBajoEscalera.Forms.UserControls
{
	public class ucTiradaVertical : UserControl
	{
		/// <summary>
		/// Side texts captured in the Load handler, after any constructor values are set, and
		/// compared as strings when the event is built, so "070" versus "70" counts as a change.
		/// </summary>
		private string _AlturaCostadoDerOrig;
		private string _AlturaCostadoIzqOrig;

		// EventHandlers para que se pueda detectar que se ha cambiado algún valor
		public delegate void ValoresModificadoEventHandler(object sender, ValorModificadoEventArgs e);

		/// <summary>
		/// Evento encargado de disparar el cambio en algún valor
		/// </summary>
		public event ValoresModificadoEventHandler ValorModificado;

		/// <summary>
		/// Método al que se llamará desde el evento
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnValorModificado(ValorModificadoEventArgs e) {
			// Si hay suscriptores se lanza el evento
			if (ValorModificado != null) {
				ValorModificado(this, e);
			}
		}

		public ucTiradaVertical()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Este constructor estará destinado a usarse cuando se carga en suelo, ya que se tienen valores por parámetros
		/// </summary>
		/// <param name="alturaMueble"></param>
		/// <param name="alturaDerecha"></param>
		/// <param name="alturaIzquierda"></param>
		public ucTiradaVertical(string alturaMueble, string alturaDerecha, string alturaIzquierda) {
			// Llama a los componentes
			InitializeComponent();

			// Cargamos los valores externos en los Textbox + lo que corresponda
			AlturaMueble = alturaMueble;
			// If a text does not parse, the Int getters read it as 0.
			AlturaCostadoDer = alturaDerecha;
			AlturaCostadoIzq = alturaIzquierda;
			// Raises the furniture height to the larger side; for example, furniture 80, right 90
			// and left 70 give furniture 90 and difference 20.
			if (AlturaMuebleInt < AlturaCostadoDerInt) {
				AlturaMuebleInt = AlturaCostadoDerInt;
			}
			if (AlturaMuebleInt < AlturaCostadoIzqInt) {
				AlturaMuebleInt = AlturaCostadoIzqInt;
			}
			DiferenciaAlturaInt = Math.Abs(AlturaCostadoDerInt - AlturaCostadoIzqInt);
		}

		#region Public Properties
		public string AlturaMueble {
			get { return tbAlturaMueble.Text; }
			set { tbAlturaMueble.Text = value; }
		}
		public string AlturaCostadoDer {
			get { return tbAlturaCostadoDer.Text; }
			set { tbAlturaCostadoDer.Text = value; }
		}
		public string AlturaCostadoIzq {
			get { return tbAlturaCostadoIzq.Text; }
			set { tbAlturaCostadoIzq.Text = value; }
		}
		public string DiferenciaAltura {
			get { return tbDiferenciaAltura.Text; }
			set { tbDiferenciaAltura.Text = value; }
		}
		/// <summary>
		/// Text that does not parse as an int reads as 0; the setter writes the decimal text back.
		/// </summary>
		public int AlturaMuebleInt {
			get {
				int res;
				int.TryParse(tbAlturaMueble.Text, out res);
				return res;
			}
			set { tbAlturaMueble.Text = value.ToString(); }
		}
		public int AlturaCostadoDerInt {
			get {
				int res;
				int.TryParse(tbAlturaCostadoDer.Text, out res);
				return res;
			}
			set { tbAlturaCostadoDer.Text = value.ToString(); }
		}
		public int AlturaCostadoIzqInt {
			get {
				int res;
				int.TryParse(tbAlturaCostadoIzq.Text, out res);
				return res;
			}
			set { tbAlturaCostadoIzq.Text = value.ToString(); }
		}
		public int DiferenciaAlturaInt {
			get {
				int res;
				int.TryParse(tbDiferenciaAltura.Text, out res);
				return res;
			}
			set { tbDiferenciaAltura.Text = value.ToString(); }
		}
		public bool FijarIzq {
			get { return cbFijarIzq.Checked; }
			set { cbFijarIzq.Checked = value; }
		}
		public bool FijarDcho {
			get { return cbFijarDcho.Checked; }
			set { cbFijarDcho.Checked = value; }
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Controla los cambios de los Checkbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbFijarCostado_CheckedChanged(object sender, EventArgs e) {
			// Both checkboxes share this handler. Checking one unchecks the other, which re-enters
			// here with Checked false. That inner call finds the first box still checked, so both
			// side boxes are not re-enabled.
			CheckBox cb = (CheckBox)sender;
			if (cb.Checked) {
				switch (cb.Name) {
					case "cbFijarDcho":
						// The fixed side takes the furniture height, so the recalculation below
						// derives the other side from it; for example, furniture 90 and difference
						// 20 give right 90 and left 70.
						tbAlturaCostadoDer.Text = tbAlturaMueble.Text;
						tbAlturaCostadoDer.Enabled = true;
						tbAlturaCostadoIzq.Enabled = false;
						cbFijarIzq.Checked = false;
						break;
					case "cbFijarIzq":
						tbAlturaCostadoIzq.Text = tbAlturaMueble.Text;
						tbAlturaCostadoDer.Enabled = false;
						tbAlturaCostadoIzq.Enabled = true;
						cbFijarDcho.Checked = false;
						break;
					default:
						return;
				}
				// The method ignores sender and e, so the textbox passed here only mirrors which
				// side was fixed.
				tbDiferenciaAltura_Leave(cb.Name == "cbFijarDcho" ? tbAlturaCostadoDer : tbAlturaCostadoIzq, null);
			} else {
				if (!cbFijarDcho.Checked && !cbFijarIzq.Checked) {
					tbAlturaCostadoDer.Enabled = true;
					tbAlturaCostadoIzq.Enabled = true;
				}
			}
		}
		/// <summary>
		/// En el momento que se elimina el foco del textbox se activa el cálculo para obtener cálculos corregidos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tbDiferenciaAltura_Leave(object sender, EventArgs e) {
			// These values are overwritten below before they are read.
			int alturaDer = AlturaCostadoDerInt;
			int alturaIzq = AlturaCostadoIzqInt;

			int valor;
			// Unparsable difference text counts as 0. A negative value skips the side adjustment
			// and is later replaced by the absolute gap.
			int.TryParse(tbDiferenciaAltura.Text, out valor);

			// Si ha cambiado la diferencia de altura cambia la altura del costado correspondiente
			if (valor >= 0) {
				if (cbFijarDcho.Checked) {
					int.TryParse(tbAlturaCostadoDer.Text, out alturaDer);
					tbAlturaCostadoIzq.Text = (alturaDer - valor).ToString();
				}
				if (cbFijarIzq.Checked) {
					int.TryParse(tbAlturaCostadoIzq.Text, out alturaIzq);
					tbAlturaCostadoDer.Text = (alturaIzq - valor).ToString();
				}
			}

			// Se comprueba cuál es mayor, de ser necesario se cambia la altura del mueble
			int.TryParse(tbAlturaCostadoDer.Text, out alturaDer);
			int.TryParse(tbAlturaCostadoIzq.Text, out alturaIzq);
			valor = Math.Abs(alturaDer - alturaIzq);
			// On a tie the right side is used; both branches write the same number.
			if (alturaDer >= alturaIzq) {
				tbAlturaMueble.Text = alturaDer.ToString();
			}
			if (alturaIzq > alturaDer) {
				tbAlturaMueble.Text = alturaIzq.ToString();
			}
			tbDiferenciaAltura.Text = valor.ToString();

			// Enviamos el evento con los datos modificados
			if (ValorModificado != null) {
				var eventArgs = new ValorModificadoEventArgs();
				eventArgs.AlturaCostadoDerNuevo = AlturaCostadoDerInt;
				eventArgs.AlturaCostadoIzqNuevo = AlturaCostadoIzqInt;
				// Compares text, not numbers, against the Load snapshot.
				eventArgs.Modificaciones = AlturaCostadoDer != _AlturaCostadoDerOrig || AlturaCostadoIzq != _AlturaCostadoIzqOrig;
				ValorModificado(this, eventArgs);
			}
		}
		#endregion

		#region Form events
		private void ucTiradaVertical_Load(object sender, EventArgs e) {
			// Calls the hiding Focus below, so the left side box gets the caret.
			Focus();

			_AlturaCostadoDerOrig = AlturaCostadoDer;
			_AlturaCostadoIzqOrig = AlturaCostadoIzq;

			lAlturaMueble.Text = TranslatePlugin.TradAlturaMueble;
			lDiferenciaAltura.Text = TranslatePlugin.TradDiferenciaAltura;
			lAlturaLadoDer.Text = TranslatePlugin.TradAlturaCostadoDerecho;
			lAlturaLadoIzq.Text = TranslatePlugin.TradAlturaCostadoIzquierdo;
			cbFijarDcho.Text = TranslatePlugin.TradFijar;
			cbFijarIzq.Text = cbFijarDcho.Text;
		}
		/// <summary>
		/// Raises the same event as the Leave handler, without recalculating any height.
		/// </summary>
		private void rbChaflan_CheckedChanged(object sender, EventArgs e) {
			if (ValorModificado != null) {
				var eventArgs = new ValorModificadoEventArgs();
				eventArgs.AlturaCostadoDerNuevo = AlturaCostadoDerInt;
				eventArgs.AlturaCostadoIzqNuevo = AlturaCostadoIzqInt;
				eventArgs.Modificaciones = AlturaCostadoDer != _AlturaCostadoDerOrig || AlturaCostadoIzq != _AlturaCostadoIzqOrig;
				ValorModificado(this, eventArgs);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Hides Control.Focus rather than overriding it, so only calls made through a
		/// ucTiradaVertical reference reach this.
		/// </summary>
		public new void Focus() {
			tbAlturaCostadoIzq.Select();
		}
		/// <summary>
		/// Swaps the sides through the Int properties, so unparsable text becomes "0". Furniture
		/// height and difference stay valid because max and absolute gap are symmetric. No event is
		/// raised.
		/// </summary>
		public void Invertir() {
			int alturaIzq = AlturaCostadoIzqInt;
			AlturaCostadoIzqInt = AlturaCostadoDerInt;
			AlturaCostadoDerInt = alturaIzq;
		}

		#endregion

		private void textBox1_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Tab) {
				// Moves to the control after the left side box in tab order, keeping to tab stops
				// and wrapping at the end.
				SelectNextControl(tbAlturaCostadoIzq, true, true, true, true);
			}
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer container; the child controls are disposed by the base class.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Tab order runs left side, fix-left, right side, fix-right, difference. All three
		/// editable boxes share the Leave recalculation, and the furniture box is read-only.
		/// </summary>
		private void InitializeComponent() {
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
			this.pContainer.TabStop = true;
			// 
			// cbFijarDcho
			// 
			this.cbFijarDcho.AutoSize = true;
			this.cbFijarDcho.Location = new System.Drawing.Point(226, 53);
			this.cbFijarDcho.Name = "cbFijarDcho";
			this.cbFijarDcho.Size = new System.Drawing.Size(45, 17);
			this.cbFijarDcho.TabIndex = 5;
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
			this.cbFijarIzq.TabIndex = 3;
			this.cbFijarIzq.Text = "Fijar";
			this.cbFijarIzq.UseVisualStyleBackColor = true;
			this.cbFijarIzq.CheckedChanged += new System.EventHandler(this.cbFijarCostado_CheckedChanged);
			// 
			// tbDiferenciaAltura
			// 
			this.tbDiferenciaAltura.Location = new System.Drawing.Point(135, 76);
			this.tbDiferenciaAltura.Name = "tbDiferenciaAltura";
			this.tbDiferenciaAltura.Size = new System.Drawing.Size(85, 20);
			this.tbDiferenciaAltura.TabIndex = 6;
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
			this.tbAlturaCostadoDer.TabIndex = 4;
			this.tbAlturaCostadoDer.Leave += new System.EventHandler(this.tbDiferenciaAltura_Leave);
			// 
			// lAlturaLadoDer
			// 
			this.lAlturaLadoDer.AutoSize = true;
			this.lAlturaLadoDer.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lAlturaLadoDer.ForeColor = System.Drawing.Color.DimGray;
			this.lAlturaLadoDer.Location = new System.Drawing.Point(1, 54);
			this.lAlturaLadoDer.Name = "lAlturaLadoDer";
			this.lAlturaLadoDer.Size = new System.Drawing.Size(121, 18);
			this.lAlturaLadoDer.TabIndex = 55;
			this.lAlturaLadoDer.Text = "Altura costado der.";
			// 
			// tbAlturaCostadoIzq
			// 
			this.tbAlturaCostadoIzq.Location = new System.Drawing.Point(135, 26);
			this.tbAlturaCostadoIzq.Name = "tbAlturaCostadoIzq";
			this.tbAlturaCostadoIzq.Size = new System.Drawing.Size(85, 20);
			this.tbAlturaCostadoIzq.TabIndex = 2;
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
			this.lAlturaLadoIzq.Size = new System.Drawing.Size(118, 18);
			this.lAlturaLadoIzq.TabIndex = 53;
			this.lAlturaLadoIzq.Text = "Altura costado izq.";
			// 
			// lAlturaMueble
			// 
			this.lAlturaMueble.AutoSize = true;
			this.lAlturaMueble.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lAlturaMueble.ForeColor = System.Drawing.Color.DimGray;
			this.lAlturaMueble.Location = new System.Drawing.Point(1, 4);
			this.lAlturaMueble.Name = "lAlturaMueble";
			this.lAlturaMueble.Size = new System.Drawing.Size(113, 18);
			this.lAlturaMueble.TabIndex = 52;
			this.lAlturaMueble.Text = "Altura del mueble";
			// 
			// ucTiradaVertical
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pContainer);
			this.Name = "ucTiradaVertical";
			this.Size = new System.Drawing.Size(273, 97);
			this.Load += new System.EventHandler(this.ucTiradaVertical_Load);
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
