/*
 * Shows the competitors table in a grid and lets the user open, create or delete a competitor, see
 * their test results, or preview their strength and time reports. ObtenerDatosBD builds the shared
 * OleDb connection, adapter, command builder and DataSet and binds the grid to them. The create
 * and edit paths call it again after their modal dialog closes, so the grid shows the saved
 * changes. Eliminar reuses the same open connection and bound DataSet. It first refuses if any
 * plan references the competitor, then deletes the record, the photo file and the rows in the
 * three per-competitor test and result tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fListaCompetidores : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays open while the form lives; ObtenerDatosBD closes and replaces it, Eliminar runs
		/// its extra queries on it, and Dispose closes it.
		/// </summary>
		private System.Data.OleDb.OleDbConnection dbConexion;
		private System.Data.OleDb.OleDbCommand dbComando;
		/// <summary>
		/// Generates the DELETE command that Eliminar needs when it calls Update on
		/// dbAdaptadorCompetidores.
		/// </summary>
		private System.Data.OleDb.OleDbCommandBuilder dbConstructorComandos;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorCompetidores;
		/// <summary>
		/// The grid's data source; Eliminar deletes rows here and pushes them to the database
		/// through dbAdaptadorCompetidores.
		/// </summary>
		private System.Data.DataSet dsCompetidores;
		private System.Data.DataView dvCompetidores;

		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DataGridView dgvCompetidores;
		private System.Windows.Forms.Button btnVerMod;
		private System.Windows.Forms.Button btnVolver;
		private System.Windows.Forms.Button btnNuevo;
		private System.Windows.Forms.Button btnEliminar;
		private System.Windows.Forms.Button btnInfFuerza;
		private System.Windows.Forms.Button btnInfTiempos;
		private System.Windows.Forms.Button btnResultadosTest;

		public fListaCompetidores()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			
			//cargar la lista de competidores
			ObtenerDatosBD();

			//formatear columnas
			if(dgvCompetidores.ColumnCount == 0) return;

			dgvCompetidores.Font = new Font("Microsoft Sans Serif", 10);
			// Only columns 0 and 1 stay visible; the rest of the form reads cell 0 as the
			// competitor ID and cell 1 as the name. This loop expects the table to have at least
			// ten columns.
			for(int i = 2; i< 10; i++)
				dgvCompetidores.Columns[i].Visible = false;

			// 40 + 384 = 424 pixels, which fits the 463-pixel grid less its 20-pixel row header.
			dgvCompetidores.Columns[0].Width = 40;
			dgvCompetidores.Columns[1].Width = 384;

		}

		#region Eventos

		private void btnNuevo_Click(object sender, System.EventArgs e) {
			Nuevo();
		}

		private void dgvCompetidores_DoubleClick(object sender, System.EventArgs e)
		{
			VerModificar();
		}

		private void btnVerMod_Click(object sender, System.EventArgs e)
		{
			VerModificar();
		}

		private void btnEliminar_Click(object sender, System.EventArgs e)
		{
			Eliminar();
		}
		
		private void btnResultadosTest_Click(object sender, System.EventArgs e)
		{
			ResultadosTest();
		}
		
		private void btnInfFuerza_Click(object sender, System.EventArgs e)
		{
			InformeFuerza();
		}

		private void btnInfTiempos_Click(object sender, System.EventArgs e)
		{
			InformeTiempos();
		}

		#endregion


		#region Métodos

		/// <summary>
		/// Each old object is disposed before its replacement is built in dependency order:
		/// connection, command, adapter, builder, DataSet. The grid then shows a fresh copy of the
		/// table, ordered by ID.
		/// </summary>
		private void ObtenerDatosBD() {
			try
			{
				if(dbConexion != null) dbConexion.Close();
				dbConexion = new System.Data.OleDb.OleDbConnection(Global.sConexionBD);
				dbConexion.Open();

				if(dbComando != null) dbComando.Dispose();
				dbComando = new System.Data.OleDb.OleDbCommand("SELECT * FROM Competidores ORDER BY ID", dbConexion);

				if(dbAdaptadorCompetidores != null) dbAdaptadorCompetidores.Dispose();
				dbAdaptadorCompetidores = new System.Data.OleDb.OleDbDataAdapter(dbComando);

				if (dbConstructorComandos != null) dbConstructorComandos.Dispose();
				dbConstructorComandos = new System.Data.OleDb.OleDbCommandBuilder(dbAdaptadorCompetidores);

				if(dsCompetidores != null) dsCompetidores.Dispose();
				dsCompetidores = new System.Data.DataSet();
				dbAdaptadorCompetidores.Fill(dsCompetidores);

				if(dvCompetidores != null) dvCompetidores.Dispose();
				dvCompetidores = new System.Data.DataView();
				dvCompetidores = dsCompetidores.Tables[0].DefaultView;
				dgvCompetidores.DataSource = dvCompetidores;
			}
			catch(Exception e)
			{
				ErrorDatos(e.Message);
			}
		}

		/// <summary>
		/// Closes this form after the message; callers that continue must not depend on the form
		/// staying open.
		/// </summary>
		private void ErrorDatos(string sMensaje) {
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			Close();
		}

		/// <summary>
		/// The list is hidden while the modal ficha is open. The created flag and new ID are read
		/// after ShowDialog returns but before Dispose.
		/// </summary>
		private void Nuevo () {
			this.Hide();

			//abrir el formulario de ficha de competidor
			fCompetidor f = new fCompetidor();
			f.ShowDialog();
			bool bCreado = f.getCreado();
			int iID = f.getID();
			f.Dispose();

			ObtenerDatosBD();

			//mostrar y resaltar el competidor creado
			if(bCreado) {
				int i;
				// Defaults to the last row, because the list is ordered by ID.
				int iFila = dgvCompetidores.Rows.Count-1;

				// Searches from the bottom, where a new, highest ID is expected. For example, with
				// 5 rows and new ID 12 in row 4, the first check matches.
				for (i = dgvCompetidores.Rows.Count-1; i >= 0; i--) {
					if (int.Parse(dgvCompetidores.Rows[i].Cells[0].Value.ToString()) == iID) {
						iFila = i;
						break;
					}
				}

				dgvCompetidores.CurrentCell = dgvCompetidores.Rows[iFila].Cells[1];
				dgvCompetidores.FirstDisplayedScrollingRowIndex = iFila;
			}

			this.Show();
		}

		private void VerModificar()
		{
			//comprobar si hay competidor seleccionado
			if(dgvCompetidores.SelectedCells.Count == 0) return;

			//obtener el iD del competidor que se quiera consultar
			fCompetidor f;
			// The ID is taken before the reload, because ObtenerDatosBD replaces every grid row.
			string sID = dgvCompetidores.SelectedCells[0].Value.ToString();
			// Only the row position is kept. After the reload, the same position is reselected if
			// it still exists.
			int iFila = dgvCompetidores.SelectedRows[0].Index;

			//abrir el formulario de ficha de competidor, pasando su iD
			f = new fCompetidor(sID);
			this.Hide();
			f.ShowDialog();
			f.Dispose();
			
			ObtenerDatosBD();
			
			//seleccionar de nuevo el competidor
			if(dgvCompetidores.Rows.Count > iFila)
				{
					dgvCompetidores.CurrentCell = dgvCompetidores.Rows[iFila].Cells[1];
					dgvCompetidores.FirstDisplayedScrollingRowIndex = iFila;
				}

			this.Show();
		}

		private void Eliminar()
		{
			int i;
			
			//comprobar si hay competidor seleccionado
			if(dgvCompetidores.SelectedCells.Count == 0) return;
			
			//pedir confirmación
			if(MessageBox.Show("¿Está seguro de eliminar al competidor '" + dgvCompetidores.SelectedCells[1].Value.ToString() + "'?", "Eliminar competidor", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;

			string sID = dgvCompetidores.SelectedCells[0].Value.ToString();
			int iIDPlan;
			try
			{
				//comprobar si estaba en alguna planificación
				OleDbCommand dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes", dbConexion);
				OleDbDataAdapter dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
				DataSet dsPlanes = new DataSet();
				dbAdaptadorPlanes.Fill(dsPlanes);
				DataView dvPlanes = dsPlanes.Tables[0].DefaultView;

				OleDbCommand dbComandoPlanesCompetidores = new OleDbCommand("SELECT * FROM PlanesCompetidores", dbConexion);
				OleDbDataAdapter dbAdaptadorPlanesCompetidores = new OleDbDataAdapter(dbComandoPlanesCompetidores);
				OleDbCommandBuilder dbConstructorComandosPlanesCompetidores = new OleDbCommandBuilder(dbAdaptadorPlanesCompetidores);
				DataSet dsPlanesCompetidores = new DataSet();
				dbAdaptadorPlanesCompetidores.Fill(dsPlanesCompetidores);

				string sReferencia = "";
				for(i = 0; i < dsPlanesCompetidores.Tables[0].Rows.Count; i++)
				{
					if(dsPlanesCompetidores.Tables[0].Rows[i][1].ToString() == sID)
					{
						iIDPlan = int.Parse(dsPlanesCompetidores.Tables[0].Rows[i][0].ToString());
						// Filters the Planes view to that plan, so dvPlanes[0] is its row; column
						// 1 supplies the quoted name added to the message.
						dvPlanes.RowFilter = "ID = " + iIDPlan;
						sReferencia += "'" + dvPlanes[0][1].ToString() + "'" + "\r\n";
					}
				}
				dsPlanes.Dispose();
				dsPlanesCompetidores.Dispose();
				dbConstructorComandosPlanesCompetidores.Dispose();
				dbAdaptadorPlanes.Dispose();
				dbAdaptadorPlanesCompetidores.Dispose();
				dbComandoPlanes.Dispose();
				dbComandoPlanesCompetidores.Dispose();

				// A single reference is enough to block the deletion, and nothing is deleted.
				if(sReferencia != "")
				{
					MessageBox.Show("El competidor seleccionado no se puede eliminar porque está relacionado con las siguientes planificaciones:\r\n\r\n" + sReferencia, "Eliminar competidor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			catch(Exception e)
			{
				// An athlete whose plan references could not be checked is not deleted.
				ErrorDatos(e.Message);
				return;
			}
			
			//buscar la fila seleccionada
			int iFila = dgvCompetidores.SelectedRows[0].Index;

			// The photo path is built from the ID. For example, ID 7 gives sPathCompetidores +
			// "pic7.img".
			string sFichero = Global.sPathCompetidores + "pic" + dgvCompetidores.SelectedCells[0].Value.ToString() + ".img";

			//borrar el registro de competidor
			try
			{
				// Matches the ID as text in column 0. Delete only marks the row, and Update sends
				// the DELETE through the command builder. The loop stops after the first match.
				for(i=0; i<dsCompetidores.Tables[0].Rows.Count; i++)
				{
					if(dsCompetidores.Tables[0].Rows[i][0].ToString() == sID)
					{
						dsCompetidores.Tables[0].Rows[i].Delete();
						dbAdaptadorCompetidores.Update(dsCompetidores);
						break;
					}
				}

				//borrar el archivo de foto, una vez borrado el registro
				System.IO.File.Delete(sFichero);

				//borrar los datos de esta persona en los resultados de test
				//test de fuerza
				OleDbCommand dbComandoPCTF = new OleDbCommand("SELECT * FROM PlanesCompetidorTestFuerza WHERE IDCompetidor = ?", dbConexion);
				dbComandoPCTF.Parameters.AddWithValue("@IDCompetidor", sID);
				OleDbDataAdapter dbAdaptadorPCTF = new OleDbDataAdapter(dbComandoPCTF);
				OleDbCommandBuilder dbConstructorComandosPCTF = new OleDbCommandBuilder(dbAdaptadorPCTF);
				DataSet dsPCTF = new DataSet();
				dbAdaptadorPCTF.Fill(dsPCTF);

				// Delete on rows loaded by Fill only marks them, so Rows.Count stays the same and
				// the forward loop reaches every row.
				for(i=0; i<dsPCTF.Tables[0].Rows.Count; i++) dsPCTF.Tables[0].Rows[i].Delete();
				dbAdaptadorPCTF.Update(dsPCTF);
				
				dsPCTF.Dispose();
				dbConstructorComandosPCTF.Dispose();
				dbAdaptadorPCTF.Dispose();
				dbComandoPCTF.Dispose();

				//test de velocidad
				OleDbCommand dbComandoPCTV = new OleDbCommand("SELECT * FROM PlanesCompetidorTestVelocidad WHERE IDCompetidor = ?", dbConexion);
				dbComandoPCTV.Parameters.AddWithValue("@IDCompetidor", sID);
				OleDbDataAdapter dbAdaptadorPCTV = new OleDbDataAdapter(dbComandoPCTV);
				OleDbCommandBuilder dbConstructorComandosPCTV = new OleDbCommandBuilder(dbAdaptadorPCTV);
				DataSet dsPCTV = new DataSet();
				dbAdaptadorPCTV.Fill(dsPCTV);

				for(i=0; i<dsPCTV.Tables[0].Rows.Count; i++) dsPCTV.Tables[0].Rows[i].Delete();
				dbAdaptadorPCTV.Update(dsPCTV);
				
				dsPCTV.Dispose();
				dbConstructorComandosPCTV.Dispose();
				dbAdaptadorPCTV.Dispose();
				dbComandoPCTV.Dispose();

				//resultados
				OleDbCommand dbComandoPlanesResultados = new OleDbCommand("SELECT * FROM PlanesResultados WHERE IDCompetidor = ?", dbConexion);
				dbComandoPlanesResultados.Parameters.AddWithValue("@IDCompetidor", sID);
				OleDbDataAdapter dbAdaptadorPlanesResultados = new OleDbDataAdapter(dbComandoPlanesResultados);
				OleDbCommandBuilder dbConstructorComandosPlanesResultados = new OleDbCommandBuilder(dbAdaptadorPlanesResultados);
				DataSet dsPlanesResultados = new DataSet();
				dbAdaptadorPlanesResultados.Fill(dsPlanesResultados);

				for(i=0; i<dsPlanesResultados.Tables[0].Rows.Count; i++) dsPlanesResultados.Tables[0].Rows[i].Delete();
				dbAdaptadorPlanesResultados.Update(dsPlanesResultados);

				dsPlanesResultados.Dispose();
				dbConstructorComandosPlanesResultados.Dispose();
				dbAdaptadorPlanesResultados.Dispose();
				dbComandoPlanesResultados.Dispose();
			}
			catch(Exception e)
			{
				// ErrorDatos closes the form, but the selection code below still runs.
				ErrorDatos(e.Message);
			}

			//seleccionar el siguiente competidor/a de la lista
			if(dgvCompetidores.Rows.Count > iFila)
			{
				dgvCompetidores.CurrentCell = dgvCompetidores.Rows[iFila].Cells[1];
				dgvCompetidores.FirstDisplayedScrollingRowIndex = iFila;
			}
			else if(dgvCompetidores.Rows.Count > 0)
			{
				dgvCompetidores.CurrentCell = dgvCompetidores.Rows[dgvCompetidores.Rows.Count-1].Cells[1];
				dgvCompetidores.FirstDisplayedScrollingRowIndex = dgvCompetidores.Rows.Count-1;
			}
		}
		
		/// <summary>
		/// Unlike the edit path, the list is not hidden and the data is not reloaded afterwards.
		/// </summary>
		private void ResultadosTest()
		{
			//comprobar si hay competidor seleccionado
			if(dgvCompetidores.SelectedCells.Count == 0) return;

			//abrir el formulario de resultados de test, pasando su iD
			fResultadosTest f = new fResultadosTest(dgvCompetidores.SelectedCells[0].Value.ToString(), dgvCompetidores.SelectedCells[1].Value.ToString());
			f.ShowDialog();
			f.Dispose();
		}


		
		private void InformeFuerza()
		{
			//comprobar si hay competidor seleccionado
			if(dgvCompetidores.SelectedCells.Count == 0) return;

			// The report receives only the competitor ID, and Previsualizar shows it.
			rEvolucionFuerza f = new rEvolucionFuerza(dgvCompetidores.SelectedCells[0].Value.ToString());
			f.Previsualizar();
		}

		private void InformeTiempos()
		{
			//comprobar si hay competidor seleccionado
			if(dgvCompetidores.SelectedCells.Count == 0) return;

			// The time report follows the same steps as InformeFuerza, using the selected ID.
			rEvolucionVelocidad f = new rEvolucionVelocidad(dgvCompetidores.SelectedCells[0].Value.ToString());
			f.Previsualizar();
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms "

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// The connection opened by ObtenerDatosBD is closed here, together with the
				// designer components.
				if(dbConexion != null)
					dbConexion.Close();
			}
			base.Dispose(disposing);
		}

	

	

		// NECESARIO PARA EL DISEÑADOR
		// Se puede modificar utilizando el Diseñador de Windows Forms. 
		// No lo modifique con el editor de código.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fListaCompetidores));
			this.dgvCompetidores = new System.Windows.Forms.DataGridView();
			this.btnVerMod = new System.Windows.Forms.Button();
			this.btnVolver = new System.Windows.Forms.Button();
			this.btnNuevo = new System.Windows.Forms.Button();
			this.btnEliminar = new System.Windows.Forms.Button();
			this.btnInfFuerza = new System.Windows.Forms.Button();
			this.btnInfTiempos = new System.Windows.Forms.Button();
			this.btnResultadosTest = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvCompetidores)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvCompetidores
			// 
			this.dgvCompetidores.AllowUserToAddRows = false;
			this.dgvCompetidores.AllowUserToDeleteRows = false;
			this.dgvCompetidores.AllowUserToResizeColumns = false;
			this.dgvCompetidores.AllowUserToResizeRows = false;
			this.dgvCompetidores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvCompetidores.Location = new System.Drawing.Point(19, 22);
			this.dgvCompetidores.MultiSelect = false;
			this.dgvCompetidores.Name = "dgvCompetidores";
			this.dgvCompetidores.ReadOnly = true;
			this.dgvCompetidores.RowHeadersWidth = 20;
			this.dgvCompetidores.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvCompetidores.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvCompetidores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvCompetidores.Size = new System.Drawing.Size(463, 201);
			this.dgvCompetidores.TabIndex = 0;
			this.dgvCompetidores.DoubleClick += new System.EventHandler(this.dgvCompetidores_DoubleClick);
			// 
			// btnVerMod
			// 
			this.btnVerMod.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVerMod.Location = new System.Drawing.Point(19, 242);
			this.btnVerMod.Name = "btnVerMod";
			this.btnVerMod.Size = new System.Drawing.Size(229, 33);
			this.btnVerMod.TabIndex = 1;
			this.btnVerMod.Text = "Consultar / Modificar datos del competidor";
			this.btnVerMod.UseVisualStyleBackColor = true;
			this.btnVerMod.Click += new System.EventHandler(this.btnVerMod_Click);
			// 
			// btnVolver
			// 
			this.btnVolver.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnVolver.Location = new System.Drawing.Point(200, 369);
			this.btnVolver.Name = "btnVolver";
			this.btnVolver.Size = new System.Drawing.Size(101, 26);
			this.btnVolver.TabIndex = 30;
			this.btnVolver.Text = "Volver";
			this.btnVolver.UseVisualStyleBackColor = true;
			// 
			// btnNuevo
			// 
			this.btnNuevo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNuevo.Location = new System.Drawing.Point(19, 279);
			this.btnNuevo.Name = "btnNuevo";
			this.btnNuevo.Size = new System.Drawing.Size(229, 33);
			this.btnNuevo.TabIndex = 2;
			this.btnNuevo.Text = "Nuevo competidor";
			this.btnNuevo.UseVisualStyleBackColor = true;
			this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
			// 
			// btnEliminar
			// 
			this.btnEliminar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEliminar.Location = new System.Drawing.Point(19, 316);
			this.btnEliminar.Name = "btnEliminar";
			this.btnEliminar.Size = new System.Drawing.Size(229, 33);
			this.btnEliminar.TabIndex = 3;
			this.btnEliminar.Text = "Eliminar competidor";
			this.btnEliminar.UseVisualStyleBackColor = true;
			this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
			// 
			// btnInfFuerza
			// 
			this.btnInfFuerza.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnInfFuerza.Location = new System.Drawing.Point(253, 279);
			this.btnInfFuerza.Name = "btnInfFuerza";
			this.btnInfFuerza.Size = new System.Drawing.Size(229, 33);
			this.btnInfFuerza.TabIndex = 5;
			this.btnInfFuerza.Text = "Evolución de fuerza";
			this.btnInfFuerza.UseVisualStyleBackColor = true;
			this.btnInfFuerza.Click += new System.EventHandler(this.btnInfFuerza_Click);
			// 
			// btnInfTiempos
			// 
			this.btnInfTiempos.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnInfTiempos.Location = new System.Drawing.Point(253, 316);
			this.btnInfTiempos.Name = "btnInfTiempos";
			this.btnInfTiempos.Size = new System.Drawing.Size(229, 33);
			this.btnInfTiempos.TabIndex = 6;
			this.btnInfTiempos.Text = "Evolución de tiempos";
			this.btnInfTiempos.UseVisualStyleBackColor = true;
			this.btnInfTiempos.Click += new System.EventHandler(this.btnInfTiempos_Click);
			// 
			// btnResultadosTest
			// 
			this.btnResultadosTest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnResultadosTest.Location = new System.Drawing.Point(253, 242);
			this.btnResultadosTest.Name = "btnResultadosTest";
			this.btnResultadosTest.Size = new System.Drawing.Size(229, 33);
			this.btnResultadosTest.TabIndex = 4;
			this.btnResultadosTest.Text = "Ver resultados test";
			this.btnResultadosTest.UseVisualStyleBackColor = true;
			this.btnResultadosTest.Click += new System.EventHandler(this.btnResultadosTest_Click);
			// 
			// fListaCompetidores
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnVolver;
			this.ClientSize = new System.Drawing.Size(501, 411);
			this.Controls.Add(this.btnVolver);
			this.Controls.Add(this.btnEliminar);
			this.Controls.Add(this.btnNuevo);
			this.Controls.Add(this.btnInfTiempos);
			this.Controls.Add(this.btnResultadosTest);
			this.Controls.Add(this.btnInfFuerza);
			this.Controls.Add(this.btnVerMod);
			this.Controls.Add(this.dgvCompetidores);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fListaCompetidores";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Competidores";
			((System.ComponentModel.ISupportInitialize)(this.dgvCompetidores)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
