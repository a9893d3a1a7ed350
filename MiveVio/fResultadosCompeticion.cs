/*
 * Loads the competitors of one plan and any saved results. It then builds a row of controls per
 * competitor inside a scrolling panel: name, a placing combo and three shortfall boxes. Parallel
 * arrays indexed by competitor tie each row to its ID. Aceptar reads the controls back and writes
 * one PlanesResultados row for every competitor with a placing, updating the row or adding it in a
 * single adapter update.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Resultados de la competición de una planificación guardada: para cada competidor del plan
    /// (PlanesCompetidores) su puesto y sus carencias de fuerza, velocidad y resistencia. Se
    /// guardan en PlanesResultados (Resultado 1..9, Carencias con 'x' en la posición 0/1/2), que
    /// es lo que imprime rResultadoFisico; sólo los competidores con resultado tienen fila.
    /// </summary>
    public class fResultadosCompeticion : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        /// <summary>
        /// Los textos de Resultado 1..9, los mismos que imprime rResultadoFisico
        /// </summary>
        private static readonly string[] sResultados = { "Medalla de Oro", "Medalla de Plata", "Medalla de Bronce",
            "4º puesto", "5º puesto", "6º puesto", "7º puesto", "8º puesto", "< 8º puesto" };

        private int iIDPlan;
        /// <summary>
        /// Index i in this array matches index i in all four control arrays.
        /// </summary>
        private string[] sIDCompetidores;

        private System.Windows.Forms.Panel pnlCompetidores;
        private System.Windows.Forms.ComboBox[] cbResultado;
        private System.Windows.Forms.CheckBox[] cbFuerza;
        private System.Windows.Forms.CheckBox[] cbVelocidad;
        private System.Windows.Forms.CheckBox[] cbResistencia;
        #endregion

        #region CONSTRUCTOR
        public fResultadosCompeticion(int IDPlan) : base("Resultados de la competición")
        {
            iIDPlan = IDPlan;
            setMensaje("Resultado de cada competidor y carencias que presentó");

            // The ? placeholders are positional OLE DB parameters, filled from the value passed to
            // Consulta.
            DataTable dtCompetidores = Consulta("SELECT PlanesCompetidores.IDCompetidor, Competidores.Nombre FROM PlanesCompetidores, Competidores " +
                "WHERE PlanesCompetidores.IDPlan = ? AND Competidores.ID = PlanesCompetidores.IDCompetidor ORDER BY PlanesCompetidores.IDCompetidor", iIDPlan);
            DataTable dtResultados = Consulta("SELECT * FROM PlanesResultados WHERE IDPlan = ?", iIDPlan);
            int n = dtCompetidores.Rows.Count;
            sIDCompetidores = new string[n];
            cbResultado = new ComboBox[n];
            cbFuerza = new CheckBox[n];
            cbVelocidad = new CheckBox[n];
            cbResistencia = new CheckBox[n];
            pnlCompetidores = new Panel();
            pnlCompetidores.AutoScroll = true;
            pnlCompetidores.Location = new Point(12, 50);
            pnlCompetidores.Name = "pnlCompetidores";
            // Each row is 30 pixels high, with room for at least one row, up to 300 pixels before
            // AutoScroll takes over. 4 competitors give 120, and 15 give 300 with a scroll bar.
            pnlCompetidores.Size = new Size(755, Math.Min(Math.Max(n, 1) * 30, 300));

            for (int i = 0; i < n; i++)
            {
                sIDCompetidores[i] = dtCompetidores.Rows[i][0].ToString();
                Label lblNombre = new Label();
                lblNombre.Location = new Point(0, i * 30 + 4);
                lblNombre.Size = new Size(180, 20);
                lblNombre.Text = dtCompetidores.Rows[i][1].ToString();
                cbResultado[i] = new ComboBox();
                cbResultado[i].DropDownStyle = ComboBoxStyle.DropDownList;
                cbResultado[i].Items.AddRange(sResultados);
                cbResultado[i].Location = new Point(185, i * 30);
                cbResultado[i].Size = new Size(140, 21);
                cbFuerza[i] = Casilla("Falta de fuerza", 335, i);
                cbVelocidad[i] = Casilla("Falta de velocidad", 475, i);
                cbResistencia[i] = Casilla("Falta de resistencia", 615, i);

                // lo guardado para este competidor
                foreach (DataRow dr in dtResultados.Rows)
                {
                    // Column 1 holds the competitor ID, compared as text with the ID taken from
                    // PlanesCompetidores.
                    if (dr[1].ToString() != sIDCompetidores[i]) continue;
                    // Stored values run 1 to 9 and combo indexes run 0 to 8, so a saved 3 selects
                    // "Medalla de Bronce".
                    cbResultado[i].SelectedIndex = int.Parse(dr[2].ToString()) - 1;
                    // Padding to three characters lets short or empty text read as unchecked
                    // instead of failing on the index. "x" becomes "x  ", which marks only fuerza.
                    string sCarencias = dr[3].ToString().PadRight(3);
                    cbFuerza[i].Checked = sCarencias[0] == 'x';
                    cbVelocidad[i].Checked = sCarencias[1] == 'x';
                    cbResistencia[i].Checked = sCarencias[2] == 'x';
                }
                pnlCompetidores.Controls.AddRange(new Control[] { lblNombre, cbResultado[i], cbFuerza[i], cbVelocidad[i], cbResistencia[i] });
            }
            // The panel's own size is passed on, so the form grows with the number of competitors
            // up to the 300-pixel cap.
            Colocar(pnlCompetidores.Width, pnlCompetidores.Height, pnlCompetidores);
        }
        #endregion

        #region METODOS PROTEGIDOS
        /// <summary>
        /// Guarda en PlanesResultados los competidores con resultado: cambia su fila o la añade
        /// </summary>
        protected override void Aceptar()
        {
            // The whole save runs in one try. On any database error a message is shown and nothing
            // from this pass is reported as saved.
            try
            {
                OleDbConnection cn = new OleDbConnection(Global.sConexionBD);
                cn.Open();
                OleDbCommand cm = new OleDbCommand("SELECT * FROM PlanesResultados WHERE IDPlan = ?", cn);
                cm.Parameters.AddWithValue("@IDPlan", iIDPlan);
                OleDbDataAdapter da = new OleDbDataAdapter(cm);
                // The command builder creates the INSERT and UPDATE commands from the SELECT,
                // which Update needs to write new and changed rows.
                OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
                DataSet ds = new DataSet();
                da.Fill(ds);
                for (int i = 0; i < sIDCompetidores.Length; i++)
                {
                    // Competitors without a placing are skipped, and any row they already have is
                    // left as it was.
                    if (cbResultado[i].SelectedIndex == -1) continue;
                    DataRow[] drFilas = ds.Tables[0].Select("IDCompetidor = '" + sIDCompetidores[i] + "'");
                    // The row is found by competitor within this plan's rows, or a new one is
                    // made; a found row is overwritten in place.
                    DataRow dr = drFilas.Length > 0 ? drFilas[0] : ds.Tables[0].NewRow();
                    dr[0] = iIDPlan;
                    dr[1] = sIDCompetidores[i];
                    dr[2] = cbResultado[i].SelectedIndex + 1;
                    // One character per shortfall in the order fuerza, velocidad, resistencia.
                    // Fuerza and resistencia marked gives "x-x".
                    dr[3] = (cbFuerza[i].Checked ? "x" : "-") + (cbVelocidad[i].Checked ? "x" : "-") + (cbResistencia[i].Checked ? "x" : "-");
                    // Only a new row is added to the table, since a found row already belongs to
                    // it.
                    if (drFilas.Length == 0) ds.Tables[0].Rows.Add(dr);
                }
                // A single Update sends every added and changed row to the database.
                da.Update(ds);
                ds.Dispose();
                cb.Dispose();
                da.Dispose();
                cm.Dispose();
                cn.Close();
                cn.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + ex.Message, "Base de datos",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region METODOS PRIVADOS
        private CheckBox Casilla(string sTexto, int x, int i)
        {
            CheckBox c = new CheckBox();
            c.Location = new Point(x, i * 30);
            c.Size = new Size(140, 21);
            c.Text = sTexto;
            return c;
        }
        #endregion
    }
}
