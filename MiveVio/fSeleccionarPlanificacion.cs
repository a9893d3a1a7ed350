/*
 * Shows the saved plans whose PT column is false, with the same visible columns as the plan list,
 * and records the ID of the row accepted. A double click takes the same path as the accept button.
 * The ID starts at -1 and changes only when Aceptar finds a selected cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Elige una planificación guardada, listada como en fListaPlanificaciones. El que llama no
    /// mira el resultado del diálogo: getIDPlanificacion da -1 si no se ha aceptado ninguna.
    /// </summary>
    public class fSeleccionarPlanificacion : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        private int iIDPlanificacion;

        private System.Windows.Forms.DataGridView dgvPlanes;
        #endregion

        #region CONSTRUCTOR
        public fSeleccionarPlanificacion() : base("Planificaciones")
        {
            iIDPlanificacion = -1;
            InitializeComponent();
            // Columns are created from the query result, so their order follows the Planes table:
            // 0 is the ID, then objective, dates and days.
            dgvPlanes.DataSource = Consulta("SELECT * FROM Planes WHERE PT = false ORDER BY ID").DefaultView;
            // With no columns, the formatting below is skipped so no column index goes out of
            // range.
            if (dgvPlanes.ColumnCount == 0) return;

            // las mismas columnas que la lista de planificaciones; la 0 es el ID
            dgvPlanes.Columns[0].Visible = false;
            dgvPlanes.Columns[1].Width = 350;
            dgvPlanes.Columns[1].HeaderText = "Objetivo";
            dgvPlanes.Columns[2].Width = 108;
            dgvPlanes.Columns[2].HeaderText = "Fecha inicio";
            dgvPlanes.Columns[3].Width = 108;
            dgvPlanes.Columns[3].HeaderText = "Fecha objetivo";
            dgvPlanes.Columns[4].Width = 48;
            dgvPlanes.Columns[4].HeaderText = "Días";
            // Any column after Días is hidden, whatever the table holds.
            for (int i = 5; i < dgvPlanes.ColumnCount; i++) dgvPlanes.Columns[i].Visible = false;
        }
        #endregion

        #region EVENTOS DEL USUARIO
        private void dgvPlanes_DoubleClick(object sender, EventArgs e)
        {
            // Going through the button runs the same Aceptar and closing as a click on it.
            btnAceptar.PerformClick();
        }
        #endregion

        #region METODOS PRIVADOS
        protected override void Aceptar()
        {
            // With nothing selected, the ID stays at -1 and the caller sees no choice.
            if (dgvPlanes.SelectedCells.Count == 0) return;
            iIDPlanificacion = Int32.Parse(dgvPlanes.SelectedCells[0].Value.ToString());
        }

        private void InitializeComponent()
        {
            this.dgvPlanes = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlanes)).BeginInit();
            // 
            // dgvPlanes
            // 
            this.dgvPlanes.AllowUserToAddRows = false;
            this.dgvPlanes.AllowUserToDeleteRows = false;
            this.dgvPlanes.AllowUserToResizeRows = false;
            this.dgvPlanes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0F);
            this.dgvPlanes.Location = new System.Drawing.Point(12, 50);
            this.dgvPlanes.MultiSelect = false;
            this.dgvPlanes.Name = "dgvPlanes";
            this.dgvPlanes.ReadOnly = true;
            this.dgvPlanes.RowHeadersWidth = 20;
            this.dgvPlanes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPlanes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlanes.Size = new System.Drawing.Size(653, 208);
            this.dgvPlanes.TabIndex = 1;
            this.dgvPlanes.DoubleClick += new System.EventHandler(this.dgvPlanes_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlanes)).EndInit();
            Colocar(653, 208, this.dgvPlanes);
        }
        #endregion

        #region METODOS PUBLICOS
        /// <summary>
        /// ID de la planificación elegida, o -1 si no se ha elegido ninguna
        /// </summary>
        public int getIDPlanificacion()
        {
            return iIDPlanificacion;
        }
        #endregion
    }
}
