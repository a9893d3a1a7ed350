/*
 * Runs a six-step wizard that builds or edits a training plan on a grid of up to twelve month
 * panels, each holding 37 day cells laid out Monday-first. A visible cell stands for one plan day,
 * and every routine here gets a plan-day number the same way: it counts visible cells in grid
 * order across the visible month panels. Steps 1 to 5 choose the objective day, the ends of the
 * accumulation and transformation phases, then strength tests and speed tests. Step 6 assigns
 * exercise and session lists to sets of selected days. The grid keeps per-cell copies of what it
 * writes into the Planificacion object pPlan, and PlanesBD saves that object on the last step,
 * after the stored rows of an edited plan have been deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;

namespace MiveVio
{
    public partial class fCalendario : Form
    {
        /// <summary>
        /// Number of month panels in the grid. The calendar starts at the plan's start month and
        /// covers twelve calendar months, so the objective can only be chosen inside that span.
        /// </summary>
        private const int MESES = 12;
        /// <summary>
        /// Cells per month panel. The 1st of a month can fall on a Sunday, which gives up to 6
        /// leading blanks, plus 31 days, so 37 cells are needed. They are laid out as rows of seven
        /// Monday-first columns.
        /// </summary>
        private const int DIAS = 37;
        /// <summary>
        /// Steps are numbered 1 to 6. Step 6 is the day-assignment step, and its advance button
        /// saves the plan.
        /// </summary>
        private const int iNumPasos = 6;

        /// <summary>
        /// Month titles indexed by calendar month minus one; RellenarValoresCalendario appends the
        /// year to each.
        /// </summary>
        string[] sMeses = new string[] {"ENERO", "FEBRERO", "MARZO", "ABRIL", "MAYO", "JUNIO", "JULIO", 
            "AGOSTO", "SEPTIEMBRE", "OCTUBRE", "NOVIEMBRE", "DICIEMBRE"};
        /// <summary>
        /// Column headers in Monday-first order. This matches the weekday offset computed in
        /// RellenarValoresCalendario, where Sunday is moved to column 6.
        /// </summary>
        string[] sDiasSemana = new string[] { "lun", "mar", "mié", "jue", "vie", "sáb", "dom" };
        /// <summary>
        /// Prompt shown in lblPaso for each step, indexed by iPasoActual - 1.
        /// </summary>
        string[] sPasos = new string[] { "Seleccionar el día en que tendrá lugar el objetivo:",
            "Seleccionar el día en que finaliza la etapa de acumulación (A):",
            "Seleccionar el día en que finaliza la etapa de transformación (T):",
            "Seleccionar los días en que va a hacer los test de fuerza",
            "Seleccionar los días en que va a hacer los test de carrera",
            "Seleccionar un conjunto de días y asignarles los ejercicios correspondientes" };

        /// <summary>
        /// Plan being built. Its per-day arrays are indexed by plan day, not by grid cell. For a
        /// stored plan, InicializacionRepresentacion replaces the object passed in with the one
        /// loaded from the database.
        /// </summary>
        Planificacion pPlan;
        /// <summary>
        /// -1 means a new plan; any other value is the database ID of the plan being edited. The
        /// value also changes what the test icons and the save step do.
        /// </summary>
        int iIDPlanCargar;
        /// <summary>
        /// Set on every step change and every change to exercises or sessions. FormClosing uses it
        /// to decide whether to ask before closing, and the save step clears it.
        /// </summary>
        bool bModificado;

        /// <summary>
        /// Current step, from 1 to iNumPasos. It selects what each left click on a day cell does,
        /// and which images and texts PasoActualizar shows.
        /// </summary>
        int iPasoActual;

        /// <summary>
        /// True only after the save step has written the plan; read through getFinalizado.
        /// </summary>
        bool bFinalizado;

        int iNumTestFuerza;	// número de test de fuerza que se harán en la planificación (máximo 2)
        int iNumTestVelocidad;	// número de test de velocidad que se harán en la planificación (máximo 2)

        /// <summary>
        /// Grid controls, indexed [month panel, cell]. The month panel index counts from the plan's
        /// start month, not from January.
        /// </summary>
        Panel[] pnlMeses;
        Label[] lblMeses;
        Label[,] lblDiasSemana;
        Label[,] lblCasillasDias;
        PictureBox[,] pbTestFuerza;
        PictureBox[,] pbTestVelocidad;
        PictureBox[,] pbAsignadoFT;
        PictureBox[,] pbAsignadoTT;

        /// <summary>
        /// True for cells that hold an FT exercise list or a TT session list. The dots pbAsignadoFT
        /// and pbAsignadoTT show the same state, and the flags drive the preload search in
        /// SeleccionEjerciciosFT and SeleccionSesionesTT.
        /// </summary>
        bool[,] bCasillasDiasAsignadoFT;
        bool[,] bCasillasDiasAsignadoTT;

        /// <summary>
        /// Per-cell copies of the plan's FT exercise lists, FT session strings and TT session
        /// lists. AsignarEjerciciosFT and AsignarSesionesTT push them into pPlan by plan day;
        /// RestaurarDatos and ActualizarDiasConEjercicios pull them back.
        /// </summary>
        string[,] sEjercicios;
        string[,] sEjerciciosSesion;
        string[,] sSesionesTT;

        /// <summary>
        /// Cell index in panel 0 where the start date sits. For example, a start on the 10th of a
        /// month whose 1st is a Friday (offset 4) gives 4 + 10 - 1 = 13.
        /// </summary>
        int iPrimerDiaPlan;

        /// <summary>
        /// Filled by CalcularDiasSeleccionados with zero-based plan-day numbers and handed to
        /// fSesion.
        /// </summary>
        int[] iSeleccionados;	// índices de los días seleccionados en el calendario

        /// <summary>
        /// A day cell counts as selected exactly when its ForeColor equals this colour. Every
        /// selection test in the form compares ForeColor against it.
        /// </summary>
        Color cSeleccion;
        Font fNormal, fSeleccion;

        /// <summary>
        /// Each bound is a (month panel, cell) pair, and a cell of -1 means the bound is not set.
        /// </summary>
        int iMesInicioA, iCasillaInicioA, iMesFinA, iCasillaFinA; // inicio y final de la etapa de acumulación
        int iMesInicioT, iCasillaInicioT, iMesFinT, iCasillaFinT; // inicio y final de la etapa de transformación
        int iMesInicioR, iCasillaInicioR, iMesFinR, iCasillaFinR; // inicio y final de la etapa de realización

        /// <summary>
        /// Positions of the tests placed automatically on entering steps 4 and 5. QuitarTestFuerza
        /// and QuitarTestVelocidad refuse to remove these two.
        /// </summary>
        int iMesTestFuerzaFijo, iDiaTestFuerzaFijo;
        int iMesTestVelocidadFijo, iDiaTestVelocidadFijo;

        //------------------------------------------------------------------
        // MÉTODOS PÚBLICOS
        //------------------------------------------------------------------

        public fCalendario(Planificacion Plan, int IDPlanCargar)
        {
            // The constructor only builds the grid controls. Dates, phases and a stored plan are
            // filled in later, when the form is shown (fCalendario_Shown).
            pPlan = Plan;
            iIDPlanCargar = IDPlanCargar;
            bModificado = false;
            bFinalizado = false;
            cSeleccion = Color.LightYellow;

            iNumTestFuerza = 0;
            iNumTestVelocidad = 0;

            // InitializeComponent must run first, because the image lists, pnlCalendario and
            // btnResultados used below are created there.
            InitializeComponent();

            // The competition results belong to a stored plan, so only fPlanificacion shows them.
            btnResultados.Visible = iIDPlanCargar > -1;

            // Image 6 of ilPlanificacion is the legend. Images 0 to 5 are the per-step pictures
            // that PasoActualizar puts in pbPlanificacion1.
            pbPlanificacion2.Image = ilPlanificacion.Images[6];

            // All arrays are sized once for the full 12 x 37 grid. Later steps only show, hide and
            // recolour these controls and never recreate them.
            pnlMeses = new Panel[MESES];
            lblMeses = new Label[MESES];
            lblDiasSemana = new Label[MESES, 7];
            lblCasillasDias = new Label[MESES, DIAS];

            // Each cell gets its own four overlay controls, positioned relative to the cell.
            pbTestFuerza = new PictureBox[MESES, DIAS];
            pbTestVelocidad = new PictureBox[MESES, DIAS];
            pbAsignadoFT = new PictureBox[MESES, DIAS];
            pbAsignadoTT = new PictureBox[MESES, DIAS];

            // The string slots stay null until a list is assigned, restored or cleared to an empty
            // string.
            sEjercicios = new string[MESES, DIAS];
            sEjerciciosSesion = new string[MESES, DIAS];
            sSesionesTT = new string[MESES, DIAS];

            // The flags start false, so no day counts as assigned until RestaurarDatos or an
            // assignment sets them.
            bCasillasDiasAsignadoFT = new bool[MESES, DIAS];
            bCasillasDiasAsignadoTT = new bool[MESES, DIAS];

            // Every phase bound starts as not chosen. For a loaded plan, RestaurarDatos fills in
            // the bounds of the phases it has; a missing phase (-1 in the plan) stays at -1.
            {
                iMesInicioA = 0;
                iCasillaInicioA = -1;
                iMesFinA = 0;
                iCasillaFinA = -1;
                iMesInicioT = 0;
                iCasillaInicioT = -1;
                iMesFinT = 0;
                iCasillaFinT = -1;
                iMesInicioR = 0;
                iCasillaInicioR = -1;
                iMesFinR = 0;
                iCasillaFinR = -1;
            }

            // These are the two looks a day cell switches between in SeleccionarCasilla: regular
            // for unselected, bold for selected.
            fNormal = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            fSeleccion = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

            int iY, iX, j, e;

			// definir los paneles de cada mes y añadirlos al calendario
            iY = 5;
            iX = 5;
            // Panels are placed three per row, 230 pixels apart, with rows 182 pixels apart. For
            // example, panel 4 lands in column 1 of row 1, at (235, 187).
            for (j = 0; j < MESES; j++)
            {
                pnlMeses[j] = new Panel();
                pnlMeses[j].BackColor = Color.White;
                pnlMeses[j].BorderStyle = BorderStyle.FixedSingle;
                pnlMeses[j].Location = new System.Drawing.Point(iX, iY);
                pnlMeses[j].Name = "pnlMeses_" + j.ToString();
                pnlMeses[j].Size = new System.Drawing.Size(226, 177);
                pnlCalendario.Controls.Add(pnlMeses[j]);
                iX += 230;
                // The row wraps after every third panel: for j = 2, (2 + 1) % 3 == 0.
                if ((j + 1) % 3 == 0)
                {
                    iX = 5;
                    iY += 182;
                }
            }

			// definir las etiquetas de cada mes y añadirlas al panel correspondiente
            for (j = 0; j < MESES; j++)
            {
                lblMeses[j] = new Label();
                lblMeses[j].Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                lblMeses[j].Location = new System.Drawing.Point(3, 5);
                lblMeses[j].Name = "lblMeses_" + j.ToString();
                lblMeses[j].Size = new System.Drawing.Size(218, 23);
                lblMeses[j].Text = "MES AÑO";
                lblMeses[j].TextAlign = ContentAlignment.MiddleCenter;
                // The title label carries its panel index as an int, and RatonMes parses it back
                // through ToString().
                lblMeses[j].Tag = j;
                // In step 6, clicking a title selects or deselects the whole month. Hovering only
                // recolours the title text, so it never touches the ForeColor that marks selection
                // on day cells.
                lblMeses[j].MouseClick += new MouseEventHandler(Mes_Click);
                lblMeses[j].MouseEnter += new EventHandler(TextoIluminado);
                lblMeses[j].MouseLeave += new EventHandler(TextoNormal);
                pnlMeses[j].Controls.Add(lblMeses[j]);
            }

			// añadir los días de la semana a cada panel
            for (j = 0; j < MESES; j++)
            {
                iX = 6;
                iY = 28;
                // Seven Monday-first headers per panel, at the same 31-pixel pitch as the day
                // cells, so each header sits above its column.
                for (e = 0; e < 7; e++)
                {
                    lblDiasSemana[j, e] = new Label();
                    lblDiasSemana[j, e].Location = new System.Drawing.Point(iX, iY);
                    lblDiasSemana[j, e].Name = "lblDiasSemana_" + j.ToString() + "_" + e.ToString();
                    lblDiasSemana[j, e].Size = new System.Drawing.Size(28, 21);
                    lblDiasSemana[j, e].Text = sDiasSemana[e];
                    lblDiasSemana[j, e].TextAlign = ContentAlignment.MiddleCenter;
                    // Tags take the form "MM,e" with a two-digit month, so Substring(0, 2) and
                    // Substring(3) can read them back. Panel 4, column 2 gives "04,2".
                    lblDiasSemana[j, e].Tag = j.ToString("00") + "," + e.ToString();
                    lblDiasSemana[j, e].MouseClick += new MouseEventHandler(DiaSemana_Click);
                    lblDiasSemana[j, e].MouseEnter += new EventHandler(TextoIluminado);
                    lblDiasSemana[j, e].MouseLeave += new EventHandler(TextoNormal);
                    pnlMeses[j].Controls.Add(lblDiasSemana[j, e]);
                    iX += 31;
                }
            }


			// definir cada día (casillas + test + objetivo) y añadirlos al panel de su mes correspondiente
            for (j = 0; j < MESES; j++)
            {
                iX = 5;
                iY = 50;

                // Cell e sits in column e % 7 and row e / 7: 31 pixels apart across, and 20 pixels
                // apart downward from y = 50. Cell 15 is in column 1, row 2, at position (36, 90).
                for (e = 0; e < DIAS; e++)
                {
                    lblCasillasDias[j, e] = new Label();
                    lblCasillasDias[j, e].BorderStyle = BorderStyle.FixedSingle;
                    lblCasillasDias[j, e].Cursor = Cursors.Hand;
                    lblCasillasDias[j, e].Font = fNormal;
                    lblCasillasDias[j, e].Location = new System.Drawing.Point(iX, iY);
                    lblCasillasDias[j, e].Name = "lblCasillasDias_" + j.ToString() + "_" + e.ToString();
                    lblCasillasDias[j, e].Size = new System.Drawing.Size(28, 19);
                    lblCasillasDias[j, e].TextAlign = ContentAlignment.MiddleCenter;
                    // Same "MM,e" tag as the weekday headers. RatonCasillaDia and ElegirFT_TT
                    // parse it to address the arrays; "11,36" is the last cell of the last panel.
                    lblCasillasDias[j, e].Tag = j.ToString("00") + "," + e.ToString();
                    // A double click opens the FT/TT chooser in step 6. Single clicks go to
                    // RatonCasillaDia, which also handles the right button.
                    lblCasillasDias[j, e].DoubleClick += new EventHandler(lblCasillasDias_DoubleClick);
                    lblCasillasDias[j, e].MouseClick += new MouseEventHandler(CasillaDia_Click);

                    // Each cell carries four overlays: the strength test icon at its top-left, the
                    // speed test icon at its top-right, and the FT and TT dots along its bottom
                    // edge. All start hidden.
                    pbTestFuerza[j, e] = new PictureBox();
                    pbTestFuerza[j, e].Location = new System.Drawing.Point(iX - 3, iY - 3);
                    pbTestFuerza[j, e].Size = new System.Drawing.Size(16, 16);
                    pbTestFuerza[j, e].Image = ilCalendario.Images[0];
                    pbTestFuerza[j, e].Tag = j.ToString("00") + "," + e.ToString();
                    pbTestFuerza[j, e].Visible = false;
                    pbTestFuerza[j, e].MouseClick += new MouseEventHandler(pbTestFuerza_Click);

                    pbTestVelocidad[j, e] = new PictureBox();
                    pbTestVelocidad[j, e].Location = new System.Drawing.Point(iX + 15, iY - 3);
                    pbTestVelocidad[j, e].Size = new System.Drawing.Size(16, 16);
                    pbTestVelocidad[j, e].Image = ilCalendario.Images[1];
                    pbTestVelocidad[j, e].Tag = j.ToString("00") + "," + e.ToString();
                    pbTestVelocidad[j, e].Visible = false;
                    pbTestVelocidad[j, e].MouseClick += new MouseEventHandler(pbTestVelocidad_Click);

                    // The FT dot sits at the cell's bottom-left and the TT dot at its
                    // bottom-right. Both only display state and have no click handler.
                    pbAsignadoFT[j, e] = new PictureBox();
                    pbAsignadoFT[j, e].Location = new System.Drawing.Point(iX, iY + 13);
                    pbAsignadoFT[j, e].Size = new System.Drawing.Size(6, 6);
                    pbAsignadoFT[j, e].Image = ilAsignados.Images[0];
                    pbAsignadoFT[j, e].Tag = j.ToString("00") + "," + e.ToString();
                    pbAsignadoFT[j, e].Visible = false;

                    pbAsignadoTT[j, e] = new PictureBox();
                    pbAsignadoTT[j, e].Location = new System.Drawing.Point(iX + 22, iY + 13);
                    pbAsignadoTT[j, e].Size = new System.Drawing.Size(6, 6);
                    pbAsignadoTT[j, e].Image = ilAsignados.Images[1];
                    pbAsignadoTT[j, e].Tag = j.ToString("00") + "," + e.ToString();
                    pbAsignadoTT[j, e].Visible = false;

                    pnlMeses[j].Controls.Add(lblCasillasDias[j, e]);
                    pnlMeses[j].Controls.Add(pbTestFuerza[j, e]);
                    pnlMeses[j].Controls.Add(pbTestVelocidad[j, e]);
                    pnlMeses[j].Controls.Add(pbAsignadoFT[j, e]);
                    pnlMeses[j].Controls.Add(pbAsignadoTT[j, e]);

                    // Controls added later sit behind earlier ones in z-order. The overlays are
                    // therefore brought forward so they draw above the label and receive their own
                    // clicks.
                    pbTestFuerza[j, e].BringToFront();
                    pbTestVelocidad[j, e].BringToFront();
                    pbAsignadoFT[j, e].BringToFront();
                    pbAsignadoTT[j, e].BringToFront();

                    iX += 31;
                    // After every seventh cell the position wraps to the start of the next row.
                    if ((e + 1) % 7 == 0)
                    {
                        iX = 5;
                        iY += 20;
                    }
                }
            }
        }

        //------------------------------------------------------------------
        // MÉTODOS PRIVADOS
        //------------------------------------------------------------------
        private void fCalendario_Shown(object sender, EventArgs e)
        {
            // All date-dependent setup runs here rather than in the constructor, including loading
            // a stored plan from the database.
            InicializacionRepresentacion();
        }

        private void fCalendario_Paint(object sender, PaintEventArgs e)
        {
            // The separator is redrawn on every paint, so it survives invalidation of the form.
            LineaInferior(e.Graphics);
        }

        //------------------------------------------------------------------

        private void fCalendario_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is asked when the plan has not changed since it was opened or last saved.
            if (bModificado)
            {
                // On the last step the plan is complete, so the user may save on the way out.
                // PasoSiguiente performs the save and clears bModificado before its own Close, so
                // this handler does not ask a second time. Answering No closes without saving.
                if (iPasoActual == iNumPasos)
                {
                    if (MessageBox.Show("¿Desea guardar la planificación?", "Planificación temporal",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;
                        btnCerrar.Cursor = Cursors.WaitCursor;
                        PasoSiguiente();
                    }
                }
                else if (MessageBox.Show("La configuración de planificación está incompleta. " +
                    "¿Desea salir sin guardar la planificación?", "Planificación temporal",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Before step 6 the plan cannot be saved. Answering No to leaving cancels the
                    // close and keeps the form open.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Hover highlight for month titles and weekday headers only. Day cells do not use it,
        /// because their ForeColor encodes selection.
        /// </summary>
        private void TextoIluminado(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Color.DarkSalmon;
        }

        private void TextoNormal(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Color.Black;
        }

        //------------------------------------------------------------------

        private void CasillaDia_Click(object sender, MouseEventArgs e)
        {
            // The tag is the "MM,e" position. The mouse button decides between the day view
            // (right) and the current step's action (left).
            RatonCasillaDia((string)((Label)sender).Tag, e.Button);
        }

        private void lblCasillasDias_DoubleClick(object sender, EventArgs e)
        {
            // Passes the cell's day number, used in the dialog title, together with its position
            // tag.
            ElegirFT_TT(((Label)sender).Text, (string)((Label)sender).Tag);
        }

        private void Mes_Click(object sender, MouseEventArgs e)
        {
            RatonMes(((Label)sender).Tag.ToString());
        }

        private void DiaSemana_Click(object sender, MouseEventArgs e)
        {
            RatonDiaSemana((string)((Label)sender).Tag);
        }

        private void pbTestFuerza_Click(object sender, MouseEventArgs e)
        {
            // In a stored plan (fPlanificacion) the icon opens the competitors' tests, except at
            // step 4, where it removes the test as in a new plan.
            if (iIDPlanCargar > -1 && iPasoActual != 4) Test(true);
            else QuitarTestFuerza((string)((PictureBox)sender).Tag);
        }

        private void pbTestVelocidad_Click(object sender, MouseEventArgs e)
        {
            if (iIDPlanCargar > -1 && iPasoActual != 5) Test(false);
            else QuitarTestVelocidad((string)((PictureBox)sender).Tag);
        }

        private void btnEjercicios_Click(object sender, EventArgs e)
        {
            SeleccionEjerciciosFT();
        }

        private void btnTacticos_Click(object sender, EventArgs e)
        {
            SeleccionSesionesTT();
        }

        private void btnEliminarFT_Click(object sender, EventArgs e)
        {
            EliminarEjerciciosFT();
        }

        private void btnEliminarTT_Click(object sender, EventArgs e)
        {
            EliminarSesionesTT();
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            CopiarEjercicios();
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            ImportarEjercicios();
        }

        private void btnResultados_Click(object sender, EventArgs e)
        {
            // Only reachable for a stored plan, because the constructor hides the button when
            // iIDPlanCargar is -1.
            fResultadosCompeticion fr = new fResultadosCompeticion(iIDPlanCargar);
            fr.ShowDialog();
            fr.Dispose();
        }
        //------------------------------------------------------------------

        private void btnVolver_Click(object sender, EventArgs e)
        {
            PasoAnterior();
        }

        private void btnAvanzar_Click(object sender, EventArgs e)
        {
            PasoSiguiente();
        }

        private void pbAyuda_MouseEnter(object sender, EventArgs e)
        {
            pnlAyuda.Visible = true;
        }

        private void pbAyuda_MouseLeave(object sender, EventArgs e)
        {
            pnlAyuda.Visible = false;
        }

        private void btnSeleccion_Click(object sender, EventArgs e)
        {
            SeleccionarTodo();
        }

        private void btnDeseleccion_Click(object sender, EventArgs e)
        {
            DeseleccionarTodo();
        }
        //------------------------------------------------------------------

        private void LineaInferior(Graphics dc)
        {
            // Draws a one-pixel dark line with a light line just below it, across the form at y =
            // 490. This etched separator sits just above the bottom buttons at y = 498.
            Color cSombra = SystemColors.ControlDark;
            Color cLuz = SystemColors.ControlLightLight;
            Brush bLuz = new SolidBrush(cLuz);
            Brush bSombra = new SolidBrush(cSombra);
            Pen pLuz = new Pen(bLuz, 1);
            Pen pSombra = new Pen(bSombra, 1);

            dc.DrawLine(pSombra, 0, 490, Width, 490);
            dc.DrawLine(pLuz, 0, 491, Width, 491);
        }

        //------------------------------------------------------------------

        private void RellenarValoresCalendario()
        {
            // Writes month titles and day numbers for twelve consecutive months from the plan's
            // start date, and hides every cell that is not a date from the start onward.
            // Afterwards a visible cell is exactly one day from the start date to the end of the
            // twelfth month.
            int i, iDiaInicial, j, iPrimerDia, iDiaActual;

            int iMesActual = pPlan.dtFechaInicio.Month;
            int iAñoActual = pPlan.dtFechaInicio.Year;
            DateTime dtPrimerDiaMes = pPlan.dtFechaInicio;

			// Hacer visibles el número máximo de meses y días que se pueden necesitar
            for (i = 0; i < MESES; i++)
            {
                // Cells hidden by an earlier run or by OcultarDiasTrasObjetivo are shown again
                // first, so going back to step 1 starts from a full grid.
                pnlMeses[i].Visible = true;
                for (j = 0; j < DIAS; j++)
                {
                    lblCasillasDias[i, j].Visible = true;
                }
            }

            // Months advance from the start month, rolling the year over, so panel 0 always holds
            // the start month.
            for (i = 0; i < MESES; i++)
            {
                lblMeses[i].Text = sMeses[iMesActual - 1] + " " + iAñoActual.ToString();
                dtPrimerDiaMes = new DateTime(iAñoActual, iMesActual, 1);

                // DayOfWeek counts Sunday as 0. Subtracting 1 gives Monday = 0 and Sunday = -1,
                // and -1 is then moved to column 6.
                iPrimerDia = (int)dtPrimerDiaMes.DayOfWeek - 1;
                if (iPrimerDia == -1) iPrimerDia = 6;
                // Only the start month begins at the start day; every later month begins at the
                // 1st.
                if (i == 0)
                {
                    iDiaInicial = pPlan.dtFechaInicio.Day;
                }
                else iDiaInicial = 1;

                // Hides the leading blanks and, in the start month, the days before the start
                // date. With the 1st on a Friday (offset 4) and a start on the 10th, cells 0 to 12
                // are hidden and cell 13 shows 10.
                for (j = 0; j < iPrimerDia + iDiaInicial - 1; j++)
                {
                    lblCasillasDias[i, j].Visible = false;
                }
                iDiaActual = iDiaInicial;
                // j now points at the start date's cell in panel 0. Steps 3 to 5 use that cell as
                // the first plan day.
                if (i == 0) iPrimerDiaPlan = j;
                // Fills consecutive cells with day numbers up to the month length given by
                // Utiles.DiasDelMes. With offset 6 and 31 days, the 31st lands in cell 36, the
                // last one.
                while (iDiaActual <= Utiles.DiasDelMes(iMesActual, iAñoActual))
                {
                    lblCasillasDias[i, j].Text = iDiaActual.ToString();
                    j++;
                    iDiaActual++;
                }

				// si el mes acaba antes que la fecha actual, las casillas se hacen invisibles
                for (; j < DIAS; j++)
                {
                    // Cells after the month's last day stay hidden.
                    lblCasillasDias[i, j].Visible = false;
                }

                // December rolls over to January of the next year.
                iMesActual++;
                if (iMesActual == 13)
                {
                    iMesActual = 1;
                    iAñoActual++;
                }
            }
        }

        //------------------------------------------------------------------

        private void InicializacionRepresentacion()
        {
            // A new plan starts at step 1, where PasoActualizar fills the grid. A stored plan is
            // loaded, laid out and coloured here, and opens directly at step 6.
            if (iIDPlanCargar == -1)
            {
                iPasoActual = 1;
            }
            else
            {
                // Replaces the plan passed to the constructor with the stored one.
                PlanesBD.CargarPlanBD(out pPlan, iIDPlanCargar);
                Text = "Planificación temporal: '" + pPlan.sObjetivo + "'";
                RellenarValoresCalendario();

                // Order matters. RestaurarDatos needs every day up to the objective visible, both
                // to map plan days to cells and to colour the objective red.
                // OcultarDiasTrasObjetivo then hides everything after that red cell.
                RestaurarDatos();
                OcultarDiasTrasObjetivo();
                // Phases A and T are optional and are coloured only when their start was restored.
                // The realisation phase is always coloured, up to the objective.
                if (iCasillaInicioA > -1) ColorearDiasFondo(iMesInicioA, iCasillaInicioA, iMesFinA, iCasillaFinA, Color.LightGreen);
                if (iCasillaInicioT > -1) ColorearDiasFondo(iMesInicioT, iCasillaInicioT, iMesFinT, iCasillaFinT, Color.LightSalmon);
                ColorearDiasFondo(iMesInicioR, iCasillaInicioR, iMesFinR, iCasillaFinR, Color.LightCoral);
                iPasoActual = iNumPasos;
            }

            PasoActualizar();
        }

        //------------------------------------------------------------------

        private void
            PasoAnterior()
        {
            // Steps back one stage after undoing what the current step set. Step 6 clears the
            // selection, step 5 the speed tests, step 4 the strength tests and the T phase, step 3
            // the A and T phases. Step 2, after confirmation, clears the A phase and every
            // assignment. When Global.sIDProducto is "EST1", a message is shown and nothing
            // changes.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int iMes, iDia;

            // Selection only exists in step 6. Every cell is deselected here, except the
            // objective, which SeleccionarCasilla skips.
            if (iPasoActual == 6)
            {
                for (iMes = 0; iMes < MESES; iMes++)
                {
                    for (iDia = 0; iDia < DIAS; iDia++)
                    {
                        SeleccionarCasilla(false, iMes, iDia);
                    }
                }
            }
            else if (iPasoActual == 5)
            {
                for (iMes = 0; iMes < MESES; iMes++)
                {
                    for (iDia = 0; iDia < DIAS; iDia++)
                    {
                        pbTestVelocidad[iMes, iDia].Visible = false;
                    }
                }
                // The counter restarts at 0. Re-entering step 5 places the fixed speed test again
                // and counts it.
                iNumTestVelocidad = 0;
            }
            else if (iPasoActual == 4)
            {
                for (iMes = 0; iMes < MESES; iMes++)
                {
                    for (iDia = 0; iDia < DIAS; iDia++)
                    {
                        pbTestFuerza[iMes, iDia].Visible = false;
                    }
                }
                iNumTestFuerza = 0;
                // Whitens from the T start (or from the grid start when T was not set) through the
                // objective, which removes the T and realisation colours. A keeps its green
                // because T starts after A ends, and PasoActualizar turns the objective red again.
                if (iCasillaInicioT > -1)
                {
                    ColorearDiasFondo(iMesInicioT, iCasillaInicioT, iMesFinR, iCasillaFinR, Color.White);
                }
                else
                {
                    ColorearDiasFondo(0, 0, iMesFinR, iCasillaFinR, Color.White);
                }
                iMesInicioT = 0;
                iCasillaInicioT = -1;
                iMesFinT = 0;
                iCasillaFinT = -1;
            }
            else if (iPasoActual == 3)
            {
                // Whitens from the A start (or the grid start) through the objective, so the A, T
                // and realisation colours all go. Both the A and T bounds are reset because step 2
                // chooses A again.
                if (iCasillaInicioA > -1)
                {
                    ColorearDiasFondo(iMesInicioA, iCasillaInicioA, iMesFinR, iCasillaFinR, Color.White);
                }
                else
                {
                    ColorearDiasFondo(0, 0, iMesFinR, iCasillaFinR, Color.White);
                }
                iMesInicioA = 0;
                iCasillaInicioA = -1;
                iMesFinA = 0;
                iCasillaFinA = -1;

                iMesInicioT = 0;
                iCasillaInicioT = -1;
                iMesFinT = 0;
                iCasillaFinT = -1;
            }
            else if (iPasoActual == 2)
            {
                // Going back to step 1 lets the objective move, which changes the number of plan
                // days, so all FT and TT assignments are dropped. Answering No leaves the step
                // unchanged.
                if (MessageBox.Show("Todos los ejercicios asignados se perderán. ¿Está seguro?",
                    "Planificación temporal", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                // Only A was coloured in step 2, so whitening up to its end is enough. With A
                // unset, its end (0, -1) lies before (0, 0) and nothing is painted.
                ColorearDiasFondo(0, 0, iMesFinA, iCasillaFinA, Color.White);
                // LimpiarEjercicios runs while only the plan's days are visible, so its copy into
                // pPlan matches the length of the plan's arrays. PasoActualizar(1) reshows the
                // whole grid afterwards.
                LimpiarEjercicios();

                iMesInicioA = 0;
                iCasillaInicioA = -1;
                iMesFinA = 0;
                iCasillaFinA = -1;
            }

            // bModificado is set even when nothing had been chosen, so closing after a step back
            // always asks first.
            iPasoActual--;
            bModificado = true;
            PasoActualizar();
        }

        //------------------------------------------------------------------

        private void PasoSiguiente()
        {
            // Checks the current step's choices, records them in the grid state and in pPlan, and
            // advances. On step 6 it saves and closes the form instead. Step 4 needs no check
            // here, because AsignarTest reads the strength icons together with the speed icons
            // when leaving step 5. When Global.sIDProducto is "EST1", a message is shown and
            // nothing changes.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult dr;

            switch (iPasoActual)
            {
                case iNumPasos:
                    btnAvanzar.Cursor = Cursors.WaitCursor;
                    if (iIDPlanCargar > -1)
                    {
                        // For an edited plan, every stored row is deleted before GuardarPlanBD
                        // writes the plan again. If the deletion fails, ErrorDatos has already
                        // closed the form and nothing is saved.
                        if (!EliminarDatosActualesBD()) return;
                    }
                    // GuardarPlanBD receives iIDPlanCargar, which is -1 for a new plan. The ID it
                    // returns is what Competidores attaches competitors to.
                    int iIDPlanNuevo = PlanesBD.GuardarPlanBD(pPlan, iIDPlanCargar);
                    // GuardarPlanBD returning -1 counts as failure. ErrorDatos shows the message
                    // and closes the form, and the steps below are skipped.
                    if (iIDPlanNuevo == -1) { ErrorDatos("no se ha podido guardar la nueva planificación"); return; }
                    // Only a new plan asks for competitors. An edited plan keeps its
                    // PlanesCompetidores rows, which EliminarDatosActualesBD does not touch.
                    if (iIDPlanCargar == -1) Competidores(iIDPlanNuevo);
                    // Through getFinalizado, this tells the code that opened the form that the
                    // plan was written.
                    bFinalizado = true;
                    bModificado = false;
                    Close();
                    return;
                case 1:
                    // Step 1 cannot be left until a left click has chosen the objective day.
                    if (iCasillaFinR == -1)
                    {
                        MessageBox.Show("Debe seleccionar la fecha del objetivo para continuar",
                            "Planificación temporal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    dr = MessageBox.Show("¿Confirmar la fecha del objetivo?", "Planificación temporal", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }

                    // Needs the objective red and the cells after it white, as the step 1 click
                    // leaves them: the backward scan hides white cells until it meets the red one.
                    // The grid is then whitened, objective included, and the visible cells are
                    // counted as the plan's days.
                    OcultarDiasTrasObjetivo();
                    ColorearDiasFondo(0, 0, 11, 36, Color.White);
                    AsignarNumeroDias();

                    break;
                case 2:
                    // The A phase is optional; without an end for it, the step continues only
                    // after the user confirms.
                    if (iCasillaFinA == -1)
                    {
                        dr = MessageBox.Show("No hay días seleccionados para la etapa de acumulación. ¿Continuar?",
                            "Planificación temporal", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No) return;
                    }
                    break;
                case 3:
                    // Three cases. With neither A nor T set, the realisation phase covers the
                    // whole plan after confirmation. With A set but no T, the step is refused with
                    // a message. With T set, the realisation phase starts the day after T ends.
                    if (iCasillaFinT == -1 && iCasillaFinA == -1)
                    {
                        dr = MessageBox.Show("No hay días seleccionados para la etapa de transformación. ¿Continuar?",
                            "Planificación temporal", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                        // The realisation phase then starts on the first plan day, cell
                        // iPrimerDiaPlan of panel 0.
                        iMesInicioR = 0;
                        iCasillaInicioR = iPrimerDiaPlan;
                    }
                    else if (iCasillaFinT == -1 && iCasillaFinA > -1)
                    {
                        MessageBox.Show("Debe seleccionar el día en que finaliza la etapa de transformación para continuar",
                            "Planificación temporal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        iMesInicioR = iMesFinT;
                        iCasillaInicioR = iCasillaFinT + 1;
                        // The day after T's end is the next cell, unless that index reaches 37 or
                        // lands on a hidden trailing blank. In that case it is the first visible
                        // cell of the next panel. For example, T ending on the cell holding the
                        // 31st moves the start to the next month's 1st.
                        if (iCasillaInicioR == DIAS || !lblCasillasDias[iMesInicioR, iCasillaInicioR].Visible)
                        {
                            iMesInicioR++;
                            iCasillaInicioR = 0;
                            while (!lblCasillasDias[iMesInicioR, iCasillaInicioR].Visible)
                            {
                                iCasillaInicioR++;
                            }
                        }
                    }
                    // Colours the realisation phase through the objective; PasoActualizar then
                    // turns the objective red again.
                    ColorearDiasFondo(iMesInicioR, iCasillaInicioR, iMesFinR, iCasillaFinR, Color.LightCoral);
                    // Converts all six phase bounds into plan-day numbers stored in pPlan.
                    AsignarFases();

                    break;
                case 5:
                    // Records both kinds of test per plan day from the icons, so the strength
                    // tests chosen in step 4 are stored here too.
                    AsignarTest();
                    break;
            }
            iPasoActual++;
            bModificado = true;
            PasoActualizar();
        }

        //------------------------------------------------------------------

        private void PasoActualizar()
        {
            // Refreshes the step picture, prompt and buttons for iPasoActual, and performs the
            // entry actions of steps 1, 4 and 5. It runs after every step change and once when the
            // form is first shown.
            pbPlanificacion1.Image = ilPlanificacion.Images[iPasoActual - 1];
            // Entering step 1 rebuilds the whole grid from the start date, which undoes the days
            // hidden in a previous pass.
            if (iPasoActual == 1)
            {
                btnVolver.Enabled = false;
                RellenarValoresCalendario();
            }
            else if (iPasoActual == 6)
            {
                btnVolver.Enabled = true;
                btnAvanzar.Text = "Guardar planificación";
            }
            else
            {
                btnVolver.Enabled = true;
                btnAvanzar.Text = "Paso siguiente  >>";
            }
            lblPaso.Text = sPasos[iPasoActual - 1];

            // Entering step 4 always places a strength test on the first plan day, and
            // QuitarTestFuerza will not remove that one.
            if (iPasoActual == 4)
            {
                iMesTestFuerzaFijo = 0;
                iDiaTestFuerzaFijo = iPrimerDiaPlan;
                AsignarTestFuerza(iMesTestFuerzaFijo, iDiaTestFuerzaFijo);
            }

            int iMes, iDia;
            if (iPasoActual == 5)
            {
                // The fixed speed test goes on the second plan day. When the start date is the
                // last day of its month, cell iPrimerDiaPlan + 1 is hidden or past cell 36, so the
                // first visible cell of month 1 is used instead.
                if (iPrimerDiaPlan + 1 == DIAS || !lblCasillasDias[0, iPrimerDiaPlan + 1].Visible)
                {
                    iDia = 0;
                    while (!lblCasillasDias[1, iDia].Visible)
                    {
                        iDia++;
                    }
                    iMesTestVelocidadFijo = 1;
                    iDiaTestVelocidadFijo = iDia;
                }
                else
                {
                    // In the usual case, the second plan day is simply the next cell in panel 0.
                    iMesTestVelocidadFijo = 0;
                    iDiaTestVelocidadFijo = iPrimerDiaPlan + 1;
                }
                AsignarTestVelocidad(iMesTestVelocidadFijo, iDiaTestVelocidadFijo);
            }

            // Month titles and weekday headers only react in step 6 (RatonMes and RatonDiaSemana
            // return earlier), so they show the hand cursor only then. The assignment buttons and
            // the help icon are likewise shown only in step 6.
            if (iPasoActual == 6)
            {
                for (iMes = 0; iMes < MESES; iMes++)
                {
                    lblMeses[iMes].Cursor = Cursors.Hand;
                    for (iDia = 0; iDia < 7; iDia++)
                    {
                        lblDiasSemana[iMes, iDia].Cursor = Cursors.Hand;
                    }
                }
                pnlPasoAsignar.Visible = true;
                pbAyuda.Visible = true;
            }
            else
            {
                for (iMes = 0; iMes < MESES; iMes++)
                {
                    lblMeses[iMes].Cursor = Cursors.Arrow;
                    for (iDia = 0; iDia < 7; iDia++)
                    {
                        lblDiasSemana[iMes, iDia].Cursor = Cursors.Arrow;
                    }
                }
                pnlPasoAsignar.Visible = false;
                pbAyuda.Visible = false;
            }

            // From step 2 on, the objective is repainted red here, because several steps whiten
            // ranges that include it.
            if (iPasoActual > 1)
            {
                ColorearDiasFondo(iMesFinR, iCasillaFinR, iMesFinR, iCasillaFinR, Color.Red);
            }
        }

        //------------------------------------------------------------------

        private void RatonCasillaDia(string sPosicion, MouseButtons mbBoton)
        {
            // Parses the "MM,e" tag: "03,17" gives panel 3, cell 17.
            int iMes = Int32.Parse(sPosicion.Substring(0, 2));
            int iCasilla = Int32.Parse(sPosicion.Substring(3));
            int iMesActual, iCasillaActual;
            DialogResult dr;

            // The right button opens the day view in any step, except on the objective, where it
            // does nothing.
            if (mbBoton == MouseButtons.Right)
            {
                if (iMes == iMesFinR && iCasilla == iCasillaFinR) return;
                // Counts the visible cells before the clicked one, stopping at the first hidden
                // panel, to get the clicked cell's zero-based plan day. For example, the third
                // visible cell gives 2.
                int iDiaPlan = 0;
                bool bEncontrado = false;
                for (iMesActual = 0; iMesActual < MESES; iMesActual++)
                {
                    if (!pnlMeses[iMesActual].Visible)
                    {
                        break;
                    }
                    for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                    {
                        if (iMesActual == iMes && iCasillaActual == iCasilla)
                        {
                            bEncontrado = true;
                            break;
                        }
                        if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                        {
                            iDiaPlan++;
                        }
                    }
                    if (bEncontrado) break;
                }

                // Opens fPlanDia for that plan day; the grid is not refreshed afterwards.
                fPlanDia pd = new fPlanDia(pPlan, iDiaPlan);
                pd.ShowDialog();
                pd.Dispose();

                return;
            }

            switch (iPasoActual)
            {
                case 1:
                    // Step 1: the clicked day becomes the objective. The whole grid is whitened
                    // first so that only the new objective is red, which OcultarDiasTrasObjetivo
                    // relies on when the step is confirmed.
                    iMesFinR = iMes;
                    iCasillaFinR = iCasilla;
                    ColorearDiasFondo(0, 0, 11, 36, Color.White);
                    ColorearDiasFondo(iMesFinR, iCasillaFinR, iMesFinR, iCasillaFinR, Color.Red);
                    btnAvanzar.Focus();

                    break;
                case 2:
                    if (iMes == iMesFinR && iCasilla == iCasillaFinR) return; // este día ya está marcado antes

					// marcar el día inicio de acumulación automáticamente
                    iMesInicioA = 0;
                    iCasillaInicioA = 0;
                    int j;
                    // A always starts at the first visible cell of panel 0, which is the plan's
                    // first day.
                    for (j = 0; j < DIAS; j++)
                    {
                        if (lblCasillasDias[0, j].Visible)
                        {
                            break;
                        }
                    }
                    iCasillaInicioA = j;

                    // A ends on the clicked day. Whitening from there to the end of the grid
                    // clears any longer earlier choice; then A is painted green and the objective
                    // red again. Clicking an earlier day therefore simply shortens A.
                    iMesFinA = iMes;
                    iCasillaFinA = iCasilla;
                    ColorearDiasFondo(iMesFinA, iCasillaFinA, 11, 36, Color.White);
                    ColorearDiasFondo(iMesInicioA, iCasillaInicioA, iMesFinA, iCasillaFinA, Color.LightGreen);
                    ColorearDiasFondo(iMesFinR, iCasillaFinR, iMesFinR, iCasillaFinR, Color.Red);
                    break;
                case 3:
                    if (iMes == iMesFinR && iCasilla == iCasillaFinR) return; // este día ya está marcado antes
                    // T must end after A, so clicks on or before A's end are ignored. With A unset
                    // its end is (0, -1), so every day passes this check.
                    if (iMes < iMesFinA || (iMes == iMesFinA && iCasilla <= iCasillaFinA)) return;

                    if (iCasillaFinA > -1)
                    {
                        // T starts the day after A ends, moving to the first visible cell of the
                        // next panel when A ends on the last day of its month.
                        iMesInicioT = iMesFinA;
                        iCasillaInicioT = iCasillaFinA + 1;
                        if (iCasillaInicioT == DIAS || !lblCasillasDias[iMesInicioT, iCasillaInicioT].Visible)
                        {
                            iMesInicioT++;
                            iCasillaInicioT = 0;
                            while (!lblCasillasDias[iMesInicioT, iCasillaInicioT].Visible)
                            {
                                iCasillaInicioT++;
                            }
                        }
                    }
                    else
                    {
                        // Without A, T starts on the first plan day.
                        iMesInicioT = 0;
                        iCasillaInicioT = iPrimerDiaPlan;
                    }

                    iMesFinT = iMes;
                    iCasillaFinT = iCasilla;
                    // Uses the same repaint order as step 2. A's green, which ends before T's
                    // start, is left untouched.
                    ColorearDiasFondo(iMesFinT, iCasillaFinT, 11, 36, Color.White);
                    ColorearDiasFondo(iMesInicioT, iCasillaInicioT, iMesFinT, iCasillaFinT, Color.LightSalmon);
                    ColorearDiasFondo(iMesFinR, iCasillaFinR, iMesFinR, iCasillaFinR, Color.Red);
                    break;
                case 4:
                    if (iMes == iMesFinR && iCasilla == iCasillaFinR) return; // este día ya está marcado antes
                    // Steps 4 and 5 warn when the other kind of test is already on that day.
                    // Answering No leaves the day without the new test.
                    if (pbTestVelocidad[iMes, iCasilla].Visible)
                    {
                        dr = MessageBox.Show("Se aconseja no realizar los dos tipos de test el mismo día. ¿Está seguro?", "Test de fuerza",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No) return;
                    }

                    // Shows the strength icon on the day and counts it. The icon's visibility is
                    // the only record of the test until AsignarTest runs.
                    AsignarTestFuerza(iMes, iCasilla);
                    break;
                case 5:
                    if (iMes == iMesFinR && iCasilla == iCasillaFinR) return; // este día ya está marcado antes
                    if (pbTestFuerza[iMes, iCasilla].Visible)
                    {
                        dr = MessageBox.Show("Se aconseja no realizar los dos tipos de test el mismo día. ¿Está seguro?", "Test de velocidad",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dr == DialogResult.No) return;
                    }

                    AsignarTestVelocidad(iMes, iCasilla);
                    break;
                case 6:
                    // Step 6: a left click toggles the day's selection.
                    SeleccionarCasilla(lblCasillasDias[iMes, iCasilla].ForeColor != cSeleccion, iMes, iCasilla);

                    break;
            }
        }

        //------------------------------------------------------------------

        private void RatonMes(string sPosicion)
        {
            // Month titles only act in step 6.
            if (iPasoActual < 6) return;
            int iDia;
            int iMes = Int32.Parse(sPosicion);
            // If at least one visible, non-objective day of the month is unselected, the click
            // selects every visible day; otherwise it deselects them all. A partly selected month
            // therefore becomes fully selected first.
            bool bMarcado = false;
            for (iDia = 0; iDia < DIAS; iDia++)
            {
                if (lblCasillasDias[iMes, iDia].Visible && lblCasillasDias[iMes, iDia].ForeColor != cSeleccion)
                {
                    if (iMes != iMesFinR || iDia != iCasillaFinR) // el objetivo no se puede des/seleccionar
                    {
                        bMarcado = true;
                        break;
                    }
                }
            }
            for (iDia = 0; iDia < DIAS; iDia++)
            {
                if (lblCasillasDias[iMes, iDia].Visible)
                {
                    SeleccionarCasilla(bMarcado, iMes, iDia);
                }
            }
        }

        //------------------------------------------------------------------

        private void RatonDiaSemana(string sPosicion)
        {
            if (iPasoActual < 6) return;
            int iDia;
            int iMes = Int32.Parse(sPosicion.Substring(0, 2));
            int iDiaSemana = Int32.Parse(sPosicion.Substring(3));
            bool bMarcado = false;
            // Walks one weekday column: cells iDiaSemana, +7, +14 and so on while below 37. For
            // Wednesday (column 2) that is cells 2, 9, 16, 23 and 30. The same all-or-nothing
            // toggle as in RatonMes applies.
            for (iDia = iDiaSemana; iDia < DIAS; iDia += 7)
            {
                if (lblCasillasDias[iMes, iDia].Visible && lblCasillasDias[iMes, iDia].ForeColor != cSeleccion)
                {
                    if (iMes != iMesFinR || iDia != iCasillaFinR) // el objetivo no se puede des/seleccionar
                    {
                        bMarcado = true;
                        break;
                    }
                }
            }
            for (iDia = iDiaSemana; iDia < DIAS; iDia += 7)
            {
                if (lblCasillasDias[iMes, iDia].Visible)
                {
                    SeleccionarCasilla(bMarcado, iMes, iDia);
                }
            }
        }

        //------------------------------------------------------------------

        private void ColorearDiasFondo(int iMesInicio, int iCasillaInicio, int iMesFinal, int iCasillaFinal, Color cColor)
        {
            // Paints the background of every visible cell from the start position to the end
            // position, both included. A reversed range paints nothing. From (0, 20) to (2, 5), it
            // paints cells 20-36 of panel 0, all of panel 1 and cells 0-5 of panel 2.
            if (iMesInicio > iMesFinal) return;
            if (iMesInicio == iMesFinal && iCasillaInicio > iCasillaFinal) return;

            int i, j;
            // si los meses son el mismo
            if (iMesInicio == iMesFinal)
            {
                for (j = iCasillaInicio; j <= iCasillaFinal; j++)
                {
                    if (lblCasillasDias[iMesInicio, j].Visible) lblCasillasDias[iMesInicio, j].BackColor = cColor;
                }
            }
            // si solo hay una diferencia de meses
            else if (iMesFinal - iMesInicio == 1)
            {
                for (j = iCasillaInicio; j < DIAS; j++)
                {
                    if (lblCasillasDias[iMesInicio, j].Visible) lblCasillasDias[iMesInicio, j].BackColor = cColor;
                }
                for (j = 0; j <= iCasillaFinal; j++)
                {
                    if (lblCasillasDias[iMesFinal, j].Visible) lblCasillasDias[iMesFinal, j].BackColor = cColor;
                }
            }
            else // si son mas de 2 meses
            {
                for (j = iCasillaInicio; j < DIAS; j++)
                {
                    if (lblCasillasDias[iMesInicio, j].Visible) lblCasillasDias[iMesInicio, j].BackColor = cColor;
                }
                // Paints the whole panels that lie between the two ends.
                for (i = iMesInicio + 1; i < iMesFinal; i++)
                {
                    for (j = 0; j < DIAS; j++)
                    {
                        if (lblCasillasDias[i, j].Visible) lblCasillasDias[i, j].BackColor = cColor;
                    }
                }
                for (j = 0; j <= iCasillaFinal; j++)
                {
                    if (lblCasillasDias[iMesFinal, j].Visible) lblCasillasDias[iMesFinal, j].BackColor = cColor;
                }
            }
        }

        //------------------------------------------------------------------

        private void SeleccionarCasilla(bool bSeleccionado, int iMes, int iCasilla)
        {
            // The objective can never be selected, so selection-based assignments always skip it.
            if (iMes == iMesFinR && iCasilla == iCasillaFinR) return;

            // Selection is stored only as this light-yellow bold look; all other code reads it
            // back from ForeColor.
            if (bSeleccionado)
            {
                lblCasillasDias[iMes, iCasilla].ForeColor = cSeleccion;
                lblCasillasDias[iMes, iCasilla].Font = fSeleccion;
            }
            else
            {
                lblCasillasDias[iMes, iCasilla].ForeColor = Color.Black;
                lblCasillasDias[iMes, iCasilla].Font = fNormal;
            }
        }

        //------------------------------------------------------------------

        private void OcultarDiasTrasObjetivo()
        {
            // Scans backward from the last cell of the last panel, hiding each white cell and each
            // panel it empties. The scan stops at the first cell that is not white, which is the
            // objective.
            int iMes, iDia;

            iMes = 11;
            iDia = 36;
            // The iMes >= 0 test ends the scan if no coloured cell exists at all.
            while (iMes >= 0 && lblCasillasDias[iMes, iDia].BackColor == Color.White)
            {
                lblCasillasDias[iMes, iDia].Visible = false;
                iDia--;
                // Passing cell 0 of a panel means all its cells were white, so the panel itself is
                // hidden and the scan continues at cell 36 of the previous panel.
                if (iDia == -1)
                {
                    pnlMeses[iMes].Visible = false;
                    iMes--;
                    iDia = 36;
                }
            }
        }

        //------------------------------------------------------------------

        private void AsignarTestFuerza(int iMes, int iCasilla)
        {
            pbTestFuerza[iMes, iCasilla].Visible = true;
            iNumTestFuerza++;
        }

        //------------------------------------------------------------------

        private void AsignarTestVelocidad(int iMes, int iCasilla)
        {
            // Shows the speed icon on the day and counts it. AsignarTest reads the icon when step
            // 5 is left.
            pbTestVelocidad[iMes, iCasilla].Visible = true;
            iNumTestVelocidad++;
        }

        //------------------------------------------------------------------

        private void QuitarTestFuerza(string sPosicion)
        {
            // Clicking a strength icon removes the test only in step 4, and never removes the
            // fixed test on the first plan day.
            if (iPasoActual != 4) return;

            int iMes = Int32.Parse(sPosicion.Substring(0, 2));
            int iCasilla = Int32.Parse(sPosicion.Substring(3));

            if (iMes == iMesTestFuerzaFijo && iCasilla == iDiaTestFuerzaFijo) return;

            pbTestFuerza[iMes, iCasilla].Visible = false;
            iNumTestFuerza--;
        }

        //------------------------------------------------------------------

        private void QuitarTestVelocidad(string sPosicion)
        {
            if (iPasoActual != 5) return;

            int iMes = Int32.Parse(sPosicion.Substring(0, 2));
            int iCasilla = Int32.Parse(sPosicion.Substring(3));

            // The fixed speed test on the second plan day cannot be removed.
            if (iMes == iMesTestVelocidadFijo && iCasilla == iDiaTestVelocidadFijo) return;

            pbTestVelocidad[iMes, iCasilla].Visible = false;
            iNumTestVelocidad--;
        }

        //------------------------------------------------------------------

        private void SeleccionarTodo()
        {
            // Selects every visible day, stopping at the first hidden panel or at the objective.
            // The objective is the last plan day, so stopping there still covers every other day.
            int iMes, iCasilla;

            for (iMes = 0; iMes < MESES; iMes++)
            {
                if (!pnlMeses[iMes].Visible) return;
                for (iCasilla = 0; iCasilla < DIAS; iCasilla++)
                {
					// el objetivo no se puede marcar
                    if (iMes == iMesFinR && iCasilla == iCasillaFinR) return;

                    if (lblCasillasDias[iMes, iCasilla].Visible)
                    {
                        SeleccionarCasilla(true, iMes, iCasilla);
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private void DeseleccionarTodo()
        {
            // Mirror of SeleccionarTodo: deselects every visible day before the objective.
            int iMes, iCasilla;

            for (iMes = 0; iMes < MESES; iMes++)
            {
                if (!pnlMeses[iMes].Visible) return;
                for (iCasilla = 0; iCasilla < DIAS; iCasilla++)
                {
					// el objetivo no se puede desmarcar
                    if (iMes == iMesFinR && iCasilla == iCasillaFinR) return;

                    if (lblCasillasDias[iMes, iCasilla].Visible)
                    {
                        SeleccionarCasilla(false, iMes, iCasilla);
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private void SeleccionEjerciciosFT()
        {
            // Assigns one FT exercise list to every selected day. The list comes from fSesion,
            // which is opened with the selected plan days and preloaded from the first selected
            // day that already has FT exercises.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int iMesActual, iCasillaActual;
            bool bSeleccion = false;

            Cursor = Cursors.WaitCursor;

            // obtener los primeros ejercicios ya insertados en un día seleccionado
			// si los hay, se mostrarán en la ventana de selección de ejercicios
            int iDiaEjercicios = -1;
            // The scan stops at the first selected day that has an FT assignment. bSeleccion also
            // records whether anything is selected at all; in that case iDiaEjercicios stays -1
            // when no selected day has exercises.
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;
                    if (!bSeleccion && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        bSeleccion = true;
                    }
                    if (bSeleccion && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion
                        && bCasillasDiasAsignadoFT[iMesActual, iCasillaActual] == true)
                    {
                        // getDia turns the cell into the plan-day number that fSesion expects.
                        iDiaEjercicios = getDia(iMesActual, iCasillaActual);
                        break;
                    }
                }
                if (bSeleccion && iDiaEjercicios != -1) break;
            }

            // With nothing selected, the wait cursor is restored and no dialog opens.
            if (!bSeleccion)
            {
                MessageBox.Show("Para asignar ejercicios debe seleccionar uno o varios días en el calendario",
                    "Planificación temporal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Arrow;
                return;
            }

            // Builds iSeleccionados, the zero-based plan days of the selection, before fSesion is
            // created with it.
            CalcularDiasSeleccionados();
            // fSesion receives the plan, the selected plan days and the preload day, which is -1
            // for none.
            fSesion se = new fSesion(pPlan, iSeleccionados, iDiaEjercicios);
            se.ShowDialog();
            Cursor = Cursors.Arrow;

            if (!se.getConfirmacion()) // Se ha cancelado la selección
            {
                return;
            }

            // Both strings are read before Dispose. The same exercise list and session string then
            // go to every selected day.
            string sEjerciciosSeleccionados = se.getListaEjercicios();
            string sEjerciciosSesionSeleccionados = se.getListaEjerciciosSesion();
            se.Dispose();
			
            if (sEjerciciosSeleccionados == "") // Se ha seleccionado "Borrar todo"
            {
                return;
            }

            // display de los símbolos en el calendario y creación de las cadenas de ejercicios
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;
                    // Only visible, selected cells receive the list. The objective is never
                    // selected, so it never receives one here.
                    if (lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        sEjercicios[iMesActual, iCasillaActual] = sEjerciciosSeleccionados;
                        sEjerciciosSesion[iMesActual, iCasillaActual] = sEjerciciosSesionSeleccionados;
                        bCasillasDiasAsignadoFT[iMesActual, iCasillaActual] = true;
                        pbAsignadoFT[iMesActual, iCasillaActual].Visible = true;
                    }
                }
            }

            // Copies every cell's strings into pPlan by plan day, not only the cells that changed.
            AsignarEjerciciosFT();
            bModificado = true;
        }

        //------------------------------------------------------------------

        private void EliminarEjerciciosFT()
        {
            // After confirmation, clears the FT lists and session strings of every selected day,
            // flags and dots included. Selected days with no assignment are cleared too, which has
            // no effect on them.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int iMesActual, iCasillaActual;
            bool bSeleccion = false;

            // comprobar qué casillas están seleccionadas con ejercicios
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;
                    if (!bSeleccion && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        bSeleccion = true;
                    }
                    if (bSeleccion && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion
                        && bCasillasDiasAsignadoFT[iMesActual, iCasillaActual] == true)
                    {
                        break;
                    }
                }
                // The scan ends as soon as any selected day is found; only the presence of a
                // selection is checked.
                if (bSeleccion) break;
            }

            if (!bSeleccion)
            {
                MessageBox.Show("Debe seleccionar uno o varios días en el calendario", "Planificación temporal",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Arrow;
                return;
            }

            if (MessageBox.Show("Se eliminará la lista completa de ejercicios en los días seleccionados. ¿Está seguro?",
                "Planificación temporal", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

            // borrar ejercicios y símbolos en el calendario
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;
                    if (lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        // Emptied to "" rather than null; AsignarEjerciciosFT then writes the
                        // empty strings into pPlan.
                        sEjercicios[iMesActual, iCasillaActual] = "";
                        sEjerciciosSesion[iMesActual, iCasillaActual] = "";
                        bCasillasDiasAsignadoFT[iMesActual, iCasillaActual] = false;
                        pbAsignadoFT[iMesActual, iCasillaActual].Visible = false;
                    }
                }
            }

            // Re-copies every plan day into pPlan, so the cleared days are empty there too.
            AsignarEjerciciosFT();
            bModificado = true;
        }

        //------------------------------------------------------------------

        private void SeleccionSesionesTT()
        {
            // Assigns one TT session list to every selected day. fSeleccionarSesionesTT is
            // preloaded with the list of the first selected day that already has one, or with an
            // empty string.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int iMesActual, iCasillaActual;
            bool bSeleccion = false;
            string sSesionSeleccionada = "";

            Cursor = Cursors.WaitCursor;

            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;
                    if (!bSeleccion && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        bSeleccion = true;
                    }
                    if (bSeleccion && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion
                        && bCasillasDiasAsignadoTT[iMesActual, iCasillaActual] == true)
                    {
                        sSesionSeleccionada = sSesionesTT[iMesActual, iCasillaActual];
                        break;
                    }
                }
                // The outer loop ends once a list to preload is found. When days are selected but
                // none has a TT list, the scan covers all visible panels.
                if (bSeleccion && sSesionSeleccionada != "") break;
            }

            if (!bSeleccion)
            {
                MessageBox.Show("Para asignar sesiones debe seleccionar uno o varios días en el calendario", "Planificación temporal",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Arrow;
                return;
            }

            CalcularDiasSeleccionados();
            fSeleccionarSesionesTT fsTT = new fSeleccionarSesionesTT(sSesionSeleccionada);
            fsTT.setMensaje("Planificación para el objetivo '" + pPlan.sObjetivo + "'");
            // Cancel leaves every day unchanged and only restores the cursor.
            if (fsTT.ShowDialog() == DialogResult.Cancel)
            {
                Cursor = Cursors.Arrow;
                return;
            }
            sSesionSeleccionada = fsTT.getListaSesiones();
            fsTT.Dispose();
            Cursor = Cursors.Arrow;

            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;
                    if (lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        // The chosen list replaces any list the day already had.
                        sSesionesTT[iMesActual, iCasillaActual] = sSesionSeleccionada;
                        bCasillasDiasAsignadoTT[iMesActual, iCasillaActual] = true;
                        pbAsignadoTT[iMesActual, iCasillaActual].Visible = true;
                    }
                }
            }

            AsignarSesionesTT();
            bModificado = true;
        }

        //------------------------------------------------------------------

        private void EliminarSesionesTT()
        {
            // Follows the pattern of EliminarEjerciciosFT for TT lists: check for a selection,
            // confirm, clear each selected day, then copy every list into pPlan.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int iMesActual, iCasillaActual;
            bool bSeleccion = false;

			// comprobar que casillas están seleccionadas con sesiones
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                // Only looks for any selected day; the TT flags are not checked.
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible && !bSeleccion && 
                        lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        bSeleccion = true;
                    }
                }
                if (bSeleccion) break;
            }

            if (!bSeleccion)
            {
                MessageBox.Show("Debe seleccionar uno o varios días en el calendario", "Planificación temporal",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Arrow;
                return;
            }

            if (MessageBox.Show("Se eliminará la lista completa de sesiones en los días seleccionados. ¿Está seguro?",
                "Planificación temporal", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible 
                        && lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        sSesionesTT[iMesActual, iCasillaActual] = "";
                        bCasillasDiasAsignadoTT[iMesActual, iCasillaActual] = false;
                        pbAsignadoTT[iMesActual, iCasillaActual].Visible = false;
                    }
                }
            }

            AsignarSesionesTT();
            bModificado = true;
        }

        //------------------------------------------------------------------

        private void AsignarEjerciciosFT()
        {
            // Writes each visible cell's FT strings into pPlan at the cell's plan-day index, in
            // grid order. It stops at the first hidden panel. Once the days after the objective
            // are hidden, the number of visible cells equals pPlan.iNumDias.
            int iMesActual, iCasillaActual;
            int iDiaActual = 0;
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) return;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                    {
                        pPlan.sListaEjerciciosFT[iDiaActual] = sEjercicios[iMesActual, iCasillaActual];
                        pPlan.sListaEjerciciosFTSesion[iDiaActual] = sEjerciciosSesion[iMesActual, iCasillaActual];
                        iDiaActual++;
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private void AsignarEjerciciosFT(int iMes, int iCasilla)
        {
            int iMesActual, iCasillaActual;
            int iDiaActual = 0;

            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                    {
                        iDiaActual++;
                    }
                }
            }

            pPlan.sListaEjerciciosFT[iDiaActual] = sEjercicios[iMes, iCasilla];
        }

        //------------------------------------------------------------------

        private void AsignarSesionesTT()
        {
            // Same walk as AsignarEjerciciosFT, copying each visible cell's TT list into
            // pPlan.sListaSesionesTT.
            int iMesActual, iCasillaActual;
            int iDiaActual = 0;
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) return;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                    {
                        pPlan.sListaSesionesTT[iDiaActual++] = sSesionesTT[iMesActual, iCasillaActual];
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private int
            CalcularDiasSeleccionados()
        {
            // Collects the zero-based plan days of the selected cells into iSeleccionados, in grid
            // order, and returns how many there are. For example, selecting the third and seventh
            // plan days gives {2, 6} and returns 2.
            int iMesActual, iCasillaActual;
            // Sized for the worst case, every plan day selected, then copied into an array of the
            // exact length.
            int[] iSeleccionadosPrueba = new int[pPlan.iNumDias];
            int iDia, iNumSeleccionados, i;

            iNumSeleccionados = 0;
            iDia = 0;
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (!lblCasillasDias[iMesActual, iCasillaActual].Visible) continue;

                    iDia++;
                    if (lblCasillasDias[iMesActual, iCasillaActual].ForeColor == cSeleccion)
                    {
                        // iDia has already been incremented, so iDia - 1 is this cell's plan day.
                        iSeleccionadosPrueba[iNumSeleccionados++] = iDia - 1;
                    }
                }
            }

            iSeleccionados = new int[iNumSeleccionados];
            for (i = 0; i < iNumSeleccionados; i++)
            {
                iSeleccionados[i] = iSeleccionadosPrueba[i];
            }

            return iNumSeleccionados;
        }

        private void AsignarNumeroDias()
        {
            // Counts the plan days (the visible cells) into pPlan.iNumDias and allocates every
            // per-day array of the plan with that length, discarding their earlier contents.
            int iMesActual, iCasillaActual;
            pPlan.iNumDias = 0;
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                    {
                        pPlan.iNumDias++;
                    }
                }
            }

			// inicializar listas
            pPlan.sListaEjerciciosFT = new string[pPlan.iNumDias];
            pPlan.sListaEjerciciosFTSesion = new string[pPlan.iNumDias];
            pPlan.sListaEjerciciosFTCargasT = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasP = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasM = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasC = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasObservacionesT = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasObservacionesP = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasObservacionesM = new string[pPlan.iNumDias][];
            pPlan.sListaEjerciciosFTCargasObservacionesC = new string[pPlan.iNumDias][];
            pPlan.iListaEjerciciosFTMaterial = new int[pPlan.iNumDias][];
            pPlan.sListaSesionesTT = new string[pPlan.iNumDias];
            pPlan.bTestFuerza = new bool[pPlan.iNumDias];
            pPlan.bTestVelocidad = new bool[pPlan.iNumDias];
            // Each plan day gets inner arrays of CTE.MAX slots for FT loads, observations and
            // material.
            for (int iDia = 0; iDia < pPlan.iNumDias; iDia++)
            {
                pPlan.sListaEjerciciosFTCargasT[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasP[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasM[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasC[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasObservacionesT[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasObservacionesP[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasObservacionesM[iDia] = new string[CTE.MAX];
                pPlan.sListaEjerciciosFTCargasObservacionesC[iDia] = new string[CTE.MAX];
                pPlan.iListaEjerciciosFTMaterial[iDia] = new int[CTE.MAX];
            }

            // The objective date is the last plan day: 26 plan days give the start date plus 25
            // days.
            pPlan.dtFechaObjetivo = pPlan.dtFechaInicio.AddDays(pPlan.iNumDias - 1);
        }

        //------------------------------------------------------------------

        private void AsignarTest()
        {
            // Rewrites pPlan.bTestFuerza and pPlan.bTestVelocidad in full, one entry per plan day,
            // according to whether that day's icons are shown.
            int iMes, iCasilla;
            int iDia = 0;
            for (iMes = 0; iMes < MESES; iMes++)
            {
                if (!pnlMeses[iMes].Visible) return;
                for (iCasilla = 0; iCasilla < DIAS; iCasilla++)
                {
                    if (lblCasillasDias[iMes, iCasilla].Visible)
                    {
                        if (pbTestFuerza[iMes, iCasilla].Visible)
                        {
                            pPlan.bTestFuerza[iDia] = true;
                        }
                        else
                        {
                            pPlan.bTestFuerza[iDia] = false;
                        }
                        if (pbTestVelocidad[iMes, iCasilla].Visible)
                        {
                            pPlan.bTestVelocidad[iDia] = true;
                        }
                        else
                        {
                            pPlan.bTestVelocidad[iDia] = false;
                        }
                        iDia++;
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private void AsignarFases()
        {
            // Turns the six (panel, cell) phase bounds into plan-day numbers. A bound whose cell
            // is -1 never matches a visible cell, so it stays -1 in the plan. With A starting at
            // cell iPrimerDiaPlan of panel 0, iDiaInicioFaseA becomes 0.
            int iDia = 0;
            pPlan.iDiaInicioFaseA = -1;
            pPlan.iDiaInicioFaseR = -1;
            pPlan.iDiaInicioFaseT = -1;
            pPlan.iDiaFinFaseA = -1;
            pPlan.iDiaFinFaseR = -1;
            pPlan.iDiaFinFaseT = -1;

            int iMes, iCasilla;
            for (iMes = 0; iMes < MESES; iMes++)
            {
                if (!pnlMeses[iMes].Visible) return;
                for (iCasilla = 0; iCasilla < DIAS; iCasilla++)
                {
                    if (lblCasillasDias[iMes, iCasilla].Visible)
                    {
                        if (iMesInicioA == iMes && iCasillaInicioA == iCasilla)
                        {
                            pPlan.iDiaInicioFaseA = iDia;
                        }
                        if (iMesFinA == iMes && iCasillaFinA == iCasilla)
                        {
                            pPlan.iDiaFinFaseA = iDia;
                        }
                        if (iMesInicioR == iMes && iCasillaInicioR == iCasilla)
                        {
                            pPlan.iDiaInicioFaseR = iDia;
                        }
                        if (iMesFinR == iMes && iCasillaFinR == iCasilla)
                        {
                            pPlan.iDiaFinFaseR = iDia;
                        }
                        if (iMesInicioT == iMes && iCasillaInicioT == iCasilla)
                        {
                            pPlan.iDiaInicioFaseT = iDia;
                        }
                        if (iMesFinT == iMes && iCasillaFinT == iCasilla)
                        {
                            pPlan.iDiaFinFaseT = iDia;
                        }
                        iDia++;
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private void ElegirFT_TT(string sDia, string sMesCasilla)
        {
            // Handles a double click in step 6: makes the clicked day the only selection, then
            // asks whether to assign FT exercises or TT sessions to it. When Global.sIDProducto is
            // "EST1", a message is shown instead.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (iPasoActual < 6) return;

            // Splits the tag at its comma, which reads "MM,e" the same way as the fixed positions
            // used elsewhere.
            int iMes = Int32.Parse(sMesCasilla.Substring(0, sMesCasilla.IndexOf(',')));
            int iCasilla = Int32.Parse(sMesCasilla.Substring(sMesCasilla.IndexOf(',') + 1));

            if (iMes == iMesFinR && iCasilla == iCasillaFinR) return;

            // seleccionar sólo el día elegido
            DeseleccionarTodo();
            // DeseleccionarTodo clears any earlier selection first, so the assignment acts on this
            // one day.
            SeleccionarCasilla(true, iMes, iCasilla);

            fElegirFT_TT fetEleccion;
            // The dialog title is the day number followed by "de" and the lower-cased month title
            // with its year.
            string sTituloDia = sDia + " de " + lblMeses[iMes].Text.ToLower();
            fetEleccion = new fElegirFT_TT();
            fetEleccion.setTituloDia(sTituloDia);
            // Cancel also unselects the day, leaving no selection at all.
            if (fetEleccion.ShowDialog() == DialogResult.Cancel)
            {
                SeleccionarCasilla(false, iMes, iCasilla);
                return;
            }
            else if (fetEleccion.getOpcion() == 0)
            {
                // Option 0 means FT; any other option means TT.
                SeleccionEjerciciosFT();
            }
            else
            {
                SeleccionSesionesTT();
            }
            fetEleccion.Dispose();
        }

        //------------------------------------------------------------------

        private void RestaurarDatos()
        {
            // For a stored plan, walks the visible cells as plan days and rebuilds the grid state
            // from pPlan: phase bounds, test icons and FT/TT assignments. The walk stops at the
            // objective.
            int iMes, iCasilla;
            int iDiaActual = 0;
            bool bObjetivoEncontrado = false;
            for (iMes = 0; iMes < MESES; iMes++)
            {
                if (bObjetivoEncontrado) return;
                for (iCasilla = 0; iCasilla < DIAS; iCasilla++)
                {
                    if (lblCasillasDias[iMes, iCasilla].Visible)
                    {
                        // The objective is found by position, as plan day iNumDias - 1. The break
                        // comes before the test and assignment checks, so nothing is restored onto
                        // the objective cell.
                        if (iDiaActual == pPlan.iNumDias - 1)
                        // el objetivo es el último día seleccionado en la planificación
                        {
                            iMesFinR = iMes;
                            iCasillaFinR = iCasilla;
                            ColorearDiasFondo(iMes, iCasilla, iMes, iCasilla, Color.Red);
                            bObjetivoEncontrado = true;
                            break;
                        }
                        // A phase whose plan value is -1 never matches, so its bounds keep the
                        // cell value of -1 set in the constructor.
                        if (pPlan.iDiaInicioFaseA == iDiaActual)
                        {
                            iMesInicioA = iMes;
                            iCasillaInicioA = iCasilla;
                        }
                        if (pPlan.iDiaFinFaseA == iDiaActual)
                        {
                            iMesFinA = iMes;
                            iCasillaFinA = iCasilla;
                        }
                        if (pPlan.iDiaInicioFaseT == iDiaActual)
                        {
                            iMesInicioT = iMes;
                            iCasillaInicioT = iCasilla;
                        }
                        if (pPlan.iDiaFinFaseT == iDiaActual)
                        {
                            iMesFinT = iMes;
                            iCasillaFinT = iCasilla;
                        }
                        if (pPlan.iDiaInicioFaseR == iDiaActual)
                        {
                            iMesInicioR = iMes;
                            iCasillaInicioR = iCasilla;
                        }
                        if (pPlan.bTestFuerza[iDiaActual])
                        {
                            pbTestFuerza[iMes, iCasilla].Visible = true;
                        }
                        if (pPlan.bTestVelocidad[iDiaActual])
                        {
                            pbTestVelocidad[iMes, iCasilla].Visible = true;
                        }
                        // Any non-null list, including an empty one, marks the day as assigned
                        // here.
                        if (pPlan.sListaEjerciciosFT[iDiaActual] != null)
                        {
                            bCasillasDiasAsignadoFT[iMes, iCasilla] = true;
                            sEjercicios[iMes, iCasilla] = pPlan.sListaEjerciciosFT[iDiaActual];
                            sEjerciciosSesion[iMes, iCasilla] = pPlan.sListaEjerciciosFTSesion[iDiaActual];
                            pbAsignadoFT[iMes, iCasilla].Visible = true;
                        }
                        if (pPlan.sListaSesionesTT[iDiaActual] != null)
                        {
                            bCasillasDiasAsignadoTT[iMes, iCasilla] = true;
                            sSesionesTT[iMes, iCasilla] = pPlan.sListaSesionesTT[iDiaActual];
                            pbAsignadoTT[iMes, iCasilla].Visible = true;
                        }
                        iDiaActual++;
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private void LimpiarEjercicios()
        {
            // Empties the FT lists, TT lists, flags and dots of every visible day, then copies the
            // lists into pPlan.
            int iMes, iCasilla;
            for (iMes = 0; iMes < MESES; iMes++)
            {
                for (iCasilla = 0; iCasilla < DIAS; iCasilla++)
                {
                    if (lblCasillasDias[iMes, iCasilla].Visible)
                    {
                        sEjercicios[iMes, iCasilla] = "";
                        sSesionesTT[iMes, iCasilla] = "";
                        bCasillasDiasAsignadoFT[iMes, iCasilla] = false;
                        bCasillasDiasAsignadoTT[iMes, iCasilla] = false;
                        pbAsignadoFT[iMes, iCasilla].Visible = false;
                        pbAsignadoTT[iMes, iCasilla].Visible = false;
                    }
                }
            }
            // Must run while the visible cells match pPlan's arrays, which PasoAnterior ensures by
            // calling it before the grid is reshown.
            AsignarEjerciciosFT();
            AsignarSesionesTT();
        }

        //------------------------------------------------------------------

        private void Competidores(int iIDPlanNuevo)
        {
            // Runs only for a new plan, after it is saved. The user picks competitors, who are
            // stored under the new plan ID, and fTest then opens for them. Cancelling the picker
            // skips both.
            fSeleccionarCompetidores sc;
            sc = new fSeleccionarCompetidores();
            sc.setMensaje("Seleccione los competidores adscritos a esta planificación");
            if (sc.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            fTest ft;
            string sListaCompetidores = sc.getListaCompetidores();
            sc.Dispose();

            // Competitors are stored before fTest opens, and fTest receives the same
            // comma-separated list.
            GuardarCompetidoresBD(iIDPlanNuevo, sListaCompetidores);

            ft = new fTest(iIDPlanNuevo, sListaCompetidores, pPlan);
            ft.ShowDialog();
            ft.Dispose();
        }

        //------------------------------------------------------------------

        private void Test(bool bFuerza)
        {
            // The competitors of the stored plan, as the "001,002" list that fTest splits.
            string sListaCompetidores = string.Join(",", fSeleccionar.Consulta("SELECT IDCompetidor FROM PlanesCompetidores WHERE IDPlan = ? ORDER BY IDCompetidor",
                iIDPlanCargar).Rows.Cast<System.Data.DataRow>().Select(dr => dr[0].ToString()));

            // When PlanesCompetidores has no rows for this plan, the joined string is empty and
            // the test window does not open.
            if (sListaCompetidores == "")
            {
                MessageBox.Show("No hay competidores adscritos a esta planificación", "Test",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // setTestFuerza or setTestCarrera chooses which test the window shows; the speed icon
            // leads to setTestCarrera.
            fTest ft = new fTest(iIDPlanCargar, sListaCompetidores, pPlan);
            if (bFuerza) ft.setTestFuerza();
            else ft.setTestCarrera();
            ft.ShowDialog();
            ft.Dispose();
        }

        //------------------------------------------------------------------

        private void GuardarCompetidoresBD(int iIDPlan, string sCompetidores)
        {
            // Inserts one PlanesCompetidores row per competitor in the list, with the plan ID in
            // the first column and the competitor in the second. Any exception goes to ErrorDatos,
            // which closes the form.
            OleDbConnection cn = null;
            try
            {

                int iComa;
                string sCompetidorActual;
                cn = new OleDbConnection(Global.sConexionBD);
                cn.Open();
                // The query only supplies the table's schema and existing rows. The command
                // builder derives the INSERT that Update sends for each new row.
                OleDbCommand cm = new OleDbCommand("SELECT * FROM PlanesCompetidores WHERE IDPlan = " + iIDPlan.ToString(), cn);
                OleDbDataAdapter da = new OleDbDataAdapter(cm);
                OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);
                int iResultado;

                // Every entry but the last is taken as exactly 3 characters followed by a
                // 1-character separator; the last entry is taken whole. "001,002,003" gives
                // "001", "002" and "003".
                while (sCompetidores != "")
                {
                    iComa = sCompetidores.IndexOf(',');
                    if (iComa == -1)
                    {
                        sCompetidorActual = sCompetidores;
                        sCompetidores = "";
                    }
                    else
                    {
                        sCompetidorActual = sCompetidores.Substring(0, 3);
                        sCompetidores = sCompetidores.Substring(4);
                    }
                    // Columns are filled by position, so the column order of PlanesCompetidores
                    // matters.
                    System.Data.DataRow dr = ds.Tables[0].NewRow();
                    dr[0] = iIDPlan;
                    dr[1] = sCompetidorActual;
                    ds.Tables[0].Rows.Add(dr);
                    // Update runs after each added row. Rows already sent are accepted by the
                    // adapter, so each call inserts only the new one.
                    iResultado = da.Update(ds);
                }
                ds.Dispose();
                cb.Dispose();
                da.Dispose();
                cm.Dispose();
                cn.Close();
                cn.Dispose();
            }
            catch (Exception ex) { cn?.Dispose(); ErrorDatos(ex.Message); }
        }

        //------------------------------------------------------------------

        private void ErrorDatos(string sMensaje)
        {
            // Shows the database error with the given text, then closes the form.
            MessageBox.Show("Ha ocurrido un error accediendo a la base de " +
                "datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        //------------------------------------------------------------------

        private bool EliminarDatosActualesBD()
        {
            OleDbConnection cn = null;
            try
            {
                int iF;
                cn = new OleDbConnection(Global.sConexionBD);
                cn.Open();

                // Deletes the stored plan and all its rows in the trainer, exercise, session and
                // test tables before the plan is saved again. Any exception goes to ErrorDatos,
                // which closes the form, and false tells the caller not to save.
                OleDbCommand cmPlanes = new OleDbCommand
                    ("SELECT * FROM Planes WHERE ID = " + iIDPlanCargar.ToString(), cn);
                OleDbCommand cmEntrenadores, cmEjerciciosFT, cmSesionesTT, cmTestFuerza, cmTestVelocidad;
                OleDbCommandBuilder cbPlanes, cbEntrenadores, cbEjerciciosFT, cbSesionesTT, cbTestFuerza, cbTestVelocidad;
                OleDbDataAdapter daPlanes = new OleDbDataAdapter(cmPlanes);
                cbPlanes = new OleDbCommandBuilder(daPlanes);
                OleDbDataAdapter daEntrenadores, daEjerciciosFT, daSesionesTT, daTestFuerza, daTestVelocidad;
                System.Data.DataSet dsPlanEntrenador = new System.Data.DataSet();
                // Each block fills a data set with one table's rows for this plan, marks every row
                // Deleted, and lets Update send the DELETE statements built by that block's
                // command builder. The Planes row goes first, then the trainer, FT, TT and test
                // tables.
                daPlanes.Fill(dsPlanEntrenador);
                for (iF = 0; iF < dsPlanEntrenador.Tables[0].Rows.Count; iF++)
                {
                    dsPlanEntrenador.Tables[0].Rows[iF].Delete();
                }
                daPlanes.Update(dsPlanEntrenador);

                cmEntrenadores = new OleDbCommand
                    ("SELECT * FROM PlanesEntrenadores WHERE IDPlan = " + iIDPlanCargar.ToString() + " ORDER BY IDEntrenador", cn);
                daEntrenadores = new OleDbDataAdapter(cmEntrenadores);
                cbEntrenadores = new OleDbCommandBuilder(daEntrenadores);
                System.Data.DataSet dsEntrenadores = new System.Data.DataSet();
                daEntrenadores.Fill(dsEntrenadores);
                for (iF = 0; iF < dsEntrenadores.Tables[0].Rows.Count; iF++)
                {
                    dsEntrenadores.Tables[0].Rows[iF].Delete();
                }
                daEntrenadores.Update(dsEntrenadores);

                cmEjerciciosFT = new OleDbCommand
                    ("SELECT * FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = " + iIDPlanCargar.ToString() + " ORDER BY Dia, NumEjercicio", cn);
                daEjerciciosFT = new OleDbDataAdapter(cmEjerciciosFT);
                cbEjerciciosFT = new OleDbCommandBuilder(daEjerciciosFT);
                System.Data.DataSet dsEjerciciosFT = new System.Data.DataSet();
                daEjerciciosFT.Fill(dsEjerciciosFT);
                for (iF = 0; iF < dsEjerciciosFT.Tables[0].Rows.Count; iF++)
                {
                    dsEjerciciosFT.Tables[0].Rows[iF].Delete();
                }
                daEjerciciosFT.Update(dsEjerciciosFT);

                cmSesionesTT = new OleDbCommand
                    ("SELECT * FROM PlanesSesionesTecnicoTacticas WHERE IDPlan = " + iIDPlanCargar.ToString() + " ORDER BY Dia, NumSesion", cn);
                daSesionesTT = new OleDbDataAdapter(cmSesionesTT);
                cbSesionesTT = new OleDbCommandBuilder(daSesionesTT);
                System.Data.DataSet dsSesionesTT = new System.Data.DataSet();
                daSesionesTT.Fill(dsSesionesTT);
                for (iF = 0; iF < dsSesionesTT.Tables[0].Rows.Count; iF++)
                {
                    dsSesionesTT.Tables[0].Rows[iF].Delete();
                }
                daSesionesTT.Update(dsSesionesTT);

                cmTestFuerza = new OleDbCommand
                    ("SELECT * FROM PlanesTestFuerza WHERE IDPlan = " + iIDPlanCargar.ToString() + " ORDER BY Dia", cn);
                daTestFuerza = new OleDbDataAdapter(cmTestFuerza);
                cbTestFuerza = new OleDbCommandBuilder(daTestFuerza);
                System.Data.DataSet dsTestFuerza = new System.Data.DataSet();
                daTestFuerza.Fill(dsTestFuerza);
                for (iF = 0; iF < dsTestFuerza.Tables[0].Rows.Count; iF++)
                {
                    dsTestFuerza.Tables[0].Rows[iF].Delete();
                }
                daTestFuerza.Update(dsTestFuerza);

                cmTestVelocidad = new OleDbCommand
                    ("SELECT * FROM PlanesTestVelocidad WHERE IDPlan = " + iIDPlanCargar.ToString() + " ORDER BY Dia", cn);
                daTestVelocidad = new OleDbDataAdapter(cmTestVelocidad);
                cbTestVelocidad = new OleDbCommandBuilder(daTestVelocidad);
                System.Data.DataSet dsTestVelocidad = new System.Data.DataSet();
                daTestVelocidad.Fill(dsTestVelocidad);
                for (iF = 0; iF < dsTestVelocidad.Tables[0].Rows.Count; iF++)
                {
                    dsTestVelocidad.Tables[0].Rows[iF].Delete();
                }
                daTestVelocidad.Update(dsTestVelocidad);

                // The commands, adapters, builders and data sets are disposed only on this path;
                // on an exception the catch disposes only the connection.
                cmPlanes.Dispose();
                daPlanes.Dispose();
                cbPlanes.Dispose();
                dsPlanEntrenador.Dispose();
                cmEntrenadores.Dispose();
                daEntrenadores.Dispose();
                cbEntrenadores.Dispose();
                dsEntrenadores.Dispose();
                cmEjerciciosFT.Dispose();
                daEjerciciosFT.Dispose();
                cbEjerciciosFT.Dispose();
                dsEjerciciosFT.Dispose();
                cmSesionesTT.Dispose();
                daSesionesTT.Dispose();
                cbSesionesTT.Dispose();
                dsSesionesTT.Dispose();
                cmTestFuerza.Dispose();
                daTestFuerza.Dispose();
                cbTestFuerza.Dispose();
                dsTestFuerza.Dispose();
                cmTestVelocidad.Dispose();
                daTestVelocidad.Dispose();
                cbTestVelocidad.Dispose();
                dsTestVelocidad.Dispose();
                cn.Close();
                cn.Dispose();
            }
            catch (Exception ex) { cn?.Dispose(); ErrorDatos(ex.Message); return false; }
            // Returning true lets PasoSiguiente go on to GuardarPlanBD.
            return true;
        }
        
        //------------------------------------------------------------------

        private void CopiarEjercicios()
        {
            // fCopiarEjercicios works on pPlan. Unless the dialog is cancelled, the grid copies
            // and dots are rebuilt from pPlan so they match whatever the dialog wrote. When
            // Global.sIDProducto is "EST1", a message is shown instead.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            fCopiarEjercicios fce = new fCopiarEjercicios(pPlan);
            DialogResult dr = fce.ShowDialog();
            fce.Dispose();

            // Any result other than Cancel counts as a change.
            if (dr != DialogResult.Cancel)
            {
                ActualizarDiasConEjercicios();
                bModificado = true;
            }
        }

        //------------------------------------------------------------------

        private void ImportarEjercicios()
        {
            // Loads another stored plan chosen in fSeleccionarPlanificacion and passes it,
            // together with pPlan, to fCopiarEjerciciosB. Unless that dialog is cancelled, the
            // grid is rebuilt from pPlan, as after a copy.
            if (Global.sIDProducto == "EST1")
            {
                MessageBox.Show("Esta función sólo está disponible en la edición PROFESIONAL",
                    "Evolución Sport Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            fSeleccionarPlanificacion sp = new fSeleccionarPlanificacion();
            sp.setMensaje("Seleccione la planificación a partir de la cual se van a importar los ejercicios");
            sp.ShowDialog();
            int iIDPlanificacion = sp.getIDPlanificacion();
            sp.Dispose();
            // -1 from the chooser means no plan was picked, and nothing happens.
            if (iIDPlanificacion == -1)
            {
                return;
            }
            Planificacion PlanAux;
            // PlanAux is the source of the import and pPlan its target.
            PlanesBD.CargarPlanBD(out PlanAux, iIDPlanificacion);

            fCopiarEjerciciosB fce = new fCopiarEjerciciosB(PlanAux, pPlan);
            DialogResult dr = fce.ShowDialog();
            fce.Dispose();

            if (dr != DialogResult.Cancel)
            {
                ActualizarDiasConEjercicios();
                bModificado = true;
            }
        }

        //------------------------------------------------------------------

        private void ActualizarDiasConEjercicios()
        {
            // Reverse of AsignarEjerciciosFT and AsignarSesionesTT: for each plan day it reads
            // pPlan's lists back into the cells and sets the flags and dots. Here both null and ""
            // count as no assignment.
            int iMesActual, iCasillaActual;
            int iDiaActual = 0;
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) return;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                    {
                        sEjercicios[iMesActual, iCasillaActual] = pPlan.sListaEjerciciosFT[iDiaActual];
                        sEjerciciosSesion[iMesActual, iCasillaActual] = pPlan.sListaEjerciciosFTSesion[iDiaActual];
                        if (pPlan.sListaEjerciciosFT[iDiaActual] != null && pPlan.sListaEjerciciosFT[iDiaActual] != "")
                        {
                            bCasillasDiasAsignadoFT[iMesActual, iCasillaActual] = true;
                            pbAsignadoFT[iMesActual, iCasillaActual].Visible = true;
                        }
                        else // la cadena está vacía
                        {
                            bCasillasDiasAsignadoFT[iMesActual, iCasillaActual] = false;
                            pbAsignadoFT[iMesActual, iCasillaActual].Visible = false;
                        }
                        sSesionesTT[iMesActual, iCasillaActual] = pPlan.sListaSesionesTT[iDiaActual];
                        if (pPlan.sListaSesionesTT[iDiaActual] != null && pPlan.sListaSesionesTT[iDiaActual] != "")
                        {
                            bCasillasDiasAsignadoTT[iMesActual, iCasillaActual] = true;
                            pbAsignadoTT[iMesActual, iCasillaActual].Visible = true;
                        }
                        else // la cadena está vacía
                        {
                            bCasillasDiasAsignadoTT[iMesActual, iCasillaActual] = false;
                            pbAsignadoTT[iMesActual, iCasillaActual].Visible = false;
                        }

                        iDiaActual++;
                    }
                }
            }
        }

        //------------------------------------------------------------------

        private int getDia(int iMes, int iCasilla)
        {
            // Returns the zero-based plan day of a cell by counting visible cells in grid order.
            // Returns -1 if the cell is hidden or lies beyond the first hidden panel.
            int iMesActual, iCasillaActual;
            int iDiaActual = 0;
            for (iMesActual = 0; iMesActual < MESES; iMesActual++)
            {
                if (!pnlMeses[iMesActual].Visible) break;
                for (iCasillaActual = 0; iCasillaActual < DIAS; iCasillaActual++)
                {
                    if (lblCasillasDias[iMesActual, iCasillaActual].Visible)
                    {
                        if (iMesActual == iMes && iCasillaActual == iCasilla) return iDiaActual;
                        iDiaActual++;
                    }
                }
            }
            return -1;
        }

        //------------------------------------------------------------------

        public bool getFinalizado()
        {
            // Exposes bFinalizado, which is true only after the save step has run.
            return bFinalizado;
        }
    }
}
