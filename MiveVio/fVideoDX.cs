using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;

namespace MiveVio
{
	/// <summary>
	/// Reproductor del vídeo de ejecución de un ejercicio, pintado por DirectX en pnlVideo. El
	/// llamador pone el título y avisa si el reproductor no se puede crear.
	/// </summary>
	public class fVideoDX : Form
	{
		#region Variables del formulario
		private Video vVideo;
		private System.Windows.Forms.Panel pnlVideo;
		private System.Windows.Forms.Button btnReproducir;
		private System.Windows.Forms.Button btnCerrar;
		#endregion

		#region Constructor
		public fVideoDX(string sPath)
		{
			this.InitializeComponent();

			//Cargar el vídeo y pintarlo en el panel
			vVideo = new Video(sPath);
			vVideo.Owner = pnlVideo;
		}
		#endregion

		#region Eventos de controles
		/// <summary>
		/// Empezar a reproducir al mostrar la ventana
		/// </summary>
		private void fVideoDX_Shown(object sender, EventArgs e)
		{
			vVideo.Play();
		}

		/// <summary>
		/// Volver a reproducir desde el principio
		/// </summary>
		private void btnReproducir_Click(object sender, EventArgs e)
		{
			vVideo.Stop();
			vVideo.Play();
		}

		/// <summary>
		/// Parar y liberar el vídeo al cerrar
		/// </summary>
		private void fVideoDX_FormClosed(object sender, FormClosedEventArgs e)
		{
			vVideo.Stop();
			vVideo.Dispose();
		}
		#endregion

		private void InitializeComponent()
		{
			this.pnlVideo = new System.Windows.Forms.Panel();
			this.btnReproducir = new System.Windows.Forms.Button();
			this.btnCerrar = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.pnlVideo.BackColor = System.Drawing.Color.Black;
			this.pnlVideo.Location = new System.Drawing.Point(12, 12);
			this.pnlVideo.Name = "pnlVideo";
			this.pnlVideo.Size = new System.Drawing.Size(480, 360);
			this.pnlVideo.TabIndex = 0;
			this.btnReproducir.Location = new System.Drawing.Point(319, 384);
			this.btnReproducir.Name = "btnReproducir";
			this.btnReproducir.Size = new System.Drawing.Size(92, 29);
			this.btnReproducir.TabIndex = 10;
			this.btnReproducir.Text = "Reproducir";
			this.btnReproducir.UseVisualStyleBackColor = true;
			this.btnReproducir.Click += new System.EventHandler(this.btnReproducir_Click);
			this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCerrar.Location = new System.Drawing.Point(415, 384);
			this.btnCerrar.Name = "btnCerrar";
			this.btnCerrar.Size = new System.Drawing.Size(77, 29);
			this.btnCerrar.TabIndex = 20;
			this.btnCerrar.Text = "Cerrar";
			this.btnCerrar.UseVisualStyleBackColor = true;
			base.CancelButton = this.btnCerrar;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(504, 425);
			base.Controls.Add(this.pnlVideo);
			base.Controls.Add(this.btnReproducir);
			base.Controls.Add(this.btnCerrar);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Name = "fVideoDX";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Shown += new System.EventHandler(this.fVideoDX_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fVideoDX_FormClosed);
			base.ResumeLayout(false);
		}
	}
}
