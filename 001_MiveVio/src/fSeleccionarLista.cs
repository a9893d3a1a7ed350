using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Base de los selectores de personas (fSeleccionarEntrenadores, fSeleccionarCompetidores):
    /// lista de la tabla dada ([0] ID de 3 caracteres, [1] Nombre) en la que se marcan una o
    /// varias filas. Al aceptar se guardan sus nombres y la lista de sus IDs sin espacios
    /// ("001,004"), en orden de ID como los vuelve a leer PlanesBD.
    /// </summary>
    public class fSeleccionarLista : Form
    {
        #region VARIABLES DEL FORMULARIO
        private DataTable dtLista;
        protected string[] sNombres;
        protected string sLista;

        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.ListBox lbLista;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        #endregion

        #region CONSTRUCTOR
        public fSeleccionarLista(string sTabla, string sTitulo)
        {
            sNombres = new string[0];
            sLista = "";
            InitializeComponent();
            Text = sTitulo;
            ObtenerDatosBD(sTabla);
        }
        #endregion

        #region EVENTOS DEL USUARIO
        /// <summary>
        /// Sólo se puede aceptar con alguna fila marcada
        /// </summary>
        private void lbLista_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnAceptar.Enabled = lbLista.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Sucede cuando se pulsa aceptar: se guardan las filas marcadas
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            int i;
            sNombres = new string[lbLista.SelectedIndices.Count];
            sLista = "";
            // SelectedIndices va en el orden de la lista, que es el orden de ID
            for (i = 0; i < sNombres.Length; i++)
            {
                DataRow dr = dtLista.Rows[lbLista.SelectedIndices[i]];
                sNombres[i] = dr[1].ToString();
                if (i > 0) sLista += ",";
                sLista += dr[0].ToString();
            }
        }
        #endregion

        #region METODOS PRIVADOS
        /// <summary>
        /// Carga las filas de la tabla en la lista
        /// </summary>
        private void ObtenerDatosBD(string sTabla)
        {
            try
            {
                OleDbConnection cn = new OleDbConnection(Global.sConexionBD);
                cn.Open();
                OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand("SELECT * FROM " + sTabla + " ORDER BY ID", cn));
                DataSet ds = new DataSet();
                da.Fill(ds);
                dtLista = ds.Tables[0];
                da.Dispose();
                cn.Close();
                cn.Dispose();
                foreach (DataRow dr in dtLista.Rows)
                {
                    lbLista.Items.Add(dr[1].ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + ex.Message, "Base de datos",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marca la fila con ese ID
        /// </summary>
        protected void Seleccionar(string sID)
        {
            int i;
            for (i = 0; i < dtLista.Rows.Count; i++)
            {
                if (dtLista.Rows[i][0].ToString() == sID) lbLista.SetSelected(i, true);
            }
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new System.Windows.Forms.Label();
            this.lbLista = new System.Windows.Forms.ListBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensaje.Location = new System.Drawing.Point(12, 9);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(360, 36);
            this.lblMensaje.TabIndex = 0;
            this.lblMensaje.Text = "<mensaje>";
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLista
            // 
            this.lbLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLista.ItemHeight = 16;
            this.lbLista.Location = new System.Drawing.Point(12, 50);
            this.lbLista.Name = "lbLista";
            this.lbLista.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbLista.Size = new System.Drawing.Size(360, 228);
            this.lbLista.TabIndex = 1;
            this.lbLista.SelectedIndexChanged += new System.EventHandler(this.lbLista_SelectedIndexChanged);
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Enabled = false;
            this.btnAceptar.Location = new System.Drawing.Point(110, 290);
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
            this.btnCancelar.Location = new System.Drawing.Point(197, 290);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(77, 29);
            this.btnCancelar.TabIndex = 20;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // fSeleccionarLista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(384, 331);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.lbLista);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fSeleccionarLista";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion

        #region METODOS PUBLICOS
        public void setMensaje(string sMensaje)
        {
            lblMensaje.Text = sMensaje;
        }
        #endregion
    }
}
