using System;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Ficha de un competidor: nombre, fecha de nacimiento y foto, en la tabla Competidores.
	/// </summary>
	public class fCompetidor : fFicha
	{
		#region Variables
		private Label lblFechaNacimiento;
		private DateTimePicker dtpFechaNacimiento;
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
		public fCompetidor(string sID) : base("Competidores", Global.sPathCompetidores, "competidor", CTE.NUM_COMPETIDORES, sID)
		{
			InitializeComponent();
			ObtenerDatosBD();
		}

		#endregion

		#region Métodos

		protected override void MostrarDatos()
		{
			dtpFechaNacimiento.Value = DateTime.Parse(drFicha[2].ToString());
		}

		protected override void GuardarDatos()
		{
			drFicha[2] = dtpFechaNacimiento.Value.Date;		//Fecha de nacimiento
		}

		/// <summary>
		/// ID del competidor creado
		/// </summary>
		public int getID()
		{
			return iID;
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms "

		private void InitializeComponent()
		{
			this.lblFechaNacimiento = new System.Windows.Forms.Label();
			this.dtpFechaNacimiento = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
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
			// fCompetidor
			// 
			this.Controls.Add(this.lblFechaNacimiento);
			this.Controls.Add(this.dtpFechaNacimiento);
			this.Name = "fCompetidor";
			this.Text = "Competidor";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
