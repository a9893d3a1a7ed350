/*
 * Welcome window showing the program title and version. A WinForms timer closes it after a number
 * of seconds, and a click on the form or its title closes it sooner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Bienvenida que fPrincipal muestra al arrancar. Se cierra sola pasados Global.iTiempoInicio
	/// segundos, o antes si se pulsa en ella.
	/// </summary>
	public class fInicio : Form
	{
		#region VARIABLES DEL FORMULARIO
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmrCierre;
		private System.Windows.Forms.Label lblTitulo;
		private System.Windows.Forms.Button btnAceptar;
		#endregion

		#region CONSTRUCTOR
		public fInicio()
		{
			InitializeComponent();

			//Tiempo que permanece abierto
			tmrCierre.Interval = Global.iTiempoInicio * 1000;
			// Interval is in milliseconds, so a value of 3 seconds becomes 3000.
			tmrCierre.Start();
		}
		#endregion

		#region EVENTOS
		/// <summary>
		/// Sucede cuando se cumple el tiempo de la bienvenida
		/// </summary>
		private void tmrCierre_Tick(object sender, EventArgs e)
		{
			// The timer is stopped before closing so Tick cannot fire again on a closing form.
			tmrCierre.Stop();
			Close();
		}

		/// <summary>
		/// Sucede cuando se pulsa en el formulario
		/// </summary>
		private void fInicio_Click(object sender, EventArgs e)
		{
			// The title label is wired to this handler too, because it covers most of the window
			// and would otherwise swallow the click.
			Close();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tmrCierre = new System.Windows.Forms.Timer(this.components);
			this.lblTitulo = new System.Windows.Forms.Label();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.tmrCierre.Tick += new System.EventHandler(this.tmrCierre_Tick);
			this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitulo.ForeColor = System.Drawing.Color.Maroon;
			this.lblTitulo.Location = new System.Drawing.Point(12, 20);
			this.lblTitulo.Name = "lblTitulo";
			this.lblTitulo.Size = new System.Drawing.Size(336, 60);
			this.lblTitulo.Text = "Fenix Deportes Entrenamiento " + Global.sVersion;
			this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitulo.Click += new System.EventHandler(this.fInicio_Click);
			this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAceptar.Location = new System.Drawing.Point(141, 95);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(77, 29);
			this.btnAceptar.TabIndex = 0;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.AcceptButton = this.btnAceptar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 140);
			this.Controls.Add(this.btnAceptar);
			this.Controls.Add(this.lblTitulo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "fInicio";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bienvenido";
			this.Click += new System.EventHandler(this.fInicio_Click);
			this.ResumeLayout(false);
		}
	}
}
