/*
 * Shows a screen for entering the results of strength and running tests for a list of competitors
 * under one training plan, and for saving them to an OLE DB database. The constructor reads every
 * table it needs into DataSets once, picks the distinct test exercises from the plan's daily
 * exercise lists, and builds one panel of controls per exercise on each of two tabs. The panels
 * feed TextChanged handlers that compute an estimated one-repetition maximum or an average speed
 * in place, and the date list with its stage names is rebuilt whenever the tab changes. The
 * previous and next buttons step through the competitor IDs. Saving writes rows for the current
 * competitor, tab and date through command-builder adapters, replacing earlier rows for that same
 * date after confirmation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace MiveVio
{
	//*******************************************************************************************************************************

	// Pantalla para realizar los test de los competidores

	//*******************************************************************************************************************************

	public class fTest : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container; the button image list is created inside it, so disposing it releases
		/// that list too.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Saves the results shown on the selected tab; RellenarFechas disables it, together with
		/// the print button, whenever the tab has no test dates.
		/// </summary>
		private System.Windows.Forms.Button btnAsignar;
		/// <summary>
		/// Runs Cerrar, which releases the adapters, DataSets and connection before closing; the
		/// window's own close box skips that path and leaves only Dispose to release the
		/// connection.
		/// </summary>
		private System.Windows.Forms.Button btnVolver;

		private int iIDPlan;						// Identificador de la planificación
		private string sListaCompetidores;			// Lista de identificadores de los competidores
		private Planificacion pPlan;				// Planificación actual

		/// <summary>
		/// Filled by OrganizarCompetidores by splitting sListaCompetidores on commas, in list
		/// order; iCompetidorActual indexes into it and stays within 0 to iNumCompetidores - 1.
		/// </summary>
		private string[] sCompetidores;				// Array de identificadores de competidores
		private int iNumCompetidores;				// Número de competidores
		private int iCompetidorActual;				// Competidor que se está mostrando en la pantalla
		/// <summary>
		/// Built in the same loop as the items of cbFecha, so entry i names the stage for date item
		/// i; ImprimirHoja reads it through the combo's SelectedIndex.
		/// </summary>
		private string[] sEtapasFechas;				// Array de descripciones de etapa dependiendo de la fecha

		private int iNumEjerciciosM;				// Número de ejercicios de musculación que hay que realizar
		/// <summary>
		/// Allocated with CTE.MAX slots, of which only the first iNumEjerciciosM hold codes; each
		/// code appears once, in the order it is first met in the plan.
		/// </summary>
		private string[] sEjerciciosM;				// Códigos de los ejercicios de musculación en el test
		private int iNumEjerciciosC;				// Número de ejercicios de carrera que hay que realizar
		/// <summary>
		/// Only the first iNumEjerciciosC entries are used; a running code is counted only once its
		/// distance has been found.
		/// </summary>
		private string[] sEjerciciosC;				// Códigos de los ejercicios de carrera en el test
		/// <summary>
		/// Parallel to sEjerciciosC: entry i is the distance text read from column 5 of the
		/// Ejercicios row for code i, and it ends up in the read-only distance box of panel i.
		/// </summary>
		private string[] sDistancias;				// Longitudes de los ejercicios de carrera en el test

		// Controles para los ejercicios

		private DoubleBufferPanel[] pnlFuerza;
		/// <summary>
		/// The strength control arrays all have iNumEjerciciosM entries and are indexed by exercise
		/// position. They stay null when the plan has no strength exercises, and Asignar and
		/// ImprimirHoja check the count before reaching them.
		/// </summary>
		private System.Windows.Forms.PictureBox[] pbFuerza;
		private System.Windows.Forms.Label[] lblFuerzaTitulo;
		private System.Windows.Forms.Label[] lblFuerzaPeso;
		private System.Windows.Forms.TextBox[] tbFuerzaPeso;
		private System.Windows.Forms.Label[] lblFuerzaPesoUnidad;
		private System.Windows.Forms.Label[] lblFuerzaRep;
		private System.Windows.Forms.TextBox[] tbFuerzaRep;
		private System.Windows.Forms.Label[] lblFuerzaFuerza;
		private System.Windows.Forms.TextBox[] tbFuerzaFuerza;
		private System.Windows.Forms.Label[] lblFuerzaFuerzaUnidad;
		private System.Windows.Forms.CheckBox[] cbFuerzaHacer;

		/// <summary>
		/// Same scheme for the running exercises, with iNumEjerciciosC entries each; the three time
		/// boxes hold minutes, seconds and milliseconds.
		/// </summary>
		private DoubleBufferPanel[] pnlVelocidad;
		private System.Windows.Forms.PictureBox[] pbVelocidad;
		private System.Windows.Forms.Label[] lblVelocidadTitulo;
		private System.Windows.Forms.Label[] lblVelocidadDistancia;
		private System.Windows.Forms.TextBox[] tbVelocidadDistancia;
		private System.Windows.Forms.Label[] lblVelocidadDistanciaUnidad;
		private System.Windows.Forms.Label[] lblVelocidadTiempo;
		private System.Windows.Forms.TextBox[] tbVelocidadTiempo1;
		private System.Windows.Forms.TextBox[] tbVelocidadTiempo2;
		private System.Windows.Forms.TextBox[] tbVelocidadTiempo3;
		private System.Windows.Forms.Label[] lblVelocidadTiempoUnidad1;
		private System.Windows.Forms.Label[] lblVelocidadTiempoUnidad2;
		private System.Windows.Forms.Label[] lblVelocidadVelocidad;
		private System.Windows.Forms.TextBox[] tbVelocidadVelocidad;
		private System.Windows.Forms.Label[] lblVelocidadVelocidadUnidad;
		private System.Windows.Forms.CheckBox[] cbVelocidadHacer;

		private System.Windows.Forms.TabControl tcTest;
		private System.Windows.Forms.TabPage tpTestFuerza;
		private System.Windows.Forms.TabPage tpTestVelocidad;

		private System.Windows.Forms.Label lblCompetidor;
		private System.Windows.Forms.PictureBox pbFoto;
		private System.Windows.Forms.Button btnImprimir;
		private System.Windows.Forms.Button btnAnterior;
		private System.Windows.Forms.Button btnSiguiente;

        private System.Windows.Forms.ImageList ilBotones;

        private System.Windows.Forms.Label lblNoHayM;
		private System.Windows.Forms.Label lblNoHayC;

		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Holds the test dates of the selected tab as short date strings. Its text is compared
		/// with stored dates and also written into the date column of the saved rows.
		/// </summary>
		private System.Windows.Forms.ComboBox cbFecha;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblObjetivo;

		// Controles de acceso a la BD

		private System.Data.OleDb.OleDbConnection dbConexion;
		/// <summary>
		/// Set when ObtenerDatosBD fails. The constructor stops right after that call, and
		/// RellenarFechas returns at once while the flag is set.
		/// </summary>
		private bool bErrorDatos;					// No se han podido leer los datos al crear la pantalla

		/// <summary>
		/// dvEjercicios is the DefaultView of this table, the same view that the panel-building
		/// code filters by code. Every lookup therefore leaves its RowFilter set, and the next
		/// lookup has to set it again.
		/// </summary>
		private System.Data.OleDb.OleDbCommand dbComandoEjercicios;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorEjercicios;
		private System.Data.DataSet dsEjercicios;
		private System.Data.DataView dvEjercicios;

		private System.Data.OleDb.OleDbCommand dbComandoCompetidores;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorCompetidores;
		private System.Data.DataSet dsCompetidores;
		private System.Data.DataView dvCompetidores;

		private System.Data.OleDb.OleDbCommand dbComandoEntrenadores;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorEntrenadores;
		private System.Data.DataSet dsEntrenadores;
		private System.Data.DataView dvEntrenadores;

		/// <summary>
		/// Filled with the single plan row matching iIDPlan; RellenarFechas reads its start date
		/// (column 2) and its stage thresholds (columns 6 and 7) by position.
		/// </summary>
		private System.Data.OleDb.OleDbCommand dbComandoPlanes;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanes;
		private System.Data.DataSet dsPlanes;

		/// <summary>
		/// One row per strength test date of the plan; column 1 holds the day offset from the
		/// plan's start date.
		/// </summary>
		private System.Data.OleDb.OleDbCommand dbComandoPlanesTestFuerza;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanesTestFuerza;
		private System.Data.DataSet dsPlanesTestFuerza;

		private System.Data.OleDb.OleDbCommand dbComandoPlanesTestVelocidad;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorPlanesTestVelocidad;
		private System.Data.DataSet dsPlanesTestVelocidad;

		/// <summary>
		/// The two per-competitor result tables load every row, not only this plan's. Their command
		/// builders give the adapters the INSERT and DELETE commands that the save methods rely on.
		/// </summary>
		private System.Data.OleDb.OleDbCommand dbComandoTestFuerza;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorTestFuerza;
		private System.Data.OleDb.OleDbCommandBuilder dbConstructorTestFuerza;
		private System.Data.DataSet dsTestFuerza;

		private System.Data.OleDb.OleDbCommand dbComandoTestVelocidad;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorTestVelocidad;
		private System.Data.OleDb.OleDbCommandBuilder dbConstructorTestVelocidad;
		private System.Data.DataSet dsTestVelocidad;

		/// <summary>
		/// Trainers of this plan; ImprimirHoja takes the trainer ID from column 1 of the first row.
		/// </summary>
		private System.Data.OleDb.OleDbCommand dbComandoEntrenadoresPlan;
		private System.Data.OleDb.OleDbDataAdapter dbAdaptadorEntrenadoresPlan;
		private System.Data.DataSet dsEntrenadoresPlan;

		//---------------------------------------------------------------------------------------------------------------------------

		// Constructor de la clase (con parámetros)

		public fTest(int IDPlan, string ListaCompetidores, Planificacion Plan)
		{
			// The fields are stored first because ObtenerDatosBD builds its plan queries from
			// iIDPlan.
			iIDPlan = IDPlan;
			sListaCompetidores = ListaCompetidores;
			pPlan = Plan;

			// The controls must exist before any of them is set below.
			InitializeComponent();

			lblObjetivo.Text = pPlan.sObjetivo;

			// Every later step reads the DataSets filled here.
			ObtenerDatosBD();

			// Sin los datos no se prepara nada: la pantalla se cierra en cuanto se muestra
			if (bErrorDatos) return;

			// The order matters. The exercise counts must be known before the panels are built,
			// and the competitor array must exist before the name and photo are shown.
			// RellenarFechas runs last, with the first tab selected by default.
			AsignarEjercicios();
			ColocarControlesFuerza();
			ColocarControlesVelocidad();
			OrganizarCompetidores();
			NombreCompetidor();
			CargarFoto();
			RellenarFechas();
		}

		// Libera los recursos utilizados

		protected override void Dispose(bool disposing)
		{
			// The components container holds only designer components such as the image list. The
			// database objects are released by Cerrar; the connection also here, for a form closed
			// with its close button.
			if (disposing && components != null)
			{
				components.Dispose();
				dbConexion?.Dispose();
			}

			base.Dispose(disposing);
		}

		// Diseño de la pantalla

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fTest));
			this.btnAsignar = new System.Windows.Forms.Button();
			this.btnVolver = new System.Windows.Forms.Button();
			this.tcTest = new System.Windows.Forms.TabControl();
			this.tpTestFuerza = new System.Windows.Forms.TabPage();
			this.lblNoHayM = new System.Windows.Forms.Label();
			this.tpTestVelocidad = new System.Windows.Forms.TabPage();
			this.lblNoHayC = new System.Windows.Forms.Label();
			this.lblCompetidor = new System.Windows.Forms.Label();
			this.pbFoto = new System.Windows.Forms.PictureBox();
			this.btnImprimir = new System.Windows.Forms.Button();
			this.btnAnterior = new System.Windows.Forms.Button();
			this.ilBotones = new System.Windows.Forms.ImageList(this.components);
			this.btnSiguiente = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cbFecha = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblObjetivo = new System.Windows.Forms.Label();
			this.tcTest.SuspendLayout();
			this.tpTestFuerza.SuspendLayout();
			this.tpTestVelocidad.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).BeginInit();
			this.SuspendLayout();
			// 
			// btnAsignar
			// 
			this.btnAsignar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.btnAsignar.Location = new System.Drawing.Point(768, 498);
			this.btnAsignar.Name = "btnAsignar";
			this.btnAsignar.Size = new System.Drawing.Size(134, 28);
			this.btnAsignar.TabIndex = 40;
			this.btnAsignar.Text = "Asignar";
			this.btnAsignar.UseVisualStyleBackColor = true;
			this.btnAsignar.Click += new System.EventHandler(this.btnAsignar_Click);
			// 
			// btnVolver
			// 
			this.btnVolver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.btnVolver.Location = new System.Drawing.Point(628, 498);
			this.btnVolver.Name = "btnVolver";
			this.btnVolver.Size = new System.Drawing.Size(134, 28);
			this.btnVolver.TabIndex = 30;
			this.btnVolver.Text = "Cerrar";
			this.btnVolver.UseVisualStyleBackColor = true;
			this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
			// 
			// tcTest
			// 
			this.tcTest.Controls.Add(this.tpTestFuerza);
			this.tcTest.Controls.Add(this.tpTestVelocidad);
			this.tcTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.tcTest.Location = new System.Drawing.Point(19, 76);
			this.tcTest.Name = "tcTest";
			this.tcTest.SelectedIndex = 0;
			this.tcTest.Size = new System.Drawing.Size(980, 405);
			this.tcTest.TabIndex = 4;
			this.tcTest.SelectedIndexChanged += new System.EventHandler(this.tcTest_SelectedIndexChanged);
			// 
			// tpTestFuerza
			// 
			this.tpTestFuerza.AutoScroll = true;
			this.tpTestFuerza.AutoScrollMinSize = new System.Drawing.Size(1, 1);
			this.tpTestFuerza.Controls.Add(this.lblNoHayM);
			this.tpTestFuerza.Location = new System.Drawing.Point(4, 22);
			this.tpTestFuerza.Name = "tpTestFuerza";
			this.tpTestFuerza.Padding = new System.Windows.Forms.Padding(3);
			this.tpTestFuerza.Size = new System.Drawing.Size(972, 379);
			this.tpTestFuerza.TabIndex = 0;
			this.tpTestFuerza.Text = "Fuerza máxima";
			this.tpTestFuerza.UseVisualStyleBackColor = true;
			// 
			// lblNoHayM
			// 
			this.lblNoHayM.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblNoHayM.Location = new System.Drawing.Point(0, 178);
			this.lblNoHayM.Name = "lblNoHayM";
			this.lblNoHayM.Size = new System.Drawing.Size(969, 23);
			this.lblNoHayM.TabIndex = 0;
			this.lblNoHayM.Text = "(En la planificación actual no hay ningún ejercicio de musculación)";
			this.lblNoHayM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblNoHayM.Visible = false;
			// 
			// tpTestVelocidad
			// 
			this.tpTestVelocidad.Controls.Add(this.lblNoHayC);
			this.tpTestVelocidad.Location = new System.Drawing.Point(4, 22);
			this.tpTestVelocidad.Name = "tpTestVelocidad";
			this.tpTestVelocidad.Padding = new System.Windows.Forms.Padding(3);
			this.tpTestVelocidad.Size = new System.Drawing.Size(972, 379);
			this.tpTestVelocidad.TabIndex = 1;
			this.tpTestVelocidad.Text = "Carrera";
			this.tpTestVelocidad.UseVisualStyleBackColor = true;
			// 
			// lblNoHayC
			// 
			this.lblNoHayC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblNoHayC.Location = new System.Drawing.Point(2, 178);
			this.lblNoHayC.Name = "lblNoHayC";
			this.lblNoHayC.Size = new System.Drawing.Size(969, 23);
			this.lblNoHayC.TabIndex = 1;
			this.lblNoHayC.Text = "(En la planificación actual no hay ningún ejercicio de carrera)";
			this.lblNoHayC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblNoHayC.Visible = false;
			// 
			// lblCompetidor
			// 
			this.lblCompetidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblCompetidor.Location = new System.Drawing.Point(577, 15);
			this.lblCompetidor.Name = "lblCompetidor";
			this.lblCompetidor.Size = new System.Drawing.Size(302, 31);
			this.lblCompetidor.TabIndex = 6;
			this.lblCompetidor.Text = "<competidor>";
			this.lblCompetidor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbFoto
			// 
			this.pbFoto.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbFoto.Location = new System.Drawing.Point(901, 8);
			this.pbFoto.Name = "pbFoto";
			this.pbFoto.Size = new System.Drawing.Size(60, 80);
			this.pbFoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbFoto.TabIndex = 7;
			this.pbFoto.TabStop = false;
			// 
			// btnImprimir
			// 
			this.btnImprimir.BackColor = System.Drawing.Color.Lavender;
			this.btnImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.btnImprimir.Location = new System.Drawing.Point(100, 498);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(190, 28);
			this.btnImprimir.TabIndex = 20;
			this.btnImprimir.Text = "Imprimir hoja de test";
			this.btnImprimir.UseVisualStyleBackColor = false;
			this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
			// 
			// btnAnterior
			// 
			this.btnAnterior.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnAnterior.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAnterior.ImageIndex = 0;
			this.btnAnterior.ImageList = this.ilBotones;
			this.btnAnterior.Location = new System.Drawing.Point(454, 20);
			this.btnAnterior.Name = "btnAnterior";
			this.btnAnterior.Size = new System.Drawing.Size(48, 48);
			this.btnAnterior.TabIndex = 2;
			this.btnAnterior.UseVisualStyleBackColor = false;
			this.btnAnterior.Click += new System.EventHandler(this.btnAnterior_Click);
			// 
			// ilBotones
			// 
			this.ilBotones.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBotones.ImageStream")));
			this.ilBotones.TransparentColor = System.Drawing.Color.Transparent;
			this.ilBotones.Images.SetKeyName(0, "118.ico");
			this.ilBotones.Images.SetKeyName(1, "119.ico");
			// 
			// btnSiguiente
			// 
			this.btnSiguiente.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnSiguiente.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSiguiente.ImageIndex = 1;
			this.btnSiguiente.ImageList = this.ilBotones;
			this.btnSiguiente.Location = new System.Drawing.Point(516, 20);
			this.btnSiguiente.Name = "btnSiguiente";
			this.btnSiguiente.Size = new System.Drawing.Size(48, 48);
			this.btnSiguiente.TabIndex = 3;
			this.btnSiguiente.UseVisualStyleBackColor = false;
			this.btnSiguiente.Click += new System.EventHandler(this.btnSiguiente_Click);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label2.Location = new System.Drawing.Point(712, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 10;
			this.label2.Text = "Fecha:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbFecha
			// 
			this.cbFecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.cbFecha.FormattingEnabled = true;
			this.cbFecha.Location = new System.Drawing.Point(768, 54);
			this.cbFecha.Name = "cbFecha";
			this.cbFecha.Size = new System.Drawing.Size(111, 26);
			this.cbFecha.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.label1.Location = new System.Drawing.Point(15, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 31);
			this.label1.TabIndex = 6;
			this.label1.Text = "Objetivo:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblObjetivo
			// 
			this.lblObjetivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblObjetivo.Location = new System.Drawing.Point(92, 23);
			this.lblObjetivo.Name = "lblObjetivo";
			this.lblObjetivo.Size = new System.Drawing.Size(333, 31);
			this.lblObjetivo.TabIndex = 6;
			this.lblObjetivo.Text = "<objetivo>";
			this.lblObjetivo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1018, 532);
			this.Controls.Add(this.cbFecha);
			this.Controls.Add(this.btnSiguiente);
			this.Controls.Add(this.btnAnterior);
			this.Controls.Add(this.pbFoto);
			this.Controls.Add(this.btnImprimir);
			this.Controls.Add(this.btnAsignar);
			this.Controls.Add(this.btnVolver);
			this.Controls.Add(this.lblObjetivo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblCompetidor);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tcTest);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fTest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test de competidores";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.fTest_Paint);
			this.tcTest.ResumeLayout(false);
			this.tpTestFuerza.ResumeLayout(false);
			this.tpTestVelocidad.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbFoto)).EndInit();
			this.ResumeLayout(false);
		}

        //---------------------------------------------------------------------------------------------------------------------------

        // Controles

        private void fTest_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Repaints the etched separator above the bottom buttons on every paint of the form.
			LineaInferior(e.Graphics);
		}

		private void tcTest_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each tab has its own test dates, so switching tabs rebuilds the list and selects its
			// first date again.
			RellenarFechas();
		}

		private void pbFuerza_MouseEnter(object sender, System.EventArgs e)
		{
			System.Windows.Forms.PictureBox p = (System.Windows.Forms.PictureBox) sender;
			// The picture's Tag holds the exercise code. Hovering loads the file for that code
			// under sPathGifs, and leaving restores the one under sPathEjercicios that was loaded
			// when the panel was built.
			p.Image = Utiles.CargarImagen(Global.sPathGifs + p.Tag);
		}

		private void pbFuerza_MouseLeave(object sender, System.EventArgs e)
		{
			System.Windows.Forms.PictureBox p = (System.Windows.Forms.PictureBox) sender;
			p.Image = Utiles.CargarImagen(Global.sPathEjercicios + p.Tag);
		}

		private void cbFuerza_CheckedChanged(object sender, System.EventArgs e)
		{
			// The sender's Tag holds the panel index that was set when the controls were built.
			int pos = int.Parse(((System.Windows.Forms.CheckBox) sender).Tag.ToString());

			// The tick decides whether the exercise is validated and saved; the colours only mark
			// a skipped panel.
			if (cbFuerzaHacer[pos].Checked)
			{
				pnlFuerza[pos].BackColor = tpTestFuerza.BackColor;
				lblFuerzaTitulo[pos].ForeColor = System.Drawing.Color.Black;
			} 
			else 
			{
				pnlFuerza[pos].BackColor = System.Drawing.Color.FromArgb(255, 240, 238, 238);
				lblFuerzaTitulo[pos].ForeColor = System.Drawing.Color.DarkGray;
			}

			// Every label copies the title colour, so the whole panel changes in one step.
			lblFuerzaPeso[pos].ForeColor = lblFuerzaTitulo[pos].ForeColor;
			lblFuerzaPesoUnidad[pos].ForeColor = lblFuerzaTitulo[pos].ForeColor;
			lblFuerzaRep[pos].ForeColor = lblFuerzaTitulo[pos].ForeColor;
			lblFuerzaFuerza[pos].ForeColor = lblFuerzaTitulo[pos].ForeColor;
			lblFuerzaFuerzaUnidad[pos].ForeColor = lblFuerzaTitulo[pos].ForeColor;
			// Enabled is flipped rather than set from Checked. It stays in step with the tick
			// because each box starts checked and enabled, and every change of Checked passes
			// through here.
			tbFuerzaPeso[pos].Enabled = !tbFuerzaPeso[pos].Enabled;
			tbFuerzaRep[pos].Enabled = !tbFuerzaRep[pos].Enabled;
			tbFuerzaFuerza[pos].Enabled = !tbFuerzaFuerza[pos].Enabled;
			pbFuerza[pos].Enabled = !pbFuerza[pos].Enabled;
		}

		private void tbFuerza_TextChanged(object sender, System.EventArgs e)
		{
			// Hay que comprobar que el peso y el número de repeticiones tenemos datos válidos

			int pos = int.Parse(((System.Windows.Forms.TextBox) sender).Tag.ToString());

			// Both boxes are read on each change of either one, because the estimate needs both
			// values.
			double peso, rep;

			// If either box is empty or does not parse, the handler returns and the strength box
			// keeps its last text.
			try 
			{
				peso = double.Parse(tbFuerzaPeso[pos].Text);
				rep = double.Parse(tbFuerzaRep[pos].Text);

                // Si el peso es 0, entonces la fuerza es 0

				if (peso == 0) 
				{
					// The literal uses a comma as decimal separator. It goes straight into the
					// read-only box, whose text GuardarTestFuerzaBD later parses with
					// double.Parse.
					tbFuerzaFuerza[pos].Text = "0,0";
					return;
				}
			}
			catch
			{
				return;
			}

			// Fórmula de Brzycki para calcular la fuerza

			double Fuerza = peso / (1.0278 - 0.0278 * rep);
			
			// Repetitions are one typed digit, so the divisor stays between 1.0278 (0 repetitions)
			// and 0.7776 (9 repetitions) and is never zero. For example, 100 kg for 5 repetitions
			// gives 100 / (1.0278 - 0.139) = 100 / 0.8888 ≈ 112.5, shown as "112.5" with the
			// current culture's separator. A single repetition gives 100 exactly, shown as "100"
			// because the pattern drops a zero decimal.
			tbFuerzaFuerza[pos].Text = Fuerza.ToString("###.#");
		}

		private void cbVelocidad_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirror of cbFuerza_CheckedChanged for the running panels; the Tag again holds the
			// panel index.
			int pos = int.Parse(((System.Windows.Forms.CheckBox) sender).Tag.ToString());

			if (cbVelocidadHacer[pos].Checked)
			{
				pnlVelocidad[pos].BackColor = tpTestVelocidad.BackColor;
				lblVelocidadTitulo[pos].ForeColor = System.Drawing.Color.Black;
			} 
			else 
			{
				pnlVelocidad[pos].BackColor = System.Drawing.Color.FromArgb(255, 240, 238, 238);
				lblVelocidadTitulo[pos].ForeColor = System.Drawing.Color.DarkGray;
			}

			lblVelocidadDistancia[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			lblVelocidadDistanciaUnidad[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			lblVelocidadTiempo[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			lblVelocidadTiempoUnidad1[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			lblVelocidadTiempoUnidad2[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			lblVelocidadVelocidad[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			lblVelocidadVelocidadUnidad[pos].ForeColor = lblVelocidadTitulo[pos].ForeColor;
			// The same flip as for strength: each box starts enabled while its panel starts
			// checked, and every change of the tick comes through here.
			tbVelocidadDistancia[pos].Enabled = !tbVelocidadDistancia[pos].Enabled;
			tbVelocidadTiempo1[pos].Enabled = !tbVelocidadTiempo1[pos].Enabled;
			tbVelocidadTiempo2[pos].Enabled = !tbVelocidadTiempo2[pos].Enabled;
			tbVelocidadTiempo3[pos].Enabled = !tbVelocidadTiempo3[pos].Enabled;
			tbVelocidadVelocidad[pos].Enabled = !tbVelocidadVelocidad[pos].Enabled;
			pbVelocidad[pos].Enabled = !pbVelocidad[pos].Enabled;
		}

		private void tbVelocidadMS_Leave(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox t = (System.Windows.Forms.TextBox) sender;

			// The millisecond box is read as the digits after the decimal point, so short entries
			// are padded on the right: "5" becomes "500", "25" becomes "250" and an empty box
			// becomes "000". Each change of Text raises TextChanged, so the speed is recomputed
			// with the padded value.
			if (t.Text == "")
			{
				t.Text = "000";
			} 
			else 
			{
				if (t.Text.Length == 1) 
				{
					t.Text = t.Text + "00";
				} 
				else 
				{
					if (t.Text.Length == 2) 
					{
						t.Text = t.Text + "0";
					}
				}
			}
		}

		private void tbVelocidadS_Leave(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox t = (System.Windows.Forms.TextBox) sender;

			// Seconds are padded on the left instead: "7" becomes "07" and an empty box becomes
			// "00".
			if (t.Text == "")
			{
				t.Text = "00";
			} 
			else 
			{
				if (t.Text.Length == 1) 
				{
					t.Text = "0" + t.Text;
				}
			}

			// Values above 59 are clamped, so "75" becomes "59", and text that does not parse as
			// an int falls back to "00". The minutes box has no such handler, so minutes are used
			// as typed.
			try
			{
				if (int.Parse(t.Text) > 59) 
				{
					t.Text = "59";
				}
			}

			catch
			{
				t.Text = "00";
			}
		}

		private void tbVelocidad_TextChanged(object sender, System.EventArgs e)
		{
			// Hay que comprobar que la distancia y los crono tenemos datos válidos

			int pos;
			double distancia, minutos, segundos, milisegundos;

			try 
			{
				// The Tag parse sits inside the try as well, so any failure, including an empty
				// box, simply skips the update.
				pos = int.Parse(((System.Windows.Forms.TextBox) sender).Tag.ToString());

				distancia = double.Parse(tbVelocidadDistancia[pos].Text);
				minutos = double.Parse(tbVelocidadTiempo1[pos].Text);
				segundos = double.Parse(tbVelocidadTiempo2[pos].Text);
				milisegundos = double.Parse(tbVelocidadTiempo3[pos].Text);
			}
			catch
			{
				return;
			}

			// Lo calculamos todo en segundos, con decimales si se quiere

			double t = minutos * 60 + segundos + milisegundos / 1000;
			
			// For example, 100 m in 0 min, 12 s and 500 ms gives t = 12.5 s and a speed of 8 m/s,
			// shown as "8". Double division does not throw, so a total time of zero still produces
			// a value here. GuardarTestVelocidadBD refuses that time before saving.
			double Velocidad = distancia / t;
			
			tbVelocidadVelocidad[pos].Text = Velocidad.ToString("###.#");
		}

		private void tbNumerico_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Solo aceptamos números

			if (e.KeyChar < '0' || e.KeyChar > '9')
			{
				// Character 8 is backspace. Backspace and the digits pass, and every other typed
				// character is discarded, so no sign, separator or space can be typed.
				if (e.KeyChar != (char) 8)
				{
					e.Handled = true;
				}
			}
		}

		private void btnAnterior_Click(object sender, System.EventArgs e)
		{
			AnteriorCompetidor();
		}

		private void btnSiguiente_Click(object sender, System.EventArgs e)
		{
			SiguienteCompetidor();
		}

		private void btnAsignar_Click(object sender, System.EventArgs e)
		{
			Asignar();
		}

		private void btnVolver_Click(object sender, System.EventArgs e)
		{
			// Goes through Cerrar, so the adapters, DataSets and connection are released before
			// the form closes.
			Cerrar();
		}

		private void btnImprimir_Click(object sender, System.EventArgs e)
		{
			ImprimirHoja();
		}

		public void setTestFuerza() 
		{
			// Before the form is shown the tab control raises no SelectedIndexChanged, so the
			// dates of the tab are refilled here.
			tcTest.SelectedIndex = 0;
			RellenarFechas();
		}

		public void setTestCarrera()
		{
			// Selects the running tab and rebuilds its dates in the same way as setTestFuerza.
			tcTest.SelectedIndex = 1;
			RellenarFechas();
		}

		//---------------------------------------------------------------------------------------------------------------------------

		// Dibuja la linea inferior gruesa de la pantalla

		private void LineaInferior(Graphics dc)
		{
			// Definimos los colores que necesitamos para el borde en tres dimensiones: gris y blanco

            Color cLuz = System.Drawing.SystemColors.ControlLightLight;
			Color cSombra = System.Drawing.SystemColors.ControlDark;
            
			Brush bLuz = new SolidBrush(cLuz);
			Brush bSombra = new SolidBrush(cSombra);

			Pen pLuz = new Pen(bLuz, 1.0f);
			Pen pSombra = new Pen(bSombra, 1.0f);

            // A dark line at y 490 with a light line just below gives an etched look. It sits
            // above the bottom buttons, which start at y 498, and spans the form's outer width.
            dc.DrawLine(pSombra, 0, 490, this.Width, 490);
            dc.DrawLine(pLuz, 0, 491, this.Width, 491);

			// The pens and brushes are created on each paint and released here.
			pLuz.Dispose();
			pSombra.Dispose();
			bLuz.Dispose();
			bSombra.Dispose();
		}

		private void ObtenerDatosBD()
		{
			try 
			{
				//----------------------------------------------------------------------------------------------------------
				// Obtenemos la conexión con la BD
                
				dbConexion = new OleDbConnection(Global.sConexionBD);
				// The connection stays open for the form's lifetime. All the adapters below share
				// it, and Cerrar or Dispose release it.
				dbConexion.Open();
				
				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de Ejercicios y su DataView

				dbComandoEjercicios = new OleDbCommand("SELECT * FROM Ejercicios ORDER BY Codigo", dbConexion);
				// Ejercicios, Competidores and Entrenadores are loaded whole and later narrowed
				// through the RowFilter of their DataViews.
				dbAdaptadorEjercicios = new OleDbDataAdapter(dbComandoEjercicios);

				dsEjercicios = new DataSet();
				dbAdaptadorEjercicios.Fill(dsEjercicios);

				dvEjercicios = dsEjercicios.Tables[0].DefaultView;
				
				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de Competidores y su DataView

				dbComandoCompetidores = new OleDbCommand("SELECT * FROM Competidores ORDER BY ID", dbConexion);
				dbAdaptadorCompetidores = new OleDbDataAdapter(dbComandoCompetidores);

				dsCompetidores = new DataSet();
				dbAdaptadorCompetidores.Fill(dsCompetidores);

				dvCompetidores = dsCompetidores.Tables[0].DefaultView;

				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de Entrenadores y su DataView

				dbComandoEntrenadores = new OleDbCommand("SELECT * FROM Entrenadores ORDER BY ID", dbConexion);
				dbAdaptadorEntrenadores = new OleDbDataAdapter(dbComandoEntrenadores);
				
				dsEntrenadores = new DataSet();
				dbAdaptadorEntrenadores.Fill(dsEntrenadores);
				
				dvEntrenadores = dsEntrenadores.Tables[0].DefaultView;

				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de Planes

				dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes WHERE ID = " + iIDPlan.ToString(), dbConexion);
				// The plan-specific tables are filtered in the query by iIDPlan. The plan query is
				// expected to give one row, which RellenarFechas reads as Rows[0].
				dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
				
				dsPlanes = new DataSet();
				dbAdaptadorPlanes.Fill(dsPlanes);
				
				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de PlanesTestFuerza

				dbComandoPlanesTestFuerza = new OleDbCommand("SELECT * FROM PlanesTestFuerza WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanesTestFuerza = new OleDbDataAdapter(dbComandoPlanesTestFuerza);

				dsPlanesTestFuerza = new DataSet();
				dbAdaptadorPlanesTestFuerza.Fill(dsPlanesTestFuerza);

				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de PlanesTestVelocidad

				dbComandoPlanesTestVelocidad = new OleDbCommand("SELECT * FROM PlanesTestVelocidad WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanesTestVelocidad = new OleDbDataAdapter(dbComandoPlanesTestVelocidad);

				dsPlanesTestVelocidad = new DataSet();
				dbAdaptadorPlanesTestVelocidad.Fill(dsPlanesTestVelocidad);

				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de PlanesCompetidorTestFuerza

				dbComandoTestFuerza = new OleDbCommand("SELECT * FROM PlanesCompetidorTestFuerza", dbConexion);
				// No filter here: the save methods scan all rows and match plan, competitor and
				// date themselves.
				dbAdaptadorTestFuerza = new OleDbDataAdapter(dbComandoTestFuerza);
				// The builder derives the INSERT and DELETE commands from the SELECT above, and
				// the adapter uses them in Update.
				dbConstructorTestFuerza = new OleDbCommandBuilder(dbAdaptadorTestFuerza);

				dsTestFuerza = new DataSet();
				dbAdaptadorTestFuerza.Fill(dsTestFuerza);

				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de PlanesCompetidorTestVelocidad

				dbComandoTestVelocidad = new OleDbCommand("SELECT * FROM PlanesCompetidorTestVelocidad", dbConexion);
				dbAdaptadorTestVelocidad = new OleDbDataAdapter(dbComandoTestVelocidad);
				dbConstructorTestVelocidad = new OleDbCommandBuilder(dbAdaptadorTestVelocidad);
				  
				dsTestVelocidad = new DataSet();
				dbAdaptadorTestVelocidad.Fill(dsTestVelocidad);

				//----------------------------------------------------------------------------------------------------------
				// Abrimos el recordset de Entrenadores de esa planificación

				dbComandoEntrenadoresPlan = new OleDbCommand("SELECT * FROM PlanesEntrenadores WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorEntrenadoresPlan = new OleDbDataAdapter(dbComandoEntrenadoresPlan);
				
				dsEntrenadoresPlan = new DataSet();
				dbAdaptadorEntrenadoresPlan.Fill(dsEntrenadoresPlan);
			}
			catch (System.Exception e)
			{
				// Error al abrir la BD

				bErrorDatos = true;
				// Any failure while opening or filling ends here. Fields not yet assigned stay
				// null, which is why the constructor and RellenarFechas stop while bErrorDatos is
				// set.
				ErrorDatos(e.Message);
			}
		}

		// Si se ha producido un error al acceder a la BD, se cerrará la pantalla
		//
		// Entrada: Mensaje de error

		private void ErrorDatos(string sMensaje)
		{
			// ImprimirHoja also calls this method, with bErrorDatos still false, so a failed
			// trainer lookup closes the form at once without going through Cerrar.
			System.Windows.Forms.MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);

			// Cerramos la pantalla (si se estaba creando, en cuanto se muestre)

			if (bErrorDatos) Load += delegate { Close(); };
			else Close();
		}

		// Cierra la conexión con la BD y sale de la pantalla

		private void Cerrar()
		{
			// Cerramos la BD y sale de este formulario

			dbAdaptadorEjercicios.Dispose();
			// Each group releases an adapter, its command and its DataSet; the two result groups
			// also release their command builders.
			dbComandoEjercicios.Dispose();
			dsEjercicios.Dispose();

			dbAdaptadorCompetidores.Dispose();
			dbComandoCompetidores.Dispose();
			dsCompetidores.Dispose();

			dbAdaptadorEntrenadores.Dispose();
			dbComandoEntrenadores.Dispose();
			dsEntrenadores.Dispose();

			dbAdaptadorPlanes.Dispose();
			dbComandoPlanes.Dispose();
			dsPlanes.Dispose();

			dbAdaptadorPlanesTestFuerza.Dispose();
			dbComandoPlanesTestFuerza.Dispose();
			dsPlanesTestFuerza.Dispose();

			dbAdaptadorPlanesTestVelocidad.Dispose();
			dbComandoPlanesTestVelocidad.Dispose();
			dsPlanesTestVelocidad.Dispose();

			dbAdaptadorTestFuerza.Dispose();
			dbComandoTestFuerza.Dispose();
			dbConstructorTestFuerza.Dispose();
			dsTestFuerza.Dispose();

			dbAdaptadorTestVelocidad.Dispose();
			dbComandoTestVelocidad.Dispose();
			dbConstructorTestVelocidad.Dispose();
			dsTestVelocidad.Dispose();

			dbAdaptadorEntrenadoresPlan.Dispose();
			dbComandoEntrenadoresPlan.Dispose();
			dsEntrenadoresPlan.Dispose();
			
			// The connection is closed last, after every object that used it.
			dbConexion.Close();
			dbConexion.Dispose();

			Close();
		}

		// Rellena el combo de fechas con las de la planificación

		private void RellenarFechas()
		{
			// This method is also reached from the tab handler and the public setters, so it must
			// stop while the DataSets are missing.
			if (bErrorDatos) return;

			cbFecha.Items.Clear();

			System.Data.DataSet ds;

			// Tab 0 uses the strength test dates, and any other tab uses the running ones.
			if (tcTest.SelectedIndex == 0) 
			{
				ds = dsPlanesTestFuerza;
			} 
			else 
			{
				ds = dsPlanesTestVelocidad;
			}

			// The stage array is rebuilt together with the list, so both keep the same length.
			sEtapasFechas = new string[ds.Tables[0].Rows.Count];

			for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
			{
				// Añadimos la fecha correspondiente teniendo en cuenta la fecha de inicio y las siguientes de la BD

				int dias = int.Parse(ds.Tables[0].Rows[i][1].ToString());

				// Each date is the plan's start date (column 2 of its only row) plus the offset of
				// this test row; an offset of 14 gives the day two weeks after the start.
				DateTime dtAux = DateTime.Parse(dsPlanes.Tables[0].Rows[0][2].ToString());
				dtAux = dtAux.AddDays(dias);

                // The short date text depends on the current culture. The save methods compare
                // this same text with stored dates through Utiles.FormatoFecha and write it into
                // new rows.
                cbFecha.Items.Add(dtAux.ToShortDateString());

				// Definimos el nombre de la etapa después de esa fecha

				int dTransf = int.Parse(dsPlanes.Tables[0].Rows[0][6].ToString());
				// Columns 6 and 7 of the plan row give the day counts at which the Transformación
				// and Realización stages begin.
				int dReal = int.Parse(dsPlanes.Tables[0].Rows[0][7].ToString());

				// For example, with thresholds 20 and 40, offsets 0 to 19 give Acumulación, 20 to
				// 39 give Transformación, and 40 or more give Realización. The later stage is
				// checked first, so it wins when both thresholds are reached.
				sEtapasFechas[i] = "Acumulación";

				if (dias >= dReal)
				{
					sEtapasFechas[i] = "Realización";
				} 
				else if (dias >= dTransf)
				{
					sEtapasFechas[i] = "Transformación";
				}
			}

			// The first date is selected after every refill. If the tab has no test dates the list
			// is empty: nothing is selected, and there is no date to save or print the test for.
			if (cbFecha.Items.Count > 0) cbFecha.SelectedIndex = 0;
			btnAsignar.Enabled = btnImprimir.Enabled = cbFecha.Items.Count > 0;
		}

		// Vemos cuantos competidores hay y organizamos en un array para acceder luego a ellos por orden

		private void OrganizarCompetidores()
		{
			string sLista;

			// Calculamos el número de competidores

			iNumCompetidores = 1;
			// The count is one plus the number of commas, so "3,5,9" gives 3.
			sLista = sListaCompetidores;

			// Each pass drops everything up to and including the first comma.
			while (sLista.IndexOf(',') > -1)
			{
				iNumCompetidores++;
				sLista = sLista.Substring(sLista.IndexOf(',') + 1);
			}

			// Almacenamos en un array cada competidor por orden

			sCompetidores = new string[iNumCompetidores];
			
			// iCompetidorActual serves as the write index during the loop and is reset to the
			// first competitor afterwards.
			iCompetidorActual = 0;
			sLista = sListaCompetidores;
			
			do 
			{
				// The do-while runs at least once, so an empty list still gives one entry holding
				// the empty string.
				int iComa = sLista.IndexOf(',');
				string sCompetidor;

				if (iComa == -1)
				{
					sCompetidor = sLista;
					sLista = "";
				} 
				else 
				{
					sCompetidor = sLista.Substring(0, iComa);
					sLista = sLista.Substring(iComa + 1);
				}

				sCompetidores[iCompetidorActual] = sCompetidor;

				iCompetidorActual++;
			} 
			while (sLista != "");

			// Empezamos con el primer competidor

			iCompetidorActual = 0;
		}

		// Obtenemos los ejercicios que hay que realizar (en cada tab correspondiente), sin repetir ninguno

		private void AsignarEjercicios()
		{
			// Añadimos en los arrays de ejercicios correspondiente el código del ejercicio si no está ya en la lista

			sEjerciciosM = new string[CTE.MAX];
			// The running codes and their distances share the same index, and both are sized like
			// the strength list.
			sEjerciciosC = new string[CTE.MAX];
			sDistancias = new string[CTE.MAX];
			iNumEjerciciosM = 0;
			iNumEjerciciosC = 0;
			bool bEncontrado;

            for (int i = 0; i < pPlan.iNumDias; i++) 
			{
				// Ends the whole method, not just this day, once the plan has more days than
				// exercise lists.
				if (i >= pPlan.sListaEjerciciosFT.Length) return;

				// Each day's entry is a comma-separated list of codes; null or empty days are
				// skipped.
				string sLista = pPlan.sListaEjerciciosFT[i];

				if (!(sLista == null || sLista == "")) 
				{
					int iComa;

					do
					{
						string sCodigo;
						// When no comma is left, the rest of the list is the last code, and iComa
						// == -1 ends the do-while.
						iComa = sLista.IndexOf(',');

						if (iComa > -1) 
						{
							// Obtenemos el código del ejercicio en la posición actual y el resto de la lista

							sCodigo = sLista.Substring(0, iComa);
							sLista = sLista.Substring(iComa + 1);
						} 
						else 
						{
							// No hay más, nos quedamos este

							sCodigo = sLista;
						}

						// Si tiene 7 caracteres, no es ningún valor de recuperación

						if (sCodigo.Length == 7) 
						{
							// Miramos si es de musculación o de carrera

							if (sCodigo[0] == 'M' && sCodigo.Substring(1, 3) != "PRO") 
							{
								// Buscamos si ya existe en la lista assignada

								bEncontrado = false;

								// Only 7-character codes that start with M, and whose next three
								// characters are not PRO, reach here. The linear search keeps each
								// code once, so the day lists "M000001,C000002" and "M000001" give
								// one strength code and one running code.
								for (int j = 0; j < iNumEjerciciosM; j++) 
								{
									if (sEjerciciosM[j] == sCodigo) 
									{
										bEncontrado = true;
										break;
									}
								}

								// Si no estaba en la lista, lo añadimos

								if (!bEncontrado) 
								{
									sEjerciciosM[iNumEjerciciosM++] = sCodigo;
								}
							}
							else if (sCodigo[0] == 'C' && sCodigo != "C000004") 
							{
								// Buscamos si ya existe en la lista assignada

								bEncontrado = false;

								// Codes starting with C, except C000004, are deduplicated in the
								// same way.
								for (int j = 0; j < iNumEjerciciosC; j++) 
								{
									if (sEjerciciosC[j] == sCodigo) 
									{
										bEncontrado = true;
										break;
									}
								}

								// Si no estaba en la lista, lo añadimos y leemos la distancia también

								if (!bEncontrado) 
								{
									// The code is written before its distance is known. The count
									// only moves past it once the distance is read, so a failed
									// lookup leaves the slot to be overwritten by the next new
									// code.
									sEjerciciosC[iNumEjerciciosC] = sCodigo;

									// Buscamos su distancia en la BD

									dvEjercicios.RowFilter = "Codigo = '" + sCodigo + "'";

									// The filter set just above is shared with the panel builders,
									// which set it again for each code.
									try 
									{
										// Indexing [0] throws when the filter finds no row, and
										// the empty catch turns that into skipping this exercise.
										sDistancias[iNumEjerciciosC] = dvEjercicios[0][5].ToString();

										iNumEjerciciosC++;
									} 
									catch 
									{
									}
								}
							}
						}
					} 
					while (iComa != -1);
				}
			}
		}

		// Coloca los ejercicios de fuerza

		private void ColocarControlesFuerza()
		{
			// Si no hay ejercicios de fuerza, no creamos nada de eso

			if (iNumEjerciciosM == 0) 
			{
				// The tab then shows only the label saying there are no exercises, and the control
				// arrays stay null.
				lblNoHayM.Visible = true;
				return;
			}

			// Colocamos en el tab correspondiente un panel para cada ejercicio que hay que realizar

			pnlFuerza = new DoubleBufferPanel[iNumEjerciciosM];
			pbFuerza = new System.Windows.Forms.PictureBox[iNumEjerciciosM];
			lblFuerzaTitulo = new System.Windows.Forms.Label[iNumEjerciciosM];
			lblFuerzaPeso = new System.Windows.Forms.Label[iNumEjerciciosM];
			tbFuerzaPeso = new System.Windows.Forms.TextBox[iNumEjerciciosM];
			lblFuerzaPesoUnidad = new System.Windows.Forms.Label[iNumEjerciciosM];
			lblFuerzaRep = new System.Windows.Forms.Label[iNumEjerciciosM];
			tbFuerzaRep = new System.Windows.Forms.TextBox[iNumEjerciciosM];
			lblFuerzaFuerza = new System.Windows.Forms.Label[iNumEjerciciosM];
			tbFuerzaFuerza = new System.Windows.Forms.TextBox[iNumEjerciciosM];
			lblFuerzaFuerzaUnidad = new System.Windows.Forms.Label[iNumEjerciciosM];
			cbFuerzaHacer = new System.Windows.Forms.CheckBox[iNumEjerciciosM];

			// Añadimos los paneles y los colocamos

			int i;
			// Panels are 292 × 181 and placed 310 px apart across and 187 px down, three per row:
			// index 3 lands at (15, 195) and index 4 at (325, 195).
			int PosX = 15;
			int PosY = 8;

			for (i = 0; i < iNumEjerciciosM; i++)
			{
				// Empezmos una nueva línea cada 3 ejercicios

				if (((i % 3) == 0) && (i > 0)) 
				{
					PosX = 15;
					PosY += 187;
				}

				// Creamos el panel y le añadimos los datos

				pnlFuerza[i] = new DoubleBufferPanel();
				pnlFuerza[i].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				pnlFuerza[i].Location = new System.Drawing.Point(PosX, PosY);
				pnlFuerza[i].Size = new System.Drawing.Size(292, 181);
				// Panel tab order follows exercise order.
				pnlFuerza[i].TabIndex = i;
				pnlFuerza[i].Tag = sEjerciciosM[i];

				this.tpTestFuerza.Controls.Add(this.pnlFuerza[i]);

				//-----------------------------------------------------------------------------------------------------

				// Imagen

				pbFuerza[i] = new System.Windows.Forms.PictureBox();
				pbFuerza[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				pbFuerza[i].Location = new System.Drawing.Point(15, 51);

				try 
				{
					// A missing or unreadable image leaves the picture empty instead of stopping
					// the build.
					pbFuerza[i].Image = Utiles.CargarImagen(Global.sPathEjercicios + sEjerciciosM[i]);
				} 
				catch 
				{
				}

				pbFuerza[i].Size = new System.Drawing.Size(120, 96);
				pbFuerza[i].SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				pbFuerza[i].TabStop = false;
				// The hover handlers use this code to pick the image file.
				pbFuerza[i].Tag = sEjerciciosM[i];
				pbFuerza[i].MouseEnter += new System.EventHandler(this.pbFuerza_MouseEnter);
				pbFuerza[i].MouseLeave += new System.EventHandler(this.pbFuerza_MouseLeave);
				this.pnlFuerza[i].Controls.Add(this.pbFuerza[i]);

				//-----------------------------------------------------------------------------------------------------

				// Titulo del ejercicio

				lblFuerzaTitulo[i] = new System.Windows.Forms.Label();
				lblFuerzaTitulo[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
				lblFuerzaTitulo[i].Location = new System.Drawing.Point(3, 3);
				lblFuerzaTitulo[i].Size = new System.Drawing.Size(282, 23);

				dsEjercicios.Tables[0].DefaultView.RowFilter = "Codigo = '" + sEjerciciosM[i] + "'";

				// Column 1 of the matched Ejercicios row is shown as the title. Indexing [0] needs
				// a row for this code in the filtered view.
				lblFuerzaTitulo[i].Text = dsEjercicios.Tables[0].DefaultView[0][1].ToString();
				lblFuerzaTitulo[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.pnlFuerza[i].Controls.Add(this.lblFuerzaTitulo[i]);

				//-----------------------------------------------------------------------------------------------------

				// Peso levantado

				lblFuerzaPeso[i] = new System.Windows.Forms.Label();
				lblFuerzaPeso[i].AutoSize = true;
				lblFuerzaPeso[i].Location = new System.Drawing.Point(154, 36);
				lblFuerzaPeso[i].Size = new System.Drawing.Size(81, 13);
				lblFuerzaPeso[i].Text = "Peso levantado";
				this.pnlFuerza[i].Controls.Add(this.lblFuerzaPeso[i]);

				tbFuerzaPeso[i] = new System.Windows.Forms.TextBox();
				tbFuerzaPeso[i].Location = new System.Drawing.Point(157, 52);
				// Weight takes up to three typed digits, so 0 to 999 kg.
				tbFuerzaPeso[i].MaxLength = 3;
				tbFuerzaPeso[i].Size = new System.Drawing.Size(35, 20);
				tbFuerzaPeso[i].TabIndex = 1;
				// The Tag carries the index i, which the shared handlers use to find this panel's
				// boxes.
				tbFuerzaPeso[i].Tag = i;
				tbFuerzaPeso[i].KeyPress += new KeyPressEventHandler(tbNumerico_KeyPress);
				// Both entry boxes share tbFuerza_TextChanged, so the estimate updates as soon as
				// either box changes.
				tbFuerzaPeso[i].TextChanged += new EventHandler(tbFuerza_TextChanged);
				this.pnlFuerza[i].Controls.Add(this.tbFuerzaPeso[i]);

				lblFuerzaPesoUnidad[i] = new System.Windows.Forms.Label();
				lblFuerzaPesoUnidad[i].AutoSize = true;
				lblFuerzaPesoUnidad[i].Location = new System.Drawing.Point(198, 54);
				lblFuerzaPesoUnidad[i].Text = "kg";
				this.pnlFuerza[i].Controls.Add(this.lblFuerzaPesoUnidad[i]);

				//-----------------------------------------------------------------------------------------------------

				// Número de repeticiones

				lblFuerzaRep[i] = new System.Windows.Forms.Label();
				lblFuerzaRep[i].AutoSize = true;
				lblFuerzaRep[i].Location = new System.Drawing.Point(154, 78);
				lblFuerzaRep[i].Size = new System.Drawing.Size(119, 13);
				lblFuerzaRep[i].Text = "Número de repeticiones";
				this.pnlFuerza[i].Controls.Add(this.lblFuerzaRep[i]);

				tbFuerzaRep[i] = new System.Windows.Forms.TextBox();
				tbFuerzaRep[i].Location = new System.Drawing.Point(157, 94);
				// One digit only, so 0 to 9 repetitions.
				tbFuerzaRep[i].MaxLength = 1;
				tbFuerzaRep[i].Size = new System.Drawing.Size(35, 20);
				tbFuerzaRep[i].TabIndex = 2;
				tbFuerzaRep[i].Tag = i;
				tbFuerzaRep[i].KeyPress += new KeyPressEventHandler(tbNumerico_KeyPress);
				tbFuerzaRep[i].TextChanged += new EventHandler(tbFuerza_TextChanged);
				this.pnlFuerza[i].Controls.Add(this.tbFuerzaRep[i]);

				//-----------------------------------------------------------------------------------------------------

				// Fuerza máxima

				lblFuerzaFuerza[i] = new System.Windows.Forms.Label();
				lblFuerzaFuerza[i].AutoSize = true;
				lblFuerzaFuerza[i].Location = new System.Drawing.Point(154, 120);
				lblFuerzaFuerza[i].Size = new System.Drawing.Size(77, 13);
				lblFuerzaFuerza[i].Text = "Fuerza máxima";
				this.pnlFuerza[i].Controls.Add(this.lblFuerzaFuerza[i]);

				tbFuerzaFuerza[i] = new System.Windows.Forms.TextBox();
				tbFuerzaFuerza[i].Location = new System.Drawing.Point(157, 136);
				// The strength box has no KeyPress filter and cannot be edited; only
				// tbFuerza_TextChanged fills it.
				tbFuerzaFuerza[i].ReadOnly = true;
				tbFuerzaFuerza[i].Size = new System.Drawing.Size(35, 20);
				tbFuerzaFuerza[i].TabIndex = 3;
				tbFuerzaFuerza[i].TabStop = false;
				tbFuerzaFuerza[i].Tag = i;
				this.pnlFuerza[i].Controls.Add(this.tbFuerzaFuerza[i]);

				lblFuerzaFuerzaUnidad[i] = new System.Windows.Forms.Label();
				lblFuerzaFuerzaUnidad[i].AutoSize = true;
				lblFuerzaFuerzaUnidad[i].Location = new System.Drawing.Point(198, 138);
				lblFuerzaFuerzaUnidad[i].Text = "kg";
				this.pnlFuerza[i].Controls.Add(this.lblFuerzaFuerzaUnidad[i]);

				//-----------------------------------------------------------------------------------------------------

				// Checkbox para que este se realice o no (con sus eventos)

				cbFuerzaHacer[i] = new System.Windows.Forms.CheckBox();
				cbFuerzaHacer[i].Location = new System.Drawing.Point(4, 4);
				cbFuerzaHacer[i].Size = new System.Drawing.Size(16, 16);
				// Checked is set before CheckedChanged is attached, so no toggle runs during the
				// build, and the panel starts active with its boxes enabled.
				cbFuerzaHacer[i].Checked = true;
				cbFuerzaHacer[i].Tag = i;
				cbFuerzaHacer[i].TabStop = false;
				cbFuerzaHacer[i].CheckedChanged += new EventHandler(cbFuerza_CheckedChanged);
				this.pnlFuerza[i].Controls.Add(this.cbFuerzaHacer[i]);
				// Brought to the front so that the title label added earlier at (3, 3) does not
				// cover it.
				cbFuerzaHacer[i].BringToFront();

				//-----------------------------------------------------------------------------------------------------

				PosX += 310;
			}
		}

		// Coloca los ejercicios de velocidad (similar a colocar de fuerza)

		private void ColocarControlesVelocidad()
		{
			// Si no hay ejercicios de velocidad, no creamos nada de eso

			if (iNumEjerciciosC == 0) 
			{
				// As for strength, the tab shows only its label, and the running control arrays
				// stay null.
				lblNoHayC.Visible = true;
				return;
			}

			// Colocamos en el tab correspondiente un panel para cada ejercicio que hay que realizar

			pnlVelocidad = new DoubleBufferPanel[iNumEjerciciosC];
			pbVelocidad = new System.Windows.Forms.PictureBox[iNumEjerciciosC];
			lblVelocidadTitulo = new System.Windows.Forms.Label[iNumEjerciciosC];
			lblVelocidadDistancia = new System.Windows.Forms.Label[iNumEjerciciosC];
			tbVelocidadDistancia = new System.Windows.Forms.TextBox[iNumEjerciciosC];
			lblVelocidadDistanciaUnidad = new System.Windows.Forms.Label[iNumEjerciciosC];
			lblVelocidadTiempo = new System.Windows.Forms.Label[iNumEjerciciosC];
			tbVelocidadTiempo1 = new System.Windows.Forms.TextBox[iNumEjerciciosC];
			tbVelocidadTiempo2 = new System.Windows.Forms.TextBox[iNumEjerciciosC];
			tbVelocidadTiempo3 = new System.Windows.Forms.TextBox[iNumEjerciciosC];
			lblVelocidadTiempoUnidad1 = new System.Windows.Forms.Label[iNumEjerciciosC];
			lblVelocidadTiempoUnidad2 = new System.Windows.Forms.Label[iNumEjerciciosC];
			lblVelocidadVelocidad = new System.Windows.Forms.Label[iNumEjerciciosC];
			tbVelocidadVelocidad = new System.Windows.Forms.TextBox[iNumEjerciciosC];
			lblVelocidadVelocidadUnidad = new System.Windows.Forms.Label[iNumEjerciciosC];
			cbVelocidadHacer = new System.Windows.Forms.CheckBox[iNumEjerciciosC];

			// Añadimos los paneles y los colocamos

			int i;
			// Same grid as the strength panels: three per row, 310 px across and 187 px down.
			int x = 15;
			int y = 8;

			for (i = 0; i < iNumEjerciciosC; i++)
			{
				// Empezmos una nueva línea cada 3 ejercicios

				if (((i % 3) == 0) && (i > 0)) 
				{
					x = 15;
					y = y + 187;
				}

				//-----------------------------------------------------------------------------------------------------

				// Creamos el panel y le añadimos los datos

				pnlVelocidad[i] = new DoubleBufferPanel();
				pnlVelocidad[i].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				pnlVelocidad[i].Location = new System.Drawing.Point(x, y);
				pnlVelocidad[i].Size = new System.Drawing.Size(292, 181);
				pnlVelocidad[i].TabIndex = i;
				pnlVelocidad[i].Tag = sEjerciciosM[i];

				this.tpTestVelocidad.Controls.Add(this.pnlVelocidad[i]);

				//-----------------------------------------------------------------------------------------------------

				// Imagen

				pbVelocidad[i] = new System.Windows.Forms.PictureBox();
				pbVelocidad[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				pbVelocidad[i].Location = new System.Drawing.Point(15, 51);

				try 
				{
					pbVelocidad[i].Image = Utiles.CargarImagen(Global.sPathEjercicios + sEjerciciosC[i]);
				} 
				catch 
				{
				}

				pbVelocidad[i].Size = new System.Drawing.Size(120, 96);
				pbVelocidad[i].SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				pbVelocidad[i].TabStop = false;
				pbVelocidad[i].Tag = sEjerciciosM[i];
				// Unlike the strength pictures, these get no hover handlers.
				pnlVelocidad[i].Controls.Add(this.pbVelocidad[i]);

				//-----------------------------------------------------------------------------------------------------

				// Titulo del ejercicio

				lblVelocidadTitulo[i] = new System.Windows.Forms.Label();
				lblVelocidadTitulo[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
				lblVelocidadTitulo[i].Location = new System.Drawing.Point(3, 3);
				lblVelocidadTitulo[i].Size = new System.Drawing.Size(282, 23);

				dsEjercicios.Tables[0].DefaultView.RowFilter = "Codigo = '" + sEjerciciosC[i] + "'";

				// Column 1 of the Ejercicios row for this running code becomes the title.
				lblVelocidadTitulo[i].Text = dsEjercicios.Tables[0].DefaultView[0][1].ToString();
				lblVelocidadTitulo[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadTitulo[i]);

				//-----------------------------------------------------------------------------------------------------

				// Distancia del recorrido

				lblVelocidadDistancia[i] = new System.Windows.Forms.Label();
				lblVelocidadDistancia[i].AutoSize = true;
				lblVelocidadDistancia[i].Location = new System.Drawing.Point(154, 36);
				lblVelocidadDistancia[i].Size = new System.Drawing.Size(81, 13);
				lblVelocidadDistancia[i].Text = "Distancia recorrida";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadDistancia[i]);

				tbVelocidadDistancia[i] = new System.Windows.Forms.TextBox();
				tbVelocidadDistancia[i].Location = new System.Drawing.Point(157, 52);
				tbVelocidadDistancia[i].MaxLength = 5;
				// Read-only, because the distance comes from the exercise record and not from the
				// user.
				tbVelocidadDistancia[i].ReadOnly = true;
				tbVelocidadDistancia[i].Size = new System.Drawing.Size(50, 20);
				tbVelocidadDistancia[i].TabIndex = 1;
				tbVelocidadDistancia[i].TabStop = false;
				tbVelocidadDistancia[i].Tag = i;
				// The text is set before TextChanged is attached, so no speed is computed until a
				// time box changes.
				tbVelocidadDistancia[i].Text = sDistancias[i];
				tbVelocidadDistancia[i].KeyPress += new KeyPressEventHandler(tbNumerico_KeyPress);
				tbVelocidadDistancia[i].TextChanged += new EventHandler(tbVelocidad_TextChanged);
				this.pnlVelocidad[i].Controls.Add(this.tbVelocidadDistancia[i]);

				lblVelocidadDistanciaUnidad[i] = new System.Windows.Forms.Label();
				lblVelocidadDistanciaUnidad[i].AutoSize = true;
				lblVelocidadDistanciaUnidad[i].Location = new System.Drawing.Point(210, 55);
				lblVelocidadDistanciaUnidad[i].Text = "m";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadDistanciaUnidad[i]);

				//-----------------------------------------------------------------------------------------------------

				// Tiempo del recorrido (minutos:segundos.milisegundos)

				lblVelocidadTiempo[i] = new System.Windows.Forms.Label();
				lblVelocidadTiempo[i].AutoSize = true;
				lblVelocidadTiempo[i].Location = new System.Drawing.Point(154, 78);
				lblVelocidadTiempo[i].Size = new System.Drawing.Size(119, 13);
				lblVelocidadTiempo[i].Text = "Tiempo (min : s . ms)";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadTiempo[i]);

				tbVelocidadTiempo1[i] = new System.Windows.Forms.TextBox();
				tbVelocidadTiempo1[i].Location = new System.Drawing.Point(157, 94);
				// Minutes take two digits and have no Leave handler.
				tbVelocidadTiempo1[i].MaxLength = 2;
				tbVelocidadTiempo1[i].Size = new System.Drawing.Size(30, 20);
				tbVelocidadTiempo1[i].TabIndex = 2;
				tbVelocidadTiempo1[i].Tag = i;
				tbVelocidadTiempo1[i].Text = "00";
				tbVelocidadTiempo1[i].KeyPress += new KeyPressEventHandler(tbNumerico_KeyPress);
				tbVelocidadTiempo1[i].TextChanged += new EventHandler(tbVelocidad_TextChanged);
				this.pnlVelocidad[i].Controls.Add(this.tbVelocidadTiempo1[i]);

				lblVelocidadTiempoUnidad1[i] = new System.Windows.Forms.Label();
				lblVelocidadTiempoUnidad1[i].AutoSize = true;
				lblVelocidadTiempoUnidad1[i].Location = new System.Drawing.Point(188, 97);
				lblVelocidadTiempoUnidad1[i].Text = ":";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadTiempoUnidad1[i]);

				tbVelocidadTiempo2[i] = new System.Windows.Forms.TextBox();
				tbVelocidadTiempo2[i].Location = new System.Drawing.Point(199, 94);
				tbVelocidadTiempo2[i].MaxLength = 2;
				tbVelocidadTiempo2[i].Size = new System.Drawing.Size(30, 20);
				tbVelocidadTiempo2[i].TabIndex = 2;
				tbVelocidadTiempo2[i].Tag = i;
				tbVelocidadTiempo2[i].Text = "00";
                // Leave normalises the seconds once editing ends; see tbVelocidadS_Leave.
                tbVelocidadTiempo2[i].Leave += new EventHandler(tbVelocidadS_Leave);
				tbVelocidadTiempo2[i].KeyPress += new KeyPressEventHandler(tbNumerico_KeyPress);
                tbVelocidadTiempo2[i].TextChanged += new EventHandler(tbVelocidad_TextChanged);
				this.pnlVelocidad[i].Controls.Add(this.tbVelocidadTiempo2[i]);

				lblVelocidadTiempoUnidad2[i] = new System.Windows.Forms.Label();
				lblVelocidadTiempoUnidad2[i].AutoSize = true;
				lblVelocidadTiempoUnidad2[i].Location = new System.Drawing.Point(230, 97);
				lblVelocidadTiempoUnidad2[i].Text = ".";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadTiempoUnidad2[i]);

				tbVelocidadTiempo3[i] = new System.Windows.Forms.TextBox();
				tbVelocidadTiempo3[i].Location = new System.Drawing.Point(240, 94);
				tbVelocidadTiempo3[i].MaxLength = 3;
				tbVelocidadTiempo3[i].Size = new System.Drawing.Size(30, 20);
				tbVelocidadTiempo3[i].TabIndex = 2;
				tbVelocidadTiempo3[i].Tag = i;
				tbVelocidadTiempo3[i].Text = "000";
                // Leave pads the milliseconds on the right; see tbVelocidadMS_Leave.
                tbVelocidadTiempo3[i].Leave += new EventHandler(tbVelocidadMS_Leave);
				tbVelocidadTiempo3[i].KeyPress += new KeyPressEventHandler(tbNumerico_KeyPress);
				tbVelocidadTiempo3[i].TextChanged += new EventHandler(tbVelocidad_TextChanged);
				this.pnlVelocidad[i].Controls.Add(this.tbVelocidadTiempo3[i]);

				//-----------------------------------------------------------------------------------------------------

				// Velocidad media

				lblVelocidadVelocidad[i] = new System.Windows.Forms.Label();
				lblVelocidadVelocidad[i].AutoSize = true;
				lblVelocidadVelocidad[i].Location = new System.Drawing.Point(154, 120);
				lblVelocidadVelocidad[i].Size = new System.Drawing.Size(77, 13);
				lblVelocidadVelocidad[i].Text = "Velocidad media";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadVelocidad[i]);

				tbVelocidadVelocidad[i] = new System.Windows.Forms.TextBox();
				tbVelocidadVelocidad[i].Location = new System.Drawing.Point(157, 136);
				tbVelocidadVelocidad[i].ReadOnly = true;
				tbVelocidadVelocidad[i].Size = new System.Drawing.Size(35, 20);
				tbVelocidadVelocidad[i].TabIndex = 3;
				tbVelocidadVelocidad[i].TabStop = false;
				tbVelocidadVelocidad[i].Tag = i;
				this.pnlVelocidad[i].Controls.Add(this.tbVelocidadVelocidad[i]);

				lblVelocidadVelocidadUnidad[i] = new System.Windows.Forms.Label();
				lblVelocidadVelocidadUnidad[i].AutoSize = true;
				lblVelocidadVelocidadUnidad[i].Location = new System.Drawing.Point(196, 139);
				lblVelocidadVelocidadUnidad[i].Text = "m/s";
				this.pnlVelocidad[i].Controls.Add(this.lblVelocidadVelocidadUnidad[i]);

				//-----------------------------------------------------------------------------------------------------

				// Checkbox para que este se realice o no (con sus eventos)

				cbVelocidadHacer[i] = new System.Windows.Forms.CheckBox();
				cbVelocidadHacer[i].Location = new System.Drawing.Point(4, 4);
				cbVelocidadHacer[i].Size = new System.Drawing.Size(16, 16);
				// As for strength, the box is checked before the handler is attached.
				cbVelocidadHacer[i].Checked = true;
				cbVelocidadHacer[i].Tag = i;
				cbVelocidadHacer[i].TabStop = false;
				cbVelocidadHacer[i].CheckedChanged += new EventHandler(cbVelocidad_CheckedChanged);
				this.pnlVelocidad[i].Controls.Add(this.cbVelocidadHacer[i]);
				cbVelocidadHacer[i].BringToFront();

				//-----------------------------------------------------------------------------------------------------

				x += 310;
			}
		}

		// Muestra el nombre del competidor actual

		private void NombreCompetidor()
		{
			// IDs are compared as quoted text in the RowFilter, and column 1 of the match is the
			// name shown. The ID must exist in Competidores, because row 0 is read without a
			// check.
			dvCompetidores.RowFilter = "ID = '" + sCompetidores[iCompetidorActual] + "'";
			lblCompetidor.Text = dvCompetidores[0][1].ToString();
		}

		// Carga la foto del competidor en la pantalla

		private void CargarFoto()
		{
			// El nombre del archivo de la imagen es 'pic' + el código del competidor + '.img'

			string sFile = Global.sPathCompetidores + "pic" + sCompetidores[iCompetidorActual] + ".img";

			try 
			{
				// Any failure while loading or scaling falls to the catch and leaves the photo
				// empty.
				Image im = Utiles.CargarImagen(sFile);

				// Ajustamos la imagen al tamaño deseado

				Image imOut = new Bitmap(pbFoto.Width, pbFoto.Height);
				Graphics g = Graphics.FromImage(imOut);
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(im, 0, 0, pbFoto.Width, pbFoto.Height);
				g.Dispose();
				im.Dispose();

				pbFoto.Image = imOut;
			} 
			catch 
			{
				pbFoto.Image = null;
			}
		}

		// Anterior competidor

		private void AnteriorCompetidor()
		{
			// Stops at the first competitor, with no wrap-around.
			if (iCompetidorActual == 0) return;

			iCompetidorActual -= 1;
			ActualizarCompetidor();
		}

		// Siguiente competidor

		private void SiguienteCompetidor()
		{
			// Stops at the last competitor, with no wrap-around.
			if (iCompetidorActual == (iNumCompetidores - 1)) return;

			iCompetidorActual += 1;
			ActualizarCompetidor();
		}

		// Muestra los datos del nuevo competidor

		private void ActualizarCompetidor()
		{
			// Only the name and photo change. The entered test values stay in the boxes and are
			// saved for whichever competitor is shown.
			NombreCompetidor();
			CargarFoto();
		}

		// Guardamos los datos del test en la BD (de fuerza)

		private void GuardarTestFuerzaBD()
		{
			int i;

			// Comprobamos que ningún ejercicio tiene los datos erroneos y que al menos uno tiene datos

			bool algunDato = false;

			// Validation covers checked panels only; unchecked panels are neither validated nor
			// saved.
			for (i = 0; i < iNumEjerciciosM; i++) 
			{
				if (cbFuerzaHacer[i].Checked) 
				{
					algunDato = true;

					try 
					{
						// The weight must parse as an int. The box turns red while the message is
						// shown, then focus returns to it with its text selected.
						int.Parse(tbFuerzaPeso[i].Text);
					} 
					catch 
					{
						tbFuerzaPeso[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("Compruebe la validez de los datos introducidos", "Test de fuerza", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbFuerzaPeso[i].BackColor = Color.White;
						tbFuerzaPeso[i].Focus();
						tbFuerzaPeso[i].SelectAll();
						return;
					}

					try 
					{
						int.Parse(tbFuerzaRep[i].Text);
					} 
					catch 
					{
						tbFuerzaRep[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("Compruebe la validez de los datos introducidos", "Test de fuerza", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbFuerzaRep[i].BackColor = Color.White;
						tbFuerzaRep[i].Focus();
						tbFuerzaRep[i].SelectAll();
						return;
					}
				}
			}

			// Reached when every panel is unchecked.
			if (!algunDato) 
			{
				System.Windows.Forms.MessageBox.Show("Para guardar los resultados del test debe introducir valores para, al menos, un ejercicio", "Test de fuerza", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Comprobamos si los ejercicios ya se han guardado antes (antiguas fechas)

			bool bExisten = false;

			for (i = 0; i < dsTestFuerza.Tables[0].Rows.Count; i++) 
			{
				// A stored row matches on plan (column 0) and competitor (column 1), and the first
				// 10 characters of column 4, put through Utiles.FormatoFecha, must equal the
				// selected date text.
				if (dsTestFuerza.Tables[0].Rows[i][0].ToString() == iIDPlan.ToString() && dsTestFuerza.Tables[0].Rows[i][1].ToString() == sCompetidores[iCompetidorActual] && Utiles.FormatoFecha(dsTestFuerza.Tables[0].Rows[i][4].ToString().Substring(0, 10)) == cbFecha.Text) 
				{
					// Answering No leaves everything unsaved, including the new values.
					if (System.Windows.Forms.MessageBox.Show("Ya existen resultados para este test en el día seleccionado, ¿desea sobreescribirlos?", "Test de fuerza", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
					{
						return;
					}

					bExisten = true;
					break;
				}
			}

			// Si existían antes, eliminamos los registros antes de grabar los nuevos

			if (bExisten) 
			{
				// Borramos esos datos en la tabla del test

				for (i = 0; i < dsTestFuerza.Tables[0].Rows.Count; i++) 
				{
					// Delete only marks rows loaded from the database as deleted, so they stay in
					// Rows and the indices do not shift during this loop. Update then removes them
					// from the database and from the table.
					if (dsTestFuerza.Tables[0].Rows[i][0].ToString() == iIDPlan.ToString() && dsTestFuerza.Tables[0].Rows[i][1].ToString() == sCompetidores[iCompetidorActual] && Utiles.FormatoFecha(dsTestFuerza.Tables[0].Rows[i][4].ToString().Substring(0, 10)) == cbFecha.Text) 
					{
						dsTestFuerza.Tables[0].Rows[i].Delete();
					}
				}

				// Actualizamos el recordset en la BD

				dbAdaptadorTestFuerza.Update(dsTestFuerza);
			}

			// Guardamos los nuevos datos en la BD

			for (i = 0; i < iNumEjerciciosM; i++) 
			{
				if (cbFuerzaHacer[i].Checked) 
				{
					// Creamos una fila nueva en la tabla del test

					DataRow dr = dsTestFuerza.Tables[0].NewRow();
					dr[0] = iIDPlan;
					dr[1] = sCompetidores[iCompetidorActual];
					dr[2] = sEjerciciosM[i];
					// The value saved is the computed strength, parsed back from the displayed
					// text; the weight and repetitions themselves are not stored.
					dr[3] = double.Parse(tbFuerzaFuerza[i].Text);
                    dr[4] = cbFecha.Text;
					// Update follows each added row, and at that point only the new row is
					// pending, so each call sends one INSERT.
					dsTestFuerza.Tables[0].Rows.Add(dr);

					// Actualizamos el recordset en la BD

					dbAdaptadorTestFuerza.Update(dsTestFuerza);
				}
			}

			// Mostramos un mensaje para indicar que todo ha ido correctamente

			System.Windows.Forms.MessageBox.Show("Los resultados han sido guardados", "Test de fuerza", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// Guardamos los datos del test en la BD (de velocidad)

		private void GuardarTestVelocidadBD()
		{
			int i;

			// Comprobamos que ningún ejercicio tiene los datos erroneos y que al menos uno tiene datos

			bool algunDato = false;

			// Same checks as for strength, over the distance and the three time boxes of each
			// checked panel.
			for (i = 0; i < iNumEjerciciosC; i++) 
			{
				if (cbVelocidadHacer[i].Checked) 
				{
					algunDato = true;

					try 
					{
						int.Parse(tbVelocidadDistancia[i].Text);
					} 
					catch 
					{
						tbVelocidadDistancia[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("Compruebe la validez de los datos introducidos", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbVelocidadDistancia[i].BackColor = Color.White;
						tbVelocidadDistancia[i].Focus();
						tbVelocidadDistancia[i].SelectAll();
						return;
					}

					try 
					{
						int.Parse(tbVelocidadTiempo1[i].Text);
					} 
					catch 
					{
						tbVelocidadTiempo1[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("Compruebe la validez de los datos introducidos", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbVelocidadTiempo1[i].BackColor = Color.White;
						tbVelocidadTiempo1[i].Focus();
						tbVelocidadTiempo1[i].SelectAll();
						return;
					}

					try 
					{
						int.Parse(tbVelocidadTiempo2[i].Text);
					} 
					catch 
					{
						tbVelocidadTiempo2[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("Compruebe la validez de los datos introducidos", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbVelocidadTiempo2[i].BackColor = Color.White;
						tbVelocidadTiempo2[i].Focus();
						tbVelocidadTiempo2[i].SelectAll();
						return;
					}

					try 
					{
						int.Parse(tbVelocidadTiempo3[i].Text);
					} 
					catch 
					{
						tbVelocidadTiempo3[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("Compruebe la validez de los datos introducidos", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbVelocidadTiempo3[i].BackColor = Color.White;
						tbVelocidadTiempo3[i].Focus();
						tbVelocidadTiempo3[i].SelectAll();
						return;
					}

					// Comprobamos que el tiempo no sea 0

					if (int.Parse(tbVelocidadTiempo1[i].Text) == 0 && int.Parse(tbVelocidadTiempo2[i].Text) == 0 && int.Parse(tbVelocidadTiempo3[i].Text) == 0) 
					{
						// Reached only when minutes, seconds and milliseconds are all zero, a time
						// for which no speed can be computed; the minutes box is the one flagged.
						tbVelocidadTiempo1[i].BackColor = Color.Red;
						System.Windows.Forms.MessageBox.Show("El tiempo del ejercicio no es válido", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						tbVelocidadTiempo1[i].BackColor = Color.White;
						tbVelocidadTiempo1[i].Focus();
						tbVelocidadTiempo1[i].SelectAll();
						return;
					}
				}
			}

			if (!algunDato) 
			{
				System.Windows.Forms.MessageBox.Show("Para guardar los resultados del test debe introducir valores para, al menos, un ejercicio", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Comprobamos si los ejercicios ya se han guardado antes (antiguas fechas)

            bool bExisten = false;

			for (i = 0; i < dsTestVelocidad.Tables[0].Rows.Count; i++) 
			{
				// Same match as for strength, but here the date is in column 7.
				if (dsTestVelocidad.Tables[0].Rows[i][0].ToString() == iIDPlan.ToString() && dsTestVelocidad.Tables[0].Rows[i][1].ToString() == sCompetidores[iCompetidorActual] && Utiles.FormatoFecha(dsTestVelocidad.Tables[0].Rows[i][7].ToString().Substring(0, 10)) == cbFecha.Text) 
				{
					if (System.Windows.Forms.MessageBox.Show("Ya existen resultados para este test en el día seleccionado, ¿desea sobreescribirlos?", "Test de carrera", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
					{
						return;
					}

					bExisten = true;
					break;
				}
			}

			// Si existían antes, eliminamos los registros antes de grabar los nuevos

			if (bExisten) 
			{
				// Borramos esos datos en la tabla del test

				for (i = 0; i < dsTestVelocidad.Tables[0].Rows.Count; i++) 
				{
					if (dsTestVelocidad.Tables[0].Rows[i][0].ToString() == iIDPlan.ToString() && dsTestVelocidad.Tables[0].Rows[i][1].ToString() == sCompetidores[iCompetidorActual] && Utiles.FormatoFecha(dsTestVelocidad.Tables[0].Rows[i][7].ToString().Substring(0, 10)) == cbFecha.Text) 
					{
						dsTestVelocidad.Tables[0].Rows[i].Delete();
					}
				}

				// Actualizamos el recordset en la BD

				dbAdaptadorTestVelocidad.Update(dsTestVelocidad);
			}

			// Guardamos los nuevos datos en la BD

            for (i = 0; i < iNumEjerciciosC; i++) 
			{
				if (cbVelocidadHacer[i].Checked) 
				{
					// Creamos una fila nueva en la tabla del test

					DataRow dr = dsTestVelocidad.Tables[0].NewRow();
					dr[0] = iIDPlan;
					dr[1] = sCompetidores[iCompetidorActual];
					dr[2] = sEjerciciosC[i];
					// Columns 3 to 6 hold distance, minutes, seconds and milliseconds as ints; the
					// speed itself is not stored.
					dr[3] = int.Parse(tbVelocidadDistancia[i].Text);
					dr[4] = int.Parse(tbVelocidadTiempo1[i].Text);
					dr[5] = int.Parse(tbVelocidadTiempo2[i].Text);
					dr[6] = int.Parse(tbVelocidadTiempo3[i].Text);
                    dr[7] = cbFecha.Text;
					// As for strength, Update follows each added row, so each call sends a single
					// INSERT.
					dsTestVelocidad.Tables[0].Rows.Add(dr);
				
					// Actualizamos el recordset en la BD

					dbAdaptadorTestVelocidad.Update(dsTestVelocidad);
				}
			}

			// Mostramos un mensaje para indicar que todo ha ido correctamente

			System.Windows.Forms.MessageBox.Show("Los resultados han sido guardados", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		// Guarda los resultados del test que se está viendo, previa confirmación del usuario

		private void Asignar()
		{
			// Preguntamos si están grabando los datos del test

			string sPregunta;

			// Tab 0 is strength. A tab without exercises is refused before any question is asked.
			if (tcTest.SelectedIndex == 0) 
			{
				if (iNumEjerciciosM == 0) 
				{
					System.Windows.Forms.MessageBox.Show("No hay ejercicios de musculación", "Test de fuerza", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				sPregunta = "¿Guardar los resultados del test de fuerza para la fecha " + cbFecha.Text + "?";
			} 
			else 
			{
				if (iNumEjerciciosC == 0) 
				{
					System.Windows.Forms.MessageBox.Show("No hay ejercicios de carrera", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				sPregunta = "¿Guardar los resultados del test de carrera para la fecha " + cbFecha.Text + "?";
			}

			// The dialog title names the competitor shown, which is the competitor the rows are
			// saved for.
			if (System.Windows.Forms.MessageBox.Show(sPregunta, "Test del competidor '" + lblCompetidor.Text + "'", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Guarda los datos en el recordset y en la BD

				if (tcTest.SelectedIndex == 0) 
				{
					GuardarTestFuerzaBD();
				} 
				else 
				{
					GuardarTestVelocidadBD();
				}
			}
		}

		// Prepara el informe para imprimir mostrándolo por defecto y lo muestra

		public void ImprimirHoja()
		{
			// Obtenemos el entrenador de la planificación

			string codEntrenador;
			string nomEntrenador;

			try 
			{
				// The trainer ID is column 1 of the first row of the plan's trainers, and the name
				// is column 1 of the matching Entrenadores row.
				codEntrenador = dsEntrenadoresPlan.Tables[0].Rows[0][1].ToString();
				dvEntrenadores.RowFilter = "ID = '" + codEntrenador + "'";
				nomEntrenador = dvEntrenadores[0][1].ToString();
			} 
			catch (System.Exception e)
			{
				// A plan with no trainer, or a trainer ID missing from Entrenadores, throws and
				// ends in ErrorDatos, which closes the form.
				ErrorDatos(e.Message);

				return;
			}

			// Index i of sEtapasFechas matches item i of cbFecha. Through the button this runs
			// only while the list has items, so SelectedIndex is 0 or more.
			string sEtapaFecha = sEtapasFechas[cbFecha.SelectedIndex];

			// Pasamos a otra ventana y le enviamos los datos

			if (tcTest.SelectedIndex == 0) 
			{
				if (iNumEjerciciosM == 0) 
				{
					System.Windows.Forms.MessageBox.Show("No hay ningún ejercicio de musculación para realizar el test", "Test de fuerza", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Datos de los ejercicios

				Ejercicio[] tEjercicios;
			
				// The report receives the code and title of each exercise in panel order, with the
				// titles taken from the labels already on screen.
				tEjercicios = new Ejercicio[iNumEjerciciosM];

				for (int i = 0; i < iNumEjerciciosM; i++) 
				{
					tEjercicios[i].sCodigo = sEjerciciosM[i];
					tEjercicios[i].sDescripcion = lblFuerzaTitulo[i].Text;
				}

				// Mostramos el informe

				rTestFuerza inf = new rTestFuerza(iIDPlan, cbFecha.Text, codEntrenador, nomEntrenador, pPlan.sObjetivo, sEtapaFecha, iNumEjerciciosM, tEjercicios);
				// The report gets the plan, date text, trainer, objective, stage name and
				// exercises; no competitor is passed to it.
				inf.Previsualizar();
			} 
			else 
			{
				if (iNumEjerciciosC == 0) 
				{
					System.Windows.Forms.MessageBox.Show("No hay ningún ejercicio de carrera para realizar el test", "Test de carrera", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Datos de los ejercicios

				Ejercicio[] tEjercicios;

				tEjercicios = new Ejercicio[iNumEjerciciosC];

				for (int i = 0; i < iNumEjerciciosC; i++) 
				{
					tEjercicios[i].sCodigo = sEjerciciosC[i];
					tEjercicios[i].sDescripcion = lblVelocidadTitulo[i].Text;
				}

				// Mostramos el informe

				rTestVelocidad inf = new rTestVelocidad(iIDPlan, cbFecha.Text, codEntrenador, nomEntrenador, pPlan.sObjetivo, sEtapaFecha, iNumEjerciciosC, tEjercicios);
				// Same data for the running report, built from the running codes and titles.
				inf.Previsualizar();
			}
		}
    }
}
