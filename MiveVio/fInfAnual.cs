/*
 * Lets the user choose the month and year a season starts, then builds the season report from them
 * and previews it. The accept button also carries DialogResult OK, so the form closes once the
 * preview returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MiveVio
{
	/// <summary>
	/// Elige la temporada (año y mes en que empieza) y muestra su informe anual (rTemporada).
	/// </summary>
	public class fInfAnual : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbTemporada;
		private System.Windows.Forms.Label lblMes;
		private System.Windows.Forms.Label lblYear;
		private System.Windows.Forms.ComboBox cbMes;
		private System.Windows.Forms.NumericUpDown nudYear;
		private System.Windows.Forms.Button btnAceptar;
		private System.Windows.Forms.Button btnCancelar;
		public fInfAnual()
		{
			this.InitializeComponent();
			// Por defecto, la temporada que empieza en septiembre de este año
			this.cbMes.SelectedIndex = 8;
			// The value must lie between the Minimum and Maximum set in InitializeComponent, 1990
			// to 2100.
			this.nudYear.Value = DateTime.Today.Year;
		}
		/// <summary>
		/// El mes se pasa empezando en 0 (Enero), como lo cuenta rTemporada.
		/// </summary>
		private void btnAceptar_Click(object sender, System.EventArgs e)
		{
			// cbMes is a DropDownList with an index set in the constructor, so SelectedIndex is
			// always 0 to 11 here.
			rTemporada rInforme = new rTemporada((int)this.nudYear.Value, this.cbMes.SelectedIndex);
			rInforme.Previsualizar();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.gbTemporada = new System.Windows.Forms.GroupBox();
			this.lblMes = new System.Windows.Forms.Label();
			this.lblYear = new System.Windows.Forms.Label();
			this.cbMes = new System.Windows.Forms.ComboBox();
			this.nudYear = new System.Windows.Forms.NumericUpDown();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.gbTemporada.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudYear)).BeginInit();
			base.SuspendLayout();
			this.gbTemporada.Controls.Add(this.lblMes);
			this.gbTemporada.Controls.Add(this.cbMes);
			this.gbTemporada.Controls.Add(this.lblYear);
			this.gbTemporada.Controls.Add(this.nudYear);
			this.gbTemporada.Location = new System.Drawing.Point(13, 12);
			this.gbTemporada.Name = "gbTemporada";
			this.gbTemporada.Size = new System.Drawing.Size(359, 103);
			this.gbTemporada.TabIndex = 0;
			this.gbTemporada.TabStop = false;
			this.gbTemporada.Text = "Comienzo de la temporada";
			this.lblMes.AutoSize = true;
			this.lblMes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMes.Location = new System.Drawing.Point(21, 30);
			this.lblMes.Name = "lblMes";
			this.lblMes.Size = new System.Drawing.Size(35, 16);
			this.lblMes.TabIndex = 0;
			this.lblMes.Text = "Mes:";
			this.cbMes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.cbMes.Items.AddRange(new object[] { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" });
			this.cbMes.Location = new System.Drawing.Point(80, 27);
			this.cbMes.Name = "cbMes";
			this.cbMes.Size = new System.Drawing.Size(160, 24);
			this.cbMes.TabIndex = 1;
			this.lblYear.AutoSize = true;
			this.lblYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblYear.Location = new System.Drawing.Point(21, 64);
			this.lblYear.Name = "lblYear";
			this.lblYear.Size = new System.Drawing.Size(34, 16);
			this.lblYear.TabIndex = 2;
			this.lblYear.Text = "Año:";
			this.nudYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nudYear.Location = new System.Drawing.Point(80, 62);
			this.nudYear.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
			this.nudYear.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
			this.nudYear.Name = "nudYear";
			this.nudYear.Size = new System.Drawing.Size(80, 22);
			this.nudYear.TabIndex = 3;
			this.nudYear.Value = new decimal(new int[] { 1990, 0, 0, 0 });
			this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAceptar.Location = new System.Drawing.Point(103, 125);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(87, 29);
			this.btnAceptar.TabIndex = 10;
			this.btnAceptar.Text = "Ver informe";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(197, 125);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(87, 29);
			this.btnCancelar.TabIndex = 20;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			base.AcceptButton = this.btnAceptar;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.btnCancelar;
			base.ClientSize = new System.Drawing.Size(386, 164);
			base.Controls.Add(this.btnCancelar);
			base.Controls.Add(this.btnAceptar);
			base.Controls.Add(this.gbTemporada);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "fInfAnual";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Informe anual";
			this.gbTemporada.ResumeLayout(false);
			this.gbTemporada.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudYear)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
