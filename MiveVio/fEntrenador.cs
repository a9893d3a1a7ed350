/*
 * Edits one trainer row in the Entrenadores table through the shared record-form base, which loads
 * and saves the row and the photo. This class adds the federation text in column 2 and a logo
 * image stored under the "log" prefix. The constructor builds the controls before ObtenerDatosBD,
 * so MostrarDatos finds tbFederacion and pbLogo ready to fill.
 */
using System;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Ficha de un entrenador: nombre, federación, foto y logotipo de la federación
	/// ("log" + ID + ".img"), en la tabla Entrenadores.
	/// </summary>
	public class fEntrenador : fFicha
	{
		#region Variables
		private Label lblFederacion;
		private TextBox tbFederacion;
		private PictureBox pbLogo;
		private Button btnLogo;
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
		public fEntrenador(string sID) : base("Entrenadores", Global.sPathEntrenadores, "entrenador", CTE.NUM_ENTRENADORES, sID)
		{
			InitializeComponent();
			ObtenerDatosBD();
		}

		#endregion

		#region Eventos

		private void btnLogo_Click(object sender, EventArgs e)
		{
			// Both the picture and the button call this; 100 by 100 matches the size of pbLogo.
			ElegirImagen(pbLogo, 100, 100);
		}

		#endregion

		#region Métodos

		protected override void MostrarDatos()
		{
			tbFederacion.Text = drFicha[2].ToString();
			pbLogo.Image = CargarImagen("log");
		}

		protected override void GuardarDatos()
		{
			drFicha[2] = tbFederacion.Text;		//Federación
		}

		protected override void GuardarImagenes()
		{
			// The base saves its own images first, then the logo is written under its own prefix.
			base.GuardarImagenes();
			GuardarImagen(pbLogo, "log");
		}

		/// <summary>
		/// ID del entrenador creado
		/// </summary>
		public int getID()
		{
			// iID comes from the base class, so after saving a new record it holds the new
			// trainer's ID.
			return iID;
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms "

		private void InitializeComponent()
		{
			this.lblFederacion = new System.Windows.Forms.Label();
			this.tbFederacion = new System.Windows.Forms.TextBox();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.btnLogo = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFederacion
			// 
			this.lblFederacion.Location = new System.Drawing.Point(12, 45);
			this.lblFederacion.Name = "lblFederacion";
			this.lblFederacion.Size = new System.Drawing.Size(120, 20);
			this.lblFederacion.Text = "Federación:";
			// 
			// tbFederacion
			// 
			this.tbFederacion.Location = new System.Drawing.Point(135, 42);
			this.tbFederacion.Name = "tbFederacion";
			this.tbFederacion.Size = new System.Drawing.Size(260, 20);
			this.tbFederacion.TabIndex = 1;
			// 
			// pbLogo
			// 
			this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbLogo.Location = new System.Drawing.Point(260, 75);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(100, 100);
			this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbLogo.Click += new System.EventHandler(this.btnLogo_Click);
			// 
			// btnLogo
			// 
			this.btnLogo.Location = new System.Drawing.Point(260, 180);
			this.btnLogo.Name = "btnLogo";
			this.btnLogo.Size = new System.Drawing.Size(100, 23);
			this.btnLogo.TabIndex = 3;
			this.btnLogo.Text = "Logotipo...";
			this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
			// 
			// fEntrenador
			// 
			this.Controls.Add(this.lblFederacion);
			this.Controls.Add(this.tbFederacion);
			this.Controls.Add(this.pbLogo);
			this.Controls.Add(this.btnLogo);
			this.Name = "fEntrenador";
			this.Text = "Entrenador";
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
