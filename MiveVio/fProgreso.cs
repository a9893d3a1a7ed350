using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MiveVio
{
	/// <summary>
	/// Ventana de progreso que se muestra (con Show) mientras dura una tarea larga: guardar una
	/// planificación o reestablecer los ejercicios. Se actualiza desde un bucle que no atiende
	/// mensajes, así que cada cambio se pinta en el momento.
	/// </summary>
	public class fProgreso : Form
	{
		private System.Windows.Forms.Label lblMensaje;
		private System.Windows.Forms.ProgressBar pbProgreso;

		#region Constructores

		public fProgreso(string sMensaje, int iMaximo)
		{
			this.InitializeComponent();
			this.lblMensaje.Text = sMensaje;
			this.pbProgreso.Maximum = iMaximo;
		}

		#endregion

		#region Métodos públicos

		/// <summary>
		/// Posición actual de la tarea, entre 0 y el máximo.
		/// </summary>
		public void setEstado(int iEstado)
		{
			this.pbProgreso.Value = iEstado;
			this.Refresh();
		}

		/// <summary>
		/// Nuevo máximo; la posición baja con él si lo pasaba.
		/// </summary>
		public void setMaximo(int iMaximo)
		{
			this.pbProgreso.Maximum = iMaximo;
			this.Refresh();
		}

		#endregion

		private void InitializeComponent()
		{
			this.lblMensaje = new System.Windows.Forms.Label();
			this.pbProgreso = new System.Windows.Forms.ProgressBar();
			base.SuspendLayout();
			this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMensaje.Location = new System.Drawing.Point(13, 10);
			this.lblMensaje.Name = "lblMensaje";
			this.lblMensaje.Size = new System.Drawing.Size(359, 23);
			this.lblMensaje.TabIndex = 0;
			this.lblMensaje.Text = "<mensaje>";
			this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.pbProgreso.Location = new System.Drawing.Point(13, 40);
			this.pbProgreso.Name = "pbProgreso";
			this.pbProgreso.Size = new System.Drawing.Size(359, 23);
			this.pbProgreso.TabIndex = 1;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(386, 76);
			base.ControlBox = false;
			base.Controls.Add(this.pbProgreso);
			base.Controls.Add(this.lblMensaje);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Name = "fProgreso";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MiveVio";
			base.ResumeLayout(false);
		}
	}
}
