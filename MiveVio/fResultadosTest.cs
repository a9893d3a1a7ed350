/*
 * Shows one competitor's strength-test or running-test results, chosen by plan and by test date.
 * The constructor loads the photo and runs six queries over one OleDb connection, kept open, into
 * DataViews that live as long as the form: results, plans and plan dates for each of the two test
 * types. Choices cascade. Checking a radio button refills the plan list. Choosing a plan refills
 * the date list from that type's dates view, filtered by the plan's Objetivo. Choosing a date
 * filters the results view by plan and date and binds it to the grid. Closing the form releases
 * the connection and every command, adapter and data set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace MiveVio
{
    /// <summary>
    /// Summary description for Results.
    /// </summary>
    public class fResultadosTest : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblCompetidor;
        private System.Windows.Forms.PictureBox pbFoto;
        private System.Windows.Forms.ComboBox cbPlanificacion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFecha;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgvResultados;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbCarrera;
        private System.Windows.Forms.RadioButton rbFuerza;
        private System.Windows.Forms.Button btnVolver;
        /// <summary>
        /// Placeholder plan item for a test type with no plans. SeleccionPlan compares the combo
        /// text against it to show "---" instead of filtering.
        /// </summary>
        private const string NINGUNO = "<no hay resultados>";

        /// <summary>
        /// Opened in ObtenerDatosBD and left open while the form is shown. LiberarBD closes it when
        /// the form closes.
        /// </summary>
        private System.Data.OleDb.OleDbConnection dbConexion;

        /// <summary>
        /// Strength results, one row per exercise. The columns are code, exercise name, formatted
        /// maximum force, date and plan Objetivo; SeleccionFecha hides and shows columns by these
        /// indexes.
        /// </summary>
        private System.Data.OleDb.OleDbCommand dbComandoTestFuerza;
        private System.Data.OleDb.OleDbDataAdapter dbAdaptadorTestFuerza;
        private System.Data.DataSet dsTestFuerza;
        private System.Data.DataView dvTestFuerza;

        /// <summary>
        /// Running results. The columns are code, name, formatted distance, formatted time, date
        /// and Objetivo, one column more than the strength set.
        /// </summary>
        private System.Data.OleDb.OleDbCommand dbComandoTestCarrera;
        private System.Data.OleDb.OleDbDataAdapter dbAdaptadorTestCarrera;
        private System.Data.DataSet dsTestCarrera;
        private System.Data.DataView dvTestCarrera;

        /// <summary>
        /// Distinct plans that have strength tests for this competitor, ordered by FechaObjetivo.
        /// Column 1 (Objetivo) fills the plan combo.
        /// </summary>
        private System.Data.OleDb.OleDbCommand dbComandoPlanesFuerza;
        private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanesFuerza;
        private System.Data.DataSet dsPlanesFuerza;
        private System.Data.DataView dvPlanesFuerza;

        /// <summary>
        /// Distinct pairs of plan Objetivo and test date for strength tests. Dates are matched to a
        /// plan through its Objetivo text, not its ID.
        /// </summary>
        private System.Data.OleDb.OleDbCommand dbComandoPlanesFuerzaFechas;
        private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanesFuerzaFechas;
        private System.Data.DataSet dsPlanesFuerzaFechas;
        private System.Data.DataView dvPlanesFuerzaFechas;

        private System.Data.OleDb.OleDbCommand dbComandoPlanesCarrera;
        private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanesCarrera;
        private System.Data.DataSet dsPlanesCarrera;
        private System.Data.DataView dvPlanesCarrera;

        private System.Data.OleDb.OleDbCommand dbComandoPlanesCarreraFechas;
        private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanesCarreraFechas;
        private System.Data.DataSet dsPlanesCarreraFechas;
        private System.Data.DataView dvPlanesCarreraFechas;

        /// <summary>
        /// Bound as the parameter of all six queries, and used to build the photo file name in
        /// Foto.
        /// </summary>
        string sIDCompetidor;

        /// <summary>
        /// Releases only the designer container. The database objects are released in LiberarBD on
        /// FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fResultadosTest));
            this.lblCompetidor = new System.Windows.Forms.Label();
            this.pbFoto = new System.Windows.Forms.PictureBox();
            this.cbPlanificacion = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFecha = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvResultados = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbCarrera = new System.Windows.Forms.RadioButton();
            this.rbFuerza = new System.Windows.Forms.RadioButton();
            this.btnVolver = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbFoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultados)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCompetidor
            // 
            this.lblCompetidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetidor.Location = new System.Drawing.Point(90, 51);
            this.lblCompetidor.Name = "lblCompetidor";
            this.lblCompetidor.Size = new System.Drawing.Size(261, 23);
            this.lblCompetidor.TabIndex = 0;
            this.lblCompetidor.Text = "<competidor>";
            this.lblCompetidor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbFoto
            // 
            this.pbFoto.BackColor = System.Drawing.Color.Gainsboro;
            this.pbFoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFoto.Location = new System.Drawing.Point(24, 23);
            this.pbFoto.Name = "pbFoto";
            this.pbFoto.Size = new System.Drawing.Size(60, 80);
            this.pbFoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbFoto.TabIndex = 1;
            this.pbFoto.TabStop = false;
            // 
            // cbPlanificacion
            // 
            this.cbPlanificacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlanificacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPlanificacion.FormattingEnabled = true;
            this.cbPlanificacion.Location = new System.Drawing.Point(24, 136);
            this.cbPlanificacion.Name = "cbPlanificacion";
            this.cbPlanificacion.Size = new System.Drawing.Size(345, 24);
            this.cbPlanificacion.TabIndex = 2;
            this.cbPlanificacion.SelectedIndexChanged += new System.EventHandler(this.cbPlanificacion_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(21, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Planificación";
            // 
            // cbFecha
            // 
            this.cbFecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFecha.FormattingEnabled = true;
            this.cbFecha.Location = new System.Drawing.Point(419, 136);
            this.cbFecha.Name = "cbFecha";
            this.cbFecha.Size = new System.Drawing.Size(118, 24);
            this.cbFecha.TabIndex = 3;
            this.cbFecha.SelectedIndexChanged += new System.EventHandler(this.cbFecha_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(416, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Fecha";
            // 
            // dgvResultados
            // 
            this.dgvResultados.AllowUserToAddRows = false;
            this.dgvResultados.AllowUserToDeleteRows = false;
            this.dgvResultados.AllowUserToResizeColumns = false;
            this.dgvResultados.AllowUserToResizeRows = false;
            this.dgvResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResultados.Location = new System.Drawing.Point(24, 177);
            this.dgvResultados.MultiSelect = false;
            this.dgvResultados.Name = "dgvResultados";
            this.dgvResultados.ReadOnly = true;
            this.dgvResultados.RowHeadersWidth = 20;
            this.dgvResultados.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvResultados.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvResultados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResultados.Size = new System.Drawing.Size(513, 200);
            this.dgvResultados.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.rbCarrera);
            this.panel1.Controls.Add(this.rbFuerza);
            this.panel1.Location = new System.Drawing.Point(356, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(181, 80);
            this.panel1.TabIndex = 1;
            // 
            // rbCarrera
            // 
            this.rbCarrera.AutoSize = true;
            this.rbCarrera.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCarrera.ForeColor = System.Drawing.Color.DarkBlue;
            this.rbCarrera.Location = new System.Drawing.Point(15, 44);
            this.rbCarrera.Name = "rbCarrera";
            this.rbCarrera.Size = new System.Drawing.Size(133, 20);
            this.rbCarrera.TabIndex = 0;
            this.rbCarrera.Text = "Test de carrera";
            this.rbCarrera.UseVisualStyleBackColor = true;
            this.rbCarrera.CheckedChanged += new System.EventHandler(this.rbFuerza_CheckedChanged);
            // 
            // rbFuerza
            // 
            this.rbFuerza.AutoSize = true;
            this.rbFuerza.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFuerza.ForeColor = System.Drawing.Color.DarkRed;
            this.rbFuerza.Location = new System.Drawing.Point(15, 13);
            this.rbFuerza.Name = "rbFuerza";
            this.rbFuerza.Size = new System.Drawing.Size(125, 20);
            this.rbFuerza.TabIndex = 0;
            this.rbFuerza.Text = "Test de fuerza";
            this.rbFuerza.UseVisualStyleBackColor = true;
            this.rbFuerza.CheckedChanged += new System.EventHandler(this.rbFuerza_CheckedChanged);
            // 
            // btnVolver
            // 
            this.btnVolver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVolver.Location = new System.Drawing.Point(230, 393);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(101, 26);
            this.btnVolver.TabIndex = 31;
            this.btnVolver.Text = "Volver";
            this.btnVolver.UseVisualStyleBackColor = true;
            // 
            // fResultadosTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 433);
            this.Controls.Add(this.btnVolver);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvResultados);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbFecha);
            this.Controls.Add(this.cbPlanificacion);
            this.Controls.Add(this.pbFoto);
            this.Controls.Add(this.lblCompetidor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fResultadosTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Resultados test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fResultadosTest_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbFoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultados)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls must exist before the label and photo are set, and the views must be filled
        /// before a radio button is checked, because checking one starts the chain that reads them.
        /// </summary>
        public fResultadosTest(string IDCompetidor, string NombreCompetidor)
        {
            sIDCompetidor = IDCompetidor;
            InitializeComponent();
            lblCompetidor.Text = NombreCompetidor;
            Foto();
            // Assigns dvPlanesCarreraFechas last, so a non-null value means all six views were
            // filled.
            ObtenerDatosBD();
            // Without the data nothing is listed, and the form closes as soon as it is shown.
            if (dvPlanesCarreraFechas == null) return;
            // Both buttons start unchecked, so this raises CheckedChanged. That runs
            // RellenarPlanes, then SeleccionPlan, then SeleccionFecha, so the grid is filled
            // before the form appears.
            rbFuerza.Checked = true; 
        }

        /// <summary>
        /// Both radio buttons are wired here, so one switch can raise it twice. The handler reads
        /// rbFuerza.Checked instead of the sender, so the list follows the current state whichever
        /// button fired.
        /// </summary>
        private void rbFuerza_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFuerza.Checked)
                RellenarPlanes(dvPlanesFuerza);
            else
                RellenarPlanes(dvPlanesCarrera);
        }

        private void cbPlanificacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            SeleccionPlan();
        }

        /// <summary>
        /// Also raised when SeleccionPlan sets index 0 after refilling, so every change of plan or
        /// test type ends in a grid refresh.
        /// </summary>
        private void cbFecha_SelectedIndexChanged(object sender, EventArgs e)
        {
            SeleccionFecha();
        }

        /// <summary>
        /// Also runs when a load error closes the form from Load, which is why LiberarBD tolerates
        /// fields that were never assigned.
        /// </summary>
        private void fResultadosTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            LiberarBD();
        }

        //-------------------- MÉTODOS PRIVADOS ---------------------//

        private void ObtenerDatosBD()
        {
            try
            {
                //-->Obtener datos
                dbConexion = new OleDbConnection(Global.sConexionBD);
                // The adapters below fill through this already open connection. DataAdapter.Fill
                // leaves an open connection open, so it stays usable until LiberarBD.
                dbConexion.Open();
                //Test de fuerza
                dbComandoTestFuerza = new OleDbCommand("SELECT PlanesCompetidorTestFuerza.CodigoEjercicio, Ejercicios.Nombre, format([PlanesCompetidorTestFuerza.FuerzaMaxima], \"###.0 kg\") AS Fuerza, PlanesCompetidorTestFuerza.Fecha, Planes.Objetivo FROM PlanesCompetidorTestFuerza, Ejercicios, Planes WHERE Planes.ID = PlanesCompetidorTestFuerza.IDPlan "
                                                                         + " AND Ejercicios.Codigo = PlanesCompetidorTestFuerza.CodigoEjercicio "
                                                                         + " AND PlanesCompetidorTestFuerza.IDCompetidor = ?", dbConexion);
                // OleDb binds parameters by position to each "?", so the name given here is not
                // what matches it.
                dbComandoTestFuerza.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor);
                dbAdaptadorTestFuerza = new OleDbDataAdapter(dbComandoTestFuerza);
                dsTestFuerza = new DataSet();
                dbAdaptadorTestFuerza.Fill(dsTestFuerza);
                // Tables[0] holds the only result set. Its DefaultView is the object later
                // filtered by RowFilter and bound to the grid.
                dvTestFuerza = dsTestFuerza.Tables[0].DefaultView;               
                //Test de carrera
                dbComandoTestCarrera = new OleDbCommand("SELECT PlanesCompetidorTestVelocidad.CodigoEjercicio, Ejercicios.Nombre, format([PlanesCompetidorTestVelocidad.Distancia], \"# m\") AS Distancia, ( trim(str(PlanesCompetidorTestVelocidad.TiempoMinutos)) + ':' "
                                                                         + " + format([PlanesCompetidorTestVelocidad.TiempoSegundos], \"00\") + '.' "
                                                                         + " + format([PlanesCompetidorTestVelocidad.TiempoMilisegundos], \"000\") ) AS Tiempo, PlanesCompetidorTestVelocidad.Fecha, Planes.Objetivo FROM PlanesCompetidorTestVelocidad, Ejercicios, Planes WHERE Planes.ID = PlanesCompetidorTestVelocidad.IDPlan "
                                                                         + " AND Ejercicios.Codigo = PlanesCompetidorTestVelocidad.CodigoEjercicio "
                                                                         + " AND PlanesCompetidorTestVelocidad.IDCompetidor = ?", dbConexion);
                dbComandoTestCarrera.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor);
                dbAdaptadorTestCarrera = new OleDbDataAdapter(dbComandoTestCarrera);
                dsTestCarrera = new DataSet();
                dbAdaptadorTestCarrera.Fill(dsTestCarrera);
                dvTestCarrera = dsTestCarrera.Tables[0].DefaultView;
                //Planificaciones test fuerza
                dbComandoPlanesFuerza = new OleDbCommand("SELECT DISTINCT Planes.ID, Planes.Objetivo, Planes.FechaObjetivo FROM Planes, PlanesCompetidorTestFuerza "
                                                         + " WHERE Planes.ID = PlanesCompetidorTestFuerza.IDPlan "
                                                         + " AND PlanesCompetidorTestFuerza.IDCompetidor = ? ORDER BY Planes.FechaObjetivo", dbConexion);
                dbComandoPlanesFuerza.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor);
                dbAdaptadorPlanesFuerza = new OleDbDataAdapter(dbComandoPlanesFuerza);
                dsPlanesFuerza = new DataSet();
                dbAdaptadorPlanesFuerza.Fill(dsPlanesFuerza);
                dvPlanesFuerza = dsPlanesFuerza.Tables[0].DefaultView;
                //Fechas de los tests para las planificaciones
                dbComandoPlanesFuerzaFechas = new OleDbCommand("SELECT DISTINCT Planes.Objetivo, PlanesCompetidorTestFuerza.Fecha FROM Planes, PlanesCompetidorTestFuerza "
                                                               + " WHERE Planes.ID = PlanesCompetidorTestFuerza.IDPlan "
                                                               + " AND PlanesCompetidorTestFuerza.IDCompetidor = ? ORDER BY PlanesCompetidorTestFuerza.Fecha", dbConexion);
                dbComandoPlanesFuerzaFechas.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor);
                dbAdaptadorPlanesFuerzaFechas = new OleDbDataAdapter(dbComandoPlanesFuerzaFechas);
                dsPlanesFuerzaFechas = new DataSet();
                dbAdaptadorPlanesFuerzaFechas.Fill(dsPlanesFuerzaFechas);
                dvPlanesFuerzaFechas = dsPlanesFuerzaFechas.Tables[0].DefaultView;              
                //Planificaciones test de carrera
                dbComandoPlanesCarrera = new OleDbCommand("SELECT DISTINCT Planes.ID, Planes.Objetivo, Planes.FechaObjetivo FROM Planes, PlanesCompetidorTestVelocidad "
                                                         + " WHERE Planes.ID = PlanesCompetidorTestVelocidad.IDPlan "
                                                         + " AND PlanesCompetidorTestVelocidad.IDCompetidor = ? ORDER BY Planes.FechaObjetivo", dbConexion);
                dbComandoPlanesCarrera.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor);
                dbAdaptadorPlanesCarrera = new OleDbDataAdapter(dbComandoPlanesCarrera);
                dsPlanesCarrera = new DataSet();
                dbAdaptadorPlanesCarrera.Fill(dsPlanesCarrera);
                dvPlanesCarrera = dsPlanesCarrera.Tables[0].DefaultView;
                //Fechas de los tests para las planificaciones
                dbComandoPlanesCarreraFechas = new OleDbCommand("SELECT DISTINCT Planes.Objetivo, PlanesCompetidorTestVelocidad.Fecha FROM Planes, PlanesCompetidorTestVelocidad "
                                                               + " WHERE Planes.ID = PlanesCompetidorTestVelocidad.IDPlan "
                                                               + " AND PlanesCompetidorTestVelocidad.IDCompetidor = ? ORDER BY PlanesCompetidorTestVelocidad.Fecha", dbConexion);
                dbComandoPlanesCarreraFechas.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor);
                dbAdaptadorPlanesCarreraFechas = new OleDbDataAdapter(dbComandoPlanesCarreraFechas);
                dsPlanesCarreraFechas = new DataSet();
                dbAdaptadorPlanesCarreraFechas.Fill(dsPlanesCarreraFechas);
                dvPlanesCarreraFechas = dsPlanesCarreraFechas.Tables[0].DefaultView;               
            }
            catch (Exception e)
            {
                // Any failure while opening or filling shows the message and closes the form as
                // soon as it is shown.
                ErrorDatos(e.Message);
            }
        }

        private void ErrorDatos (string sMensaje)
        {
            // Called only from the catch in ObtenerDatosBD, while the constructor is still
            // running. The exception text follows the fixed prefix.
            MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Closing it now, while it is being created, would dispose it before its caller shows it.
            Load += delegate { Close(); };
        }

        /// <summary>
        /// Any field may still be null if ObtenerDatosBD failed partway, hence the null-conditional
        /// calls. The connection is closed before it is disposed.
        /// </summary>
        private void LiberarBD()
        {
            //Test de fuerza
            dbComandoTestFuerza?.Dispose();
            dbAdaptadorTestFuerza?.Dispose();
            dsTestFuerza?.Dispose();
            //Test de carrera
            dbComandoTestCarrera?.Dispose();
            dbAdaptadorTestCarrera?.Dispose();
            dsTestCarrera?.Dispose();
            //Planificaciones test fuerza         
            dbComandoPlanesFuerza?.Dispose();
            dbAdaptadorPlanesFuerza?.Dispose();
            dsPlanesFuerza?.Dispose();            
            //Fechas de los tests para las planificaciones
            dbComandoPlanesFuerzaFechas?.Dispose();
            dbAdaptadorPlanesFuerzaFechas?.Dispose();
            dsPlanesFuerzaFechas?.Dispose();            
            //Planificaciones test de carrera
            dbComandoPlanesCarrera?.Dispose();
            dbAdaptadorPlanesCarrera?.Dispose();
            dsPlanesCarrera?.Dispose();            
            //Fechas de los tests para las planificaciones
            dbComandoPlanesCarreraFechas?.Dispose();
            dbAdaptadorPlanesCarreraFechas?.Dispose();
            dsPlanesCarreraFechas?.Dispose();
            //-->Cerrar conexión
            dbConexion?.Close();
            dbConexion?.Dispose();
        }

        //Selecciona la foto
        private void Foto()
        {
            // For an ID of "17" this is the competitors folder followed by "pic17.img".
            string sImagen = Global.sPathCompetidores + "pic" + sIDCompetidor + ".img";
            try
            {
                Image imgOriginal = Utiles.CargarImagen(sImagen);
                // The reduced copy has exactly the picture box's size, 60 by 80, so the original
                // can be disposed once it has been drawn.
                Image imgReducida = new Bitmap(pbFoto.Width, pbFoto.Height);
                Graphics g = Graphics.FromImage(imgReducida);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgOriginal, 0, 0, pbFoto.Width, pbFoto.Height);
                g.Dispose();
                imgOriginal.Dispose();
                pbFoto.Image = imgReducida;
            }
            catch
            {
                // A missing or unreadable file leaves the box empty, showing its gray background,
                // and the form still opens.
                pbFoto.Image = null;
                return;
            }
        }

        //Marca el test actual
        private void RellenarPlanes(DataView dvPlanes)
        {
            // cbFecha is also cleared so dates from the other test type are not left showing while
            // the plans change.
            cbPlanificacion.Items.Clear();
            cbFecha.Items.Clear();
            for (int i = 0; i < dvPlanes.Count; i++)
            {
                cbPlanificacion.Items.Add(dvPlanes[i][1].ToString());
            }
            // The placeholder keeps the list from being empty, so setting index 0 below is always
            // valid.
            if (dvPlanes.Count == 0)
            {
                cbPlanificacion.Items.Add(NINGUNO);
            }
            // After Clear the index is -1, so setting 0 is a change and raises
            // SelectedIndexChanged, running SeleccionPlan.
            cbPlanificacion.SelectedIndex = 0;
        }

        //Selecciona la planificación
        private void SeleccionPlan()
        {
            cbFecha.Items.Clear();
            // With no plans, "---" is listed and selected, which still raises SeleccionFecha for
            // the placeholder.
            if (cbPlanificacion.Text == NINGUNO)
            {
                cbFecha.Items.Add("---");
                cbFecha.SelectedIndex = 0;
                return;
            }
            //Seleccionar la fecha
            if (rbFuerza.Checked)
            {
                // Doubling single quotes escapes them in the DataView expression: a plan named
                // "Plan d'été" becomes 'Plan d''été'. Setting RowFilter replaces the filter from
                // the previous plan.
                dvPlanesFuerzaFechas.RowFilter = "Objetivo = '" + cbPlanificacion.Text.Replace("'", "''") + "'";
                for (int i = 0; i < dvPlanesFuerzaFechas.Count; i++)
                {
                    // Keeps the first ten characters of the date's string form; for instance
                    // "05/03/2021 0:00:00" gives "05/03/2021" before Utiles.FormatoFecha formats
                    // it.
                    cbFecha.Items.Add(Utiles.FormatoFecha(dvPlanesFuerzaFechas[i][1].ToString().Substring(0, 10)));
                }
                if (dvPlanesFuerzaFechas.Count == 0)
                {
                    cbFecha.Items.Add("---");
                }
            }
            else
            {
                dvPlanesCarreraFechas.RowFilter = "Objetivo = '" + cbPlanificacion.Text.Replace("'", "''") + "'";
                for (int i = 0; i < dvPlanesCarreraFechas.Count; i++)
                {
                    cbFecha.Items.Add(Utiles.FormatoFecha(dvPlanesCarreraFechas[i][1].ToString().Substring(0, 10)));
                }
                if (dvPlanesCarreraFechas.Count == 0)
                {
                    cbFecha.Items.Add("---");
                }
            }
            // The list always holds at least one item here, so index 0 exists. Selecting it raises
            // SeleccionFecha for the first, earliest date.
            cbFecha.SelectedIndex = 0;
        }

        //Selecciona la fecha
        private void SeleccionFecha()
        {
            if (rbFuerza.Checked)
            {
                // The date is compared as the text shown in cbFecha, so it must be a form the
                // filter can match against the Fecha column.
                dvTestFuerza.RowFilter = "Objetivo = '" + cbPlanificacion.Text.Replace("'", "''") + "' AND Fecha = '" + cbFecha.Text + "'";
                // Rebinding regenerates the grid's columns from the view, so the visibility,
                // widths and headers below must be set again on every call.
                dgvResultados.DataSource = dvTestFuerza;
                // Hides the exercise code, the raw date and the Objetivo, which are only needed
                // for filtering.
                dgvResultados.Columns[0].Visible = false;
                dgvResultados.Columns[1].Visible = true;
                dgvResultados.Columns[2].Visible = true;
                dgvResultados.Columns[3].Visible = false;
                dgvResultados.Columns[4].Visible = false;
                // 294 + 180 = 474 pixels, plus the 20-pixel row header, fits the 513-pixel grid
                // with room for the vertical scroll bar.
                dgvResultados.Columns[1].Width = 294;
                dgvResultados.Columns[1].HeaderText = "Ejercicio";
                dgvResultados.Columns[2].Width = 180;
                dgvResultados.Columns[2].HeaderText = "Fuerza máxima";
            }
            else
            {
                dvTestCarrera.RowFilter = "Objetivo = '" + cbPlanificacion.Text.Replace("'", "''") + "' AND Fecha = '" + cbFecha.Text + "'";
                dgvResultados.DataSource = dvTestCarrera;
                // This view has one column more than the strength view, so the date and Objetivo
                // move to indexes 4 and 5.
                dgvResultados.Columns[0].Visible = false;
                dgvResultados.Columns[1].Visible = true;
                dgvResultados.Columns[2].Visible = true;
                dgvResultados.Columns[3].Visible = true;
                dgvResultados.Columns[4].Visible = false;
                dgvResultados.Columns[5].Visible = false;
                dgvResultados.Columns[1].Width = 294;
                dgvResultados.Columns[1].HeaderText = "Ejercicio";
                // The two 90-pixel columns add up to the same 474 pixels as the strength layout.
                dgvResultados.Columns[2].Width = 90;
                dgvResultados.Columns[2].HeaderText = "Distancia";
                dgvResultados.Columns[3].Width = 90;
                dgvResultados.Columns[3].HeaderText = "Tiempo";
            }
        }
     
    }
}
