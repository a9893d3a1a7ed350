using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
    /// <summary>
    /// Elige un día de una planificación entre iDiaMinimo e iDiaMaximo (desplazamientos desde la
    /// fecha de inicio). Los días se muestran con el color de su etapa y el objetivo en rojo.
    /// Los que llaman leen getDiaSeleccionado tras Dispose y sin mirar el resultado, así que el
    /// día se guarda en un campo y al cancelar sigue siendo el de partida.
    /// </summary>
    public class fSeleccionarDia : fSeleccionar
    {
        #region VARIABLES DEL FORMULARIO
        private DateTime dtFechaInicio;
        private int iNumDias;
        private int iDiaInicioFaseA, iDiaFinFaseA, iDiaInicioFaseT, iDiaFinFaseT, iDiaInicioFaseR, iDiaFinFaseR;
        private int iDiaMinimo;
        private int iDiaSeleccionado;

        private System.Windows.Forms.ListBox lbDias;
        private System.Windows.Forms.Label lblFaseA;
        private System.Windows.Forms.Label lblFaseT;
        private System.Windows.Forms.Label lblFaseR;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Una etapa ausente viene con -1 en su inicio y su fin.
        /// </summary>
        public fSeleccionarDia(string sObjetivo, DateTime dtFechaInicio, int iNumDias, int iDiaInicioFaseA, int iDiaFinFaseA, int iDiaInicioFaseT, int iDiaFinFaseT, int iDiaInicioFaseR, int iDiaFinFaseR, int iDiaMinimo, int iDiaMaximo, DateTime dtSeleccionado)
            : base("Seleccionar día")
        {
            this.dtFechaInicio = dtFechaInicio.Date;
            this.iNumDias = iNumDias;
            this.iDiaInicioFaseA = iDiaInicioFaseA;
            this.iDiaFinFaseA = iDiaFinFaseA;
            this.iDiaInicioFaseT = iDiaInicioFaseT;
            this.iDiaFinFaseT = iDiaFinFaseT;
            this.iDiaInicioFaseR = iDiaInicioFaseR;
            this.iDiaFinFaseR = iDiaFinFaseR;
            this.iDiaMinimo = iDiaMinimo;

            // el día de partida, dentro del intervalo permitido
            iDiaSeleccionado = Math.Min(Math.Max(dtSeleccionado.Date.Subtract(this.dtFechaInicio).Days, iDiaMinimo), iDiaMaximo);

            InitializeComponent();
            setMensaje("Objetivo: '" + sObjetivo + "'");
            lblFaseA.BackColor = ((SolidBrush)Global.bFaseA).Color;
            lblFaseT.BackColor = ((SolidBrush)Global.bFaseT).Color;
            lblFaseR.BackColor = ((SolidBrush)Global.bFaseR).Color;

            for (int i = iDiaMinimo; i <= iDiaMaximo; i++)
            {
                lbDias.Items.Add(this.dtFechaInicio.AddDays(i).ToLongDateString());
            }
            lbDias.SelectedIndex = iDiaSeleccionado - iDiaMinimo;
        }
        #endregion

        #region EVENTOS DEL USUARIO
        private void lbDias_DoubleClick(object sender, EventArgs e)
        {
            btnAceptar.PerformClick();
        }

        /// <summary>
        /// Cada día se pinta con el color de su etapa; el objetivo (último día) en rojo
        /// </summary>
        private void lbDias_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            int iDia = e.Index + iDiaMinimo;
            Brush bFondo = Brushes.White;
            if (iDia >= iDiaInicioFaseA && iDia <= iDiaFinFaseA) bFondo = Global.bFaseA;
            if (iDia >= iDiaInicioFaseT && iDia <= iDiaFinFaseT) bFondo = Global.bFaseT;
            if (iDia >= iDiaInicioFaseR && iDia <= iDiaFinFaseR) bFondo = Global.bFaseR;
            if (iDia == iNumDias - 1) bFondo = Brushes.Red;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.DrawBackground();
            }
            else
            {
                e.Graphics.FillRectangle(bFondo, e.Bounds);
            }
            e.Graphics.DrawString(lbDias.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds.X + 2, e.Bounds.Y + 1);
        }
        #endregion

        #region METODOS PRIVADOS
        protected override void Aceptar()
        {
            iDiaSeleccionado = lbDias.SelectedIndex + iDiaMinimo;
        }

        private void InitializeComponent()
        {
            this.lbDias = new System.Windows.Forms.ListBox();
            this.lblFaseA = new System.Windows.Forms.Label();
            this.lblFaseT = new System.Windows.Forms.Label();
            this.lblFaseR = new System.Windows.Forms.Label();
            // 
            // lbDias
            // 
            this.lbDias.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbDias.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lbDias.ItemHeight = 18;
            this.lbDias.Location = new System.Drawing.Point(12, 50);
            this.lbDias.Name = "lbDias";
            this.lbDias.Size = new System.Drawing.Size(330, 292);
            this.lbDias.TabIndex = 1;
            this.lbDias.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbDias_DrawItem);
            this.lbDias.DoubleClick += new System.EventHandler(this.lbDias_DoubleClick);
            // 
            // lblFaseA, lblFaseT, lblFaseR: leyenda de las etapas
            // 
            this.lblFaseA.Location = new System.Drawing.Point(12, 350);
            this.lblFaseA.Size = new System.Drawing.Size(106, 20);
            this.lblFaseA.Text = "Acumulación";
            this.lblFaseA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFaseT.Location = new System.Drawing.Point(124, 350);
            this.lblFaseT.Size = new System.Drawing.Size(106, 20);
            this.lblFaseT.Text = "Transformación";
            this.lblFaseT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFaseR.Location = new System.Drawing.Point(236, 350);
            this.lblFaseR.Size = new System.Drawing.Size(106, 20);
            this.lblFaseR.Text = "Realización";
            this.lblFaseR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Colocar(330, 320, this.lbDias, this.lblFaseA, this.lblFaseT, this.lblFaseR);
        }
        #endregion

        #region METODOS PUBLICOS
        /// <summary>
        /// Día elegido, contado desde la fecha de inicio (0 = primer día)
        /// </summary>
        public int getDiaSeleccionado()
        {
            return iDiaSeleccionado;
        }
        #endregion
    }
}
