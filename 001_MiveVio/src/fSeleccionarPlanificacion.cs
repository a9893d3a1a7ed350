using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Elige una planificación guardada, listada como en fListaPlanificaciones. El que llama no
    /// mira el resultado del diálogo: getIDPlanificacion da -1 si no se ha aceptado ninguna.
    /// </summary>
    public class fSeleccionarPlanificacion : Form
    {
        #region VARIABLES DEL FORMULARIO
        private int iIDPlanificacion;

        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.DataGridView dgvPlanes;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        #endregion

        #region CONSTRUCTOR
        public fSeleccionarPlanificacion()
        {
            iIDPlanificacion = -1;
            InitializeComponent();
            ObtenerDatosBD();
            if (dgvPlanes.ColumnCount == 0) return;

            // las mismas columnas que la lista de planificaciones; la 0 es el ID
            dgvPlanes.Font = new Font("Microsoft Sans Serif", 10.0F);
            dgvPlanes.Columns[0].Visible = false;
            dgvPlanes.Columns[1].Width = 350;
            dgvPlanes.Columns[1].HeaderText = "Objetivo";
            dgvPlanes.Columns[2].Width = 108;
            dgvPlanes.Columns[2].HeaderText = "Fecha inicio";
            dgvPlanes.Columns[3].Width = 108;
            dgvPlanes.Columns[3].HeaderText = "Fecha objetivo";
            dgvPlanes.Columns[4].Width = 48;
            dgvPlanes.Columns[4].HeaderText = "Días";
            for (int i = 5; i < dgvPlanes.ColumnCount; i++) dgvPlanes.Columns[i].Visible = false;
        }
        #endregion

        #region EVENTOS DEL USUARIO
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (dgvPlanes.SelectedCells.Count == 0) return;
            iIDPlanificacion = Int32.Parse(dgvPlanes.SelectedCells[0].Value.ToString());
        }

        private void dgvPlanes_DoubleClick(object sender, EventArgs e)
        {
            btnAceptar.PerformClick();
        }
        #endregion

        #region METODOS PRIVADOS
        private void ObtenerDatosBD()
        {
            try
            {
                OleDbConnection cn = new OleDbConnection(Global.sConexionBD);
                cn.Open();
                OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand("SELECT * FROM Planes WHERE PT = false ORDER BY ID", cn));
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dtPlanes = ds.Tables[0];
                da.Dispose();
                cn.Close();
                cn.Dispose();
                dgvPlanes.DataSource = dtPlanes.DefaultView;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + ex.Message, "Base de datos",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new System.Windows.Forms.Label();
            this.dgvPlanes = new System.Windows.Forms.DataGridView();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlanes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensaje.Location = new System.Drawing.Point(23, 9);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(653, 30);
            this.lblMensaje.TabIndex = 0;
            this.lblMensaje.Text = "<mensaje>";
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvPlanes
            // 
            this.dgvPlanes.AllowUserToAddRows = false;
            this.dgvPlanes.AllowUserToDeleteRows = false;
            this.dgvPlanes.AllowUserToResizeRows = false;
            this.dgvPlanes.Location = new System.Drawing.Point(23, 45);
            this.dgvPlanes.MultiSelect = false;
            this.dgvPlanes.Name = "dgvPlanes";
            this.dgvPlanes.ReadOnly = true;
            this.dgvPlanes.RowHeadersWidth = 20;
            this.dgvPlanes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPlanes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlanes.Size = new System.Drawing.Size(653, 208);
            this.dgvPlanes.TabIndex = 1;
            this.dgvPlanes.DoubleClick += new System.EventHandler(this.dgvPlanes_DoubleClick);
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(272, 265);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(77, 29);
            this.btnAceptar.TabIndex = 10;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(359, 265);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(77, 29);
            this.btnCancelar.TabIndex = 20;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // fSeleccionarPlanificacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(699, 306);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.dgvPlanes);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fSeleccionarPlanificacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Planificaciones";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlanes)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region METODOS PUBLICOS
        public void setMensaje(string sMensaje)
        {
            lblMensaje.Text = sMensaje;
        }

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
