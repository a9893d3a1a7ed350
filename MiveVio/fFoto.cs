using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Muestra una imagen y deja elegir la parte que se guarda, en la proporción iAncho:iAlto. Al
	/// aceptar, getFoto devuelve esa parte como un Bitmap de iAncho x iAlto; si no, null.
	/// </summary>
	public class fFoto : Form
	{
		#region Variables del formulario
		private Image imgOriginal;
		private int iAncho;
		private int iAlto;
		/// <summary>
		/// Recorte aceptado, independiente de la imagen original. Null hasta que se acepta.
		/// </summary>
		private Bitmap bmpFoto;
		/// <summary>
		/// Parte elegida, en píxeles de la imagen original
		/// </summary>
		private Rectangle rSeleccion;
		/// <summary>
		/// Píxeles de pantalla por cada píxel de la imagen, para que quepa entera en el cuadro
		/// </summary>
		private float fEscala;
		private System.Windows.Forms.PictureBox pbImagen;
		private System.Windows.Forms.Label lblMensaje;
		private System.Windows.Forms.Label lblTamano;
		private System.Windows.Forms.TrackBar tbTamano;
		private System.Windows.Forms.Button btnAceptar;
		private System.Windows.Forms.Button btnCancelar;
		#endregion

		#region Constructor
		public fFoto(Image img, int iAncho, int iAlto)
		{
			this.imgOriginal = img;
			this.iAncho = iAncho;
			this.iAlto = iAlto;
			this.InitializeComponent();

			fEscala = Math.Min((float)pbImagen.Width / img.Width, (float)pbImagen.Height / img.Height);

			//Empezar con la mayor selección posible, centrada en la imagen
			rSeleccion = new Rectangle(img.Width / 2, img.Height / 2, 0, 0);
			Redimensionar();
		}
		#endregion

		#region Eventos de controles
		/// <summary>
		/// Dibujar la imagen y la selección
		/// </summary>
		private void pbImagen_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawImage(imgOriginal, 0f, 0f, imgOriginal.Width * fEscala, imgOriginal.Height * fEscala);
			using (Pen pen = new Pen(Color.Red, 2))
				e.Graphics.DrawRectangle(pen, rSeleccion.X * fEscala, rSeleccion.Y * fEscala, rSeleccion.Width * fEscala, rSeleccion.Height * fEscala);
		}

		/// <summary>
		/// Pulsar o arrastrar sobre la imagen centra la selección en el ratón
		/// </summary>
		private void pbImagen_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				Centrar((int)(e.X / fEscala), (int)(e.Y / fEscala));
		}

		/// <summary>
		/// Cambiar el tamaño de la selección
		/// </summary>
		private void tbTamano_Scroll(object sender, EventArgs e)
		{
			Redimensionar();
		}

		/// <summary>
		/// Cortar la parte elegida
		/// </summary>
		private void btnAceptar_Click(object sender, EventArgs e)
		{
			bmpFoto = new Bitmap(iAncho, iAlto);
			using (Graphics g = Graphics.FromImage(bmpFoto))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(imgOriginal, new Rectangle(0, 0, iAncho, iAlto), rSeleccion, GraphicsUnit.Pixel);
			}
		}
		#endregion

		#region Métodos privados
		/// <summary>
		/// Tamaño de la selección: el porcentaje elegido del mayor rectángulo iAncho:iAlto que cabe
		/// en la imagen, manteniendo su centro
		/// </summary>
		private void Redimensionar()
		{
			int iCentroX = rSeleccion.X + rSeleccion.Width / 2;
			int iCentroY = rSeleccion.Y + rSeleccion.Height / 2;
			int iW = imgOriginal.Width;
			int iH = imgOriginal.Width * iAlto / iAncho;

			if (iH > imgOriginal.Height)
			{
				iH = imgOriginal.Height;
				iW = imgOriginal.Height * iAncho / iAlto;
			}

			rSeleccion.Width = Math.Max(1, iW * tbTamano.Value / 100);
			rSeleccion.Height = Math.Max(1, iH * tbTamano.Value / 100);
			Centrar(iCentroX, iCentroY);
		}

		/// <summary>
		/// Centrar la selección en un punto de la imagen, sin salirse de ella
		/// </summary>
		private void Centrar(int iX, int iY)
		{
			rSeleccion.X = Math.Max(0, Math.Min(iX - rSeleccion.Width / 2, imgOriginal.Width - rSeleccion.Width));
			rSeleccion.Y = Math.Max(0, Math.Min(iY - rSeleccion.Height / 2, imgOriginal.Height - rSeleccion.Height));
			pbImagen.Invalidate();
		}
		#endregion

		#region Métodos públicos
		public Image getFoto()
		{
			return bmpFoto;
		}
		#endregion

		private void InitializeComponent()
		{
			this.pbImagen = new System.Windows.Forms.PictureBox();
			this.lblMensaje = new System.Windows.Forms.Label();
			this.lblTamano = new System.Windows.Forms.Label();
			this.tbTamano = new System.Windows.Forms.TrackBar();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.pbImagen).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.tbTamano).BeginInit();
			base.SuspendLayout();
			this.pbImagen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbImagen.Location = new System.Drawing.Point(12, 12);
			this.pbImagen.Name = "pbImagen";
			this.pbImagen.Size = new System.Drawing.Size(480, 384);
			this.pbImagen.TabIndex = 0;
			this.pbImagen.TabStop = false;
			this.pbImagen.Paint += new System.Windows.Forms.PaintEventHandler(this.pbImagen_Paint);
			this.pbImagen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbImagen_MouseMove);
			this.pbImagen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbImagen_MouseMove);
			this.lblMensaje.Location = new System.Drawing.Point(12, 402);
			this.lblMensaje.Name = "lblMensaje";
			this.lblMensaje.Size = new System.Drawing.Size(480, 20);
			this.lblMensaje.TabIndex = 1;
			this.lblMensaje.Text = "Pulse o arrastre sobre la imagen para elegir la parte que se guarda";
			this.lblTamano.Location = new System.Drawing.Point(12, 436);
			this.lblTamano.Name = "lblTamano";
			this.lblTamano.Size = new System.Drawing.Size(60, 20);
			this.lblTamano.TabIndex = 2;
			this.lblTamano.Text = "Tamaño:";
			this.tbTamano.Location = new System.Drawing.Point(72, 428);
			this.tbTamano.Maximum = 100;
			this.tbTamano.Minimum = 10;
			this.tbTamano.Name = "tbTamano";
			this.tbTamano.Size = new System.Drawing.Size(250, 45);
			this.tbTamano.TabIndex = 3;
			this.tbTamano.TickFrequency = 10;
			this.tbTamano.Value = 100;
			this.tbTamano.Scroll += new System.EventHandler(this.tbTamano_Scroll);
			this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAceptar.Location = new System.Drawing.Point(334, 432);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(77, 29);
			this.btnAceptar.TabIndex = 10;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(415, 432);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(77, 29);
			this.btnCancelar.TabIndex = 20;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			base.AcceptButton = this.btnAceptar;
			base.CancelButton = this.btnCancelar;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(504, 473);
			base.Controls.Add(this.pbImagen);
			base.Controls.Add(this.lblMensaje);
			base.Controls.Add(this.lblTamano);
			base.Controls.Add(this.tbTamano);
			base.Controls.Add(this.btnAceptar);
			base.Controls.Add(this.btnCancelar);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Name = "fFoto";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cortar imagen";
			((System.ComponentModel.ISupportInitialize)this.pbImagen).EndInit();
			((System.ComponentModel.ISupportInitialize)this.tbTamano).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
