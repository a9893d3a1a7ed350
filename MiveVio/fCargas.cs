using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Cargas de un ejercicio de una categoría (T, P, M, C): un grupo por cada tabla de cargas de la
    /// categoría (Tablas), con una casilla por valor en el orden de TablasAtributos y una de
    /// observaciones. Al aceptar forma las cadenas "&amp;&amp;&amp;NNX;v1;v2;..." y
    /// "&amp;&amp;&amp;NNX;texto" que leen fPlanDia y los informes; una tabla vacía no se guarda.
    /// Al cancelar, getCargas y getObservaciones devuelven las cadenas de partida.
    /// </summary>
    public class fCargas : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        private string sCargas, sObservaciones;
        private List<string> lClaves = new List<string>();          // "&&&NNX" de cada tabla
        private List<TextBox[]> lValores = new List<TextBox[]>();
        private List<TextBox> lObservaciones = new List<TextBox>();
        #endregion

        #region CONSTRUCTOR
        public fCargas(char cCategoria, string Cargas, string Observaciones)
            : base("Cargas")
        {
            sCargas = Cargas;
            sObservaciones = Observaciones;
            InitializeComponent(cCategoria);

            // Valores guardados: cada grupo va a las casillas de su tabla
            foreach (string sGrupo in sCargas.Split(new string[] { "&&&" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int iTabla = lClaves.IndexOf("&&&" + sGrupo.Substring(0, 3));
                string[] sValores = sGrupo.Substring(3).Split(';');
                for (int a = 1; iTabla >= 0 && a < sValores.Length && a <= lValores[iTabla].Length; a++)
                    lValores[iTabla][a - 1].Text = sValores[a];
            }
            foreach (string sGrupo in sObservaciones.Split(new string[] { "&&&" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int iTabla = lClaves.IndexOf("&&&" + sGrupo.Substring(0, 3));
                if (iTabla >= 0) lObservaciones[iTabla].Text = sGrupo.Substring(4);
            }
        }
        #endregion

        #region METODOS PRIVADOS
        protected override void Aceptar()
        {
            sCargas = "";
            sObservaciones = "";
            for (int i = 0; i < lClaves.Count; i++)
            {
                string sValores = string.Concat(lValores[i].Select(tb => ";" + tb.Text));
                // Una tabla sin valores ni observaciones no se guarda
                if (sValores.Replace(";", "") == "" && lObservaciones[i].Text == "") continue;
                // Las tablas T van en orden inverso: fPlanDia lee primero C.Ana.Alác.E y después Técnica
                sCargas = lClaves[i].EndsWith("T") ? lClaves[i] + sValores + sCargas : sCargas + lClaves[i] + sValores;
                if (lObservaciones[i].Text != "") sObservaciones += lClaves[i] + ";" + lObservaciones[i].Text;
            }
        }

        /// <summary>
        /// Un grupo por tabla de la categoría: los valores de tres en tres y debajo las observaciones
        /// </summary>
        private void InitializeComponent(char cCategoria)
        {
            DataView dvTablas = Consulta("SELECT * FROM Tablas ORDER BY Tabla").DefaultView;
            DataView dvAtributos = Consulta("SELECT * FROM TablasAtributos ORDER BY Atributo").DefaultView;
            List<Control> lGrupos = new List<Control>();
            int iY = 50;

            dvTablas.RowFilter = "Tipo = '" + cCategoria + "'";
            foreach (DataRowView drTabla in dvTablas)
            {
                dvAtributos.RowFilter = "Tabla = " + drTabla["Tabla"] + " AND TipoTabla = '" + cCategoria + "'";
                GroupBox gb = new GroupBox();
                gb.Text = drTabla["Descripcion"].ToString();
                gb.Location = new Point(12, iY);
                TextBox[] tbValores = new TextBox[dvAtributos.Count];
                for (int a = 0; a < tbValores.Length; a++)
                {
                    Label lbl = new Label();
                    lbl.Text = dvAtributos[a]["Nombre"].ToString();
                    lbl.Location = new Point(10 + 150 * (a % 3), 20 + 40 * (a / 3));
                    lbl.Size = new Size(144, 15);
                    tbValores[a] = new TextBox();
                    tbValores[a].Name = "tbValor" + a.ToString();
                    tbValores[a].Location = new Point(10 + 150 * (a % 3), 36 + 40 * (a / 3));
                    tbValores[a].Width = 144;
                    gb.Controls.Add(lbl);
                    gb.Controls.Add(tbValores[a]);
                }
                int iYObs = 20 + 40 * ((tbValores.Length + 2) / 3);
                Label lblObservaciones = new Label();
                lblObservaciones.Text = "Observaciones";
                lblObservaciones.Location = new Point(10, iYObs);
                lblObservaciones.Size = new Size(144, 15);
                TextBox tbObservaciones = new TextBox();
                tbObservaciones.Name = "tbObservaciones";
                tbObservaciones.Location = new Point(10, iYObs + 16);
                tbObservaciones.Width = 444;
                gb.Controls.Add(lblObservaciones);
                gb.Controls.Add(tbObservaciones);
                gb.Size = new Size(464, iYObs + 46);

                lClaves.Add("&&&" + int.Parse(drTabla["Tabla"].ToString()).ToString("00") + cCategoria);
                lValores.Add(tbValores);
                lObservaciones.Add(tbObservaciones);
                lGrupos.Add(gb);
                iY += gb.Height + 6;
            }
            Colocar(464, iY - 56, lGrupos.ToArray());
        }
        #endregion

        #region METODOS PUBLICOS
        public string getCargas()
        {
            return sCargas;
        }

        public string getObservaciones()
        {
            return sObservaciones;
        }
        #endregion
    }
}
