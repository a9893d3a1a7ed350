using System;
using System.Data;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Datos de la copia de una planificación adaptada a otras fechas: objetivo, entrenadores y
    /// fechas de inicio y objetivo, que parten de los del plan. fListaPlanificaciones añade los
    /// días ganados al principio, así que el plan nuevo no puede tener menos días que el
    /// original, y ha de caber en los 12 meses del calendario para poder abrirse.
    /// </summary>
    public class fAdaptarPlan : Form
    {
        #region VARIABLES DEL FORMULARIO
        private int iNumDias;
        private string sIDEntrenadores;
        private string sObjetivo;
        private DateTime dtFechaInicio;
        private DateTime dtFechaObjetivo;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbObjetivo;
        private System.Windows.Forms.ListBox lbEntrenadores;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.DateTimePicker dtpFechaInicio;
        private System.Windows.Forms.DateTimePicker dtpFechaObjetivo;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        #endregion

        #region CONSTRUCTOR
        public fAdaptarPlan(Planificacion Plan)
        {
            iNumDias = Plan.iNumDias;
            sIDEntrenadores = Plan.sEntrenadores;
            InitializeComponent();
            tbObjetivo.Text = Plan.sObjetivo;
            dtpFechaInicio.Value = Plan.dtFechaInicio;
            dtpFechaObjetivo.Value = Plan.dtFechaObjetivo;
            NombresEntrenadores();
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

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DateTime dtInicio = dtpFechaInicio.Value.Date;
            DateTime dtObjetivo = dtpFechaObjetivo.Value.Date;
            // el calendario muestra 12 meses a partir del mes de inicio
            if (dtObjetivo.Subtract(dtInicio).Days + 1 < iNumDias
                || dtObjetivo >= new DateTime(dtInicio.Year, dtInicio.Month, 1).AddMonths(12))
            {
                MessageBox.Show("La planificación debe durar al menos " + iNumDias.ToString() + " días y el objetivo " +
                    "no puede quedar más allá de los 12 meses siguientes al mes de inicio", "Adaptar planificación",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            sObjetivo = tbObjetivo.Text;
            dtFechaInicio = dtInicio;
            dtFechaObjetivo = dtObjetivo;
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region METODOS PRIVADOS
        /// <summary>
        /// Sólo se puede adaptar con objetivo y al menos un entrenador
        /// </summary>
        private void CambioTexto()
        {
            btnAceptar.Enabled = (tbObjetivo.Text != "") && (lbEntrenadores.Items.Count > 0);
        }

        /// <summary>
        /// Pone en la lista los nombres de los entrenadores del plan
        /// </summary>
        private void NombresEntrenadores()
        {
            foreach (DataRow dr in fSeleccionar.Consulta("SELECT * FROM Entrenadores ORDER BY ID").Rows)
            {
                if (("," + sIDEntrenadores + ",").Contains("," + dr[0].ToString() + ","))
                {
                    lbEntrenadores.Items.Add(dr[1].ToString());
                }
            }
            CambioTexto();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbObjetivo = new System.Windows.Forms.TextBox();
            this.lbEntrenadores = new System.Windows.Forms.ListBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.dtpFechaInicio = new System.Windows.Forms.DateTimePicker();
            this.dtpFechaObjetivo = new System.Windows.Forms.DateTimePicker();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            System.Drawing.Font fEtiqueta = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font fControl = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = fEtiqueta;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Text = "Objetivo:";
            // 
            // tbObjetivo
            // 
            this.tbObjetivo.Font = fControl;
            this.tbObjetivo.Location = new System.Drawing.Point(140, 17);
            this.tbObjetivo.MaxLength = 60;
            this.tbObjetivo.Name = "tbObjetivo";
            this.tbObjetivo.Size = new System.Drawing.Size(365, 22);
            this.tbObjetivo.TabIndex = 1;
            this.tbObjetivo.TextChanged += new System.EventHandler(this.tbObjetivo_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = fEtiqueta;
            this.label2.Location = new System.Drawing.Point(12, 55);
            this.label2.Name = "label2";
            this.label2.Text = "Entrenadores:";
            // 
            // lbEntrenadores
            // 
            this.lbEntrenadores.Font = fControl;
            this.lbEntrenadores.ItemHeight = 16;
            this.lbEntrenadores.Location = new System.Drawing.Point(140, 55);
            this.lbEntrenadores.Name = "lbEntrenadores";
            this.lbEntrenadores.Size = new System.Drawing.Size(311, 52);
            this.lbEntrenadores.TabIndex = 2;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = fControl;
            this.btnBuscar.Location = new System.Drawing.Point(457, 55);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(48, 34);
            this.btnBuscar.TabIndex = 3;
            this.btnBuscar.Text = "...";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = fEtiqueta;
            this.label3.Location = new System.Drawing.Point(12, 123);
            this.label3.Name = "label3";
            this.label3.Text = "Fecha inicio:";
            // 
            // dtpFechaInicio
            // 
            this.dtpFechaInicio.Font = fControl;
            this.dtpFechaInicio.Location = new System.Drawing.Point(140, 123);
            this.dtpFechaInicio.Name = "dtpFechaInicio";
            this.dtpFechaInicio.Size = new System.Drawing.Size(365, 22);
            this.dtpFechaInicio.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = fEtiqueta;
            this.label4.Location = new System.Drawing.Point(12, 158);
            this.label4.Name = "label4";
            this.label4.Text = "Fecha objetivo:";
            // 
            // dtpFechaObjetivo
            // 
            this.dtpFechaObjetivo.Font = fControl;
            this.dtpFechaObjetivo.Location = new System.Drawing.Point(140, 158);
            this.dtpFechaObjetivo.Name = "dtpFechaObjetivo";
            this.dtpFechaObjetivo.Size = new System.Drawing.Size(365, 22);
            this.dtpFechaObjetivo.TabIndex = 5;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.Location = new System.Drawing.Point(126, 200);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(134, 34);
            this.btnAceptar.TabIndex = 10;
            this.btnAceptar.Text = "Adaptar planificación";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Location = new System.Drawing.Point(266, 200);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(134, 34);
            this.btnCancelar.TabIndex = 20;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // fAdaptarPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(526, 248);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbObjetivo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbEntrenadores);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpFechaInicio);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpFechaObjetivo);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fAdaptarPlan";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Adaptar planificación a otra fecha";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region METODOS PUBLICOS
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
