/*
 * Presents a day title, set through setTituloDia, and two grouped radio buttons with the
 * physical/technical one preselected. Clicking Aceptar stores 0 or 1 in iOpcion before the
 * button's OK dialog result closes the form, so callers read getOpcion after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MiveVio
{
	/// <summary>
	/// Chooses, for the day shown in lblDia, between physical/technical exercises (0) and
	/// technical/tactical sessions (1).
	/// </summary>
	public class fElegirFT_TT : Form
	{
		private int iOpcion;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbOpciones;
		private System.Windows.Forms.RadioButton rbTT;
		private System.Windows.Forms.RadioButton rbFT;
		private System.Windows.Forms.Button btnAceptar;
		private System.Windows.Forms.Button btnCancelar;
		private System.Windows.Forms.Label lblDia;
		public fElegirFT_TT()
		{
			this.iOpcion = 0;
			this.InitializeComponent();
		}
		/// <summary>
		/// Cancelling leaves iOpcion at 0, the same value as the physical/technical option, so only
		/// the dialog result distinguishes a cancel.
		/// </summary>
		private void btnAceptar_Click(object sender, System.EventArgs e)
		{
			if (this.rbFT.Checked)
			{
				this.iOpcion = 0;
				return;
			}
			// Reached whenever rbFT is unchecked. Both radios share gbOpciones, so this means rbTT
			// is selected.
			this.iOpcion = 1;
		}
		public void setTituloDia(string sTituloDia)
		{
			// Replaces the "<día>" placeholder text, so call it before ShowDialog.
			this.lblDia.Text = sTituloDia;
		}
		public int getOpcion()
		{
			return this.iOpcion;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiveVio.fElegirFT_TT));
			this.gbOpciones = new System.Windows.Forms.GroupBox();
			this.rbTT = new System.Windows.Forms.RadioButton();
			this.rbFT = new System.Windows.Forms.RadioButton();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.lblDia = new System.Windows.Forms.Label();
			this.gbOpciones.SuspendLayout();
			base.SuspendLayout();
			this.gbOpciones.Controls.Add(this.rbTT);
			this.gbOpciones.Controls.Add(this.rbFT);
			this.gbOpciones.Location = new System.Drawing.Point(13, 42);
			this.gbOpciones.Name = "gbOpciones";
			this.gbOpciones.Size = new System.Drawing.Size(359, 103);
			this.gbOpciones.TabIndex = 0;
			this.gbOpciones.TabStop = false;
			this.gbOpciones.Text = "Seleccione una opción";
			this.rbTT.AutoSize = true;
			this.rbTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rbTT.Location = new System.Drawing.Point(21, 60);
			this.rbTT.Name = "rbTT";
			this.rbTT.Size = new System.Drawing.Size(307, 20);
			this.rbTT.TabIndex = 1;
			this.rbTT.Text = "Asignar o modificar sesiones Técnico/Tácticas";
			this.rbTT.UseVisualStyleBackColor = true;
			this.rbFT.AutoSize = true;
			this.rbFT.Checked = true;
			this.rbFT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rbFT.Location = new System.Drawing.Point(21, 30);
			this.rbFT.Name = "rbFT";
			this.rbFT.Size = new System.Drawing.Size(301, 20);
			this.rbFT.TabIndex = 0;
			this.rbFT.TabStop = true;
			this.rbFT.Text = "Asignar o modificar ejercicios Físico/Técnicos";
			this.rbFT.UseVisualStyleBackColor = true;
			this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAceptar.Location = new System.Drawing.Point(113, 155);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(77, 29);
			this.btnAceptar.TabIndex = 10;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(197, 155);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(77, 29);
			this.btnCancelar.TabIndex = 20;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			this.lblDia.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblDia.Location = new System.Drawing.Point(13, 10);
			this.lblDia.Name = "lblDia";
			this.lblDia.Size = new System.Drawing.Size(359, 23);
			this.lblDia.TabIndex = 2;
			this.lblDia.Text = "<día>";
			this.lblDia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(386, 194);
			base.Controls.Add(this.lblDia);
			base.Controls.Add(this.btnCancelar);
			base.Controls.Add(this.btnAceptar);
			base.Controls.Add(this.gbOpciones);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "fElegirFT_TT";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Planificación temporal";
			this.gbOpciones.ResumeLayout(false);
			this.gbOpciones.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
