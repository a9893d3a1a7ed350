/*
 * Builds a copy of a saved plan moved to new dates, asking for a new objective, trainers and start
 * and target dates. The constructor copies the plan's values into the controls and lists the names
 * of its trainers. btnBuscar can replace the whole trainer set. Aceptar checks the dates against
 * the original length and the 12-month calendar window, and only then fills the fields the getters
 * return. The caller reads them after an accepted dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Datos de la copia de una planificación adaptada a otras fechas: objetivo, entrenadores y
    /// fechas de inicio y objetivo, que parten de los del plan. fListaPlanificaciones añade los
    /// días ganados al principio, así que el plan nuevo no puede tener menos días que el
    /// original, y ha de caber en los 12 meses del calendario para poder abrirse.
    /// </summary>
    public class fAdaptarPlan : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        /// <summary>
        /// Length of the original plan in days, which is the shortest span the new dates may cover.
        /// </summary>
        private int iNumDias;
        /// <summary>
        /// Comma-separated trainer IDs as the plan stores them; btnBuscar replaces the whole
        /// string, never part of it.
        /// </summary>
        private string sIDEntrenadores;
        private string sObjetivo;
        private DateTime dtFechaInicio;
        private DateTime dtFechaObjetivo;

        private System.Windows.Forms.TextBox tbObjetivo;
        private System.Windows.Forms.ListBox lbEntrenadores;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.DateTimePicker dtpFechaInicio;
        private System.Windows.Forms.DateTimePicker dtpFechaObjetivo;
        #endregion

        #region CONSTRUCTOR
        public fAdaptarPlan(Planificacion Plan) : base("Adaptar planificación a otra fecha")
        {
            iNumDias = Plan.iNumDias;
            sIDEntrenadores = Plan.sEntrenadores;
            InitializeComponent();
            setMensaje("Planificación de " + iNumDias.ToString() + " días para el objetivo '" + Plan.sObjetivo + "'");
            tbObjetivo.Text = Plan.sObjetivo;
            dtpFechaInicio.Value = Plan.dtFechaInicio;
            dtpFechaObjetivo.Value = Plan.dtFechaObjetivo;

            // los nombres de los entrenadores del plan
            foreach (DataRow dr in Consulta("SELECT * FROM Entrenadores ORDER BY ID").Rows)
            {
                // Both sides are wrapped in commas so an ID matches only as a whole item.
                // ",001,004," contains ",004," but not ",00,". IDs whose text differs from the
                // stored form are not listed.
                if (("," + sIDEntrenadores + ",").Contains("," + dr[0].ToString() + ","))
                {
                    lbEntrenadores.Items.Add(dr[1].ToString());
                }
            }
            // Runs once after loading, since no trainer may have matched and the list can start
            // empty.
            CambioTexto();
        }
        #endregion

        #region EVENTOS DEL USUARIO
        private void tbObjetivo_TextChanged(object sender, EventArgs e)
        {
            CambioTexto();
        }

        /// <summary>
        /// Cambio de entrenadores, como en la nueva planificación
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            fSeleccionarEntrenadores fEntrenadores = new fSeleccionarEntrenadores();
            fEntrenadores.setMensaje("Entrenadores responsables de la planificación adaptada");
            // Any result other than Cancel is taken as a new choice, and the names and IDs are
            // replaced together so the list and sIDEntrenadores stay in step.
            if (fEntrenadores.ShowDialog() != DialogResult.Cancel)
            {
                lbEntrenadores.Items.Clear();
                for (int i = 0; i < fEntrenadores.getNumEntrenadores(); i++)
                {
                    lbEntrenadores.Items.Add(fEntrenadores.getNombreEntrenador(i));
                }
                sIDEntrenadores = fEntrenadores.getListaEntrenadores();
            }
            fEntrenadores.Dispose();
            CambioTexto();
        }
        #endregion

        #region METODOS PRIVADOS
        /// <summary>
        /// Guarda los datos si las fechas valen; si no, lo dice y el diálogo sigue abierto
        /// </summary>
        protected override void Aceptar()
        {
            DateTime dtInicio = dtpFechaInicio.Value.Date;
            // Both values are cut to the date, so the hour in the pickers never changes the day
            // count.
            DateTime dtObjetivo = dtpFechaObjetivo.Value.Date;
            // el calendario muestra 12 meses a partir del mes de inicio
            if (dtObjetivo.Subtract(dtInicio).Days + 1 < iNumDias
                || dtObjetivo >= new DateTime(dtInicio.Year, dtInicio.Month, 1).AddMonths(12))
            {
                MessageBox.Show("La planificación debe durar al menos " + iNumDias.ToString() + " días y el objetivo " +
                    "no puede quedar más allá de los 12 meses siguientes al mes de inicio", "Adaptar planificación",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.None;
                return;
            }
            // Only reached when the dates pass, so before an accepted pass the getters return null
            // and DateTime.MinValue.
            sObjetivo = tbObjetivo.Text;
            dtFechaInicio = dtInicio;
            dtFechaObjetivo = dtObjetivo;
        }

        /// <summary>
        /// Sólo se puede adaptar con objetivo y al menos un entrenador
        /// </summary>
        private void CambioTexto()
        {
            btnAceptar.Enabled = (tbObjetivo.Text != "") && (lbEntrenadores.Items.Count > 0);
        }

        /// <summary>
        /// Una etiqueta de dato a la izquierda, a la altura y
        /// </summary>
        private Label Etiqueta(string sTexto, int y)
        {
            // Labels sit at x 12 and take the same y as their control at x 140, so each pair lines
            // up.
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Font = new Font("Microsoft Sans Serif", 12F);
            lbl.Location = new Point(12, y);
            lbl.Text = sTexto;
            return lbl;
        }

        private void InitializeComponent()
        {
            this.tbObjetivo = new System.Windows.Forms.TextBox();
            this.lbEntrenadores = new System.Windows.Forms.ListBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.dtpFechaInicio = new System.Windows.Forms.DateTimePicker();
            this.dtpFechaObjetivo = new System.Windows.Forms.DateTimePicker();
            Font fControl = new Font("Microsoft Sans Serif", 9.75F);
            // 
            // tbObjetivo
            // 
            this.tbObjetivo.Font = fControl;
            this.tbObjetivo.Location = new System.Drawing.Point(140, 50);
            this.tbObjetivo.MaxLength = 60;
            this.tbObjetivo.Name = "tbObjetivo";
            this.tbObjetivo.Size = new System.Drawing.Size(365, 22);
            this.tbObjetivo.TabIndex = 1;
            this.tbObjetivo.TextChanged += new System.EventHandler(this.tbObjetivo_TextChanged);
            // 
            // lbEntrenadores
            // 
            this.lbEntrenadores.Font = fControl;
            this.lbEntrenadores.ItemHeight = 16;
            this.lbEntrenadores.Location = new System.Drawing.Point(140, 85);
            this.lbEntrenadores.Name = "lbEntrenadores";
            this.lbEntrenadores.Size = new System.Drawing.Size(311, 52);
            this.lbEntrenadores.TabIndex = 2;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = fControl;
            this.btnBuscar.Location = new System.Drawing.Point(457, 85);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(48, 34);
            this.btnBuscar.TabIndex = 3;
            this.btnBuscar.Text = "...";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // dtpFechaInicio
            // 
            this.dtpFechaInicio.Font = fControl;
            this.dtpFechaInicio.Location = new System.Drawing.Point(140, 150);
            this.dtpFechaInicio.Name = "dtpFechaInicio";
            this.dtpFechaInicio.Size = new System.Drawing.Size(365, 22);
            this.dtpFechaInicio.TabIndex = 4;
            // 
            // dtpFechaObjetivo
            // 
            this.dtpFechaObjetivo.Font = fControl;
            this.dtpFechaObjetivo.Location = new System.Drawing.Point(140, 185);
            this.dtpFechaObjetivo.Name = "dtpFechaObjetivo";
            this.dtpFechaObjetivo.Size = new System.Drawing.Size(365, 22);
            this.dtpFechaObjetivo.TabIndex = 5;
            Colocar(493, 160, Etiqueta("Objetivo:", 50), this.tbObjetivo, Etiqueta("Entrenadores:", 85), this.lbEntrenadores, this.btnBuscar,
                Etiqueta("Fecha inicio:", 150), this.dtpFechaInicio, Etiqueta("Fecha objetivo:", 185), this.dtpFechaObjetivo);
        }
        #endregion

        #region METODOS PUBLICOS
        /// <summary>
        /// The getters return what the last accepted Aceptar stored; the trainer IDs are also valid
        /// without it.
        /// </summary>
        public string getObjetivo()
        {
            return sObjetivo;
        }

        /// <summary>
        /// IDs de los entrenadores: "001,004"
        /// </summary>
        public string getEntrenadores()
        {
            return sIDEntrenadores;
        }

        public DateTime getFechaInicio()
        {
            return dtFechaInicio;
        }

        public DateTime getFechaObjetivo()
        {
            return dtFechaObjetivo;
        }
        #endregion
    }
}
