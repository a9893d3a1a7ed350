/*
 * Builds a personal training plan for one competitor from a coach's template. The constructor
 * loads competitors and coaches into DataViews over one OleDb connection, which stays open until
 * the form closes, fills the combos in view order and sets default dates. Combo changes store the
 * selected IDs in fields and load pictures, and date changes recount days and weeks into read-only
 * text boxes. CrearPlanificacion then reads those IDs and parses those text boxes, picks a
 * template by week count and age, and shifts its days into a new Planificacion. It saves the plan,
 * links the chosen competitors and opens the plan in fPlanificacion, so the age and day boxes act
 * as state shared between the handlers and the plan builder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Text;

namespace MiveVio
{
    /// <summary>
    /// Callers should read getDatosNecesarios after construction, because the constructor finishes
    /// normally even when there were no competitors or no personal-training coach to choose from.
    /// </summary>
    public class fPersonalTraining : System.Windows.Forms.Form
    {
        private const int DURACION_DEFECTO = 56; // 8 semanas
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pbFotoCompetidor;
        private System.Windows.Forms.ComboBox cbCompetidor;
        private System.Windows.Forms.DateTimePicker dtpFechaObjetivo;
        private System.Windows.Forms.DateTimePicker dtpFechaInicio;
        private System.Windows.Forms.TextBox tbObjetivo;
        private System.Windows.Forms.TextBox tbEdad;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFechaNacimiento;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbDiasPreparacion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pbFotoEntrenador;
        private System.Windows.Forms.ComboBox cbEntrenador;
        private System.Windows.Forms.TextBox tbSemanas;
        private System.Windows.Forms.Label label12;
        private PictureBox pbLogoFederacion;
        private Label lblFederacion;
        private CheckBox cbCompetidores;
        private Panel panel4;
        /// <summary>
        /// Text ID of the selected competitor, taken from column 0 of dvCompetidores by
        /// SeleccionCompetidor. It names the photo file and is the default entry of the competitor
        /// list saved with a new plan.
        /// </summary>
        private string sIDCompetidor;
        /// <summary>
        /// Text ID of the selected coach, taken from column 0 of dvEntrenadoresPT. It stays null
        /// until a coach is selected, and CrearPlanificacion sends null to the query as an empty
        /// string.
        /// </summary>
        private string sIDEntrenador;
        /// <summary>
        /// Starts true and is set false only when no competitor or no personal-training coach
        /// exists at load time. A database error leaves it unchanged.
        /// </summary>
        private bool bDatosNecesarios;
        /// <summary>
        /// One connection shared by every query in the form, including those in AsociarCompetidores
        /// and CrearPlanificacion. It is opened in ObtenerDatosBD and closed only in LiberarBD.
        /// </summary>
        private OleDbConnection dbConexion;
        /// <summary>
        /// Competitor data: column 0 is read as the ID, column 1 fills the combo and column 2 holds
        /// the birth date text.
        /// </summary>
        private OleDbCommand dbComandoCompetidores;
        private OleDbDataAdapter dbAdaptadorCompetidores;
        private DataSet dsCompetidores;
        private DataView dvCompetidores;
        /// <summary>
        /// Coaches with at least one personal-training plan. Column 0 is the coach ID and column 1
        /// the name shown in cbEntrenador.
        /// </summary>
        private OleDbCommand dbComandoEntrenadoresPT;
        private OleDbDataAdapter dbAdaptadorEntrenadoresPT;
        private DataSet dsEntrenadoresPT;
        private DataView dvEntrenadoresPT;
        /// <summary>
        /// Every coach. SeleccionEntrenador filters this view by ID and shows column 2 of the
        /// matching row in lblFederacion.
        /// </summary>
        private OleDbCommand dbComandoEntrenadores;
        private OleDbDataAdapter dbAdaptadorEntrenadores;
        private DataSet dsEntrenadores;
        private DataView dvEntrenadores;
        /// <summary>
        /// Keeps its designer text unless getTextoPT returns something other than an empty string.
        /// </summary>
        private LinkLabel llblExtras;

        public fPersonalTraining()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            bDatosNecesarios = true;
            // Controls must exist before ObtenerDatosBD, because its SelectedIndex assignments
            // fire handlers that write to text boxes and picture boxes.
            InitializeComponent();

            // ********** cargar la información de la base de datos **********
            ObtenerDatosBD();

            // ********** Selección del próximo lunes como fecha de inicio **********
            DateTime dtFechaDefecto = DateTime.Today;
            // Starts on the next Monday, or on today if today is Monday.
            while (dtFechaDefecto.DayOfWeek != DayOfWeek.Monday)
            {
                // Starting on a Wednesday, the loop adds five days and stops on the following
                // Monday.
                dtFechaDefecto = dtFechaDefecto.AddDays(1);
            }
            // The start date is set before the target date so the last CalcularDias call, fired by
            // ValueChanged, sees both final values.
            dtpFechaInicio.Value = dtFechaDefecto;
            // The - 1 makes the span inclusive: DURACION_DEFECTO = 56 gives start + 55, which is
            // 56 days counted by CalcularDias.
            dtpFechaObjetivo.Value = dtFechaDefecto.AddDays(DURACION_DEFECTO - 1);

            // This download blocks the constructor. On any failure the designer text stays, and
            // non-ASCII bytes are decoded as "?".
            string sExtras = getTextoPT();
            // An empty download gives the same empty string as a failure, so the link keeps its
            // designer text in both cases.
            if (sExtras != "")
            {
                llblExtras.Text = sExtras;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the events. Both date pickers share
        /// dtpFechaInicio_ValueChanged, each picker has its own Leave handler, and btnCerrar is the
        /// form's CancelButton with DialogResult.Cancel, so Esc or a click closes the form when it
        /// is shown as a dialog, with no handler of its own.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fPersonalTraining));
            this.btnCerrar = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cbCompetidores = new System.Windows.Forms.CheckBox();
            this.tbFechaNacimiento = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbEdad = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pbFotoCompetidor = new System.Windows.Forms.PictureBox();
            this.cbCompetidor = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFederacion = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pbLogoFederacion = new System.Windows.Forms.PictureBox();
            this.pbFotoEntrenador = new System.Windows.Forms.PictureBox();
            this.cbEntrenador = new System.Windows.Forms.ComboBox();
            this.llblExtras = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dtpFechaObjetivo = new System.Windows.Forms.DateTimePicker();
            this.dtpFechaInicio = new System.Windows.Forms.DateTimePicker();
            this.tbSemanas = new System.Windows.Forms.TextBox();
            this.tbDiasPreparacion = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbObjetivo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFotoCompetidor)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoFederacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFotoEntrenador)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.Location = new System.Drawing.Point(507, 475);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(134, 34);
            this.btnCerrar.TabIndex = 32;
            this.btnCerrar.Text = "Volver";
            this.btnCerrar.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.Location = new System.Drawing.Point(367, 475);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(134, 34);
            this.btnGuardar.TabIndex = 31;
            this.btnGuardar.Text = "Crear planificación";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.tbFechaNacimiento);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.tbEdad);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.pbFotoCompetidor);
            this.panel1.Controls.Add(this.cbCompetidor);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 238);
            this.panel1.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.cbCompetidores);
            this.panel4.ForeColor = System.Drawing.Color.DarkRed;
            this.panel4.Location = new System.Drawing.Point(70, 175);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(347, 29);
            this.panel4.TabIndex = 5;
            // 
            // cbCompetidores
            // 
            this.cbCompetidores.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbCompetidores.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCompetidores.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbCompetidores.Location = new System.Drawing.Point(19, 4);
            this.cbCompetidores.Name = "cbCompetidores";
            this.cbCompetidores.Size = new System.Drawing.Size(306, 21);
            this.cbCompetidores.TabIndex = 4;
            this.cbCompetidores.Text = "Agregar otros competidores a la planificación:";
            this.cbCompetidores.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbCompetidores.UseVisualStyleBackColor = true;
            // 
            // tbFechaNacimiento
            // 
            this.tbFechaNacimiento.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbFechaNacimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFechaNacimiento.Location = new System.Drawing.Point(134, 84);
            this.tbFechaNacimiento.Name = "tbFechaNacimiento";
            this.tbFechaNacimiento.ReadOnly = true;
            this.tbFechaNacimiento.Size = new System.Drawing.Size(112, 22);
            this.tbFechaNacimiento.TabIndex = 2;
            this.tbFechaNacimiento.Text = "0";
            this.tbFechaNacimiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(19, 86);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(108, 15);
            this.label9.TabIndex = 3;
            this.label9.Text = "Fecha nacimiento:";
            // 
            // tbEdad
            // 
            this.tbEdad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbEdad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEdad.Location = new System.Drawing.Point(134, 121);
            this.tbEdad.Name = "tbEdad";
            this.tbEdad.ReadOnly = true;
            this.tbEdad.Size = new System.Drawing.Size(112, 22);
            this.tbEdad.TabIndex = 3;
            this.tbEdad.Text = "0";
            this.tbEdad.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(19, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "Edad:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(19, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Competidor:";
            // 
            // pbFotoCompetidor
            // 
            this.pbFotoCompetidor.BackColor = System.Drawing.Color.AliceBlue;
            this.pbFotoCompetidor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFotoCompetidor.Location = new System.Drawing.Point(386, 43);
            this.pbFotoCompetidor.Name = "pbFotoCompetidor";
            this.pbFotoCompetidor.Size = new System.Drawing.Size(75, 100);
            this.pbFotoCompetidor.TabIndex = 2;
            this.pbFotoCompetidor.TabStop = false;
            // 
            // cbCompetidor
            // 
            this.cbCompetidor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompetidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCompetidor.FormattingEnabled = true;
            this.cbCompetidor.Location = new System.Drawing.Point(134, 43);
            this.cbCompetidor.Name = "cbCompetidor";
            this.cbCompetidor.Size = new System.Drawing.Size(225, 24);
            this.cbCompetidor.TabIndex = 1;
            this.cbCompetidor.SelectedIndexChanged += new System.EventHandler(this.cbCompetidor_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(484, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Perfil de competidor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblFederacion);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pbLogoFederacion);
            this.panel2.Controls.Add(this.pbFotoEntrenador);
            this.panel2.Controls.Add(this.cbEntrenador);
            this.panel2.Controls.Add(this.llblExtras);
            this.panel2.Location = new System.Drawing.Point(246, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(517, 182);
            this.panel2.TabIndex = 1;
            // 
            // lblFederacion
            // 
            this.lblFederacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFederacion.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblFederacion.Location = new System.Drawing.Point(123, 90);
            this.lblFederacion.Name = "lblFederacion";
            this.lblFederacion.Size = new System.Drawing.Size(267, 23);
            this.lblFederacion.TabIndex = 3;
            this.lblFederacion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(2, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(511, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "Entrenador personal";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLogoFederacion
            // 
            this.pbLogoFederacion.BackColor = System.Drawing.SystemColors.Control;
            this.pbLogoFederacion.Location = new System.Drawing.Point(403, 38);
            this.pbLogoFederacion.Name = "pbLogoFederacion";
            this.pbLogoFederacion.Size = new System.Drawing.Size(100, 100);
            this.pbLogoFederacion.TabIndex = 2;
            this.pbLogoFederacion.TabStop = false;
            this.pbLogoFederacion.Visible = false;
            // 
            // pbFotoEntrenador
            // 
            this.pbFotoEntrenador.BackColor = System.Drawing.Color.Ivory;
            this.pbFotoEntrenador.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFotoEntrenador.Location = new System.Drawing.Point(24, 38);
            this.pbFotoEntrenador.Name = "pbFotoEntrenador";
            this.pbFotoEntrenador.Size = new System.Drawing.Size(75, 100);
            this.pbFotoEntrenador.TabIndex = 2;
            this.pbFotoEntrenador.TabStop = false;
            // 
            // cbEntrenador
            // 
            this.cbEntrenador.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEntrenador.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEntrenador.FormattingEnabled = true;
            this.cbEntrenador.Location = new System.Drawing.Point(123, 47);
            this.cbEntrenador.Name = "cbEntrenador";
            this.cbEntrenador.Size = new System.Drawing.Size(267, 24);
            this.cbEntrenador.TabIndex = 1;
            this.cbEntrenador.SelectedIndexChanged += new System.EventHandler(this.cbEntrenador_SelectedIndexChanged);
            // 
            // llblExtras
            // 
            this.llblExtras.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llblExtras.Location = new System.Drawing.Point(7, 147);
            this.llblExtras.Name = "llblExtras";
            this.llblExtras.Size = new System.Drawing.Size(502, 23);
            this.llblExtras.TabIndex = 4;
            this.llblExtras.TabStop = true;
            this.llblExtras.Text = "Consultar la disponibilidad de nuevos Personal Training en la web";
            this.llblExtras.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.llblExtras.Click += new System.EventHandler(this.llblExtras_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.dtpFechaObjetivo);
            this.panel3.Controls.Add(this.dtpFechaInicio);
            this.panel3.Controls.Add(this.tbSemanas);
            this.panel3.Controls.Add(this.tbDiasPreparacion);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.tbObjetivo);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(508, 223);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(488, 238);
            this.panel3.TabIndex = 3;
            // 
            // dtpFechaObjetivo
            // 
            this.dtpFechaObjetivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFechaObjetivo.Location = new System.Drawing.Point(134, 121);
            this.dtpFechaObjetivo.Name = "dtpFechaObjetivo";
            this.dtpFechaObjetivo.Size = new System.Drawing.Size(327, 22);
            this.dtpFechaObjetivo.TabIndex = 3;
            this.dtpFechaObjetivo.ValueChanged += new System.EventHandler(this.dtpFechaInicio_ValueChanged);
            this.dtpFechaObjetivo.Leave += new System.EventHandler(this.dtpFechaObjetivo_Leave);
            // 
            // dtpFechaInicio
            // 
            this.dtpFechaInicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFechaInicio.Location = new System.Drawing.Point(134, 83);
            this.dtpFechaInicio.Name = "dtpFechaInicio";
            this.dtpFechaInicio.Size = new System.Drawing.Size(327, 22);
            this.dtpFechaInicio.TabIndex = 2;
            this.dtpFechaInicio.ValueChanged += new System.EventHandler(this.dtpFechaInicio_ValueChanged);
            this.dtpFechaInicio.Leave += new System.EventHandler(this.dtpFechaInicio_Leave);
            // 
            // tbSemanas
            // 
            this.tbSemanas.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbSemanas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSemanas.Location = new System.Drawing.Point(134, 195);
            this.tbSemanas.Name = "tbSemanas";
            this.tbSemanas.ReadOnly = true;
            this.tbSemanas.Size = new System.Drawing.Size(112, 22);
            this.tbSemanas.TabIndex = 5;
            this.tbSemanas.Text = "1";
            this.tbSemanas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbDiasPreparacion
            // 
            this.tbDiasPreparacion.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbDiasPreparacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDiasPreparacion.Location = new System.Drawing.Point(134, 159);
            this.tbDiasPreparacion.Name = "tbDiasPreparacion";
            this.tbDiasPreparacion.ReadOnly = true;
            this.tbDiasPreparacion.Size = new System.Drawing.Size(112, 22);
            this.tbDiasPreparacion.TabIndex = 4;
            this.tbDiasPreparacion.Text = "1";
            this.tbDiasPreparacion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(19, 198);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 15);
            this.label12.TabIndex = 3;
            this.label12.Text = "Semanas:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(19, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 15);
            this.label10.TabIndex = 3;
            this.label10.Text = "Días preparación:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(19, 123);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 15);
            this.label8.TabIndex = 3;
            this.label8.Text = "Fecha objetivo:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(19, 86);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "Fecha inicio:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(19, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 15);
            this.label6.TabIndex = 3;
            this.label6.Text = "Objetivo:";
            // 
            // tbObjetivo
            // 
            this.tbObjetivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbObjetivo.Location = new System.Drawing.Point(134, 44);
            this.tbObjetivo.MaxLength = 60;
            this.tbObjetivo.Name = "tbObjetivo";
            this.tbObjetivo.Size = new System.Drawing.Size(327, 22);
            this.tbObjetivo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(1, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(484, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Objetivo";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fPersonalTraining
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new System.Drawing.Size(1008, 522);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnGuardar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fPersonalTraining";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Personal Training";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fPersonalTraining_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbFotoCompetidor)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoFederacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFotoEntrenador)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Runs on every close, including the Close calls made by ErrorDatos and at the end of
        /// CrearPlanificacion, so the shared connection is released there too.
        /// </summary>
        private void fPersonalTraining_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            LiberarBD();
        }


        /// <summary>
        /// Also fires when code assigns SelectedIndex, as ObtenerDatosBD and NuevoCompetidor do,
        /// which is how the first competitor's details are loaded.
        /// </summary>
        private void cbCompetidor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SeleccionCompetidor();
        }
        /// <summary>
        /// The order is corrected only when focus leaves the picker. While the picker still has
        /// focus, a start after the target shows "?" through CalcularDias.
        /// </summary>
        private void dtpFechaInicio_Leave(object sender, System.EventArgs e)
        {
            // The target date is raised to the start date when leaving the picker, so start never
            // ends up after target.
            if (dtpFechaInicio.Value > dtpFechaObjetivo.Value)
            {
                // This assignment fires ValueChanged, so CalcularDias recounts at once. With both
                // dates on the same day the span is 0 + 1 = 1 day.
                dtpFechaObjetivo.Value = dtpFechaInicio.Value;
            }
        }
        private void dtpFechaObjetivo_Leave(object sender, System.EventArgs e)
        {
            // The start date is lowered to the target date when leaving the picker.
            if (dtpFechaObjetivo.Value < dtpFechaInicio.Value)
            {
                // As in the start picker's handler, this assignment fires ValueChanged and the
                // boxes show 1 day.
                dtpFechaInicio.Value = dtpFechaObjetivo.Value;
            }
        }
        /// <summary>
        /// Handler for both pickers' ValueChanged events, so a change to either date recounts days
        /// and weeks.
        /// </summary>
        private void dtpFechaInicio_ValueChanged(object sender, System.EventArgs e)
        {
            CalcularDias();
        }
        /// <summary>
        /// Fires when ObtenerDatosBD sets SelectedIndex to 0 as well as when the user changes the
        /// coach.
        /// </summary>
        private void cbEntrenador_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SeleccionEntrenador();
        }

        private void btnGuardar_Click(object sender, System.EventArgs e)
        {
            CrearPlanificacion();
        }
        private void llblExtras_Click(object sender, EventArgs e)
        {
            // Open link task
            ProcessStartInfo psi = new ProcessStartInfo(Global.sURLExtras);
            // Shell execute is needed to open the URL with the default handler instead of as an
            // executable.
            psi.UseShellExecute = true;
            Process.Start(psi);
        }


        /// <summary>
        /// Loads three result sets into separate DataSets and keeps each first table's DefaultView.
        /// Competitors are listed before coaches, so an empty competitor table returns early and
        /// leaves the coach combo empty. Any exception goes to ErrorDatos, which closes the form.
        /// </summary>
        private void ObtenerDatosBD()
        {
            try
            {
                //creo la conexión y la abro
                dbConexion = new OleDbConnection(Global.sConexionBD);
                // The connection stays open for the form's lifetime and is closed in LiberarBD
                // when the form closes.
                dbConexion.Open();
                
                dbComandoCompetidores = new OleDbCommand("SELECT * FROM Competidores", dbConexion);
                dbAdaptadorCompetidores = new OleDbDataAdapter(dbComandoCompetidores);
                dsCompetidores = new DataSet();
                dbAdaptadorCompetidores.Fill(dsCompetidores);
                dvCompetidores = dsCompetidores.Tables[0].DefaultView;

                // The query joins through PlanesEntrenadores and Planes, keeping coaches with a
                // plan flagged PT. DISTINCT lists a coach with several such plans once, so combo
                // indexes still map one-to-one to view rows.
                dbComandoEntrenadoresPT = new OleDbCommand("SELECT DISTINCT PlanesEntrenadores.IDEntrenador, Entrenadores.Nombre FROM PlanesEntrenadores, Entrenadores, Planes WHERE PlanesEntrenadores.IDEntrenador = Entrenadores.ID " +
                    " AND PlanesEntrenadores.IDPlan = Planes.ID " +
                    " AND Planes.PT = true", dbConexion);
                dbAdaptadorEntrenadoresPT = new OleDbDataAdapter(dbComandoEntrenadoresPT);
                dsEntrenadoresPT = new DataSet();
                dbAdaptadorEntrenadoresPT.Fill(dsEntrenadoresPT);
                dvEntrenadoresPT = dsEntrenadoresPT.Tables[0].DefaultView;

                dbComandoEntrenadores = new OleDbCommand("SELECT * FROM Entrenadores", dbConexion);
                dbAdaptadorEntrenadores = new OleDbDataAdapter(dbComandoEntrenadores);
                dsEntrenadores = new DataSet();
                dbAdaptadorEntrenadores.Fill(dsEntrenadores);
                dvEntrenadores = dsEntrenadores.Tables[0].DefaultView;

                for (int i = 0; i < dvCompetidores.Count; i++)
                {
                    // Items are added in view order, so combo index i is row i of dvCompetidores,
                    // which SeleccionCompetidor depends on.
                    cbCompetidor.Items.Add(dvCompetidores[i][1].ToString());
                }
                // With no competitors, the coach combo is never filled and the form is flagged as
                // lacking data, even if a competitor is then created.
                if (dvCompetidores.Count == 0)
                {
                    DialogResult dlgRes = MessageBox.Show("No hay ningún competidor registrado. ¿Introducir un nuevo competidor?", "Personal Training", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                    {
                        NuevoCompetidor();
                    }
                    bDatosNecesarios = false;
                    return;
                }
                // Setting SelectedIndex raises SelectedIndexChanged, which loads the competitor's
                // details.
                cbCompetidor.SelectedIndex = 0;

                for (int i = 0; i < dvEntrenadoresPT.Count; i++)
                {
                    cbEntrenador.Items.Add(dvEntrenadoresPT[i][1].ToString());
                }
                if (dvEntrenadoresPT.Count == 0)
                {
                    MessageBox.Show("No hay ningún entrenador personal disponible", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    bDatosNecesarios = false;
                    return;
                }
                // Fires SeleccionEntrenador, which sets sIDEntrenador and loads the coach's photo,
                // logo and federation text.
                cbEntrenador.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                ErrorDatos(e.Message);
                return;
            }
        }

        /// <summary>
        /// Disposes the commands, adapters and DataSets, then closes and disposes the connection
        /// they all use.
        /// </summary>
        private void LiberarBD()
        {
            dbComandoCompetidores.Dispose();
            dbAdaptadorCompetidores.Dispose();
            dsCompetidores.Dispose();
            dbComandoEntrenadoresPT.Dispose();
            dbAdaptadorEntrenadoresPT.Dispose();
            dsEntrenadoresPT.Dispose();
            dbComandoEntrenadores.Dispose();
            dbAdaptadorEntrenadores.Dispose();
            dsEntrenadores.Dispose();
            dbConexion.Close();
            dbConexion.Dispose();
        }

        /// <summary>
        /// Called from ObtenerDatosBD during construction and from CrearPlanificacion. It shows the
        /// exception message and closes the form, which runs LiberarBD.
        /// </summary>
        private void ErrorDatos(string sMensaje)
        {
            MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The form is closed after any database error.
            Close();
        }

        /// <summary>
        /// The birth date goes through the text box: Utiles.FormatoFecha writes it, CalcularEdad
        /// parses it back with DateTime.Parse, and CrearPlanificacion parses the resulting age from
        /// tbEdad. Text that DateTime.Parse rejects therefore turns into age 0.
        /// </summary>
        private void SeleccionCompetidor()
        {
            // Combo indexes match DataView row indexes, because both combos are filled in view
            // order.
            sIDCompetidor = dvCompetidores[cbCompetidor.SelectedIndex][0].ToString();
            // Only the first 10 characters of the stored birth date are used. Shorter text throws
            // here.
            tbFechaNacimiento.Text = Utiles.FormatoFecha(dvCompetidores[cbCompetidor.SelectedIndex][2].ToString().Substring(0, 10));
            CalcularEdad();
            CargarFotoCompetidor();
        }

        private void SeleccionEntrenador()
        {
            sIDEntrenador = dvEntrenadoresPT[cbEntrenador.SelectedIndex][0].ToString();
            // The ID is compared as quoted text. With no matching coach, the federation label is
            // cleared.
            dvEntrenadores.RowFilter = "ID = '" + sIDEntrenador + "'";
            // sIDEntrenador must be assigned before these two calls, because both build their file
            // names from it.
            CargarFotoEntrenador();
            CargarLogoEntrenador();
            // After the RowFilter, Count is the number of coaches whose ID equals the selected
            // one.
            if (dvEntrenadores.Count > 0)
            {
                lblFederacion.Text = dvEntrenadores[0][2].ToString();
            }
            else
            {
                lblFederacion.Text = "";
            }
        }

        /// <summary>
        /// Reads the date back from tbFechaNacimiento rather than from the DataView, so it depends
        /// on that box's text format.
        /// </summary>
        private void CalcularEdad()
        {
            try
            {
                int iEdad;

                DateTime dtNacimiento = DateTime.Parse(tbFechaNacimiento.Text);
                DateTime dtActual = DateTime.Today;
                iEdad = dtActual.Year - dtNacimiento.Year;
                // The age drops by one until the birthday is reached this year. Born on 15 June
                // 2010 and checked on 10 June 2024, the age is 14 - 1 = 13.
                if (dtNacimiento.Month > DateTime.Today.Month)
                {
                    iEdad--;
                }
                else if (dtNacimiento.Month == DateTime.Today.Month)
                {
                    if (dtNacimiento.Day > DateTime.Today.Day)
                    {
                        iEdad--;
                    }
                }
                // Someone born on 29 February gets one year older on 1 March in non-leap years. On
                // 28 February the months match and 29 > 28 keeps the decrement.
                tbEdad.Text = iEdad.ToString();
            }
            catch
            {
                // Unparseable dates show age 0.
                tbEdad.Text = "0";
                return;
            }
        }

        /// <summary>
        /// The texts written here are the values CrearPlanificacion later parses for the plan
        /// length, so these boxes act as stored state and not only as display.
        /// </summary>
        private void CalcularDias()
        {
            // Both ends are counted. A Monday-to-Sunday span of two weeks gives 13 + 1 = 14 days.
            int iDias = dtpFechaObjetivo.Value.Subtract(dtpFechaInicio.Value).Days + 1;
            // A target date before the start date shows "?" instead of counts.
            if (iDias <= 0)
            {
                tbDiasPreparacion.Text = "?";
                tbSemanas.Text = "?";
                return;
            }
            // Uses the same Utiles.Semanas call as CrearPlanificacion, so the shown week count
            // matches the one used to choose a template.
            int iSemanas = Utiles.Semanas(dtpFechaInicio.Value, dtpFechaObjetivo.Value);

            tbDiasPreparacion.Text = iDias.ToString();
            tbSemanas.Text = iSemanas.ToString();
        }

        /// <summary>
        /// The file name is the competitor folder path, then "pic", the ID and ".img", so ID 12
        /// gives pic12.img. The image is stretched to 75 by 100 pixels whatever its shape. Any
        /// exception, a missing file included, clears the picture.
        /// </summary>
        private void CargarFotoCompetidor()
        {
            string sFoto = Global.sPathCompetidores + "pic" + sIDCompetidor + ".img";
            try
            {
                System.Drawing.Image img = Utiles.CargarImagen(sFoto);
                System.Drawing.Image thumbnail = new Bitmap(75, 100);
                Graphics g = Graphics.FromImage(thumbnail);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, new Rectangle(0, 0, 75, 100), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                g.Dispose();
                pbFotoCompetidor.Image = thumbnail;
            }
            catch
            {
                pbFotoCompetidor.Image = null;
            }
        }

        /// <summary>
        /// Same as the competitor photo, but built from the coach folder path and sIDEntrenador.
        /// </summary>
        private void CargarFotoEntrenador()
        {
            string sFoto = Global.sPathEntrenadores + "pic" + sIDEntrenador + ".img";
            try
            {
                System.Drawing.Image img = Utiles.CargarImagen(sFoto);
                System.Drawing.Image thumbnail = new Bitmap(75, 100);
                Graphics g = Graphics.FromImage(thumbnail);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, new Rectangle(0, 0, 75, 100), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                g.Dispose();
                pbFotoEntrenador.Image = thumbnail;
            }
            catch
            {
                pbFotoEntrenador.Image = null;
            }
        }
        /// <summary>
        /// Built like the coach photo with the "log" prefix, drawn at 100 by 100 pixels, and it
        /// also controls the picture box's visibility.
        /// </summary>
        private void CargarLogoEntrenador()
        {
            string sLogo = Global.sPathEntrenadores + "log" + sIDEntrenador + ".img";
            try
            {
                System.Drawing.Image img = Utiles.CargarImagen(sLogo);
                System.Drawing.Image thumbnail = new Bitmap(100, 100);
                Graphics g = Graphics.FromImage(thumbnail);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, new Rectangle(0, 0, 100, 100), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                g.Dispose();
                pbLogoFederacion.Image = thumbnail;
                // The logo is shown only when it loads. Any failure hides it.
                pbLogoFederacion.Visible = true;
            }
            catch
            {
                pbLogoFederacion.Image = null;
                pbLogoFederacion.Visible = false;
            }
        }

        /// <summary>
        /// Opens the competitor editor modally. Only when it reports a new competitor does this
        /// reload the competitor table and combo and select the last entry, which fires
        /// SeleccionCompetidor.
        /// </summary>
        private void NuevoCompetidor()
        {
            fCompetidor fc = new fCompetidor();
            fc.ShowDialog();
            bool bCreado = fc.getCreado();
            // getCreado is read before Dispose so the result survives the form's disposal.
            fc.Dispose();
            if (!bCreado)
            {
                return;
            }

            // The DataView tracks the refilled table, so dvCompetidores needs no rebuild.
            dsCompetidores.Tables[0].Clear();
            dbAdaptadorCompetidores.Dispose();
            dbAdaptadorCompetidores = new OleDbDataAdapter(dbComandoCompetidores);
            dbAdaptadorCompetidores.Fill(dsCompetidores);
            cbCompetidor.Items.Clear();
            for (int i = 0; i < dvCompetidores.Count; i++)
            {
                cbCompetidor.Items.Add(dvCompetidores[i][1].ToString());
            }
            // The last row in table order is taken to be the competitor just created.
            cbCompetidor.SelectedIndex = cbCompetidor.Items.Count - 1;

        }

        /// <summary>
        /// Inserts one PlanesCompetidores row per entry of the comma-separated list sLista. For
        /// plan 30 and list "4,9", the first pass finds the comma at index 1 and stores (30, "4"),
        /// and the second finds no comma and stores (30, "9"). Entries are not trimmed, so "4, 9"
        /// stores " 9".
        /// </summary>
        private void AsociarCompetidores(int iIDPlan, string sLista)
        {
            string sIDCompetidor;
            int iIndice;

            // The whole table is loaded only to give the command builder its schema and NewRow its
            // column layout.
            OleDbCommand dbComando = new OleDbCommand("SELECT * FROM PlanesCompetidores", dbConexion);
            OleDbDataAdapter dbAdaptador = new OleDbDataAdapter(dbComando);
            // The command builder lets Update generate the INSERT for the new rows.
            OleDbCommandBuilder builder = new OleDbCommandBuilder(dbAdaptador);
            DataSet dsPlanesCompetidores = new DataSet();
            dbAdaptador.Fill(dsPlanesCompetidores);
            while (sLista != "")
            {
                iIndice = sLista.IndexOf(',');
                if (iIndice == -1)
                {
                    sIDCompetidor = sLista;
                    sLista = "";
                }
                else
                {
                    // Any entry followed by a comma is taken up to that comma, then the entry and
                    // its comma are skipped. The last entry is taken whole. An empty list inserts
                    // nothing.
                    sIDCompetidor = sLista.Substring(0, iIndice);
                    sLista = sLista.Substring(iIndice + 1);
                }
                DataRow nuevaFila = dsPlanesCompetidores.Tables[0].NewRow();
                // Column 0 holds the plan ID and column 1 the competitor ID.
                nuevaFila[0] = iIDPlan;
                nuevaFila[1] = sIDCompetidor;
                dsPlanesCompetidores.Tables[0].Rows.Add(nuevaFila);
                // Each row is saved as it is added, so rows stored before a failure stay in the
                // database.
                dbAdaptador.Update(dsPlanesCompetidores);
            }
            dsPlanesCompetidores.Dispose();
            builder.Dispose();
            dbAdaptador.Dispose();
            dbComando.Dispose();
            dbComando = new OleDbCommand("SELECT * FROM PlanesCompetidores", dbConexion);
            dbAdaptador = new OleDbDataAdapter(dbComando);
            builder = new OleDbCommandBuilder(dbAdaptador);
            dsPlanesCompetidores = new DataSet();
            dbAdaptador.Fill(dsPlanesCompetidores);
            dsPlanesCompetidores.Dispose();
            builder.Dispose();
            dbAdaptador.Dispose();
            dbComando.Dispose();
        }

        /// <summary>
        /// Validates the goal and length, loads this coach's personal-training templates in NumDias
        /// order and their age rows, and checks age and week bounds. It then picks one template,
        /// copies its days into a new plan shifted to the chosen start weekday, saves it, links
        /// competitors, and opens the plan editor before closing this form.
        /// </summary>
        private void CrearPlanificacion()
        {
            int i;
            Planificacion pPlan, pPersonal;
            int iEdad;
            OleDbCommand dbComando;
            OleDbDataAdapter dbAdaptador;
            DataSet dsTablaPerfiles;
            DataView dvTablaPerfiles;
            OleDbCommand dbComandoPT;
            OleDbDataAdapter dbAdaptadorPT;
            DataSet dsTablaPT;
            DataView dvTablaPT;
            int iNumDias;
            int iPlanMenor, iPlanMayor;
            int j;
            int iEdadMinima, iEdadMaxima;
            int iDiaOrigen;
            int iDiaDestino;
            int iSemanasMin, iSemanasMax;
            int iSemanasPrevistas;
            int iDiaSemanaInicio;
            int iDiasExtra;
            string sFiltro;
            int iIDPlan;
            fPlanificacion fp;
            string sLista;


            // Only an empty goal is rejected. A goal of spaces passes.
            if (tbObjetivo.Text == "")
            {
                MessageBox.Show("Se requiere el nombre del objetivo para generar la planificación", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbObjetivo.Focus();
                return;
            }
            // Plans must span at least 7 days, because the final-week copy and the test-day flags
            // need them.
            if (int.Parse(tbDiasPreparacion.Text) < 7)
            {
                MessageBox.Show("La duración mínima para una planificación es de 7 días", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dtpFechaInicio.Focus();
                return;
            }
            try
            {
                // Planes.* comes first, so column 0 of each row is the template ID used in the
                // filters below, and IDEntrenador follows the Planes columns.
                dbComando = new OleDbCommand("SELECT Planes.*, PlanesEntrenadores.IDEntrenador FROM Planes, PlanesEntrenadores " +
                    " WHERE Planes.PT = true" +
                    " AND Planes.ID = PlanesEntrenadores.IDPlan" +
                    " AND PlanesEntrenadores.IDEntrenador = ?" +
                    " ORDER BY Planes.NumDias", dbConexion);
                // OleDb binds "?" placeholders by position and ignores the name. A null coach ID
                // is sent as an empty string.
                dbComando.Parameters.AddWithValue("@IDEntrenador", sIDEntrenador ?? "");
                dbAdaptador = new OleDbDataAdapter(dbComando);
                dsTablaPerfiles = new DataSet();
                dbAdaptador.Fill(dsTablaPerfiles);
                dvTablaPerfiles = dsTablaPerfiles.Tables[0].DefaultView;

                iPlanMenor = int.MaxValue;
                iPlanMayor = 0;
                // Column 0 is used as the plan ID further down, so these two values bound plan
                // IDs, not day counts. With no templates, they stay at int.MaxValue and 0, and the
                // query returns nothing.
                for (i = 0; i < dvTablaPerfiles.Count; i++)
                {
                    iNumDias = int.Parse(dvTablaPerfiles[i][0].ToString());
                    if (iNumDias < iPlanMenor)
                    {
                        iPlanMenor = iNumDias;
                    }
                    if (iNumDias > iPlanMayor)
                    {
                        iPlanMayor = iNumDias;
                    }
                }

                // Rows are taken for every IDPlan between the coach's lowest and highest plan IDs,
                // so plans of other coaches in that range can appear. The RowFilter below narrows
                // the result to this coach's exact plan IDs.
                dbComandoPT = new OleDbCommand("SELECT * FROM PersonalTraining WHERE IDPlan >= " + iPlanMenor.ToString() + " AND " +
                    " IDPlan <= " + iPlanMayor.ToString() + " ORDER BY EdadMinima", dbConexion);
                dbAdaptadorPT = new OleDbDataAdapter(dbComandoPT);
                dsTablaPT = new DataSet();
                dbAdaptadorPT.Fill(dsTablaPT);
                dvTablaPT = dsTablaPT.Tables[0].DefaultView;
            }
            catch (Exception e)
            {
                ErrorDatos(e.Message);
                Close();
                return;
            }

            // A coach's templates without age rows give no template to choose from.
            if (dvTablaPT.Count == 0)
            {
                MessageBox.Show("Ha ocurrido un error al seleccionar una plantilla de Personal Training: no es posible generar la planificación", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // tbEdad holds CalcularEdad's result, "0" when the birth date could not be parsed, so
            // such competitors fail the minimum-age check unless a row allows age 0.
            iEdad = int.Parse(tbEdad.Text);
            // Only the first row's column 1 and the last row's column 2 in EdadMinima order are
            // read, so the bounds depend on that ordering.
            iEdadMinima = int.Parse(dvTablaPT[0][1].ToString());
            iEdadMaxima = int.Parse(dvTablaPT[dvTablaPT.Count - 1][2].ToString());
            if (iEdad < iEdadMinima)
            {
                MessageBox.Show(cbEntrenador.Text + " sólo diseña planificaciones para competidores con un mínimo de " + iEdadMinima.ToString() + " años", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cbCompetidor.Focus();
                return;
            }
            if (iEdad > iEdadMaxima)
            {
                MessageBox.Show(cbEntrenador.Text + " sólo diseña planificaciones para competidores con un máximo de " + iEdadMaxima.ToString() + " años", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cbCompetidor.Focus();
                return;
            }

            iNumDias = int.Parse(tbDiasPreparacion.Text);
            // The week count of the chosen dates is compared with each template's week count, not
            // the day count, so templates of different day lengths within the same week count can
            // match.
            iSemanasPrevistas = Utiles.Semanas(dtpFechaInicio.Value, dtpFechaObjetivo.Value);
            // The template week range comes from the first and last rows of the NumDias ordering,
            // converted with Utiles.Semanas.
            iSemanasMin=Utiles.Semanas(int.Parse(dvTablaPerfiles[0][4].ToString()));
            iSemanasMax=Utiles.Semanas(int.Parse(dvTablaPerfiles[dvTablaPerfiles.Count-1][4].ToString()));
            // Utiles.DiaSemanaNum turns the start weekday into the number that sets how many
            // personal days come before the second template week.
            iDiaSemanaInicio = Utiles.DiaSemanaNum(dtpFechaInicio.Value.DayOfWeek);
            // Durations outside the coach's template range are rejected before any copying.
            if (iSemanasPrevistas < iSemanasMin || iSemanasPrevistas > iSemanasMax)
            {
                MessageBox.Show(cbEntrenador.Text + " sólo diseña planificaciones cuya duración esté comprendida entre " + iSemanasMin.ToString() + " y " + iSemanasMax.ToString() + " semanas", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dtpFechaInicio.Focus();
                return;
            }

            btnGuardar.Cursor = Cursors.WaitCursor;
            // iDiasExtra is the number of personal days before the first template day taken from
            // the second template week.
            iDiasExtra = 7 - iDiaSemanaInicio;
            // iPlanMenor is reused as the chosen template ID, and -1 means no template matched.
            iPlanMenor = -1;
            // sFiltro collects the IDs of every template whose week count equals
            // iSemanasPrevistas.
            sFiltro = "";
            for (i = 0; i < dvTablaPerfiles.Count; i++)
            {
                // Only templates whose length in weeks equals the chosen span take part. Several
                // matches are joined with OR.
                if (iSemanasPrevistas == Utiles.Semanas(int.Parse(dvTablaPerfiles[i][4].ToString())))
                {
                    if (sFiltro=="")
                    {
                        sFiltro = "IDPlan = " + dvTablaPerfiles[i][0].ToString();
                    }
                    else
                    {
                        sFiltro = sFiltro + " OR IDPlan = " + dvTablaPerfiles[i][0].ToString();
                    }
                }
            }
            if (sFiltro != "")
            {
                // The OR list is wrapped in parentheses so the age conditions apply to every plan
                // in it. When several rows match, the first in EdadMinima order is chosen.
                dvTablaPT.RowFilter = "(" + sFiltro + ") AND EdadMinima <= " + iEdad.ToString() + " AND EdadMaxima >= " + iEdad.ToString();
                if (dvTablaPT.Count > 0)
                {
                    iPlanMenor = int.Parse(dvTablaPT[0][0].ToString());
                }
            }

            // The DataViews are not read after this point, so their data objects can be released
            // before the plan is built.
            dsTablaPerfiles.Dispose();
            dbAdaptador.Dispose();
            dbComando.Dispose();
            dsTablaPT.Dispose();
            dbAdaptadorPT.Dispose();
            dbComandoPT.Dispose();
            // -1 remains when no template matched the week count or none of the matches covered
            // the age.
            if (iPlanMenor == -1)
            {
                MessageBox.Show("Ha ocurrido un error al seleccionar una plantilla de Personal Training: no es posible generar la planificación", "Personal Training", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Loads the full chosen template into pPlan, whose day arrays supply the content of
            // every copied day.
            PlanesBD.CargarPlanBD(out pPlan, iPlanMenor);

            pPersonal = new Planificacion();
            pPersonal.sObjetivo = tbObjetivo.Text;
            // The new plan records the single selected coach ID.
            pPersonal.sEntrenadores = sIDEntrenador;
            pPersonal.dtFechaInicio = dtpFechaInicio.Value;
            pPersonal.dtFechaObjetivo = dtpFechaObjetivo.Value;
            pPersonal.iNumDias = iNumDias;

            // A template phase start of -1 means the template has no phase A, and the personal
            // plan then has none either. When it exists, the personal phase A starts on day 0
            // whatever the template's start.
            if (pPlan.iDiaInicioFaseA > -1)
            {
                pPersonal.iDiaInicioFaseA = 0;
                // Phase bounds use the same shift as the day copy: template day d becomes d - 7 +
                // iDiasExtra. With iDiasExtra = 3, a phase ending on template day 20 ends on
                // personal day 16.
                pPersonal.iDiaFinFaseA = pPlan.iDiaFinFaseA - 7 + iDiasExtra;
            }
            else
            {
                pPersonal.iDiaInicioFaseA = -1;
                pPersonal.iDiaFinFaseA = -1;
            }
            if (pPlan.iDiaInicioFaseT > -1)
            {
                // Without phase A, phase T starts on the first day, so no day is left outside a
                // phase.
                if (pPersonal.iDiaInicioFaseA == -1)
                {
                    pPersonal.iDiaInicioFaseT = 0;
                }
                else
                {
                    pPersonal.iDiaInicioFaseT = pPlan.iDiaInicioFaseT - 7 + iDiasExtra;
                }
                pPersonal.iDiaFinFaseT = pPlan.iDiaFinFaseT - 7 + iDiasExtra;
            }
            else
            {
                pPersonal.iDiaInicioFaseT = -1;
                pPersonal.iDiaFinFaseT = -1;
            }
            // Phase R starts on the first day when there is no phase T, and it always ends on the
            // last personal day.
            if (pPersonal.iDiaInicioFaseT == -1)
            {
                pPersonal.iDiaInicioFaseR = 0;
            }
            else
            {
                pPersonal.iDiaInicioFaseR = pPlan.iDiaInicioFaseR - 7 + iDiasExtra;
            }
            pPersonal.iDiaFinFaseR = iNumDias - 1;

            // Any personal day that none of the copy loops below reaches keeps null strings here
            // and the empty inner arrays allocated next.
            pPersonal.sListaEjerciciosFT = new string[iNumDias];
            pPersonal.sListaEjerciciosFTSesion = new string[iNumDias];
            pPersonal.sListaEjerciciosFTCargasT = new string[iNumDias][];
            pPersonal.sListaEjerciciosFTCargasP = new string[iNumDias][];
            pPersonal.sListaEjerciciosFTCargasM = new string[iNumDias][];
            pPersonal.sListaEjerciciosFTCargasC = new string[iNumDias][];

            pPersonal.sListaEjerciciosFTCargasObservacionesT = new string[iNumDias][];
            pPersonal.sListaEjerciciosFTCargasObservacionesP = new string[iNumDias][];
            pPersonal.sListaEjerciciosFTCargasObservacionesM = new string[iNumDias][];
            pPersonal.sListaEjerciciosFTCargasObservacionesC = new string[iNumDias][];

            pPersonal.iListaEjerciciosFTMaterial = new int[iNumDias][];

            pPersonal.sListaSesionesTT = new string[iNumDias];

            // These flags start false and are then set per day by the copies and by the two
            // assignments after them.
            pPersonal.bTestFuerza = new bool[iNumDias];
            pPersonal.bTestVelocidad = new bool[iNumDias];

            // Each day gets 200 slots because CopiarDiaPlan indexes entries 0 to 199.
            for (i = 0; i < iNumDias; i++)
            {
                pPersonal.sListaEjerciciosFTCargasT[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasP[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasM[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasC[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasObservacionesT[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasObservacionesP[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasObservacionesM[i] = new string[CTE.MAX];
                pPersonal.sListaEjerciciosFTCargasObservacionesC[i] = new string[CTE.MAX];
                pPersonal.iListaEjerciciosFTMaterial[i] = new int[CTE.MAX];
            }

            // Copia de los días del plan a partir de su segunda semana
            iDiaOrigen = 7;
            // Template days from 7 onward are copied to personal days starting at iDiasExtra, so
            // template day d lands on d - 7 + iDiasExtra, the same shift used for the phase bounds
            // above. The loop stops when either the personal plan or the template runs out of
            // days.
            j = iDiasExtra;
            // With iDiasExtra = 3 and a 56-day personal plan, template days 7 to 59 land on
            // personal days 3 to 55 when the template has at least 60 days.
            while (j < iNumDias && iDiaOrigen < pPlan.iNumDias)
            {
                CopiarDiaPlan(iDiaOrigen++, pPlan, j++, pPersonal);
            }
            
            // Copia de los primeros días del plan
            iDiasExtra = Math.Max(iDiasExtra, 2);
            for (i = 0; i < iDiasExtra; i++)
            {
                CopiarDiaPlan(i, pPlan, i, pPersonal);
            }
            // The last 7 personal days are always overwritten with the template's last 7 days, so
            // the final week matches the template whatever the length. This writes over days the
            // first loop copied.
            iDiaDestino = pPersonal.iNumDias - 1;
            iDiaOrigen = pPlan.iNumDias - 1;
            for (i = 0; i < 7; i++)
            {
                CopiarDiaPlan(iDiaOrigen--, pPlan, iDiaDestino--, pPersonal);
            }
            // Both flags are set after all copies so they survive the overwrites. Index 1 exists
            // because plans shorter than 7 days are rejected earlier.
            pPersonal.bTestFuerza[0] = true;
            pPersonal.bTestVelocidad[1] = true;

            // AsociarCompetidores splits this text on commas, so the list returned by the
            // selection dialog is read in that same comma-separated form.
            sLista = sIDCompetidor;
            // Cancelling the selection dialog keeps only the competitor shown on the form.
            // Otherwise the returned list replaces it entirely.
            if (cbCompetidores.Checked)
            {
                // The dialog receives the competitor shown on the form.
                fSeleccionarCompetidores fsc = new fSeleccionarCompetidores(sIDCompetidor);
                fsc.setMensaje("Seleccione los competidores adscritos a la nueva planificación");
                if (fsc.ShowDialog() != DialogResult.Cancel)
                {
                    sLista = fsc.getListaCompetidores();
                }
                fsc.Dispose();
            }

            // The new plan's ID is needed to link the competitors and to open the plan.
            iIDPlan = PlanesBD.GuardarPlanBD(pPersonal, -1);
            AsociarCompetidores(iIDPlan, sLista);

            // The form stays hidden while the plan editor is open modally, and Close afterwards
            // runs LiberarBD.
            this.Hide();
            fp = new fPlanificacion(iIDPlan);
            fp.ShowDialog();
            fp.Dispose();
            Close();
        }

        /// <summary>
        /// Copies one day's fields from pOrigen to pDestino. Because the per-day string arrays are
        /// assigned by reference, a template day copied to two personal days leaves both days
        /// sharing the same arrays in memory. The destination's material array for that day must
        /// already be allocated.
        /// </summary>
        private void CopiarDiaPlan(int iDiaOrigen, Planificacion pOrigen, int iDiaDestino, Planificacion pDestino)
        {
            int j;
            // Each destination day must be below the destination's iNumDias. The source day's
            // inner arrays must hold at least 200 entries.
            pDestino.sListaEjerciciosFT[iDiaDestino] = pOrigen.sListaEjerciciosFT[iDiaOrigen];
            pDestino.sListaEjerciciosFTSesion[iDiaDestino] = pOrigen.sListaEjerciciosFTSesion[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasT[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasT[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasP[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasP[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasM[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasM[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasC[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasC[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasObservacionesT[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasObservacionesT[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasObservacionesP[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasObservacionesP[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasObservacionesM[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasObservacionesM[iDiaOrigen];
            pDestino.sListaEjerciciosFTCargasObservacionesC[iDiaDestino] = pOrigen.sListaEjerciciosFTCargasObservacionesC[iDiaOrigen];
            pDestino.sListaSesionesTT[iDiaDestino] = pOrigen.sListaSesionesTT[iDiaOrigen];
            pDestino.bTestFuerza[iDiaDestino] = pOrigen.bTestFuerza[iDiaOrigen];
            pDestino.bTestVelocidad[iDiaDestino] = pOrigen.bTestVelocidad[iDiaOrigen];
            // After the assignments above, the destination's inner string arrays are the same
            // instances as the source's. iListaEjerciciosFTMaterial is not reassigned, so its
            // values are copied element by element.
            for (j = 0; j < CTE.MAX; j++)
            {
                pDestino.sListaEjerciciosFTCargasT[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasT[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasP[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasP[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasM[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasM[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasC[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasC[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasObservacionesT[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasObservacionesT[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasObservacionesP[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasObservacionesP[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasObservacionesM[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasObservacionesM[iDiaOrigen][j];
                pDestino.sListaEjerciciosFTCargasObservacionesC[iDiaDestino][j] = pOrigen.sListaEjerciciosFTCargasObservacionesC[iDiaOrigen][j];
                pDestino.iListaEjerciciosFTMaterial[iDiaDestino][j] = pOrigen.iListaEjerciciosFTMaterial[iDiaOrigen][j];
            }
        }


        /// <summary>
        /// Downloads Global.sURLTextoPT synchronously with WebClient and decodes the bytes as
        /// ASCII. Any exception returns an empty string, which the constructor treats as no text.
        /// </summary>
        private string getTextoPT()
        {
            byte[] bDatos;
            string sTexto;
            try
            {
                WebClient client = new WebClient();
                bDatos = client.DownloadData(Global.sURLTextoPT);
                sTexto = Encoding.ASCII.GetString(bDatos);
            }
            catch
            {
                return "";
            }
            return sTexto;
        }

        /// <summary>
        /// False when the competitor table or the personal-training coach list was empty at load. A
        /// database error still leaves it true.
        /// </summary>
        public bool getDatosNecesarios()
        {
            return bDatosNecesarios;
        }
    }
}
