using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Elige, en orden, las sesiones técnico-tácticas de los días seleccionados. Se ofrecen sólo
    /// las sesiones que tienen entrenador (la misma consulta con la que las leen fPlanDia y los
    /// informes). El resultado son sus IDs en el orden elegido: "3,8"; sólo se puede aceptar
    /// con alguna (quitarlas todas es otra acción del calendario).
    /// </summary>
    public class fSeleccionarSesionesTT : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        private DataTable dtSesiones;
        /// <summary>
        /// IDs de las sesiones de lbSeleccionadas, en el mismo orden
        /// </summary>
        private List<string> sIDSeleccionadas;
        private string sListaSesiones;

        private System.Windows.Forms.ListBox lbSesiones;
        private System.Windows.Forms.ListBox lbSeleccionadas;
        private System.Windows.Forms.Button btnAñadir;
        private System.Windows.Forms.Button btnQuitar;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// sListaSesiones: las sesiones que ya tienen los días ("3,8"), o "" / null
        /// </summary>
        public fSeleccionarSesionesTT(string sListaSesiones) : base("Sesiones Técnico Tácticas")
        {
            sIDSeleccionadas = new List<string>();
            this.sListaSesiones = "";
            InitializeComponent();
            btnAceptar.Enabled = false;

            dtSesiones = Consulta("SELECT TecnicoTacticoSesiones.ID, " +
                "TecnicoTacticoSesiones.Nombre, Entrenadores.Nombre " +
                "FROM TecnicoTacticoSesiones, Entrenadores " +
                "WHERE TecnicoTacticoSesiones.IDEntrenador = Entrenadores.ID ORDER BY TecnicoTacticoSesiones.ID");
            foreach (DataRow dr in dtSesiones.Rows)
            {
                lbSesiones.Items.Add(dr[1].ToString() + " (" + dr[2].ToString() + ")");
            }

            // las sesiones que ya tienen los días, en su orden
            if (sListaSesiones == null) return;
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
        #endregion

        #region METODOS PRIVADOS
        protected override void Aceptar()
        {
            sListaSesiones = String.Join(",", sIDSeleccionadas.ToArray());
        }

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

        private void InitializeComponent()
        {
            this.lbSesiones = new System.Windows.Forms.ListBox();
            this.lbSeleccionadas = new System.Windows.Forms.ListBox();
            this.btnAñadir = new System.Windows.Forms.Button();
            this.btnQuitar = new System.Windows.Forms.Button();
            // 
            // lbSesiones
            // 
            this.lbSesiones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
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
            this.lbSeleccionadas.Font = this.lbSesiones.Font;
            this.lbSeleccionadas.ItemHeight = 16;
            this.lbSeleccionadas.Location = new System.Drawing.Point(352, 50);
            this.lbSeleccionadas.Name = "lbSeleccionadas";
            this.lbSeleccionadas.Size = new System.Drawing.Size(260, 260);
            this.lbSeleccionadas.TabIndex = 4;
            Colocar(600, 260, this.lbSesiones, this.btnAñadir, this.btnQuitar, this.lbSeleccionadas);
        }
        #endregion

        #region METODOS PUBLICOS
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
