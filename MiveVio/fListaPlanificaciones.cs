/*
 * Lists the stored training plans whose PT flag is false in a read-only grid and lets the user
 * open, create, delete, adapt to new dates, clone and report on them. ObtenerDatosBD opens a
 * connection, fills dsPlanes from the Planes table and binds its default view to the grid. Nueva,
 * VerModificar, Adaptar and Clonar call it again afterwards so the grid reflects the database,
 * while Eliminar changes dsPlanes in place. The actions read the selected row's cells by position,
 * taking cell 0 as the plan ID and cell 1 as its objective. Deletion writes the plan row through
 * the shared adapter and the related rows through short-lived adapters, one per table, and closing
 * the form releases the data objects through LiberarBD.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{

    /// <summary>
    /// Form holding the plan grid and its buttons; the fields below keep the database objects alive
    /// between ObtenerDatosBD calls so that EliminarDatosBD can write the plan deletion back
    /// through them.
    /// </summary>
    public class fListaPlanificaciones : System.Windows.Forms.Form
    {

        //Variables locales
        private System.ComponentModel.IContainer components;

        //Controles del formulario
        private System.Windows.Forms.DataGridView dgvTabla;
        private System.Windows.Forms.Button btnVerMod;
        /// <summary>
        /// Return button: its DialogResult of Cancel and its use as the form's CancelButton close
        /// the form, also when Esc is pressed.
        /// </summary>
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnAdaptar;
        private System.Windows.Forms.Button btnInfEtapas;
        private System.Windows.Forms.Button btnInfCargas;
        private System.Windows.Forms.Button btnInfAnual;
        private System.Windows.Forms.Button btnInfResultados;
        private System.Windows.Forms.Button btnClonar;
        /// <summary>
        /// Connection opened by ObtenerDatosBD and kept open until LiberarBD; the per-table
        /// commands in EliminarDatosBD also run on it.
        /// </summary>
        private OleDbConnection dbConexion;
        private OleDbCommand dbComandoPlanes;
        /// <summary>
        /// Generates the DELETE command the adapter needs when EliminarDatosBD calls Update,
        /// derived from the SELECT in dbComandoPlanes.
        /// </summary>
        private OleDbCommandBuilder dbConstructorPlanes;
        private OleDbDataAdapter dbAdaptadorPlanes;
        /// <summary>
        /// Rows currently shown; dvPlanes is its first table's default view, so a row marked
        /// deleted here also disappears from the grid.
        /// </summary>
        private DataSet dsPlanes;
        private DataView dvPlanes;


        /// <summary>
        /// Libera todos los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose (bool disposing)
        {
            // Only the designer container is disposed here; the database objects are released in
            // LiberarBD, called from FormClosed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fListaPlanificaciones));
            this.dgvTabla = new System.Windows.Forms.DataGridView();
            this.btnVerMod = new System.Windows.Forms.Button();
            this.btnVolver = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnAdaptar = new System.Windows.Forms.Button();
            this.btnInfEtapas = new System.Windows.Forms.Button();
            this.btnInfCargas = new System.Windows.Forms.Button();
            this.btnInfAnual = new System.Windows.Forms.Button();
            this.btnInfResultados = new System.Windows.Forms.Button();
            this.btnClonar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTabla)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTabla
            // 
            this.dgvTabla.AllowUserToAddRows = false;
            this.dgvTabla.AllowUserToDeleteRows = false;
            this.dgvTabla.AllowUserToResizeColumns = false;
            this.dgvTabla.AllowUserToResizeRows = false;
            this.dgvTabla.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTabla.Location = new System.Drawing.Point(23, 24);
            this.dgvTabla.MultiSelect = false;
            this.dgvTabla.Name = "dgvTabla";
            this.dgvTabla.ReadOnly = true;
            this.dgvTabla.RowHeadersWidth = 20;
            this.dgvTabla.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTabla.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTabla.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTabla.Size = new System.Drawing.Size(653, 208);
            this.dgvTabla.TabIndex = 0;
            this.dgvTabla.DoubleClick += new System.EventHandler(this.dgvTabla_DoubleClick);
            // 
            // btnVerMod
            // 
            this.btnVerMod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVerMod.Location = new System.Drawing.Point(65, 253);
            this.btnVerMod.Name = "btnVerMod";
            this.btnVerMod.Size = new System.Drawing.Size(260, 33);
            this.btnVerMod.TabIndex = 1;
            this.btnVerMod.Text = "Abrir planificación";
            this.btnVerMod.UseVisualStyleBackColor = true;
            this.btnVerMod.Click += new System.EventHandler(this.btnVerMod_Click);
            // 
            // btnVolver
            // 
            this.btnVolver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVolver.Location = new System.Drawing.Point(300, 460);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(101, 26);
            this.btnVolver.TabIndex = 30;
            this.btnVolver.Text = "Volver";
            this.btnVolver.UseVisualStyleBackColor = true;
            // 
            // btnNuevo
            // 
            this.btnNuevo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNuevo.Location = new System.Drawing.Point(65, 292);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(260, 33);
            this.btnNuevo.TabIndex = 2;
            this.btnNuevo.Text = "Nueva planificación";
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEliminar.Location = new System.Drawing.Point(65, 331);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(260, 33);
            this.btnEliminar.TabIndex = 3;
            this.btnEliminar.Text = "Eliminar planificación";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAdaptar
            // 
            this.btnAdaptar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdaptar.Location = new System.Drawing.Point(65, 370);
            this.btnAdaptar.Name = "btnAdaptar";
            this.btnAdaptar.Size = new System.Drawing.Size(260, 33);
            this.btnAdaptar.TabIndex = 4;
            this.btnAdaptar.Text = "Adaptar planificación a otra fecha";
            this.btnAdaptar.UseVisualStyleBackColor = true;
            this.btnAdaptar.Click += new System.EventHandler(this.btnAdaptar_Click);
            // 
            // btnInfEtapas
            // 
            this.btnInfEtapas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfEtapas.Location = new System.Drawing.Point(372, 253);
            this.btnInfEtapas.Name = "btnInfEtapas";
            this.btnInfEtapas.Size = new System.Drawing.Size(260, 33);
            this.btnInfEtapas.TabIndex = 10;
            this.btnInfEtapas.Text = "Informe de planificación por etapas";
            this.btnInfEtapas.UseVisualStyleBackColor = true;
            this.btnInfEtapas.Click += new System.EventHandler(this.btnInfEtapas_Click);
            // 
            // btnInfCargas
            // 
            this.btnInfCargas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfCargas.Location = new System.Drawing.Point(372, 292);
            this.btnInfCargas.Name = "btnInfCargas";
            this.btnInfCargas.Size = new System.Drawing.Size(260, 33);
            this.btnInfCargas.TabIndex = 11;
            this.btnInfCargas.Text = "Informe de cargas";
            this.btnInfCargas.UseVisualStyleBackColor = true;
            this.btnInfCargas.Click += new System.EventHandler(this.btnInfCargas_Click);
            // 
            // btnInfAnual
            // 
            this.btnInfAnual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfAnual.Location = new System.Drawing.Point(372, 331);
            this.btnInfAnual.Name = "btnInfAnual";
            this.btnInfAnual.Size = new System.Drawing.Size(260, 33);
            this.btnInfAnual.TabIndex = 12;
            this.btnInfAnual.Text = "Informe anual";
            this.btnInfAnual.UseVisualStyleBackColor = true;
            this.btnInfAnual.Click += new System.EventHandler(this.btnInfAnual_Click);
            // 
            // btnInfResultados
            // 
            this.btnInfResultados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfResultados.Location = new System.Drawing.Point(372, 370);
            this.btnInfResultados.Name = "btnInfResultados";
            this.btnInfResultados.Size = new System.Drawing.Size(260, 33);
            this.btnInfResultados.TabIndex = 13;
            this.btnInfResultados.Text = "Informe físico de resultados";
            this.btnInfResultados.UseVisualStyleBackColor = true;
            this.btnInfResultados.Click += new System.EventHandler(this.btnInfResultados_Click);
            // 
            // btnClonar
            // 
            this.btnClonar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClonar.Location = new System.Drawing.Point(65, 409);
            this.btnClonar.Name = "btnClonar";
            this.btnClonar.Size = new System.Drawing.Size(260, 33);
            this.btnClonar.TabIndex = 5;
            this.btnClonar.Text = "Clonar planificación";
            this.btnClonar.UseVisualStyleBackColor = true;
            this.btnClonar.Click += new System.EventHandler(this.btnClonar_Click);
            // 
            // fListaPlanificaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnVolver;
            this.ClientSize = new System.Drawing.Size(701, 499);
            this.Controls.Add(this.btnVolver);
            this.Controls.Add(this.btnInfResultados);
            this.Controls.Add(this.btnInfAnual);
            this.Controls.Add(this.btnInfCargas);
            this.Controls.Add(this.btnInfEtapas);
            this.Controls.Add(this.btnClonar);
            this.Controls.Add(this.btnAdaptar);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.btnVerMod);
            this.Controls.Add(this.dgvTabla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fListaPlanificaciones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Planificaciones";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fListaPlanificaciones_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTabla)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Builds the controls, loads the plans and then sets font, widths and headers by column
        /// position.
        /// </summary>
        public fListaPlanificaciones()
        {
            InitializeComponent();

            // The grid is loaded before any column is styled, because the columns are generated
            // from the bound SELECT * result.
            ObtenerDatosBD();

            // No columns means nothing was bound, as when ObtenerDatosBD failed and went to
            // ErrorDatos, so the styling that indexes columns 0 to 11 is skipped.
            if (dgvTabla.ColumnCount == 0) return;

            dgvTabla.Font = new Font("Microsoft Sans Serif", 10.0F);
            dgvTabla.ColumnHeadersHeight = 30;
            // Column 0 holds the plan ID: hidden here but read by the actions through
            // SelectedCells[0].
            dgvTabla.Columns[0].Visible = false;
            dgvTabla.Columns[1].Width = 350;
            dgvTabla.Columns[1].HeaderText = "Objetivo";
            dgvTabla.Columns[2].Width = 108;
            dgvTabla.Columns[2].HeaderText = "Fecha inicio";
            dgvTabla.Columns[3].Width = 108;
            dgvTabla.Columns[3].HeaderText = "Fecha objetivo";
            dgvTabla.Columns[4].Width = 48;
            dgvTabla.Columns[4].HeaderText = "Días";
            // Columns 5 to 11 stay bound but hidden, so the Planes result needs at least 12
            // columns for this loop to succeed.
            for(int i = 5; i < 12; i++) dgvTabla.Columns[i].Visible = false;
        }

        /// <summary>
        /// Releases the objects created by ObtenerDatosBD when the form closes.
        /// </summary>
        private void fListaPlanificaciones_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            LiberarBD();
        }

        // Eventos del formulario
        private void btnNuevo_Click(object sender, EventArgs e)
        {
            Nueva();
        }

        /// <summary>
        /// Double-clicking a row opens it in the same way as the open button.
        /// </summary>
        private void dgvTabla_DoubleClick(object sender, System.EventArgs e)
        {
            VerModificar();
        }

        private void btnVerMod_Click(object sender, EventArgs e)
        {
            VerModificar();
        }
        
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnAdaptar_Click(object sender, EventArgs e)
        {
            Adaptar();
        }

        private void btnClonar_Click(object sender, EventArgs e)
        {
            Clonar();
        }

        private void btnInfEtapas_Click(object sender, EventArgs e)
        {
            InformeEtapas();
        }
        private void btnInfCargas_Click(object sender, EventArgs e)
        {
            InformeCargas();
        }
        private void btnInfAnual_Click(object sender, EventArgs e)
        {
            InformeAnual();
        }
        
        private void btnInfResultados_Click(object sender, EventArgs e)
        {
            InformeResultados();
        }

        /// <summary>
        /// Rebuilds the whole data chain on every call: the previous connection, command, adapter,
        /// builder and DataSet are closed or disposed and replaced, then the table is refilled and
        /// rebound. Callers save the selected row index themselves because rebinding resets the
        /// grid's current row.
        /// </summary>
        private void ObtenerDatosBD()
        {

            try
            {

                //Acceso a BD
                if (dbConexion != null) dbConexion.Close();
                dbConexion = new OleDbConnection(Global.sConexionBD);
                dbConexion.Open();
                
                if (dbComandoPlanes != null) dbComandoPlanes.Dispose();
                // Only plans with PT false are listed, ordered by ID, so the largest ID ends up in
                // the last row, which Nueva, Adaptar and Clonar select after saving.
                dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes WHERE PT = false ORDER BY ID", dbConexion);
                if (dbAdaptadorPlanes != null) dbAdaptadorPlanes.Dispose();
                dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
                if (dbConstructorPlanes != null) dbConstructorPlanes.Dispose();
                // The builder attaches itself to the adapter, so it has to exist before any Update
                // on dsPlanes.
                dbConstructorPlanes = new OleDbCommandBuilder(dbAdaptadorPlanes);

                if (dsPlanes != null) dsPlanes.Dispose();
                dsPlanes = new DataSet();

                // A failure from Open or Fill lands in the catch, which reports it and closes the
                // form.
                dbAdaptadorPlanes.Fill(dsPlanes);

                if (dvPlanes != null) dvPlanes.Dispose();
                dvPlanes = new DataView();
                dvPlanes = dsPlanes.Tables[0].DefaultView;
                // Binding creates the grid columns that the constructor then styles by index.
                dgvTabla.DataSource = dvPlanes;

            }
            catch (Exception exc)
            {
                ErrorDatos(exc.Message);
            }

        }

        /// <summary>
        /// Counterpart of ObtenerDatosBD: disposes the shared command, adapter, builder and
        /// DataSet, then closes and disposes the connection.
        /// </summary>
        private void LiberarBD()
        {

            //Liberar BD
            dbComandoPlanes.Dispose();
            dbAdaptadorPlanes.Dispose();
            dbConstructorPlanes.Dispose();
            dsPlanes.Dispose();
            dbConexion.Close();
            dbConexion.Dispose();

        }

        /// <summary>
        /// Shows the database error text and closes the form, which raises FormClosed and so runs
        /// LiberarBD.
        /// </summary>
        private void ErrorDatos(string sMensaje)
        {
            MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();
        }

        private void Nueva()
        {
            // When the product ID is EST1, creation is refused with an information message and
            // nothing else happens.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL", "Evolución Sport Taekwondo",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            fNuevaPlanificacion fNuevaForm = new fNuevaPlanificacion();
            // The list stays hidden while the modal creation form runs and is shown again only
            // after the grid has been reloaded.
            this.Hide();
            fNuevaForm.ShowDialog();
            // The result is read before Dispose, while the form object can still be queried.
            bool bCreada = fNuevaForm.getCreada();
            fNuevaForm.Dispose();
            ObtenerDatosBD();

            // After a successful creation the last row, the largest ID under the ORDER BY, is
            // selected and scrolled into view.
            if (bCreada)
            {
                dgvTabla.CurrentCell = dgvTabla.Rows[dgvTabla.Rows.Count - 1].Cells[1];
                dgvTabla.FirstDisplayedScrollingRowIndex = dgvTabla.Rows.Count - 1;
            }
            this.Show();

        }

        /// <summary>
        /// Opens the selected plan in fPlanificacion, then reloads the grid, since the plan form
        /// may have changed the data, and puts the selection back on the same row position.
        /// </summary>
        private void VerModificar()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;
            btnVerMod.Cursor = Cursors.WaitCursor;
            fPlanificacion fForm;
            // With full-row, single-row selection the code treats SelectedCells[0] as the hidden
            // ID column.
            int iIDPlan = Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString());
            // The position is saved before the reload; if the list got shorter and that index no
            // longer exists, for example index 3 with only 3 rows left, the selection stays where
            // the reload put it.
            int iIndex = dgvTabla.SelectedRows[0].Index;
            fForm = new fPlanificacion(iIDPlan);
            this.Hide();
            fForm.ShowDialog();
            fForm.Dispose();
            ObtenerDatosBD();
            btnVerMod.Cursor = Cursors.Hand;
            if (dgvTabla.Rows.Count > iIndex)
            {
                dgvTabla.CurrentCell = dgvTabla.Rows[iIndex].Cells[1];
                dgvTabla.FirstDisplayedScrollingRowIndex = iIndex;
            }
            this.Show();
        }

        /// <summary>
        /// Asks for confirmation using the objective in cell 1, deletes the plan and its related
        /// rows, then keeps the selection near where it was without reloading.
        /// </summary>
        private void Eliminar()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;
            btnEliminar.Cursor = Cursors.WaitCursor;
            if (MessageBox.Show("¿Está seguro de eliminar la planificación '" + dgvTabla.SelectedCells[1].Value.ToString() + "'?", "Eliminar planificación",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Index taken before the delete; the deleted row leaves the bound view, so the
                // same index then points at the plan that followed it.
                int iIndex = dgvTabla.SelectedRows[0].Index;
                EliminarDatosBD(Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString()));
                if (dgvTabla.Rows.Count > iIndex)
                {
                    dgvTabla.CurrentCell = dgvTabla.Rows[iIndex].Cells[1];
                    dgvTabla.FirstDisplayedScrollingRowIndex = iIndex;
                }
                else
                {
                    // When the last row was the one deleted, the new last row is selected instead:
                    // with 5 rows and index 4 deleted, 4 rows remain and row 3 gets the selection.
                    // An emptied grid gets no selection.
                    if (dgvTabla.Rows.Count > 0)
                    {
                        dgvTabla.CurrentCell = dgvTabla.Rows[dgvTabla.Rows.Count - 1].Cells[1];
                        dgvTabla.FirstDisplayedScrollingRowIndex = dgvTabla.Rows.Count - 1;
                    }
                }
            }
            btnEliminar.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Deletes the plan row through the shared adapter, then for each related table fills a
        /// temporary DataSet with the rows whose IDPlan matches, marks them all deleted and lets a
        /// command builder send the DELETE statements.
        /// </summary>
        private void EliminarDatosBD(int iIDPlan)
        {

            // Each Update is a separate round trip; if one throws, the tables already updated stay
            // changed and the catch reports the error and closes the form.
            try
            {
                int i = 0;

                //Eliminar plan
                for (i = 0; i < dsPlanes.Tables[0].Rows.Count; i++)
                {
                    // IDs are compared as text, and only the first matching row is deleted.
                    if (dsPlanes.Tables[0].Rows[i][0].ToString() == iIDPlan.ToString())
                    {
                        // Delete only marks the row; the Update below sends the DELETE, and the
                        // bound view drops the row from the grid.
                        dsPlanes.Tables[0].Rows[i].Delete();
                        break;
                    }
                }
                // If no row matched, this Update sends nothing, yet the related tables below are
                // still processed for that ID.
                dbAdaptadorPlanes.Update(dsPlanes);

                //Eliminar entrenadores
                OleDbCommand dbComandoPE = new OleDbCommand("SELECT * FROM PlanesEntrenadores WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY IDEntrenador", dbConexion);
                OleDbDataAdapter dbAdaptadorPE = new OleDbDataAdapter(dbComandoPE);
                OleDbCommandBuilder dbConstructorPE = new OleDbCommandBuilder(dbAdaptadorPE);
                DataSet dsPE = new DataSet();
                dbAdaptadorPE.Fill(dsPE);
                // Delete on a row loaded by Fill leaves it in the Rows collection marked as
                // deleted, so the loop can keep indexing by i up to the original count.
                for (i = 0; i < dsPE.Tables[0].Rows.Count; i++) dsPE.Tables[0].Rows[i].Delete();
                dbAdaptadorPE.Update(dsPE);

                //Eliminar competidores
                OleDbCommand dbComandoPC = new OleDbCommand("SELECT * FROM PlanesCompetidores WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY IDCompetidor", dbConexion);
                OleDbDataAdapter dbAdaptadorPC = new OleDbDataAdapter(dbComandoPC);
                OleDbCommandBuilder dbConstructorPC = new OleDbCommandBuilder(dbAdaptadorPC);
                DataSet dsPC = new DataSet();
                dbAdaptadorPC.Fill(dsPC);
                for (i = 0; i < dsPC.Tables[0].Rows.Count; i++) dsPC.Tables[0].Rows[i].Delete();
                dbAdaptadorPC.Update(dsPC);

                //Eliminar ejercicios físico-técnicos
                OleDbCommand dbComandoPEFT = new OleDbCommand("SELECT * FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia, NumEjercicio", dbConexion);
                OleDbDataAdapter dbAdaptadorPEFT = new OleDbDataAdapter(dbComandoPEFT);
                OleDbCommandBuilder dbConstructorPEFT = new OleDbCommandBuilder(dbAdaptadorPEFT);
                DataSet dsPEFT = new DataSet();
                dbAdaptadorPEFT.Fill(dsPEFT);
                for (i = 0; i < dsPEFT.Tables[0].Rows.Count; i++) dsPEFT.Tables[0].Rows[i].Delete();
                dbAdaptadorPEFT.Update(dsPEFT);

                //Eliminar sesiones técnico-tácticas
                OleDbCommand dbComandoPSTT = new OleDbCommand("SELECT * FROM PlanesSesionesTecnicoTacticas WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia, NumSesion", dbConexion);
                OleDbDataAdapter dbAdaptadorPSTT = new OleDbDataAdapter(dbComandoPSTT);
                OleDbCommandBuilder dbConstructorPSTT = new OleDbCommandBuilder(dbAdaptadorPSTT);
                DataSet dsPSTT = new DataSet();
                dbAdaptadorPSTT.Fill(dsPSTT);
                for (i = 0; i < dsPSTT.Tables[0].Rows.Count; i++) dsPSTT.Tables[0].Rows[i].Delete();
                dbAdaptadorPSTT.Update(dsPSTT);

                //Eliminar test de fuerza
                OleDbCommand dbComandoPTF = new OleDbCommand("SELECT * FROM PlanesTestFuerza WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia", dbConexion);
                OleDbDataAdapter dbAdaptadorPTF = new OleDbDataAdapter(dbComandoPTF);
                OleDbCommandBuilder dbConstructorPTF = new OleDbCommandBuilder(dbAdaptadorPTF);
                DataSet dsPTF = new DataSet();
                dbAdaptadorPTF.Fill(dsPTF);
                for (i = 0; i < dsPTF.Tables[0].Rows.Count; i++) dsPTF.Tables[0].Rows[i].Delete();
                dbAdaptadorPTF.Update(dsPTF);

                //Eliminar test de velocidad
                OleDbCommand dbComandoPTV = new OleDbCommand("SELECT * FROM PlanesTestVelocidad WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia", dbConexion);
                OleDbDataAdapter dbAdaptadorPTV = new OleDbDataAdapter(dbComandoPTV);
                OleDbCommandBuilder dbConstructorPTV = new OleDbCommandBuilder(dbAdaptadorPTV);
                DataSet dsPTV = new DataSet();
                dbAdaptadorPTV.Fill(dsPTV);
                for (i = 0; i < dsPTV.Tables[0].Rows.Count; i++) dsPTV.Tables[0].Rows[i].Delete();
                dbAdaptadorPTV.Update(dsPTV);

                //Eliminar test de fuerza de competidores
                OleDbCommand dbComandoPCTF = new OleDbCommand("SELECT * FROM PlanesCompetidorTestFuerza WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                // The SELECT above has no ORDER BY, which changes nothing here because every
                // returned row is deleted.
                OleDbDataAdapter dbAdaptadorPCTF = new OleDbDataAdapter(dbComandoPCTF);
                OleDbCommandBuilder dbConstructorPCTF = new OleDbCommandBuilder(dbAdaptadorPCTF);
                DataSet dsPCTF = new DataSet();
                dbAdaptadorPCTF.Fill(dsPCTF);
                for (i = 0; i < dsPCTF.Tables[0].Rows.Count; i++) dsPCTF.Tables[0].Rows[i].Delete();
                dbAdaptadorPCTF.Update(dsPCTF);

                //Eliminar test de velocidad de competidores
                OleDbCommand dbComandoPCTV = new OleDbCommand("SELECT * FROM PlanesCompetidorTestVelocidad WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                OleDbDataAdapter dbAdaptadorPCTV = new OleDbDataAdapter(dbComandoPCTV);
                OleDbCommandBuilder dbConstructorPCTV = new OleDbCommandBuilder(dbAdaptadorPCTV);
                DataSet dsPCTV = new DataSet();
                dbAdaptadorPCTV.Fill(dsPCTV);
                for (i = 0; i < dsPCTV.Tables[0].Rows.Count; i++) dsPCTV.Tables[0].Rows[i].Delete();
                dbAdaptadorPCTV.Update(dsPCTV);

                //Eliminar resultados
                OleDbCommand dbComandoPR = new OleDbCommand("SELECT * FROM PlanesResultados WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                OleDbDataAdapter dbAdaptadorPR = new OleDbDataAdapter(dbComandoPR);
                OleDbCommandBuilder dbConstructorPR = new OleDbCommandBuilder(dbAdaptadorPR);
                DataSet dsPR = new DataSet();
                dbAdaptadorPR.Fill(dsPR);
                for (i = 0; i < dsPR.Tables[0].Rows.Count; i++) dsPR.Tables[0].Rows[i].Delete();
                dbAdaptadorPR.Update(dsPR);

                dbComandoPE.Dispose();
                dbAdaptadorPE.Dispose();
                dbConstructorPE.Dispose();
                dsPE.Dispose();

                dbComandoPC.Dispose();
                dbAdaptadorPC.Dispose();
                dbConstructorPC.Dispose();
                dsPC.Dispose();

                dbComandoPEFT.Dispose();
                dbAdaptadorPEFT.Dispose();
                dbConstructorPEFT.Dispose();
                dsPEFT.Dispose();

                dbComandoPSTT.Dispose();
                dbAdaptadorPSTT.Dispose();
                dbConstructorPSTT.Dispose();
                dsPSTT.Dispose();

                dbComandoPTF.Dispose();
                dbAdaptadorPTF.Dispose();
                dbConstructorPTF.Dispose();
                dsPTF.Dispose();

                dbComandoPTV.Dispose();
                dbAdaptadorPTV.Dispose();
                dbConstructorPTV.Dispose();
                dsPTV.Dispose();

                dbComandoPCTF.Dispose();
                dbAdaptadorPCTF.Dispose();
                dbConstructorPCTF.Dispose();
                dsPCTF.Dispose();

                dbComandoPCTV.Dispose();
                dbAdaptadorPCTV.Dispose();
                dbConstructorPCTV.Dispose();
                dsPCTV.Dispose();

                dbComandoPR.Dispose();
                dbAdaptadorPR.Dispose();
                dbConstructorPR.Dispose();
                dsPR.Dispose();

            }
            catch (Exception exc)
            {
                ErrorDatos(exc.Message);
            }

        }

        /// <summary>
        /// Rewrites the selected plan with a new objective, trainers and dates taken from
        /// fAdaptarPlan. When the new span is longer than the plan, the existing days are moved to
        /// the end and blank days are added at the front, then the result is saved and the last row
        /// is selected.
        /// </summary>
        private void Adaptar()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;

            //Cargar planificación
            Planificacion Plan;
            // CargarPlanBD fills Plan through the out parameter, using the ID in cell 0.
            PlanesBD.CargarPlanBD(out Plan, Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString()));

            DateTime FechaIni = Plan.dtFechaInicio;
            DateTime FechaFin = Plan.dtFechaObjetivo;
            TimeSpan ats;
            
            int iDiasOrig;
            fAdaptarPlan fAF;
            Planificacion PlanNuevo;
            int iDiasTotal, iDiasNuevo;
            int i, j;

            // Span of the stored dates, counted inclusively below: an objective 9 days after the
            // start gives iDiasOrig 10.
            ats = FechaFin.Subtract(FechaIni);
            iDiasOrig = ats.Days + 1;   //Incluimos el día inicio

            fAF = new fAdaptarPlan(Plan);
            // Cancelling leaves everything untouched: the list is not hidden and nothing is saved.
            if (fAF.ShowDialog() == DialogResult.Cancel) { fAF.Dispose(); return; }
            this.Hide();
            // The dialog's values overwrite the loaded plan, so even a plan that is not lengthened
            // is saved with the new objective, trainers and dates.
            Plan.sObjetivo = fAF.getObjetivo();
            Plan.sEntrenadores = fAF.getEntrenadores();
            Plan.dtFechaInicio = fAF.getFechaInicio();
            Plan.dtFechaObjetivo = fAF.getFechaObjetivo();
            fAF.Dispose();

            //Adaptar a otra fecha
            ats = Plan.dtFechaObjetivo.Subtract(Plan.dtFechaInicio);
            iDiasTotal = ats.Days + 1;   //Incluimos el día inicio
            // Only a longer span rebuilds the day arrays; an equal or shorter span keeps the
            // stored days as they are.
            if (iDiasTotal > Plan.iNumDias)
            {

                // Number of blank days added at the front; going from 10 to 14 days gives 4, so
                // old day 0 moves to index 4 and old day 9 to index 13.
                iDiasNuevo = iDiasTotal - iDiasOrig;
                Plan.iNumDias = iDiasTotal;
                PlanNuevo = new Planificacion();
                // Each per-day array gets the new length, and each day's load, observation and
                // material arrays get CTE.MAX slots, matching the inner copy loop.
                PlanNuevo.sListaEjerciciosFT = new string[iDiasTotal];
                PlanNuevo.sListaEjerciciosFTSesion = new string[iDiasTotal];
                PlanNuevo.sListaEjerciciosFTCargasT = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasP = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasM = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasC = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasObservacionesT = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasObservacionesP = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasObservacionesM = new string[iDiasTotal][];
                PlanNuevo.sListaEjerciciosFTCargasObservacionesC = new string[iDiasTotal][];
                PlanNuevo.iListaEjerciciosFTMaterial = new int[iDiasTotal][];
                PlanNuevo.sListaSesionesTT = new string[iDiasTotal];
                PlanNuevo.bTestFuerza = new bool[iDiasTotal];
                PlanNuevo.bTestVelocidad = new bool[iDiasTotal];
                for (i = 0; i < iDiasTotal; i++)
                {
                    PlanNuevo.sListaEjerciciosFTCargasT[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasP[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasM[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasC[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasObservacionesT[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasObservacionesP[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasObservacionesM[i] = new string[CTE.MAX];
                    PlanNuevo.sListaEjerciciosFTCargasObservacionesC[i] = new string[CTE.MAX];
                    PlanNuevo.iListaEjerciciosFTMaterial[i] = new int[CTE.MAX];
                }
                PlanNuevo.sObjetivo = Plan.sObjetivo;
                PlanNuevo.sEntrenadores = Plan.sEntrenadores;
                PlanNuevo.dtFechaInicio = Plan.dtFechaInicio;
                PlanNuevo.dtFechaObjetivo = Plan.dtFechaObjetivo;
                PlanNuevo.iNumDias = iDiasTotal;
                // -1 marks a phase as absent. The first phase present in the original is stretched
                // to start at day 0 so it covers the added days, and every later boundary moves by
                // iDiasNuevo: with phase A ending at day 3 and 4 days added, A now spans 0 to 7.
                PlanNuevo.iDiaInicioFaseA = PlanNuevo.iDiaFinFaseA = PlanNuevo.iDiaInicioFaseT = PlanNuevo.iDiaFinFaseT = -1;
                if (Plan.iDiaInicioFaseA > -1)
                {
                    PlanNuevo.iDiaInicioFaseA = 0;
                    PlanNuevo.iDiaFinFaseA = Plan.iDiaFinFaseA + iDiasNuevo;
                    PlanNuevo.iDiaInicioFaseT = Plan.iDiaInicioFaseT + iDiasNuevo;
                    PlanNuevo.iDiaFinFaseT = Plan.iDiaFinFaseT + iDiasNuevo;
                    PlanNuevo.iDiaInicioFaseR = Plan.iDiaInicioFaseR + iDiasNuevo;
                    PlanNuevo.iDiaFinFaseR = Plan.iDiaFinFaseR + iDiasNuevo;
                }
                else
                {
                    // Without phase A, phase T becomes the first phase when its end is set;
                    // otherwise phase R starts at 0.
                    if (Plan.iDiaFinFaseT > -1)
                    {
                        PlanNuevo.iDiaInicioFaseT = 0;
                        PlanNuevo.iDiaFinFaseT = Plan.iDiaFinFaseT + iDiasNuevo;
                        PlanNuevo.iDiaInicioFaseR = Plan.iDiaInicioFaseR + iDiasNuevo;
                        PlanNuevo.iDiaFinFaseR = Plan.iDiaFinFaseR + iDiasNuevo;
                    }
                    else
                    {
                        PlanNuevo.iDiaInicioFaseR = 0;
                        PlanNuevo.iDiaFinFaseR = Plan.iDiaFinFaseR + iDiasNuevo;
                    }
                }
                // Old days 0 to iDiasOrig-1 land at iDiasNuevo onward; indices before iDiasNuevo
                // keep the array defaults of null text, zero material and false tests.
                for (i = 0; i < iDiasOrig; i++)
                {
                    PlanNuevo.sListaEjerciciosFT[i + iDiasNuevo] = Plan.sListaEjerciciosFT[i];
                    PlanNuevo.sListaEjerciciosFTSesion[i + iDiasNuevo] = Plan.sListaEjerciciosFTSesion[i];
                    PlanNuevo.sListaSesionesTT[i + iDiasNuevo] = Plan.sListaSesionesTT[i];
                    PlanNuevo.bTestFuerza[i + iDiasNuevo] = Plan.bTestFuerza[i];
                    PlanNuevo.bTestVelocidad[i + iDiasNuevo] = Plan.bTestVelocidad[i];
                    for (j = 0; j < CTE.MAX; j++)
                    {
                        PlanNuevo.sListaEjerciciosFTCargasT[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasT[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasP[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasP[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasM[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasM[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasC[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasC[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasObservacionesT[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasObservacionesT[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasObservacionesP[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasObservacionesP[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasObservacionesM[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasObservacionesM[i][j];
                        PlanNuevo.sListaEjerciciosFTCargasObservacionesC[i + iDiasNuevo][j] = Plan.sListaEjerciciosFTCargasObservacionesC[i][j];
                        PlanNuevo.iListaEjerciciosFTMaterial[i + iDiasNuevo][j] = Plan.iListaEjerciciosFTMaterial[i][j];
                    }
                }

                //Desmarcar TF y TV
                PlanNuevo.bTestFuerza[iDiasNuevo] = false;
                // The strength and speed tests of the old first two days, now at iDiasNuevo and
                // iDiasNuevo+1, are cleared; with 4 days added that is bTestFuerza[4] and
                // bTestVelocidad[5].
                PlanNuevo.bTestVelocidad[iDiasNuevo + 1] = false;

                //Marcar TF y TV al inicio
                PlanNuevo.bTestFuerza[0] = true;
                // The same tests are then set on the new days 0 and 1, so both again fall at the
                // start of the plan.
                PlanNuevo.bTestVelocidad[1] = true;

                //Asignar a plan original
                Plan = PlanNuevo;

            }

            //Datos se cargan en BD al final de la tabla de planificación
            PlanesBD.GuardarPlanBD(Plan, -1);

            // Reload and select the last row, where the largest ID sits under the ORDER BY ID
            // query.
            ObtenerDatosBD();
            dgvTabla.CurrentCell = dgvTabla.Rows[dgvTabla.Rows.Count - 1].Cells[1];
            // Shows the list again; it was hidden once the dialog was accepted.
            this.Show();

        }

        /// <summary>
        /// After confirmation, saves the selected plan again with " (copia)" added to its
        /// objective, then reloads and selects the last row.
        /// </summary>
        private void Clonar()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;
            // Answering No returns before anything is loaded.
            if (MessageBox.Show("¿Generar una copia de la planificación para el objetivo '" + dgvTabla.SelectedCells[1].Value + "'?",
                "Clonar planificación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            //Cargar planificación
            Planificacion Plan;
            btnClonar.Cursor = Cursors.WaitCursor;
            PlanesBD.CargarPlanBD(out Plan, Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString()));

            //Datos se cargan en BD al final de la tabla de planificación
            Planificacion PlanNuevo = Plan;
            // The suffix adds 8 characters, so it is appended only when the objective has at most
            // 72, giving at most 80; longer objectives are saved unchanged.
            if (PlanNuevo.sObjetivo.Length <= 72) PlanNuevo.sObjetivo += " (copia)";
            PlanesBD.GuardarPlanBD(PlanNuevo, -1);

            ObtenerDatosBD();
            dgvTabla.CurrentCell = dgvTabla.Rows[dgvTabla.Rows.Count - 1].Cells[1];
            btnClonar.Cursor = Cursors.Hand;

        }

        /// <summary>
        /// Builds the stages report from the selected plan's ID and objective and opens its
        /// preview.
        /// </summary>
        private void InformeEtapas()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;
            rTablaEntrenamientoFases fTabla = new rTablaEntrenamientoFases(Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString()), dgvTabla.SelectedCells[1].Value.ToString());
            fTabla.Previsualizar();
        }

        /// <summary>
        /// Builds the loads report from the selected plan's ID and objective and opens its preview.
        /// </summary>
        private void InformeCargas()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;
            rTablaEntrenamientoCargas fTabla = new rTablaEntrenamientoCargas(Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString()), dgvTabla.SelectedCells[1].Value.ToString());
            fTabla.Previsualizar();
        }

        /// <summary>
        /// The annual report does not use the selection; it runs in its own modal form.
        /// </summary>
        private void InformeAnual()
        {
            fInfAnual fForm;
            fForm = new fInfAnual();
            fForm.ShowDialog();
            fForm.Dispose();
        }

        /// <summary>
        /// Also passes the start date: the text of cell 2 is cut to its first 10 characters,
        /// dropping any time part, before Utiles.FormatoFecha, so that text must be at least 10
        /// characters long.
        /// </summary>
        private void InformeResultados()
        {
            if (dgvTabla.SelectedCells.Count == 0) return;
            rResultadoFisico fTabla = new rResultadoFisico(Int32.Parse(dgvTabla.SelectedCells[0].Value.ToString()), 
                dgvTabla.SelectedCells[1].Value.ToString(), 
                Utiles.FormatoFecha(dgvTabla.SelectedCells[2].Value.ToString().Substring(0, 10)));
            fTabla.Previsualizar();
        }
    }

}
