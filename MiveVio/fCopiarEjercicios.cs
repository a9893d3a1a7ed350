/*
 * A copy dialog that overwrites days of a plan with the exercises and sessions of another day or
 * range of days. The user picks an origin day, or an origin range, and a destination range, each
 * through a day picker. The picks are kept as dates and written back to the labels after every
 * change. On Copy, the ranges are checked and turned into zero-based offsets from the plan start.
 * The selected lists are then copied in place into the plan's per-day arrays, and the dialog
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MiveVio
{
    /// <summary>
    /// Dialog that copies planned exercises and sessions from one origin day, or an origin range,
    /// onto an inclusive range of destination days in the given plan. Days are stored as dates and
    /// turned into zero-based offsets from the plan start only when copying.
    /// </summary>
    public class fCopiarEjercicios : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the plan whose per-day lists are read and overwritten. Those lists are indexed by
        /// each day's offset from dtFechaInicio.
        /// </summary>
        Planificacion pPlan;

        /// <summary>
        /// Used only while rbUnDia is checked.
        /// </summary>
        DateTime dtOrigen;
        /// <summary>
        /// Origin range bounds for the several-days mode. The A handler keeps A on or before B.
        /// </summary>
        DateTime dtOrigenA;
        DateTime dtOrigenB;
        /// <summary>
        /// Destination range bounds, used in both origin modes. Both bounds are inclusive.
        /// </summary>
        DateTime dtDestinoA;
        DateTime dtDestinoB;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.CheckBox cbFT;
        private System.Windows.Forms.CheckBox cbTT;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbOrigen;
        private System.Windows.Forms.GroupBox gbDestino;
        private System.Windows.Forms.RadioButton rbVariosDias;
        private System.Windows.Forms.RadioButton rbUnDia;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOrigenB;
        private System.Windows.Forms.Label lblOrigenA;
        private System.Windows.Forms.Label lblOrigen;
        private System.Windows.Forms.Label lblDestinoB;
        private System.Windows.Forms.Label lblDestinoA;

        public fCopiarEjercicios(Planificacion Plan)
        {
            pPlan = Plan;
            // Must run before the label settings and EscribirFechas below, which use the controls
            // it creates. rbUnDia is checked before its handler is attached, so that handler never
            // disables the range labels at startup.
            InitializeComponent();
            
            // Every date starts at the plan's first day, so all initial ranges are a single day 0
            // and pass the length check.
            dtOrigen = pPlan.dtFechaInicio;
            dtOrigenA = pPlan.dtFechaInicio;
            dtOrigenB = pPlan.dtFechaInicio;
            dtDestinoA = pPlan.dtFechaInicio;
            dtDestinoB = pPlan.dtFechaInicio;

            // These start disabled to match rbUnDia being checked by default. Only the controls of
            // the active origin mode are clickable.
            lblOrigenA.Enabled = false;
            lblOrigenB.Enabled = false;
            // The date labels have no designer text, so this call is what first shows the dates.
            EscribirFechas();
        }

        /// <summary>
        /// Both check boxes start checked in InitializeComponent, so the Copy button starts enabled
        /// without this handler running.
        /// </summary>
        private void cbFT_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is shared by both check boxes. Copying is only possible when at least
            // one kind of data is selected, so a copy always changes something.
            if (cbFT.Checked || cbTT.Checked)
            {
                btnSeleccionar.Enabled = true;
            }
            else
            {
                btnSeleccionar.Enabled = false;
            }
        }

        private void rbUnDia_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired to both radio buttons, and it enables the date labels of
            // whichever mode is selected.
            if (rbUnDia.Checked)
            {
                lblOrigenA.Enabled = false;
                lblOrigenB.Enabled = false;
                lblOrigen.Enabled = true;
            }
            else
            {
                lblOrigenA.Enabled = true;
                lblOrigenB.Enabled = true;
                lblOrigen.Enabled = false;
            }
        }

        private void lblOrigen_Click(object sender, EventArgs e)
        {
            fSeleccionarDia frm;
            // The ShowDialog result is not checked, so closing the picker still replaces the date
            // with whatever offset it returns.
            frm = new fSeleccionarDia(pPlan.sObjetivo, pPlan.dtFechaInicio, pPlan.iNumDias,
                                      pPlan.iDiaInicioFaseA, pPlan.iDiaFinFaseA, pPlan.iDiaInicioFaseT, pPlan.iDiaFinFaseT, pPlan.iDiaInicioFaseR, pPlan.iDiaFinFaseR,
                                      0, pPlan.iNumDias - 1, dtOrigen);
            frm.ShowDialog();
            frm.Dispose();
            // The picker returns a zero-based day offset, bounded here to 0..iNumDias-1, and it is
            // converted back to a date from the plan start.
            dtOrigen = pPlan.dtFechaInicio.AddDays(frm.getDiaSeleccionado());
            EscribirFechas();
        }

        private void lblOrigenA_Click(object sender, EventArgs e)
        {
            fSeleccionarDia frm;
            frm = new fSeleccionarDia(pPlan.sObjetivo, pPlan.dtFechaInicio, pPlan.iNumDias,
                                      pPlan.iDiaInicioFaseA, pPlan.iDiaFinFaseA, pPlan.iDiaInicioFaseT, pPlan.iDiaFinFaseT, pPlan.iDiaInicioFaseR, pPlan.iDiaFinFaseR,
                                      0, pPlan.iNumDias - 1, dtOrigenA);
            frm.ShowDialog();
            frm.Dispose();
            dtOrigenA = pPlan.dtFechaInicio.AddDays(frm.getDiaSeleccionado());
            // Keeps origin A no later than origin B after A moves forward.
            if (dtOrigenA > dtOrigenB) dtOrigenB = dtOrigenA;
            // If A is picked after B, B moves up with it. For example, with B on day 6 and day 8
            // picked, both become day 8, a one-day range. Moving A earlier leaves B where it is.
            EscribirFechas();
        }

        private void lblOrigenB_Click(object sender, EventArgs e)
        {
            fSeleccionarDia frm;
            frm = new fSeleccionarDia(pPlan.sObjetivo, pPlan.dtFechaInicio, pPlan.iNumDias,
                                      pPlan.iDiaInicioFaseA, pPlan.iDiaFinFaseA, pPlan.iDiaInicioFaseT, pPlan.iDiaFinFaseT, pPlan.iDiaInicioFaseR, pPlan.iDiaFinFaseR,
                                      dtOrigenA.Subtract(pPlan.dtFechaInicio).Days, pPlan.iNumDias - 1, dtOrigenB);
            frm.ShowDialog();
            frm.Dispose();
            dtOrigenB = pPlan.dtFechaInicio.AddDays(frm.getDiaSeleccionado());
            EscribirFechas();
        }

        private void lblDestinoA_Click(object sender, EventArgs e)
        {
            fSeleccionarDia frm;
            frm = new fSeleccionarDia(pPlan.sObjetivo, pPlan.dtFechaInicio, pPlan.iNumDias,
                                      pPlan.iDiaInicioFaseA, pPlan.iDiaFinFaseA, pPlan.iDiaInicioFaseT, pPlan.iDiaFinFaseT, pPlan.iDiaInicioFaseR, pPlan.iDiaFinFaseR,
                                      0, pPlan.iNumDias - 1, dtDestinoA);
            frm.ShowDialog();
            frm.Dispose();
            dtDestinoA = pPlan.dtFechaInicio.AddDays(frm.getDiaSeleccionado());
            // Keeps destination A no later than destination B, for the same reason as the origin
            // range.
            if (dtDestinoA > dtDestinoB) dtDestinoB = dtDestinoA;
            // For example, picking day 12 with B on day 10 sets both to day 12.
            EscribirFechas();
        }

        private void lblDestinoB_Click(object sender, EventArgs e)
        {
            fSeleccionarDia frm;
            frm = new fSeleccionarDia(pPlan.sObjetivo, pPlan.dtFechaInicio, pPlan.iNumDias,
                                      pPlan.iDiaInicioFaseA, pPlan.iDiaFinFaseA, pPlan.iDiaInicioFaseT, pPlan.iDiaFinFaseT, pPlan.iDiaInicioFaseR, pPlan.iDiaFinFaseR,
                                      dtDestinoA.Subtract(pPlan.dtFechaInicio).Days, pPlan.iNumDias - 1, dtDestinoB);
            frm.ShowDialog();
            frm.Dispose();
            dtDestinoB = pPlan.dtFechaInicio.AddDays(frm.getDiaSeleccionado());
            EscribirFechas();
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            CopiarEjercicios();
        }

        /// <summary>
        /// Rewrites all five labels from the date fields after every change, so the labels never
        /// lag behind the stored dates. ToShortDateString formats each date in the current culture.
        /// </summary>
        private void EscribirFechas()
        {
            lblOrigen.Text = dtOrigen.ToShortDateString();
            lblOrigenA.Text = dtOrigenA.ToShortDateString();
            lblOrigenB.Text = dtOrigenB.ToShortDateString();
            lblDestinoA.Text = dtDestinoA.ToShortDateString();
            lblDestinoB.Text = dtDestinoB.ToShortDateString();
        }

        private void CopiarEjercicios()
        {
            int iOrigenA, iOrigenB, iDestinoA, iDestinoB, iDiasOrigen, iDiasDestino;

            if (rbVariosDias.Checked)
            {
                // Both ranges are inclusive, so equal differences mean equal day counts. For
                // example, 3..5 and 10..12 both give 2. An origin range of one day (difference 0)
                // therefore only accepts a one-day destination.
                iDiasOrigen = dtOrigenB.Subtract(dtOrigenA).Days;
                iDiasDestino = dtDestinoB.Subtract(dtDestinoA).Days;
                if (iDiasOrigen != iDiasDestino)
                {
                    MessageBox.Show("Cuando se han seleccionado varios días como origen, " +
                                    "es necesario que el número de días coincida en origen y destino\r\n\r\n" +
                                    "(Días en el intervalo de origen: " + iDiasOrigen + ")" +
                                    "\r\n(Días en el intervalo de destino: " + iDiasDestino + ")", "Copiar ejercicios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // This runs only after the length check. A mismatch therefore returns with the hand
            // cursor still in place. The form closes below without resetting the cursor.
            btnSeleccionar.Cursor = Cursors.WaitCursor;

            // Calcular orígenes relativos
            if (rbUnDia.Checked)
            {
                // Here origin A equals origin B, which tells the copy routines not to advance the
                // source day.
                iOrigenA = dtOrigen.Subtract(pPlan.dtFechaInicio).Days;
                iOrigenB = iOrigenA;                
            }
            else
            {
                iOrigenA = dtOrigenA.Subtract( pPlan.dtFechaInicio).Days;
                iOrigenB = dtOrigenB.Subtract(pPlan.dtFechaInicio).Days;
            }
            // Destination offsets are computed the same way in both modes. For example, a
            // destination one week after the plan start gives offset 7.
            iDestinoA = dtDestinoA.Subtract(pPlan.dtFechaInicio).Days;
            iDestinoB = dtDestinoB.Subtract(pPlan.dtFechaInicio).Days;

            // Copiar los ejercicios FT
            if (cbFT.Checked)
            {
                // The two copies are independent and use the same offsets. Unchecking one box
                // leaves that list untouched on every destination day.
                CopiarEjerciciosFT(iOrigenA, iOrigenB, iDestinoA, iDestinoB);
            }
            // Copiar las sesiones TT
            if (cbTT.Checked)
            {
                CopiarSesionesTT(iOrigenA, iOrigenB, iDestinoA, iDestinoB);
            }
            // OK tells the caller that the plan was changed. The Cancel button closes the dialog
            // with Cancel through its DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Copies one source day into each destination day. The source day either stays fixed or
        /// advances together with the destination day.
        /// </summary>
        private void CopiarEjerciciosFT(int iOrigenA, int iOrigenB, int iDestinoA, int iDestinoB)
        {
            int i, j;
            int iOrigen = iOrigenA;
            int iPaso = 1;
            bool bIncremento;

            // With a single origin day every destination day gets the same source. With a range
            // the source advances one day per destination day. For example, origin 3..5 onto
            // destination 10..12 copies 3→10, 4→11 and 5→12, while origin 3 onto 10..12 copies day
            // 3 three times.
            if (iOrigenA != iOrigenB) bIncremento = true;
            else bIncremento = false;
            // A destination range later than its origin range is copied from the last day back, so
            // an overlapping origin day is read before it is written: 3..5 onto 4..6 copies 5→6,
            // 4→5 and 3→4.
            if (bIncremento && iDestinoA > iOrigenA)
            {
                iPaso = -1;
                iOrigen = iOrigenB;
            }
       
            // The start index picks the end of the range the loop begins from. The condition keeps
            // i inside destination A..B in both directions. An earlier destination runs forward,
            // so each origin day is read before it is overwritten. For example, 4..6 onto 3..5
            // copies 4→3, 5→4 and 6→5.
            for (i = iPaso > 0 ? iDestinoA : iDestinoB; i >= iDestinoA && i <= iDestinoB; i += iPaso)
            {
                // Whole per-day entries are assigned here. The per-slot lists below are copied
                // element by element into the destination day's existing inner arrays.
                pPlan.sListaEjerciciosFT[i] = pPlan.sListaEjerciciosFT[iOrigen];		
                pPlan.sListaEjerciciosFTSesion[i] = pPlan.sListaEjerciciosFTSesion[iOrigen];		
                // Each day's per-slot arrays are walked for 200 entries, so every inner array must
                // hold at least that many.
                for (j = 0; j < CTE.MAX; j++)
                {
                    pPlan.sListaEjerciciosFTCargasT[i][j] = pPlan.sListaEjerciciosFTCargasT[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasP[i][j] = pPlan.sListaEjerciciosFTCargasP[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasM[i][j] = pPlan.sListaEjerciciosFTCargasM[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasC[i][j] = pPlan.sListaEjerciciosFTCargasC[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasObservacionesT[i][j] = pPlan.sListaEjerciciosFTCargasObservacionesT[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasObservacionesP[i][j] = pPlan.sListaEjerciciosFTCargasObservacionesP[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasObservacionesM[i][j] = pPlan.sListaEjerciciosFTCargasObservacionesM[iOrigen][j];
                    pPlan.sListaEjerciciosFTCargasObservacionesC[i][j] = pPlan.sListaEjerciciosFTCargasObservacionesC[iOrigen][j];
                    pPlan.iListaEjerciciosFTMaterial[i][j] = pPlan.iListaEjerciciosFTMaterial[iOrigen][j];
                }
                // The source moves by the same step as the destination, which keeps them aligned.
                // Running backward from 3..5 onto 4..6, the source starts at 5 for day 6, then 4
                // for day 5.
                if (bIncremento) iOrigen += iPaso;
            }
        }

        /// <summary>
        /// Applies the same origin-to-destination day mapping as the physical-technical copy, with
        /// one session entry per day.
        /// </summary>
        private void CopiarSesionesTT(int iOrigenA, int iOrigenB, int iDestinoA, int iDestinoB)
        {
            int i;
            int iOrigen = iOrigenA;
            int iPaso = 1;
            bool bIncremento;

            if (iOrigenA != iOrigenB) bIncremento = true;
            else bIncremento = false;
            // A destination later than the origin is walked backward, exactly as in the
            // physical-technical copy, so overlapping ranges read each origin day before writing
            // it.
            if (bIncremento && iDestinoA > iOrigenA)
            {
                iPaso = -1;
                iOrigen = iOrigenB;
            }

            for (i = iPaso > 0 ? iDestinoA : iDestinoB; i >= iDestinoA && i <= iDestinoB; i += iPaso)
            {
                // In single-day mode, bIncremento is false and every destination day receives the
                // same session.
                pPlan.sListaSesionesTT[i] = pPlan.sListaSesionesTT[iOrigen];
                if (bIncremento) iOrigen += iPaso;
            }
        }


        /// <summary>
        /// Builds and wires the controls. Both check boxes are attached to cbFT_CheckedChanged, and
        /// both radio buttons to rbUnDia_CheckedChanged. cbFT, cbTT and rbUnDia start checked,
        /// which the constructor's label setup and the initially enabled Copy button rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCopiarEjercicios));
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.btnVolver = new System.Windows.Forms.Button();
            this.cbFT = new System.Windows.Forms.CheckBox();
            this.cbTT = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbOrigen = new System.Windows.Forms.GroupBox();
            this.lblOrigenB = new System.Windows.Forms.Label();
            this.lblOrigenA = new System.Windows.Forms.Label();
            this.lblOrigen = new System.Windows.Forms.Label();
            this.rbVariosDias = new System.Windows.Forms.RadioButton();
            this.rbUnDia = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbDestino = new System.Windows.Forms.GroupBox();
            this.lblDestinoB = new System.Windows.Forms.Label();
            this.lblDestinoA = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbOrigen.SuspendLayout();
            this.gbDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionar.Location = new System.Drawing.Point(79, 357);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(101, 26);
            this.btnSeleccionar.TabIndex = 40;
            this.btnSeleccionar.Text = "Copiar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnVolver
            // 
            this.btnVolver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVolver.Location = new System.Drawing.Point(202, 357);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(101, 26);
            this.btnVolver.TabIndex = 50;
            this.btnVolver.Text = "Cancelar";
            this.btnVolver.UseVisualStyleBackColor = true;
            // 
            // cbFT
            // 
            this.cbFT.AutoSize = true;
            this.cbFT.Checked = true;
            this.cbFT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFT.Location = new System.Drawing.Point(10, 7);
            this.cbFT.Name = "cbFT";
            this.cbFT.Size = new System.Drawing.Size(265, 20);
            this.cbFT.TabIndex = 10;
            this.cbFT.Text = "Copiar lista de ejercicios Físico Ténicos";
            this.cbFT.UseVisualStyleBackColor = true;
            this.cbFT.CheckedChanged += new System.EventHandler(this.cbFT_CheckedChanged);
            // 
            // cbTT
            // 
            this.cbTT.AutoSize = true;
            this.cbTT.Checked = true;
            this.cbTT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTT.Location = new System.Drawing.Point(10, 31);
            this.cbTT.Name = "cbTT";
            this.cbTT.Size = new System.Drawing.Size(278, 20);
            this.cbTT.TabIndex = 20;
            this.cbTT.Text = "Copiar lista de sesiones Técnico Tácticas";
            this.cbTT.UseVisualStyleBackColor = true;
            this.cbTT.CheckedChanged += new System.EventHandler(this.cbFT_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbFT);
            this.panel1.Controls.Add(this.cbTT);
            this.panel1.Location = new System.Drawing.Point(26, 272);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(328, 60);
            this.panel1.TabIndex = 3;
            // 
            // gbOrigen
            // 
            this.gbOrigen.Controls.Add(this.lblOrigenB);
            this.gbOrigen.Controls.Add(this.lblOrigenA);
            this.gbOrigen.Controls.Add(this.lblOrigen);
            this.gbOrigen.Controls.Add(this.rbVariosDias);
            this.gbOrigen.Controls.Add(this.rbUnDia);
            this.gbOrigen.Controls.Add(this.label1);
            this.gbOrigen.Location = new System.Drawing.Point(12, 13);
            this.gbOrigen.Name = "gbOrigen";
            this.gbOrigen.Size = new System.Drawing.Size(358, 145);
            this.gbOrigen.TabIndex = 1;
            this.gbOrigen.TabStop = false;
            this.gbOrigen.Text = "Origen";
            // 
            // lblOrigenB
            // 
            this.lblOrigenB.BackColor = System.Drawing.Color.White;
            this.lblOrigenB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigenB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrigenB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigenB.Location = new System.Drawing.Point(204, 100);
            this.lblOrigenB.Name = "lblOrigenB";
            this.lblOrigenB.Size = new System.Drawing.Size(100, 22);
            this.lblOrigenB.TabIndex = 5;
            this.lblOrigenB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrigenB.Click += new System.EventHandler(this.lblOrigenB_Click);
            // 
            // lblOrigenA
            // 
            this.lblOrigenA.BackColor = System.Drawing.Color.White;
            this.lblOrigenA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigenA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrigenA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigenA.Location = new System.Drawing.Point(47, 100);
            this.lblOrigenA.Name = "lblOrigenA";
            this.lblOrigenA.Size = new System.Drawing.Size(100, 22);
            this.lblOrigenA.TabIndex = 4;
            this.lblOrigenA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrigenA.Click += new System.EventHandler(this.lblOrigenA_Click);
            // 
            // lblOrigen
            // 
            this.lblOrigen.BackColor = System.Drawing.Color.White;
            this.lblOrigen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrigen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigen.Location = new System.Drawing.Point(47, 44);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(100, 22);
            this.lblOrigen.TabIndex = 2;
            this.lblOrigen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrigen.Click += new System.EventHandler(this.lblOrigen_Click);
            // 
            // rbVariosDias
            // 
            this.rbVariosDias.AutoSize = true;
            this.rbVariosDias.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbVariosDias.Location = new System.Drawing.Point(22, 79);
            this.rbVariosDias.Name = "rbVariosDias";
            this.rbVariosDias.Size = new System.Drawing.Size(97, 20);
            this.rbVariosDias.TabIndex = 3;
            this.rbVariosDias.Text = "Varios días:";
            this.rbVariosDias.UseVisualStyleBackColor = true;
            this.rbVariosDias.CheckedChanged += new System.EventHandler(this.rbUnDia_CheckedChanged);
            // 
            // rbUnDia
            // 
            this.rbUnDia.AutoSize = true;
            this.rbUnDia.Checked = true;
            this.rbUnDia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUnDia.Location = new System.Drawing.Point(22, 22);
            this.rbUnDia.Name = "rbUnDia";
            this.rbUnDia.Size = new System.Drawing.Size(68, 20);
            this.rbUnDia.TabIndex = 1;
            this.rbUnDia.TabStop = true;
            this.rbUnDia.Text = "Un día:";
            this.rbUnDia.UseVisualStyleBackColor = true;
            this.rbUnDia.CheckedChanged += new System.EventHandler(this.rbUnDia_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(129, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "hasta";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbDestino
            // 
            this.gbDestino.Controls.Add(this.lblDestinoB);
            this.gbDestino.Controls.Add(this.lblDestinoA);
            this.gbDestino.Controls.Add(this.label2);
            this.gbDestino.Location = new System.Drawing.Point(12, 171);
            this.gbDestino.Name = "gbDestino";
            this.gbDestino.Size = new System.Drawing.Size(358, 74);
            this.gbDestino.TabIndex = 2;
            this.gbDestino.TabStop = false;
            this.gbDestino.Text = "Destino";
            // 
            // lblDestinoB
            // 
            this.lblDestinoB.BackColor = System.Drawing.Color.White;
            this.lblDestinoB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDestinoB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDestinoB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestinoB.Location = new System.Drawing.Point(204, 28);
            this.lblDestinoB.Name = "lblDestinoB";
            this.lblDestinoB.Size = new System.Drawing.Size(100, 22);
            this.lblDestinoB.TabIndex = 7;
            this.lblDestinoB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDestinoB.Click += new System.EventHandler(this.lblDestinoB_Click);
            // 
            // lblDestinoA
            // 
            this.lblDestinoA.BackColor = System.Drawing.Color.White;
            this.lblDestinoA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDestinoA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDestinoA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestinoA.Location = new System.Drawing.Point(47, 28);
            this.lblDestinoA.Name = "lblDestinoA";
            this.lblDestinoA.Size = new System.Drawing.Size(100, 22);
            this.lblDestinoA.TabIndex = 6;
            this.lblDestinoA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDestinoA.Click += new System.EventHandler(this.lblDestinoA_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(129, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "hasta";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fCopiarEjercicios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 399);
            this.Controls.Add(this.gbDestino);
            this.Controls.Add(this.gbOrigen);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.btnVolver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fCopiarEjercicios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copiar ejercicios";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbOrigen.ResumeLayout(false);
            this.gbOrigen.PerformLayout();
            this.gbDestino.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when it exists, then lets the base form release its
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
