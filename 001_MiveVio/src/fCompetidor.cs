using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Ficha de un competidor: nombre, fecha de nacimiento y foto. Sin ID crea un competidor nuevo;
	/// con ID muestra y modifica el existente.
	/// </summary>
	public class fCompetidor : Form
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
		private OleDbDataAdapter dbAdaptadorCompetidores;
		private DataSet dsCompetidores;
		// Fila del competidor consultado; null para un competidor nuevo.
		private DataRow drCompetidor;

		private Label lblNombre;
		private TextBox tbNombre;
		private Label lblFechaNacimiento;
		private DateTimePicker dtpFechaNacimiento;
		private PictureBox pbFoto;
		private Button btnFoto;
		private Button btnAceptar;
		private Button btnCancelar;
		#endregion

		#region Constructores

		/// <summary>
		/// Constructor para un competidor nuevo
		/// </summary>
		public fCompetidor() : this(null)
		{
		}

		/// <summary>
		/// Constructor que toma el ID del competidor que se desea consultar o modificar
		/// </summary>
		public fCompetidor(string sID)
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
			ElegirFoto();
		}

		private void fCompetidor_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (dbConexion != null) dbConexion.Close();
		}

		#endregion

		#region Métodos

		/// <summary>
		/// Carga la tabla de competidores y, si se consulta uno, muestra sus datos y su foto
		/// </summary>
		private void ObtenerDatosBD()
		{
			try
			{
				dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();
				// ORDER BY ID deja al final el ID más alto, del que sale el del competidor nuevo.
				dbComando = new OleDbCommand("SELECT * FROM Competidores ORDER BY ID", dbConexion);
				dbAdaptadorCompetidores = new OleDbDataAdapter(dbComando);
				dbConstructorComandos = new OleDbCommandBuilder(dbAdaptadorCompetidores);
				dsCompetidores = new DataSet();
				dbAdaptadorCompetidores.Fill(dsCompetidores);

				if (sID == null) return;

				//Buscar el competidor y mostrar sus datos
				foreach (DataRow dr in dsCompetidores.Tables[0].Rows)
					if (dr[0].ToString() == sID) drCompetidor = dr;
				tbNombre.Text = drCompetidor[1].ToString();
				dtpFechaNacimiento.Value = DateTime.Parse(drCompetidor[2].ToString());
				try
				{
					pbFoto.Image = Utiles.CargarImagen(Global.sPathCompetidores + "pic" + sID + ".img");
				}
				catch
				{
					// Sin foto el cuadro queda vacío.
					pbFoto.Image = null;
				}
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
		/// Cargar la foto de fichero y recortarla en proporción 3:4
		/// </summary>
		private void ElegirFoto()
		{
			try
			{
				if (dlgFoto.ShowDialog() == DialogResult.OK)
				{
					Image img = Image.FromFile(dlgFoto.FileName);

					//Mostrar y cortar imagen
					fFoto fForm = new fFoto(img, 75, 100);
					fForm.ShowDialog();

					//Actualizar imagen si el usuario lo ha decidido
					if (fForm.getFoto() != null)
						pbFoto.Image = fForm.getFoto();
					fForm.Dispose();
				}
			}
			catch
			{
				MessageBox.Show("El formato del fichero seleccionado no es compatible", "Insertar imagen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Guardar el competidor en la BD y su foto en disco, y cerrar la ficha
		/// </summary>
		private void Guardar()
		{
			//Solo aceptar si el nombre no está vacío
			if (tbNombre.Text == "")
			{
				MessageBox.Show("El competidor debe tener un nombre", "Competidor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbNombre.Focus();
				return;
			}

			bool bNuevo = drCompetidor == null;
			try
			{
				if (bNuevo)
				{
					// El ID nuevo es el último más uno, con tres cifras: tras "004" viene "005".
					// Personal Training toma la última fila de la tabla como el competidor creado.
					DataRowCollection drcFilas = dsCompetidores.Tables[0].Rows;
					iID = 1;
					if (drcFilas.Count > 0)
						iID = int.Parse(drcFilas[drcFilas.Count - 1][0].ToString()) + 1;
					if (iID > CTE.NUM_COMPETIDORES)
					{
						MessageBox.Show("Se ha llegado al límite de competidores", "Nuevo competidor", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					sID = iID.ToString("000");
					drCompetidor = dsCompetidores.Tables[0].NewRow();
					drCompetidor[0] = sID;
					dsCompetidores.Tables[0].Rows.Add(drCompetidor);
				}
				drCompetidor[1] = tbNombre.Text;						//Nombre
				drCompetidor[2] = dtpFechaNacimiento.Value.Date;		//Fecha de nacimiento
				dbAdaptadorCompetidores.Update(dsCompetidores);
				bCreado = bNuevo;

				//Guardar la foto, con el nombre que da el ID
				if (pbFoto.Image != null)
					Utiles.GuardarImagen(pbFoto.Image, Global.sPathCompetidores + "pic" + sID + ".img");
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
				return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Indica si se ha creado un competidor nuevo
		/// </summary>
		public bool getCreado()
		{
			return bCreado;
		}

		/// <summary>
		/// ID del competidor creado
		/// </summary>
		public int getiID()
		{
			return iID;
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms "

		private void InitializeComponent()
		{
			this.lblNombre = new System.Windows.Forms.Label();
			this.tbNombre = new System.Windows.Forms.TextBox();
			this.lblFechaNacimiento = new System.Windows.Forms.Label();
			this.dtpFechaNacimiento = new System.Windows.Forms.DateTimePicker();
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
			// lblFechaNacimiento
			// 
			this.lblFechaNacimiento.Location = new System.Drawing.Point(12, 45);
			this.lblFechaNacimiento.Name = "lblFechaNacimiento";
			this.lblFechaNacimiento.Size = new System.Drawing.Size(120, 20);
			this.lblFechaNacimiento.Text = "Fecha de nacimiento:";
			// 
			// dtpFechaNacimiento
			// 
			this.dtpFechaNacimiento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFechaNacimiento.Location = new System.Drawing.Point(135, 42);
			this.dtpFechaNacimiento.Name = "dtpFechaNacimiento";
			this.dtpFechaNacimiento.Size = new System.Drawing.Size(120, 20);
			this.dtpFechaNacimiento.TabIndex = 1;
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
			this.btnAceptar.TabIndex = 3;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// btnCancelar
			// 
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(220, 220);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(101, 26);
			this.btnCancelar.TabIndex = 4;
			this.btnCancelar.Text = "Cancelar";
			// 
			// fCompetidor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new System.Drawing.Size(415, 262);
			this.Controls.Add(this.lblNombre);
			this.Controls.Add(this.tbNombre);
			this.Controls.Add(this.lblFechaNacimiento);
			this.Controls.Add(this.dtpFechaNacimiento);
			this.Controls.Add(this.pbFoto);
			this.Controls.Add(this.btnFoto);
			this.Controls.Add(this.btnAceptar);
			this.Controls.Add(this.btnCancelar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fCompetidor";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Competidor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fCompetidor_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
