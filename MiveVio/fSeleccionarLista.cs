using System;
using System.Data;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Base de los selectores de personas (fSeleccionarEntrenadores, fSeleccionarCompetidores):
    /// lista de la tabla dada ([0] ID de 3 caracteres, [1] Nombre) en la que se marcan una o
    /// varias filas; sólo se puede aceptar con alguna. Al aceptar se guardan sus nombres y la
    /// lista de sus IDs sin espacios ("001,004"), en orden de ID como los vuelve a leer PlanesBD.
    /// </summary>
    public class fSeleccionarLista : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        private DataTable dtLista;
        protected string[] sNombres;
        protected string sLista;

        private System.Windows.Forms.ListBox lbLista;
        #endregion

        #region CONSTRUCTOR
        public fSeleccionarLista(string sTabla, string sTitulo) : base(sTitulo)
        {
            sNombres = new string[0];
            sLista = "";

            lbLista = new System.Windows.Forms.ListBox();
            lbLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            lbLista.ItemHeight = 16;
            lbLista.Location = new System.Drawing.Point(12, 50);
            lbLista.Name = "lbLista";
            lbLista.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            lbLista.Size = new System.Drawing.Size(360, 228);
            lbLista.TabIndex = 1;
            lbLista.SelectedIndexChanged += new System.EventHandler(this.lbLista_SelectedIndexChanged);
            Colocar(360, 228, lbLista);
            btnAceptar.Enabled = false;

            dtLista = Consulta("SELECT * FROM " + sTabla + " ORDER BY ID");
            foreach (DataRow dr in dtLista.Rows)
            {
                lbLista.Items.Add(dr[1].ToString());
            }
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
        #endregion

        #region METODOS PROTEGIDOS
        /// <summary>
        /// Guarda las filas marcadas; SelectedIndices va en el orden de la lista, que es el de ID
        /// </summary>
        protected override void Aceptar()
        {
            int i;
            sNombres = new string[lbLista.SelectedIndices.Count];
            sLista = "";
            for (i = 0; i < sNombres.Length; i++)
            {
                DataRow dr = dtLista.Rows[lbLista.SelectedIndices[i]];
                sNombres[i] = dr[1].ToString();
                if (i > 0) sLista += ",";
                sLista += dr[0].ToString();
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
        #endregion
    }
}
