/*
 * Small options window whose only action opens the print setup dialog on the shared
 * Global.pdImpresora. Whatever is chosen stays in that shared object for later reports. The form
 * saves nothing itself, and Volver only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Opciones del programa: la configuración de impresora de la que parten todos los informes
	/// (Global.pdImpresora).
	/// </summary>
	public class fOpciones : Form
	{
		#region VARIABLES DEL FORMULARIO
		private System.Windows.Forms.GroupBox gbImpresora;
		private System.Windows.Forms.Button btnImpresora;
		private System.Windows.Forms.Button btnVolver;
		#endregion

		#region CONSTRUCTOR
		public fOpciones()
		{
			InitializeComponent();
		}
		#endregion

		#region EVENTOS
		/// <summary>
		/// Sucede cuando se pulsa el botón de configurar la impresora
		/// </summary>
		private void btnImpresora_Click(object sender, EventArgs e)
		{
			//la configuración elegida queda para todos los informes
			Global.pdImpresora.ShowDialog();
		}
		#endregion

		private void InitializeComponent()
		{
			this.gbImpresora = new System.Windows.Forms.GroupBox();
			this.btnImpresora = new System.Windows.Forms.Button();
			this.btnVolver = new System.Windows.Forms.Button();
			this.gbImpresora.SuspendLayout();
			this.SuspendLayout();
			this.gbImpresora.Controls.Add(this.btnImpresora);
			this.gbImpresora.Location = new System.Drawing.Point(13, 12);
			this.gbImpresora.Name = "gbImpresora";
			this.gbImpresora.Size = new System.Drawing.Size(259, 70);
			this.gbImpresora.TabIndex = 0;
			this.gbImpresora.TabStop = false;
			this.gbImpresora.Text = "Impresora de los informes";
			this.btnImpresora.Location = new System.Drawing.Point(40, 26);
			this.btnImpresora.Name = "btnImpresora";
			this.btnImpresora.Size = new System.Drawing.Size(180, 29);
			this.btnImpresora.TabIndex = 0;
			this.btnImpresora.Text = "Configurar impresora...";
			this.btnImpresora.UseVisualStyleBackColor = true;
			this.btnImpresora.Click += new System.EventHandler(this.btnImpresora_Click);
			this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnVolver.Location = new System.Drawing.Point(104, 92);
			this.btnVolver.Name = "btnVolver";
			this.btnVolver.Size = new System.Drawing.Size(77, 29);
			this.btnVolver.TabIndex = 10;
			this.btnVolver.Text = "Volver";
			this.btnVolver.UseVisualStyleBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnVolver;
			this.ClientSize = new System.Drawing.Size(285, 132);
			this.Controls.Add(this.btnVolver);
			this.Controls.Add(this.gbImpresora);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "fOpciones";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Opciones";
			this.gbImpresora.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
