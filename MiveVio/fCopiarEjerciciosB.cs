/*
 * Copies per-day training data from one Planificacion into another. The user picks either a single
 * source day or a source range, plus a destination range, by clicking date labels that open
 * fSeleccionarDia; the chosen dates are kept in DateTime fields and shown by EscribirFechas. On
 * import, each date is turned into a day offset from its plan's dtFechaInicio, and the offsets go
 * to CopiarEjerciciosFT and/or CopiarSesionesTT, depending on the two checkboxes. Those methods
 * write straight into the destination plan's per-day arrays, after which the dialog closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace MiveVio
{
    public partial class fCopiarEjerciciosB : Form
    {
        /// <summary>
        /// Both plans come from the caller; only pPlanDestino is written to, and the writes land in
        /// the caller's object.
        /// </summary>
        Planificacion pPlanOrigen;
        Planificacion pPlanDestino;

        /// <summary>
        /// dtOrigen is used in single-day mode, dtOrigenA/dtOrigenB in range mode, and
        /// dtDestinoA/dtDestinoB in both. All five start at their plan's start date, so every
        /// offset begins at 0.
        /// </summary>
        DateTime dtOrigen;
        DateTime dtOrigenA;
        DateTime dtOrigenB;
        DateTime dtDestinoA;
        DateTime dtDestinoB;
        
        public fCopiarEjerciciosB(Planificacion PlanOrigen, Planificacion PlanDestino)
        {
            this.pPlanOrigen = PlanOrigen;
            this.pPlanDestino = PlanDestino;

            // Controls only exist after InitializeComponent, so the group box titles and label
            // states must be set after this call.
            InitializeComponent();

            this.gbOrigen.Text = "Origen: '" + this.pPlanOrigen.sObjetivo + "'";
            this.gbDestino.Text = "Destino: '" + this.pPlanDestino.sObjetivo + "'";

            this.dtOrigen = this.pPlanOrigen.dtFechaInicio;
            this.dtOrigenA = this.pPlanOrigen.dtFechaInicio;
            this.dtOrigenB = this.pPlanOrigen.dtFechaInicio;
            this.dtDestinoA = this.pPlanDestino.dtFechaInicio;
            this.dtDestinoB = this.pPlanDestino.dtFechaInicio;
            
            // rbUnDia starts checked in the designer and rbUnDia_CheckedChanged only runs on a
            // change, so the range labels are disabled here by hand to match the default mode.
            this.lblOrigenA.Enabled = false;
            this.lblOrigenB.Enabled = false;

            EscribirFechas();
        }

        /// <summary>
        /// Shared by both checkboxes. Import is enabled only while at least one list is ticked, so
        /// ImportarEjercicios is never reached with nothing to copy.
        /// </summary>
        private void cbFT_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbFT.Checked || this.cbTT.Checked)
            {
                this.btnSeleccionar.Enabled = true;
            }
            else
            {
                this.btnSeleccionar.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to both radio buttons, and it reads only rbUnDia. Both calls fired by a single
        /// switch therefore leave the same state: only the labels of the active mode are clickable.
        /// </summary>
        private void rbUnDia_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbUnDia.Checked)
            {
                this.lblOrigenA.Enabled = false;
                this.lblOrigenB.Enabled = false;
                this.lblOrigen.Enabled = true;
            }
            else
            {
                this.lblOrigenA.Enabled = true;
                this.lblOrigenB.Enabled = true;
                this.lblOrigen.Enabled = false;
            }
        }

        private void lblOrigen_Click(object sender, EventArgs e)
        {
            // Offers the whole plan (offsets 0 to iNumDias - 1) with the current date preselected.
            fSeleccionarDia f = new fSeleccionarDia(
                this.pPlanOrigen.sObjetivo,
                this.pPlanOrigen.dtFechaInicio, this.pPlanOrigen.iNumDias,
                this.pPlanOrigen.iDiaInicioFaseA, this.pPlanOrigen.iDiaFinFaseA,
                this.pPlanOrigen.iDiaInicioFaseT, this.pPlanOrigen.iDiaFinFaseT,
                this.pPlanOrigen.iDiaInicioFaseR, this.pPlanOrigen.iDiaFinFaseR,
                0, this.pPlanOrigen.iNumDias - 1, dtOrigen);
            f.ShowDialog();
            f.Dispose();

            // The picker returns a day offset, which is turned back into a date. For example, a
            // start of 1 March with offset 4 gives 5 March.
            dtOrigen = this.pPlanOrigen.dtFechaInicio.AddDays(f.getDiaSeleccionado());

            EscribirFechas();
        }

        private void lblOrigenA_Click(object sender, EventArgs e)
        {
            fSeleccionarDia f = new fSeleccionarDia(
                this.pPlanOrigen.sObjetivo,
                this.pPlanOrigen.dtFechaInicio, this.pPlanOrigen.iNumDias,
                this.pPlanOrigen.iDiaInicioFaseA, this.pPlanOrigen.iDiaFinFaseA,
                this.pPlanOrigen.iDiaInicioFaseT, this.pPlanOrigen.iDiaFinFaseT,
                this.pPlanOrigen.iDiaInicioFaseR, this.pPlanOrigen.iDiaFinFaseR,
                0, this.pPlanOrigen.iNumDias - 1, dtOrigenA);
            f.ShowDialog();
            f.Dispose();

            dtOrigenA = this.pPlanOrigen.dtFechaInicio.AddDays(f.getDiaSeleccionado());

            // Keeps the range ordered: if the start moves past the end, the end is pulled up to
            // it. For example, A = day 10 and B = day 7 makes B day 10.
            if (dtOrigenA > dtOrigenB)
                dtOrigenB = dtOrigenA;

            EscribirFechas();
        }

        private void lblOrigenB_Click(object sender, EventArgs e)
        {
            // Passes the offset of dtOrigenA where the other pickers pass 0, as the low end of the
            // offered days, so the range end is offered from the range start onward.
            fSeleccionarDia f = new fSeleccionarDia(
                this.pPlanOrigen.sObjetivo,
                this.pPlanOrigen.dtFechaInicio, this.pPlanOrigen.iNumDias,
                this.pPlanOrigen.iDiaInicioFaseA, this.pPlanOrigen.iDiaFinFaseA,
                this.pPlanOrigen.iDiaInicioFaseT, this.pPlanOrigen.iDiaFinFaseT,
                this.pPlanOrigen.iDiaInicioFaseR, this.pPlanOrigen.iDiaFinFaseR,
                dtOrigenA.Subtract(this.pPlanOrigen.dtFechaInicio).Days, 
                this.pPlanOrigen.iNumDias - 1, dtOrigenB);
            f.ShowDialog();
            f.Dispose();

            dtOrigenB = this.pPlanOrigen.dtFechaInicio.AddDays(f.getDiaSeleccionado());

            EscribirFechas();
        }

        private void lblDestinoA_Click(object sender, EventArgs e)
        {
            fSeleccionarDia f = new fSeleccionarDia(
                this.pPlanDestino.sObjetivo,
                this.pPlanDestino.dtFechaInicio, this.pPlanDestino.iNumDias,
                this.pPlanDestino.iDiaInicioFaseA, this.pPlanDestino.iDiaFinFaseA,
                this.pPlanDestino.iDiaInicioFaseT, this.pPlanDestino.iDiaFinFaseT,
                this.pPlanDestino.iDiaInicioFaseR, this.pPlanDestino.iDiaFinFaseR,
                0, this.pPlanDestino.iNumDias - 1, dtDestinoA);
            f.ShowDialog();
            f.Dispose();

            dtDestinoA = this.pPlanDestino.dtFechaInicio.AddDays(f.getDiaSeleccionado());

            // Same ordering rule as the source range, applied to the destination pair.
            if (dtDestinoA > dtDestinoB)
                dtDestinoB = dtDestinoA;

            EscribirFechas();
        }

        private void lblDestinoB_Click(object sender, EventArgs e)
        {
            // Like lblOrigenB_Click, this uses dtDestinoA's offset as the low end of the offered
            // days.
            fSeleccionarDia f = new fSeleccionarDia(
                this.pPlanDestino.sObjetivo,
                this.pPlanDestino.dtFechaInicio, this.pPlanDestino.iNumDias,
                this.pPlanDestino.iDiaInicioFaseA, this.pPlanDestino.iDiaFinFaseA,
                this.pPlanDestino.iDiaInicioFaseT, this.pPlanDestino.iDiaFinFaseT,
                this.pPlanDestino.iDiaInicioFaseR, this.pPlanDestino.iDiaFinFaseR,
                dtDestinoA.Subtract(this.pPlanDestino.dtFechaInicio).Days,
                this.pPlanDestino.iNumDias - 1, dtDestinoB);
            f.ShowDialog();
            f.Dispose();

            dtDestinoB = this.pPlanDestino.dtFechaInicio.AddDays(f.getDiaSeleccionado());

            EscribirFechas();
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            ImportarEjercicios();
        }

        #region Funciones Auxiliares

        /// <summary>
        /// Rewrites all five labels, including disabled ones, so every handler can simply call it
        /// after changing any date.
        /// </summary>
        private void EscribirFechas()
        {
            this.lblOrigen.Text = dtOrigen.ToShortDateString();
            this.lblOrigenA.Text = dtOrigenA.ToShortDateString();
            this.lblOrigenB.Text = dtOrigenB.ToShortDateString();
            this.lblDestinoA.Text = dtDestinoA.ToShortDateString();
            this.lblDestinoB.Text = dtDestinoB.ToShortDateString();
        }

        private void ImportarEjercicios()
        {
            // In range mode the two spans must match, measured as B minus A. For example, source
            // 3..6 gives 3 and destination 10..13 gives 3, which is accepted. In single-day mode
            // there is no check, because that one day is repeated across the whole destination
            // range.
            if (this.rbVariosDias.Checked)
            {
                int iOrigen_Dias = dtOrigenB.Subtract(dtOrigenA).Days;
                int iDestino_Dias = dtDestinoB.Subtract(dtDestinoA).Days;

                if (iOrigen_Dias != iDestino_Dias)
                {
                    MessageBox.Show("Cuando se han seleccionado varios días como origen, es necesario que el número de días coincida en origen y destino" +
                        "\r\n\r\n(Días en el intervalo de origen: " + iOrigen_Dias + ")" +
                        "\r\n(Días en el intervalo de destino: " + iDestino_Dias + ")",
                        "Importar ejercicios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The cursor is set only on the button and is not restored, since the form closes at
            // the end.
            this.btnSeleccionar.Cursor = Cursors.WaitCursor;     // Ponemos el cursor de reloj.

            int iOrigenA;
            int iOrigenB;

            // Setting both ends to the same offset is what tells the copy methods to repeat one
            // source day.
            if (this.rbUnDia.Checked)
            {
                iOrigenA = this.dtOrigen.Subtract(this.pPlanOrigen.dtFechaInicio).Days;
                iOrigenB = iOrigenA;
            }
            else
            {
                iOrigenA = this.dtOrigenA.Subtract(this.pPlanOrigen.dtFechaInicio).Days;
                iOrigenB = this.dtOrigenB.Subtract(this.pPlanOrigen.dtFechaInicio).Days;
            }

            // These offsets index the plan arrays directly. For example, a start of 1 March with
            // dtDestinoA on 3 March gives 2.
            int iDestinoA = this.dtDestinoA.Subtract(this.pPlanDestino.dtFechaInicio).Days;
            int iDestinoB = this.dtDestinoB.Subtract(this.pPlanDestino.dtFechaInicio).Days;

            if (this.cbFT.Checked)
            {
                CopiarEjerciciosFT(iOrigenA, iOrigenB, iDestinoA, iDestinoB);
            }

            if (this.cbTT.Checked)
            {
                CopiarSesionesTT(iOrigenA, iOrigenB, iDestinoA, iDestinoB);
            }

            // Setting DialogResult before Close lets the caller see OK; the Cancel button yields
            // Cancel instead.
            this.DialogResult = DialogResult.OK;
            
            this.Close();
        }

        /// <summary>
        /// The destination index walks iDestinoA..iDestinoB inclusive, while the source index moves
        /// only in range mode. For example, single day 4 into 10..12 copies day 4 three times, and
        /// range 3..5 into 10..12 maps 10←3, 11←4, 12←5. ImportarEjercicios ensures both spans have
        /// the same length, so the source index stays within iOrigenB.
        /// </summary>
        private void CopiarEjerciciosFT(int iOrigenA, int iOrigenB, int iDestinoA, int iDestinoB)
        {
            int iDiaDestino;
            int iEjercicio;

            int iDiaOrigen = iOrigenA;
            bool bVariosDias;

            if (iOrigenA != iOrigenB)
                bVariosDias = true;
            else
                bVariosDias = false;

            // Each destination day gets the source day's top-level lists, then its per-exercise
            // entries below.
            for (iDiaDestino = iDestinoA; iDiaDestino <= iDestinoB; iDiaDestino++)
            {
                this.pPlanDestino.sListaEjerciciosFT[iDiaDestino] = this.pPlanOrigen.sListaEjerciciosFT[iDiaOrigen];
                this.pPlanDestino.sListaEjerciciosFTSesion[iDiaDestino] = this.pPlanOrigen.sListaEjerciciosFTSesion[iDiaOrigen];

                // Per-exercise data is copied slot by slot for CTE.MAX slots into the destination
                // day's existing inner arrays, rather than by replacing those arrays.
                for (iEjercicio = 0; iEjercicio < CTE.MAX; iEjercicio++)
                {
                    this.pPlanDestino.sListaEjerciciosFTCargasT[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasT[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.sListaEjerciciosFTCargasP[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasP[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.sListaEjerciciosFTCargasM[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasM[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.sListaEjerciciosFTCargasC[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasC[iDiaOrigen][iEjercicio];

                    this.pPlanDestino.sListaEjerciciosFTCargasObservacionesT[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasObservacionesT[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.sListaEjerciciosFTCargasObservacionesP[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasObservacionesP[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.sListaEjerciciosFTCargasObservacionesM[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasObservacionesM[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.sListaEjerciciosFTCargasObservacionesC[iDiaDestino][iEjercicio] = this.pPlanOrigen.sListaEjerciciosFTCargasObservacionesC[iDiaOrigen][iEjercicio];
                    this.pPlanDestino.iListaEjerciciosFTMaterial[iDiaDestino][iEjercicio] = this.pPlanOrigen.iListaEjerciciosFTMaterial[iDiaOrigen][iEjercicio];
                }

                // Range mode is detected from the offsets alone, so a one-day range (A equal to B)
                // behaves exactly like single-day mode.
                if (bVariosDias)
                    iDiaOrigen++;
            }
        }

        /// <summary>
        /// The TT sessions hold one entry per day, so each destination day takes one assignment,
        /// walked the same way as in CopiarEjerciciosFT.
        /// </summary>
        private void CopiarSesionesTT(int iOrigenA, int iOrigenB, int iDestinoA, int iDestinoB)
        {
            int iDiaDestino;
            int iDiaOrigen = iOrigenA;
            bool bVariosDias;

            if (iOrigenA != iOrigenB)
                bVariosDias = true;
            else
                bVariosDias = false;

            for (iDiaDestino = iDestinoA; iDiaDestino <= iDestinoB; iDiaDestino++)
            {
                this.pPlanDestino.sListaSesionesTT[iDiaDestino] = this.pPlanOrigen.sListaSesionesTT[iDiaOrigen];

                if (bVariosDias)
                    iDiaOrigen++;
            }
        }

        #endregion
    }
}
