using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Elige, en orden, las sesiones técnico-tácticas de los días seleccionados. Se ofrecen sólo
    /// las sesiones que tienen entrenador (la misma consulta con la que las leen fPlanDia y los
    /// informes). El resultado son sus IDs en el orden elegido: "3,8".
    /// </summary>
    public class fSeleccionarSesionesTT : Form
    {
        #region VARIABLES DEL FORMULARIO
        private DataTable dtSesiones;
        /// <summary>
        /// IDs de las sesiones de lbSeleccionadas, en el mismo orden
        /// </summary>
        private List<string> sIDSeleccionadas;
        private string sListaSesiones;

        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.ListBox lbSesiones;
        private System.Windows.Forms.ListBox lbSeleccionadas;
        private System.Windows.Forms.Button btnAñadir;
        private System.Windows.Forms.Button btnQuitar;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// sListaSesiones: las sesiones que ya tienen los días ("3,8"), o "" / null
        /// </summary>
        public fSeleccionarSesionesTT(string sListaSesiones)
        {
            sIDSeleccionadas = new List<string>();
            this.sListaSesiones = "";
            InitializeComponent();
            ObtenerDatosBD();
            if (sListaSesiones == null || dtSesiones == null) return;
            foreach (string sID in sListaSesiones.Split(','))
            {
                for (int i = 0; i < dtSesiones.Rows.Count; i++)
                {
                    if (dtSesiones.Rows[i][0].ToString() == sID) Añadir(i);
                }
            }
        }
        #endregion

        #region EVENTOS DEL USUARIO
        private void btnAñadir_Click(object sender, EventArgs e)
        {
            if (lbSesiones.SelectedIndex > -1) Añadir(lbSesiones.SelectedIndex);
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            int i = lbSeleccionadas.SelectedIndex;
            if (i == -1) return;
            lbSeleccionadas.Items.RemoveAt(i);
            sIDSeleccionadas.RemoveAt(i);
            btnAceptar.Enabled = sIDSeleccionadas.Count > 0;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            sListaSesiones = String.Join(",", sIDSeleccionadas.ToArray());
        }
        #endregion

        #region METODOS PRIVADOS
        /// <summary>
        /// Añade al final de las elegidas la sesión de esa fila, si no lo estaba ya
        /// </summary>
        private void Añadir(int iFila)
        {
            string sID = dtSesiones.Rows[iFila][0].ToString();
            if (sIDSeleccionadas.Contains(sID)) return;
            sIDSeleccionadas.Add(sID);
            lbSeleccionadas.Items.Add(lbSesiones.Items[iFila]);
            btnAceptar.Enabled = true;
        }

        private void ObtenerDatosBD()
        {
            try
            {
                OleDbConnection cn = new OleDbConnection(Global.sConexionBD);
                cn.Open();
                OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand("SELECT TecnicoTacticoSesiones.ID, " +
                    "TecnicoTacticoSesiones.Nombre, Entrenadores.Nombre " +
                    "FROM TecnicoTacticoSesiones, Entrenadores " +
                    "WHERE TecnicoTacticoSesiones.IDEntrenador = Entrenadores.ID ORDER BY TecnicoTacticoSesiones.ID", cn));
                DataSet ds = new DataSet();
                da.Fill(ds);
                dtSesiones = ds.Tables[0];
                da.Dispose();
                cn.Close();
                cn.Dispose();
                foreach (DataRow dr in dtSesiones.Rows)
                {
                    lbSesiones.Items.Add(dr[1].ToString() + " (" + dr[2].ToString() + ")");
                }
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
            this.lbSesiones = new System.Windows.Forms.ListBox();
            this.lbSeleccionadas = new System.Windows.Forms.ListBox();
            this.btnAñadir = new System.Windows.Forms.Button();
            this.btnQuitar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensaje.Location = new System.Drawing.Point(12, 9);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(600, 36);
            this.lblMensaje.TabIndex = 0;
            this.lblMensaje.Text = "<mensaje>";
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSesiones
            // 
            this.lbSesiones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSesiones.ItemHeight = 16;
            this.lbSesiones.Location = new System.Drawing.Point(12, 50);
            this.lbSesiones.Name = "lbSesiones";
            this.lbSesiones.Size = new System.Drawing.Size(260, 260);
            this.lbSesiones.TabIndex = 1;
            // 
            // btnAñadir
            // 
            this.btnAñadir.Location = new System.Drawing.Point(282, 140);
            this.btnAñadir.Name = "btnAñadir";
            this.btnAñadir.Size = new System.Drawing.Size(60, 29);
            this.btnAñadir.TabIndex = 2;
            this.btnAñadir.Text = ">>";
            this.btnAñadir.UseVisualStyleBackColor = true;
            this.btnAñadir.Click += new System.EventHandler(this.btnAñadir_Click);
            // 
            // btnQuitar
            // 
            this.btnQuitar.Location = new System.Drawing.Point(282, 180);
            this.btnQuitar.Name = "btnQuitar";
            this.btnQuitar.Size = new System.Drawing.Size(60, 29);
            this.btnQuitar.TabIndex = 3;
            this.btnQuitar.Text = "<<";
            this.btnQuitar.UseVisualStyleBackColor = true;
            this.btnQuitar.Click += new System.EventHandler(this.btnQuitar_Click);
            // 
            // lbSeleccionadas
            // 
            this.lbSeleccionadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSeleccionadas.ItemHeight = 16;
            this.lbSeleccionadas.Location = new System.Drawing.Point(352, 50);
            this.lbSeleccionadas.Name = "lbSeleccionadas";
            this.lbSeleccionadas.Size = new System.Drawing.Size(260, 260);
            this.lbSeleccionadas.TabIndex = 4;
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Enabled = false;
            this.btnAceptar.Location = new System.Drawing.Point(230, 325);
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
            this.btnCancelar.Location = new System.Drawing.Point(317, 325);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(77, 29);
            this.btnCancelar.TabIndex = 20;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // fSeleccionarSesionesTT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(624, 366);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.lbSesiones);
            this.Controls.Add(this.btnAñadir);
            this.Controls.Add(this.btnQuitar);
            this.Controls.Add(this.lbSeleccionadas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fSeleccionarSesionesTT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sesiones Técnico Tácticas";
            this.ResumeLayout(false);
        }
        #endregion

        #region METODOS PUBLICOS
        public void setMensaje(string sMensaje)
        {
            lblMensaje.Text = sMensaje;
        }

        /// <summary>
        /// IDs de las sesiones en el orden elegido: "3,8"
        /// </summary>
        public string getListaSesiones()
        {
            return sListaSesiones;
        }
        #endregion
    }
}
