/*
 * Lists the coaches from the Entrenadores table in a read-only grid and launches the forms that
 * create, view or edit a coach, or manage exercises and technical/tactical sessions.
 * ObtenerDatosBD fills a DataSet through an OleDb adapter and binds the table's default view to
 * the grid. Each child form is opened by hiding this form, showing the child modally, then showing
 * this form again. After creating or editing, the data is reloaded and a row is reselected. The
 * connection opened by ObtenerDatosBD stays open, is shared by Eliminar's queries and is closed in
 * Dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
namespace MiveVio
{
	public class fListaEntrenadores : Form
	{
		/// <summary>
		/// Opened by each ObtenerDatosBD call, which closes the previous one first.
		/// </summary>
		private OleDbConnection dbConexion;
		private OleDbCommand dbComando;
		/// <summary>
		/// Supplies the DELETE command that dbAdaptadorEntrenadores.Update uses in Eliminar.
		/// </summary>
		private OleDbCommandBuilder dbConstructorComandos;
		private OleDbDataAdapter dbAdaptadorEntrenadores;
		private DataSet dsEntrenadores;
		/// <summary>
		/// The table's DefaultView, which is the grid's data source.
		/// </summary>
		private DataView dvEntrenadores;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dgvEntrenadores;
		private System.Windows.Forms.Button btnVerMod;
		private System.Windows.Forms.Button btnVolver;
		private System.Windows.Forms.Button btnNuevo;
		private System.Windows.Forms.Button btnEliminar;
		private System.Windows.Forms.Button btnSesionesTT;
		private System.Windows.Forms.Button btnEjercicios;
		public fListaEntrenadores()
		{
			this.InitializeComponent();
			this.ObtenerDatosBD();
			// When loading failed, ErrorDatos has already closed the form and the grid has no
			// columns, so the column setup below is skipped.
			if (this.dgvEntrenadores.ColumnCount == 0)
			{
				return;
			}
			this.dgvEntrenadores.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
			// Hides the four columns at indexes 2 to 5. The ID in column 0 and the field in column
			// 1, which Eliminar shows as the coach's name, stay visible; columns past index 5 are
			// not changed.
			int iColumna = 2;
			while (iColumna < 6)
			{
				this.dgvEntrenadores.Columns[iColumna].Visible = false;
				iColumna++;
			}
			this.dgvEntrenadores.Columns[0].Width = 40;
			this.dgvEntrenadores.Columns[1].Width = 384;
		}
		private void btnNuevo_Click(object sender, System.EventArgs e)
		{
			this.Nuevo();
		}
		private void dgvEntrenadores_DoubleClick(object sender, System.EventArgs e)
		{
			this.VerModificar();
		}
		private void btnVerMod_Click(object sender, System.EventArgs e)
		{
			this.VerModificar();
		}
		private void btnEliminar_Click(object sender, System.EventArgs e)
		{
			this.Eliminar();
		}
		private void btnEjercicios_Click(object sender, System.EventArgs e)
		{
			this.Ejercicios();
		}
		private void btnSesionesTT_Click(object sender, System.EventArgs e)
		{
			this.SesionesTecnicoTacticas();
		}
		/// <summary>
		/// Rebuilds the connection, command, adapter, builder and DataSet on each call, disposing
		/// the previous ones first. Rebinding the grid drops its selection, so callers reselect a
		/// row afterwards.
		/// </summary>
		private void ObtenerDatosBD()
		{
			try
			{
				if (this.dbConexion != null)
				{
					this.dbConexion.Close();
				}
				this.dbConexion = new OleDbConnection(Global.sConexionBD);
				this.dbConexion.Open();
				if (this.dbComando != null)
				{
					this.dbComando.Dispose();
				}
				this.dbComando = new OleDbCommand("SELECT * FROM Entrenadores ORDER BY ID", this.dbConexion);
				if (this.dbAdaptadorEntrenadores != null)
				{
					this.dbAdaptadorEntrenadores.Dispose();
				}
				this.dbAdaptadorEntrenadores = new OleDbDataAdapter(this.dbComando);
				if (this.dbConstructorComandos != null)
				{
					this.dbConstructorComandos.Dispose();
				}
				this.dbConstructorComandos = new OleDbCommandBuilder(this.dbAdaptadorEntrenadores);
				if (this.dsEntrenadores != null)
				{
					this.dsEntrenadores.Dispose();
				}
				this.dsEntrenadores = new DataSet();
				this.dbAdaptadorEntrenadores.Fill(this.dsEntrenadores);
				if (this.dvEntrenadores != null)
				{
					this.dvEntrenadores.Dispose();
				}
				this.dvEntrenadores = new DataView();
				this.dvEntrenadores = this.dsEntrenadores.Tables[0].DefaultView;
				this.dgvEntrenadores.DataSource = this.dvEntrenadores;
			}
			catch (System.Exception exception)
			{
				// On failure the grid keeps its previous source, or none on the first load.
				this.ErrorDatos(exception.Message);
			}
		}
		/// <summary>
		/// Closes the form but returns to the caller, so each caller decides whether to stop.
		/// </summary>
		private void ErrorDatos(string sMensaje)
		{
			System.Windows.Forms.MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			this.Close();
		}
		private void Nuevo()
		{
			this.Hide();
			fEntrenador fEntrenador = new fEntrenador();
			fEntrenador.ShowDialog();
			// Both results are read before Dispose, since the child form is not used after it.
			bool bCreado = fEntrenador.getCreado();
			int iID = fEntrenador.getID();
			fEntrenador.Dispose();
			this.ObtenerDatosBD();
			if (bCreado)
			{
				// Falls back to the last row if the new ID is not found. Example: 5 rows with the
				// new ID 12 at index 4 gives iFila 4.
				int iFila = this.dgvEntrenadores.Rows.Count - 1;
				for (int i = this.dgvEntrenadores.Rows.Count - 1; i >= 0; i--)
				{
					// Column 0 holds the ID, parsed as an int and compared with the ID reported by
					// fEntrenador.
					if (int.Parse(this.dgvEntrenadores.Rows[i].Cells[0].Value.ToString()) == iID)
					{
						iFila = i;
						break;
					}
				}
				// Column 1 is used because columns 2 to 5 are hidden.
				this.dgvEntrenadores.CurrentCell = this.dgvEntrenadores.Rows[iFila].Cells[1];
				this.dgvEntrenadores.FirstDisplayedScrollingRowIndex = iFila;
			}
			this.Show();
		}
		private void VerModificar()
		{
			if (this.dgvEntrenadores.SelectedCells.Count == 0)
			{
				return;
			}
			// The grid uses full-row selection with MultiSelect off, so the selected cells belong
			// to one row; cell 0 is taken as the coach ID.
			string sID = this.dgvEntrenadores.SelectedCells[0].Value.ToString();
			// The index is kept because the reload below clears the selection; the same index is
			// reselected if the grid still has that many rows.
			int iFila = this.dgvEntrenadores.SelectedRows[0].Index;
			fEntrenador fEntrenador = new fEntrenador(sID);
			this.Hide();
			fEntrenador.ShowDialog();
			fEntrenador.Dispose();
			this.ObtenerDatosBD();
			if (this.dgvEntrenadores.Rows.Count > iFila)
			{
				this.dgvEntrenadores.CurrentCell = this.dgvEntrenadores.Rows[iFila].Cells[1];
				this.dgvEntrenadores.FirstDisplayedScrollingRowIndex = iFila;
			}
			this.Show();
		}
		/// <summary>
		/// Deletion is blocked if the coach is linked to a PT plan template, to any plan, or to a
		/// technical/tactical session, checked in that order, or if the check fails. Otherwise the
		/// row is removed first, then the image files.
		/// </summary>
		private void Eliminar()
		{
			if (this.dgvEntrenadores.SelectedCells.Count == 0)
			{
				return;
			}
			if (System.Windows.Forms.MessageBox.Show("¿Está seguro de eliminar al entrenador '" + this.dgvEntrenadores.SelectedCells[1].Value.ToString() + "'?", "Eliminar entrenador", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}
			bool bPlantillasPT = false;
			bool bSesionesTT = false;
			string sID = this.dgvEntrenadores.SelectedCells[0].Value.ToString();
			try
			{
				// All plans are loaded so plan names can be looked up by ID through a row filter.
				OleDbCommand dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes", this.dbConexion);
				OleDbDataAdapter dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
				DataSet dsPlanes = new DataSet();
				dbAdaptadorPlanes.Fill(dsPlanes);
				DataView dvPlanes = dsPlanes.Tables[0].DefaultView;
				OleDbCommand dbComandoPlanesEntrenadores = new OleDbCommand("SELECT * FROM PlanesEntrenadores", this.dbConexion);
				OleDbDataAdapter dbAdaptadorPlanesEntrenadores = new OleDbDataAdapter(dbComandoPlanesEntrenadores);
				OleDbCommandBuilder dbConstructorComandosPlanesEntrenadores = new OleDbCommandBuilder(dbAdaptadorPlanesEntrenadores);
				DataSet dsPlanesEntrenadores = new DataSet();
				dbAdaptadorPlanesEntrenadores.Fill(dsPlanesEntrenadores);
				// OleDb binds the ? placeholder by position, so the parameter name plays no part.
				// A row comes back for each PT plan linked to this coach.
				OleDbCommand dbComandoPlanesPT = new OleDbCommand("SELECT Planes.ID FROM Planes, PlanesEntrenadores WHERE PlanesEntrenadores.IDPlan = Planes.ID  AND Planes.PT = true  AND PlanesEntrenadores.IDEntrenador = ?", this.dbConexion);
				dbComandoPlanesPT.Parameters.AddWithValue("@IDEntrenador", sID);
				OleDbDataAdapter dbAdaptadorPlanesPT = new OleDbDataAdapter(dbComandoPlanesPT);
				DataSet dsPlanesPT = new DataSet();
				dbAdaptadorPlanesPT.Fill(dsPlanesPT);
				if (dsPlanesPT.Tables[0].Rows.Count > 0)
				{
					bPlantillasPT = true;
				}
				string sReferencia = "";
				// Column 1 of PlanesEntrenadores is compared as a string with the coach ID and
				// column 0 is the plan ID. Each match appends column 1 of the plan, quoted, on its
				// own line. Example: plans 3 and 7 linked give two quoted lines.
				for (int i = 0; i < dsPlanesEntrenadores.Tables[0].Rows.Count; i++)
				{
					if (dsPlanesEntrenadores.Tables[0].Rows[i][1].ToString() == sID)
					{
						int iIDPlan = int.Parse(dsPlanesEntrenadores.Tables[0].Rows[i][0].ToString());
						// The view keeps the last filter between iterations; each pass replaces it
						// with the current plan ID.
						dvPlanes.RowFilter = "ID = " + iIDPlan;
						sReferencia = sReferencia + "'" + dvPlanes[0][1].ToString() + "'\r\n";
					}
				}
				OleDbCommand dbComandoSesionesTT = new OleDbCommand("SELECT * FROM TecnicoTacticoSesiones WHERE IDEntrenador = ?", this.dbConexion);
				dbComandoSesionesTT.Parameters.AddWithValue("@IDEntrenador", sID);
				OleDbDataAdapter dbAdaptadorSesionesTT = new OleDbDataAdapter(dbComandoSesionesTT);
				DataSet dsSesionesTT = new DataSet();
				dbAdaptadorSesionesTT.Fill(dsSesionesTT);
				if (dsSesionesTT.Tables[0].Rows.Count > 0)
				{
					bSesionesTT = true;
				}
				// These temporaries share dbConexion, which stays open for the grid.
				dsPlanes.Dispose();
				dsPlanesEntrenadores.Dispose();
				dsPlanesPT.Dispose();
				dsSesionesTT.Dispose();
				dbConstructorComandosPlanesEntrenadores.Dispose();
				dbAdaptadorPlanes.Dispose();
				dbAdaptadorPlanesEntrenadores.Dispose();
				dbAdaptadorPlanesPT.Dispose();
				dbAdaptadorSesionesTT.Dispose();
				dbComandoPlanes.Dispose();
				dbComandoPlanesEntrenadores.Dispose();
				dbComandoPlanesPT.Dispose();
				dbComandoSesionesTT.Dispose();
				if (bPlantillasPT)
				{
					System.Windows.Forms.MessageBox.Show("El entrenador seleccionado no se puede eliminar porque está relacionado con plantillas de planificación de Personal Training", "Eliminar entrenador", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				// An empty string means no PlanesEntrenadores row names this coach.
				if (sReferencia != "")
				{
					System.Windows.Forms.MessageBox.Show("El entrenador seleccionado no se puede eliminar porque está relacionado con las siguientes planificaciones:\r\n\r\n" + sReferencia, "Eliminar entrenador", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				if (bSesionesTT)
				{
					System.Windows.Forms.MessageBox.Show("El entrenador seleccionado no se puede eliminar porque está relacionado con alguna sesión técnico táctica", "Eliminar entrenador", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
			}
			catch (System.Exception exception)
			{
				// A coach whose links could not be checked is not deleted.
				this.ErrorDatos(exception.Message);
				return;
			}
			// Saved so the same position can be reselected after the grid shrinks.
			int iFila = this.dgvEntrenadores.SelectedRows[0].Index;
			// The image names come from the ID. Example: ID 12 gives pic12.img and log12.img under
			// Global.sPathEntrenadores.
			string sFicheroFoto = Global.sPathEntrenadores + "pic" + this.dgvEntrenadores.SelectedCells[0].Value.ToString() + ".img";
			string sFicheroLogo = Global.sPathEntrenadores + "log" + this.dgvEntrenadores.SelectedCells[0].Value.ToString() + ".img";
			try
			{
				// The row bound to the grid row is deleted, so a grid sorted by a column header
				// still deletes the selected coach. The images go only once the row is gone.
				((DataRowView)this.dgvEntrenadores.SelectedRows[0].DataBoundItem).Delete();
				// Update sends the DELETE for the row marked deleted above, through the command
				// built by dbConstructorComandos.
				this.dbAdaptadorEntrenadores.Update(this.dsEntrenadores);
				// File.Delete raises no error when the file itself does not exist, so a coach
				// without images is still deleted.
				System.IO.File.Delete(sFicheroFoto);
				System.IO.File.Delete(sFicheroLogo);
			}
			catch (System.Exception exception2)
			{
				this.ErrorDatos(exception2.Message);
			}
			// Reselects the same index, which now holds the coach after the deleted one. Example:
			// 5 rows and index 2 deleted leave 4 rows, and index 2 is selected.
			if (this.dgvEntrenadores.Rows.Count > iFila)
			{
				this.dgvEntrenadores.CurrentCell = this.dgvEntrenadores.Rows[iFila].Cells[1];
				this.dgvEntrenadores.FirstDisplayedScrollingRowIndex = iFila;
				return;
			}
			// Reached when the last row was deleted: deleting index 4 of 5 selects index 3. With
			// an empty grid nothing is selected.
			if (this.dgvEntrenadores.Rows.Count > 0)
			{
				this.dgvEntrenadores.CurrentCell = this.dgvEntrenadores.Rows[this.dgvEntrenadores.Rows.Count - 1].Cells[1];
				this.dgvEntrenadores.FirstDisplayedScrollingRowIndex = this.dgvEntrenadores.Rows.Count - 1;
			}
		}
		private void Ejercicios()
		{
			// With product ID "EST1" only the message is shown and no form opens.
			if (Global.sIDProducto == "EST1")
			{
				System.Windows.Forms.MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL", "Evolución Sport Taekwondo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			this.Hide();
			fGestionEjercicios fGestionEjercicios = new fGestionEjercicios();
			// A form that could not load its data has already shown the error and closed itself.
			if (!fGestionEjercicios.IsDisposed)
			{
				fGestionEjercicios.ShowDialog();
			}
			fGestionEjercicios.Dispose();
			this.Show();
		}
		private void SesionesTecnicoTacticas()
		{
			// Same product check as Ejercicios.
			if (Global.sIDProducto == "EST1")
			{
				System.Windows.Forms.MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL", "Evolución Sport Taekwondo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			this.Hide();
			fTecnicoTacticoSesiones fTecnicoTacticoSesiones = new fTecnicoTacticoSesiones();
			fTecnicoTacticoSesiones.ShowDialog();
			fTecnicoTacticoSesiones.Dispose();
			this.Show();
		}
		/// <summary>
		/// Also closes the connection opened by ObtenerDatosBD, once the components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing && this.dbConexion != null)
			{
				this.dbConexion.Close();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The grid is read-only with single full-row selection and no user adding or deleting, so
		/// rows change only through the buttons; a double-click runs VerModificar. btnVolver has no
		/// Click handler: it is the CancelButton and returns DialogResult.Cancel, so it and the
		/// Escape key close the form when it is shown modally.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MiveVio.fListaEntrenadores));
			this.dgvEntrenadores = new System.Windows.Forms.DataGridView();
			this.btnVerMod = new System.Windows.Forms.Button();
			this.btnVolver = new System.Windows.Forms.Button();
			this.btnNuevo = new System.Windows.Forms.Button();
			this.btnEliminar = new System.Windows.Forms.Button();
			this.btnSesionesTT = new System.Windows.Forms.Button();
			this.btnEjercicios = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvEntrenadores)).BeginInit();
			base.SuspendLayout();
			this.dgvEntrenadores.AllowUserToAddRows = false;
			this.dgvEntrenadores.AllowUserToDeleteRows = false;
			this.dgvEntrenadores.AllowUserToResizeColumns = false;
			this.dgvEntrenadores.AllowUserToResizeRows = false;
			this.dgvEntrenadores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvEntrenadores.Location = new System.Drawing.Point(19, 22);
			this.dgvEntrenadores.MultiSelect = false;
			this.dgvEntrenadores.Name = "dgvEntrenadores";
			this.dgvEntrenadores.ReadOnly = true;
			this.dgvEntrenadores.RowHeadersWidth = 20;
			this.dgvEntrenadores.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvEntrenadores.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvEntrenadores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvEntrenadores.Size = new System.Drawing.Size(463, 201);
			this.dgvEntrenadores.TabIndex = 0;
			this.dgvEntrenadores.DoubleClick += new System.EventHandler(this.dgvEntrenadores_DoubleClick);
			this.btnVerMod.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVerMod.Location = new System.Drawing.Point(19, 243);
			this.btnVerMod.Name = "btnVerMod";
			this.btnVerMod.Size = new System.Drawing.Size(229, 33);
			this.btnVerMod.TabIndex = 1;
			this.btnVerMod.Text = "Consultar / Modificar datos del entrenador";
			this.btnVerMod.UseVisualStyleBackColor = true;
			this.btnVerMod.Click += new System.EventHandler(this.btnVerMod_Click);
			this.btnVolver.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnVolver.Location = new System.Drawing.Point(200, 369);
			this.btnVolver.Name = "btnVolver";
			this.btnVolver.Size = new System.Drawing.Size(101, 26);
			this.btnVolver.TabIndex = 30;
			this.btnVolver.Text = "Volver";
			this.btnVolver.UseVisualStyleBackColor = true;
			this.btnNuevo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNuevo.Location = new System.Drawing.Point(19, 280);
			this.btnNuevo.Name = "btnNuevo";
			this.btnNuevo.Size = new System.Drawing.Size(229, 33);
			this.btnNuevo.TabIndex = 2;
			this.btnNuevo.Text = "Nuevo entrenador";
			this.btnNuevo.UseVisualStyleBackColor = true;
			this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
			this.btnEliminar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEliminar.Location = new System.Drawing.Point(19, 317);
			this.btnEliminar.Name = "btnEliminar";
			this.btnEliminar.Size = new System.Drawing.Size(229, 33);
			this.btnEliminar.TabIndex = 3;
			this.btnEliminar.Text = "Eliminar entrenador";
			this.btnEliminar.UseVisualStyleBackColor = true;
			this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
			this.btnSesionesTT.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSesionesTT.Location = new System.Drawing.Point(253, 280);
			this.btnSesionesTT.Name = "btnSesionesTT";
			this.btnSesionesTT.Size = new System.Drawing.Size(229, 33);
			this.btnSesionesTT.TabIndex = 5;
			this.btnSesionesTT.Text = "Sesiones Técnico/Tácticas";
			this.btnSesionesTT.UseVisualStyleBackColor = true;
			this.btnSesionesTT.Click += new System.EventHandler(this.btnSesionesTT_Click);
			this.btnEjercicios.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEjercicios.Location = new System.Drawing.Point(253, 243);
			this.btnEjercicios.Name = "btnEjercicios";
			this.btnEjercicios.Size = new System.Drawing.Size(229, 33);
			this.btnEjercicios.TabIndex = 4;
			this.btnEjercicios.Text = "Gestión de ejercicios";
			this.btnEjercicios.UseVisualStyleBackColor = true;
			this.btnEjercicios.Click += new System.EventHandler(this.btnEjercicios_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnVolver;
			base.ClientSize = new System.Drawing.Size(501, 411);
			base.Controls.Add(this.btnVolver);
			base.Controls.Add(this.btnEjercicios);
			base.Controls.Add(this.btnSesionesTT);
			base.Controls.Add(this.btnEliminar);
			base.Controls.Add(this.btnNuevo);
			base.Controls.Add(this.btnVerMod);
			base.Controls.Add(this.dgvEntrenadores);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "fListaEntrenadores";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Entrenadores";
			((System.ComponentModel.ISupportInitialize)(this.dgvEntrenadores)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
