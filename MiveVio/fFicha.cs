using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Base de las fichas de entrenador y de competidor: una fila de su tabla (ID de tres cifras y
	/// nombre) y su foto "pic" + ID + ".img". Sin ID crea una ficha nueva; con ID muestra y modifica
	/// la existente. Cada ficha añade sus columnas e imágenes.
	/// </summary>
	public class fFicha : Form
	{
		#region Variables
		private string sID;
		protected int iID;
		private bool bCreado;
		private string sTabla;
		private string sPath;
		private string sFicha;
		private int iMaximo;
		private OpenFileDialog dlgFoto;

		//Bases de datos
		private OleDbConnection dbConexion;
		private OleDbCommand dbComando;
		private OleDbCommandBuilder dbConstructorComandos;
		private OleDbDataAdapter dbAdaptadorFichas;
		private DataSet dsFichas;
		// Fila de la ficha consultada; null para una ficha nueva.
		protected DataRow drFicha;

		private Label lblNombre;
		private TextBox tbNombre;
		private PictureBox pbFoto;
		private Button btnFoto;
		private Button btnAceptar;
		private Button btnCancelar;
		#endregion

		#region Constructor

		/// <summary>
		/// Toma la tabla, la carpeta de sus imágenes, el nombre de la ficha para los mensajes
		/// ("entrenador"), el ID más alto admitido y el ID a consultar (null para una ficha nueva)
		/// </summary>
		protected fFicha(string sTabla, string sPath, string sFicha, int iMaximo, string sID)
		{
			this.sTabla = sTabla;
			this.sPath = sPath;
			this.sFicha = sFicha;
			this.iMaximo = iMaximo;
			this.sID = sID;
			bCreado = false;
			iID = -1;
			InitializeComponent();

			//Configurar el selector de imágenes
			dlgFoto = new OpenFileDialog();
			dlgFoto.Filter = "Ficheros de imagen|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff";
		}

		#endregion

		#region Eventos

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			Guardar();
		}

		private void btnFoto_Click(object sender, EventArgs e)
		{
			ElegirImagen(pbFoto, 75, 100);
		}

		private void fFicha_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (dbConexion != null) dbConexion.Close();
		}

		#endregion

		#region Métodos

		/// <summary>
		/// Carga la tabla y, si se consulta una ficha, muestra sus datos. La llama cada ficha al
		/// final de su constructor, con sus controles ya creados.
		/// </summary>
		protected void ObtenerDatosBD()
		{
			try
			{
				dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();
				// ORDER BY ID deja al final el ID más alto, del que sale el de la ficha nueva.
				dbComando = new OleDbCommand("SELECT * FROM " + sTabla + " ORDER BY ID", dbConexion);
				dbAdaptadorFichas = new OleDbDataAdapter(dbComando);
				dbConstructorComandos = new OleDbCommandBuilder(dbAdaptadorFichas);
				dsFichas = new DataSet();
				dbAdaptadorFichas.Fill(dsFichas);

				if (sID == null) return;

				//Buscar la ficha y mostrar sus datos
				foreach (DataRow dr in dsFichas.Tables[0].Rows)
					if (dr[0].ToString() == sID) drFicha = dr;
				tbNombre.Text = drFicha[1].ToString();
				pbFoto.Image = CargarImagen("pic");
				MostrarDatos();
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
			}
		}

		/// <summary>
		/// Muestra las columnas propias de la ficha consultada
		/// </summary>
		protected virtual void MostrarDatos()
		{
		}

		/// <summary>
		/// Pasa a la fila las columnas propias de la ficha
		/// </summary>
		protected virtual void GuardarDatos()
		{
		}

		/// <summary>
		/// Guarda en disco las imágenes de la ficha, con el nombre que da su ID
		/// </summary>
		protected virtual void GuardarImagenes()
		{
			GuardarImagen(pbFoto, "pic");
		}

		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			Close();
		}

		/// <summary>
		/// Imagen guardada de la ficha con ese prefijo ("pic", "log"), o null si no la tiene
		/// </summary>
		protected Image CargarImagen(string sPrefijo)
		{
			try
			{
				return Utiles.CargarImagen(sPath + sPrefijo + sID + ".img");
			}
			catch
			{
				return null;
			}
		}

		protected void GuardarImagen(PictureBox pb, string sPrefijo)
		{
			if (pb.Image != null)
				Utiles.GuardarImagen(pb.Image, sPath + sPrefijo + sID + ".img");
		}

		/// <summary>
		/// Cargar una imagen de fichero y recortarla con las proporciones indicadas
		/// </summary>
		protected void ElegirImagen(PictureBox pb, int iAncho, int iAlto)
		{
			try
			{
				if (dlgFoto.ShowDialog() == DialogResult.OK)
				{
					Image img = Image.FromFile(dlgFoto.FileName);

					//Mostrar y cortar imagen
					fFoto fForm = new fFoto(img, iAncho, iAlto);
					fForm.ShowDialog();

					//Actualizar imagen si el usuario lo ha decidido
					if (fForm.getFoto() != null)
						pb.Image = fForm.getFoto();
					fForm.Dispose();
				}
			}
			catch
			{
				MessageBox.Show("El formato del fichero seleccionado no es compatible", "Insertar imagen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Guardar la ficha en la BD y sus imágenes en disco, y cerrarla
		/// </summary>
		private void Guardar()
		{
			//Solo aceptar si el nombre no está vacío
			if (tbNombre.Text == "")
			{
				MessageBox.Show("El " + sFicha + " debe tener un nombre", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbNombre.Focus();
				return;
			}

			bool bNueva = drFicha == null;
			try
			{
				if (bNueva)
				{
					// El ID nuevo es el último más uno, con tres cifras: tras "004" viene "005".
					// Personal Training toma la última fila de Competidores como el creado.
					DataRowCollection drcFilas = dsFichas.Tables[0].Rows;
					iID = 1;
					if (drcFilas.Count > 0)
						iID = int.Parse(drcFilas[drcFilas.Count - 1][0].ToString()) + 1;
					if (iID > iMaximo)
					{
						MessageBox.Show("Se ha llegado al límite de " + sFicha + "es", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					sID = iID.ToString("000");
					drFicha = dsFichas.Tables[0].NewRow();
					drFicha[0] = sID;
					dsFichas.Tables[0].Rows.Add(drFicha);
				}
				drFicha[1] = tbNombre.Text;		//Nombre
				GuardarDatos();
				dbAdaptadorFichas.Update(dsFichas);
				bCreado = bNueva;

				GuardarImagenes();
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
				return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Indica si se ha creado una ficha nueva
		/// </summary>
		public bool getCreado()
		{
			return bCreado;
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms "

		private void InitializeComponent()
		{
			this.lblNombre = new System.Windows.Forms.Label();
			this.tbNombre = new System.Windows.Forms.TextBox();
			this.pbFoto = new System.Windows.Forms.PictureBox();
			this.btnFoto = new System.Windows.Forms.Button();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).BeginInit();
			this.SuspendLayout();
			// 
			// lblNombre
			// 
			this.lblNombre.Location = new System.Drawing.Point(12, 15);
			this.lblNombre.Name = "lblNombre";
			this.lblNombre.Size = new System.Drawing.Size(120, 20);
			this.lblNombre.Text = "Nombre:";
			// 
			// tbNombre
			// 
			this.tbNombre.Location = new System.Drawing.Point(135, 12);
			this.tbNombre.Name = "tbNombre";
			this.tbNombre.Size = new System.Drawing.Size(260, 20);
			this.tbNombre.TabIndex = 0;
			// 
			// pbFoto
			// 
			this.pbFoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbFoto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbFoto.Location = new System.Drawing.Point(135, 75);
			this.pbFoto.Name = "pbFoto";
			this.pbFoto.Size = new System.Drawing.Size(75, 100);
			this.pbFoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbFoto.Click += new System.EventHandler(this.btnFoto_Click);
			// 
			// btnFoto
			// 
			this.btnFoto.Location = new System.Drawing.Point(135, 180);
			this.btnFoto.Name = "btnFoto";
			this.btnFoto.Size = new System.Drawing.Size(75, 23);
			this.btnFoto.TabIndex = 2;
			this.btnFoto.Text = "Foto...";
			this.btnFoto.Click += new System.EventHandler(this.btnFoto_Click);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Location = new System.Drawing.Point(95, 220);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(101, 26);
			this.btnAceptar.TabIndex = 4;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// btnCancelar
			// 
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(220, 220);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(101, 26);
			this.btnCancelar.TabIndex = 5;
			this.btnCancelar.Text = "Cancelar";
			// 
			// fFicha
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(415, 262);
			this.Controls.Add(this.lblNombre);
			this.Controls.Add(this.tbNombre);
			this.Controls.Add(this.pbFoto);
			this.Controls.Add(this.btnFoto);
			this.Controls.Add(this.btnAceptar);
			this.Controls.Add(this.btnCancelar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fFicha";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fFicha_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
