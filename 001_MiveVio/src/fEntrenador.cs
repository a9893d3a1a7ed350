using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Ficha de un entrenador: nombre, federación, foto y logotipo de la federación. Sin ID crea un
	/// entrenador nuevo; con ID muestra y modifica el existente.
	/// </summary>
	public class fEntrenador : Form
	{
		#region Variables
		private string sID;
		private bool bCreado;
		private int iID;
		private OpenFileDialog dlgFoto;

		//Bases de datos
		private OleDbConnection dbConexion;
		private OleDbCommand dbComando;
		private OleDbCommandBuilder dbConstructorComandos;
		private OleDbDataAdapter dbAdaptadorEntrenadores;
		private DataSet dsEntrenadores;
		// Fila del entrenador consultado; null para un entrenador nuevo.
		private DataRow drEntrenador;

		private Label lblNombre;
		private TextBox tbNombre;
		private Label lblFederacion;
		private TextBox tbFederacion;
		private PictureBox pbFoto;
		private PictureBox pbLogo;
		private Button btnFoto;
		private Button btnLogo;
		private Button btnAceptar;
		private Button btnCancelar;
		#endregion

		#region Constructores

		/// <summary>
		/// Constructor para un entrenador nuevo
		/// </summary>
		public fEntrenador() : this(null)
		{
		}

		/// <summary>
		/// Constructor que toma el ID del entrenador que se desea consultar o modificar
		/// </summary>
		public fEntrenador(string sID)
		{
			this.sID = sID;
			bCreado = false;
			iID = -1;
			InitializeComponent();

			//Configurar el selector de imágenes
			dlgFoto = new OpenFileDialog();
			dlgFoto.Filter = "Ficheros de imagen|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff";

			ObtenerDatosBD();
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

		private void btnLogo_Click(object sender, EventArgs e)
		{
			ElegirImagen(pbLogo, 100, 100);
		}

		private void fEntrenador_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (dbConexion != null) dbConexion.Close();
		}

		#endregion

		#region Métodos

		/// <summary>
		/// Carga la tabla de entrenadores y, si se consulta uno, muestra sus datos e imágenes
		/// </summary>
		private void ObtenerDatosBD()
		{
			try
			{
				dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();
				// ORDER BY ID deja al final el ID más alto, del que sale el del entrenador nuevo.
				dbComando = new OleDbCommand("SELECT * FROM Entrenadores ORDER BY ID", dbConexion);
				dbAdaptadorEntrenadores = new OleDbDataAdapter(dbComando);
				dbConstructorComandos = new OleDbCommandBuilder(dbAdaptadorEntrenadores);
				dsEntrenadores = new DataSet();
				dbAdaptadorEntrenadores.Fill(dsEntrenadores);

				if (sID == null) return;

				//Buscar el entrenador y mostrar sus datos
				foreach (DataRow dr in dsEntrenadores.Tables[0].Rows)
					if (dr[0].ToString() == sID) drEntrenador = dr;
				tbNombre.Text = drEntrenador[1].ToString();
				tbFederacion.Text = drEntrenador[2].ToString();
				pbFoto.Image = CargarImagen("pic");
				pbLogo.Image = CargarImagen("log");
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
			}
		}

		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			Close();
		}

		/// <summary>
		/// Imagen guardada del entrenador ("pic" foto, "log" logotipo), o null si no tiene
		/// </summary>
		private Image CargarImagen(string sPrefijo)
		{
			try
			{
				return Utiles.CargarImagen(Global.sPathEntrenadores + sPrefijo + sID + ".img");
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Cargar una imagen de fichero y recortarla con las proporciones indicadas
		/// </summary>
		private void ElegirImagen(PictureBox pb, int iAncho, int iAlto)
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
		/// Guardar el entrenador en la BD y sus imágenes en disco, y cerrar la ficha
		/// </summary>
		private void Guardar()
		{
			//Solo aceptar si el nombre no está vacío
			if (tbNombre.Text == "")
			{
				MessageBox.Show("El entrenador debe tener un nombre", "Entrenador", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbNombre.Focus();
				return;
			}

			bool bNuevo = drEntrenador == null;
			try
			{
				if (bNuevo)
				{
					// El ID nuevo es el último más uno, con tres cifras: tras "004" viene "005".
					DataRowCollection drcFilas = dsEntrenadores.Tables[0].Rows;
					iID = 1;
					if (drcFilas.Count > 0)
						iID = int.Parse(drcFilas[drcFilas.Count - 1][0].ToString()) + 1;
					if (iID > CTE.NUM_ENTRENADORES)
					{
						MessageBox.Show("Se ha llegado al límite de entrenadores", "Nuevo entrenador", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					sID = iID.ToString("000");
					drEntrenador = dsEntrenadores.Tables[0].NewRow();
					drEntrenador[0] = sID;
					dsEntrenadores.Tables[0].Rows.Add(drEntrenador);
				}
				drEntrenador[1] = tbNombre.Text;		//Nombre
				drEntrenador[2] = tbFederacion.Text;	//Federación
				dbAdaptadorEntrenadores.Update(dsEntrenadores);
				bCreado = bNuevo;

				//Guardar foto y logotipo, con el nombre que da el ID
				if (pbFoto.Image != null)
					Utiles.GuardarImagen(pbFoto.Image, Global.sPathEntrenadores + "pic" + sID + ".img");
				if (pbLogo.Image != null)
					Utiles.GuardarImagen(pbLogo.Image, Global.sPathEntrenadores + "log" + sID + ".img");
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
				return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Indica si se ha creado un entrenador nuevo
		/// </summary>
		public bool getCreado()
		{
			return bCreado;
		}

		/// <summary>
		/// ID del entrenador creado
		/// </summary>
		public int getID()
		{
			return iID;
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms "

		private void InitializeComponent()
		{
			this.lblNombre = new System.Windows.Forms.Label();
			this.tbNombre = new System.Windows.Forms.TextBox();
			this.lblFederacion = new System.Windows.Forms.Label();
			this.tbFederacion = new System.Windows.Forms.TextBox();
			this.pbFoto = new System.Windows.Forms.PictureBox();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.btnFoto = new System.Windows.Forms.Button();
			this.btnLogo = new System.Windows.Forms.Button();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// lblNombre
			// 
			this.lblNombre.Location = new System.Drawing.Point(12, 15);
			this.lblNombre.Name = "lblNombre";
			this.lblNombre.Size = new System.Drawing.Size(80, 20);
			this.lblNombre.Text = "Nombre:";
			// 
			// tbNombre
			// 
			this.tbNombre.Location = new System.Drawing.Point(95, 12);
			this.tbNombre.Name = "tbNombre";
			this.tbNombre.Size = new System.Drawing.Size(300, 20);
			this.tbNombre.TabIndex = 0;
			// 
			// lblFederacion
			// 
			this.lblFederacion.Location = new System.Drawing.Point(12, 45);
			this.lblFederacion.Name = "lblFederacion";
			this.lblFederacion.Size = new System.Drawing.Size(80, 20);
			this.lblFederacion.Text = "Federación:";
			// 
			// tbFederacion
			// 
			this.tbFederacion.Location = new System.Drawing.Point(95, 42);
			this.tbFederacion.Name = "tbFederacion";
			this.tbFederacion.Size = new System.Drawing.Size(300, 20);
			this.tbFederacion.TabIndex = 1;
			// 
			// pbFoto
			// 
			this.pbFoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbFoto.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbFoto.Location = new System.Drawing.Point(95, 75);
			this.pbFoto.Name = "pbFoto";
			this.pbFoto.Size = new System.Drawing.Size(75, 100);
			this.pbFoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbFoto.Click += new System.EventHandler(this.btnFoto_Click);
			// 
			// pbLogo
			// 
			this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbLogo.Location = new System.Drawing.Point(220, 75);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(100, 100);
			this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbLogo.Click += new System.EventHandler(this.btnLogo_Click);
			// 
			// btnFoto
			// 
			this.btnFoto.Location = new System.Drawing.Point(95, 180);
			this.btnFoto.Name = "btnFoto";
			this.btnFoto.Size = new System.Drawing.Size(75, 23);
			this.btnFoto.TabIndex = 2;
			this.btnFoto.Text = "Foto...";
			this.btnFoto.Click += new System.EventHandler(this.btnFoto_Click);
			// 
			// btnLogo
			// 
			this.btnLogo.Location = new System.Drawing.Point(220, 180);
			this.btnLogo.Name = "btnLogo";
			this.btnLogo.Size = new System.Drawing.Size(100, 23);
			this.btnLogo.TabIndex = 3;
			this.btnLogo.Text = "Logotipo...";
			this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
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
			// fEntrenador
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(415, 262);
			this.Controls.Add(this.lblNombre);
			this.Controls.Add(this.tbNombre);
			this.Controls.Add(this.lblFederacion);
			this.Controls.Add(this.tbFederacion);
			this.Controls.Add(this.pbFoto);
			this.Controls.Add(this.pbLogo);
			this.Controls.Add(this.btnFoto);
			this.Controls.Add(this.btnLogo);
			this.Controls.Add(this.btnAceptar);
			this.Controls.Add(this.btnCancelar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fEntrenador";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Entrenador";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fEntrenador_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
