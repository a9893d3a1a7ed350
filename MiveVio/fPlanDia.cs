/*
 * Shows one day of a Planificacion as drawings on two tabs: physical/technical exercises and
 * technical/tactical sessions. The constructor first loads three database views (exercises, load
 * tables, and sessions joined with coaches), then builds the controls and sets the header from the
 * plan's start date plus the day index. On every paint, each tab's panel calls DibujadoFT or
 * DibujadoTT. These parse the day's comma-separated lists from the plan, look up names through
 * filtered views, draw boxes, images and value tables with an ImpresionPantalla at 1.3 scale, and
 * then resize the panel to fit. CargarValores decodes one exercise's packed load string and
 * depends on the iEjercicio field, which DibujadoFT sets. The connection stays open until the form
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing;                       // Graphics

namespace MiveVio
{
    /// <summary>
    /// The plan and day are fixed at construction, and both diagrams are redrawn from them on every
    /// Paint. The only drawing state the form keeps between paints is the panel heights and
    /// iEjercicio.
    /// </summary>
    public class fPlanDia : Form
    {
        /// <summary>
        /// Cells per row in the exercise grid. Cell i starts at x = 176*i + 10, so the four cells
        /// start at 10, 186, 362 and 538. Wider exercises take two to four of these cells.
        /// </summary>
        private const int EJERCICIOS_POR_LINEA = 4;
        /// <summary>
        /// Load tables per exercise that CargarValores can fill. When the second table is not
        /// filled, sAtributos[1][0] stays null, and the drawing uses that to choose between one and
        /// two value columns.
        /// </summary>
        private const int NUM_TABLAS = 2;
        /// <summary>
        /// Attribute slots per table. Plyometric tables and the six-slot technical layout read up
        /// to index 5; machine and cardiovascular layouts read up to index 4.
        /// </summary>
        private const int NUM_ATRIBUTOS = 6;
        /// <summary>
        /// Minimum height of both diagram panels; the draw methods never set a panel lower than
        /// this.
        /// </summary>
        private const int ALTURA_PANEL = 440;

        private DoubleBufferPanel pnlContenedor;
        private DoubleBufferPanel pnlDiagramaFT;
        private TabControl tc;
        private TabPage tpFT;
        private TabPage tpTT;
        private Label lblDia;
        private DoubleBufferPanel pnlDiagramaTT;

        /// <summary>
        /// Plan being shown; the draw methods and CargarValores read its per-day lists indexed by
        /// iDia.
        /// </summary>
        private Planificacion pPlan;
        /// <summary>
        /// Zero-based day offset from pPlan.dtFechaInicio; it indexes every per-day list of the
        /// plan.
        /// </summary>
        private int iDia;
        /// <summary>
        /// Index of the exercise being drawn. DibujadoFT advances it and CargarValores reads it to
        /// pick that exercise's load and observation strings, so it must hold the right value
        /// before each CargarValores call.
        /// </summary>
        private int iEjercicio;
        /// <summary>
        /// Image folders indexed by material number, parallel to sMaterial. Materials 0 to 3 each
        /// have their own subfolder; 4 to 6 share the 'g' subfolder.
        /// </summary>
        private string[] sPath;
        /// <summary>
        /// Labels printed under technical exercises, indexed by the material number stored in the
        /// plan for each exercise.
        /// </summary>
        private string[] sMaterial;
        /// <summary>
        /// Fonts are created once in the constructor and reused on every paint.
        /// </summary>
        private Font fEjercicios;
        private Font fDia;
        private Font fTitulo;
        private Font fCabecera;
        private Font fTexto;
        private Font fTextoNegrita;
        private Font fTabla;
        private Font fTablaNegrita;
        private Font fTablaTabla;
        private Font fEjerciciosFT;

        /// <summary>
        /// Opened once in ObtenerDatosBD and kept open until LiberarBD runs on FormClosing.
        /// </summary>
        OleDbConnection dbConexion;                 // Conexion base de datos
        OleDbCommand dbComandoEjercicios;           
        OleDbDataAdapter dbAdaptadorEjercicios;
        DataSet dsEjercicios;
        /// <summary>
        /// Every lookup filters this shared view by setting RowFilter, and each filter replaces the
        /// previous one, so a result must be read before the next lookup.
        /// </summary>
        DataView dvEjercicios;
        OleDbCommand dbComandoTablas;               
        OleDbDataAdapter dbAdaptadorTablas;
        DataSet dsTablas;
        /// <summary>
        /// Shared by CargarValores for both the load and the observation lookups; each block
        /// re-filters it by table number and type.
        /// </summary>
        DataView dvTablas;
        OleDbCommand dbComandoTT;
        OleDbDataAdapter dbAdaptadorTT;
        DataSet dsTT;
        /// <summary>
        /// Columns are read by position in the order of the SELECT: 0 is the session ID, 1 the
        /// session name, 2 the coach's name.
        /// </summary>
        DataView dvTT;

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Takes the plan and the zero-based day to show. It only stores them and prepares data,
        /// fonts, folders and header text; all drawing happens later in the panels' Paint handlers.
        /// </summary>
        public fPlanDia(Planificacion Plan, int Dia)
        {
            pPlan = Plan;
            iDia = Dia;

            // Runs before the controls exist and touches none of them. If it fails, the message is
            // shown, the views after the failing query stay unset, and the form closes as soon as it
            // is shown, before anything is drawn.
            ObtenerDatosBD();           // Consultas a la BD
       
            // Creates lblDia and the panels used below and wires the Paint and FormClosing
            // handlers, so it must run before lblDia.Text is set.
            InitializeComponent();


            // Inicializa valores
            fEjercicios = new Font("Palatino Linotype",12);
            fDia = new Font("Palatino Linotype",12,FontStyle.Bold);
            fTitulo = new Font("Palatino Linotype",14,FontStyle.Bold);
            fCabecera = new Font("Palatino Linotype",12);
            fTexto = new Font ("Palatino Linotype",8);
            fTextoNegrita= new Font("Palatino Linotype",8,FontStyle.Bold);
            fTabla = new Font("Arial",6);
            fTablaNegrita = new Font("Arial",6,FontStyle.Bold);
            fTablaTabla = new Font("Arial",5);
            fEjerciciosFT = new Font("Palatino Linotype",6);

            // Seven entries, so that any material index 0 to 6 from the plan maps to a folder.
            // getPathFT bypasses this array for codes that use no material.
            sPath = new string[7];
            sPath[0] = Global.sPathEjerciciosFT + "0\\";
            sPath[1] = Global.sPathEjerciciosFT + "1\\";
            sPath[2] = Global.sPathEjerciciosFT + "2\\";
            sPath[3] = Global.sPathEjerciciosFT + "3\\";
            sPath[4] = Global.sPathEjerciciosFT + "g\\";
            sPath[5] = Global.sPathEjerciciosFT + "g\\";
            sPath[6] = Global.sPathEjerciciosFT + "g\\";
            
            sMaterial = new string[7];
            sMaterial[0] = "Peto";
            sMaterial[1] = "Pao";
            sMaterial[2] = "Mit";
            sMaterial[3] = "Manopla";
            sMaterial[4] = "Saco";
            sMaterial[5] = "Gomas";
            sMaterial[6] = "Sin material";


            // Day 0 is the plan's start date. For example, a plan starting on a Monday with Dia =
            // 2 shows Wednesday.
            DateTime dt = pPlan.dtFechaInicio.AddDays(iDia);
            
            // Weekday text from Utiles followed by the short date in the current culture's format.
            lblDia.Text = Utiles.DiaSemana(dt.DayOfWeek) + " " + dt.ToShortDateString();

            this.Text = "Objetivo: '" + pPlan.sObjetivo + "'";
        
        }



        /// <summary>
        /// Redraws the whole exercise diagram from the plan each time. The Graphics belongs to this
        /// event, so the scale set inside the draw method lasts only for this paint.
        /// </summary>
        private void pnlDiagramaFT_Paint(object sender, PaintEventArgs e)
        {
            DibujadoFT(e.Graphics);     
        }


        /// <summary>
        /// Same as the exercise tab: the session diagram is rebuilt from scratch on each paint.
        /// </summary>
        private void pnlDiagramaTT_Paint(object sender, PaintEventArgs e)
        {
            DibujadoTT(e.Graphics);
        }

        
        /// <summary>
        /// Any close, including the automatic one after a data error, releases the database
        /// objects.
        /// </summary>
        private void fPlanDia_FormClosing(object sender, FormClosingEventArgs e)
        {
            LiberarBD();        // Cerrar conexión con la BD
        }



        // *** Funciones para control de Base de Datos
        private void ObtenerDatosBD()       // Abrir conexion con la BD y obtener información de las tablas
        {
            // All three loads share one try, so the first failure skips every load after it and
            // the views for those stay null.
            try
            {
                // The connection is created and opened only if none exists yet.
                if (dbConexion == null)
                {
                    dbConexion = new OleDbConnection(Global.sConexionBD);
                    dbConexion.Open();
                }

                // Whole tables are read into memory, and later lookups filter these copies without
                // going back to the database.
                dbComandoEjercicios = new OleDbCommand("SELECT * FROM Ejercicios", dbConexion);
                dbAdaptadorEjercicios = new OleDbDataAdapter(dbComandoEjercicios);
                dsEjercicios = new DataSet();
                dbAdaptadorEjercicios.Fill(dsEjercicios);
                // DefaultView is kept so that RowFilter can be changed repeatedly on the loaded
                // table.
                dvEjercicios = dsEjercicios.Tables[0].DefaultView;


                dbComandoTablas = new OleDbCommand("SELECT * FROM Tablas", dbConexion);
                dbAdaptadorTablas = new OleDbDataAdapter(dbComandoTablas);
                dsTablas = new DataSet();
                dbAdaptadorTablas.Fill(dsTablas);
                dvTablas = dsTablas.Tables[0].DefaultView;

                
                // Sesiones TT
                dbComandoTT = new OleDbCommand("SELECT TecnicoTacticoSesiones.ID, " +
                    "TecnicoTacticoSesiones.Nombre, Entrenadores.Nombre " +
                    "FROM TecnicoTacticoSesiones, Entrenadores " +
                    "WHERE TecnicoTacticoSesiones.IDEntrenador = Entrenadores.ID", dbConexion);
                // The WHERE join gives one row per session together with its coach's name. A
                // session whose IDEntrenador matches no coach does not appear in dvTT.
                dbAdaptadorTT = new OleDbDataAdapter(dbComandoTT);
                dsTT = new DataSet();
                dbAdaptadorTT.Fill(dsTT);
                dvTT = dsTT.Tables[0].DefaultView;              
            }
            catch (Exception err)
            {
                ErrorDatos(err.Message);
            } 
        }

        /// <summary>
        /// Runs on FormClosing, also after a failed query has left some members unset.
        /// </summary>
        private void LiberarBD()            // Limpiar recursos y cerrar conexión con BD
        {
            // Ejercicios
            dbComandoEjercicios?.Dispose();
            dbAdaptadorEjercicios?.Dispose();
            dsEjercicios?.Dispose();

            // Tablas
            dbComandoTablas?.Dispose();
            dbAdaptadorTablas?.Dispose();
            dsTablas?.Dispose();

            // Sesiones tácticas
            dbComandoTT?.Dispose();
            dbAdaptadorTT?.Dispose();
            dsTT?.Dispose();

            // Conexion
            dbConexion?.Close();
            dbConexion?.Dispose();

        }


        /// <summary>
        /// Shows the exception text with a fixed prefix, then subscribes a handler that closes the
        /// form on Load. Load is the first point at which the form is shown, so the close is
        /// deferred until after the caller opens it.
        /// </summary>
        private void ErrorDatos(string sMensaje) // Error al acceder a datos
        {
            MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            Load += delegate { Close(); };      // Sin datos no se dibuja el día
        }





        /// <summary>
        /// Draws one framed entry per technical/tactical session listed for the day, each 25 units
        /// below the helper's cursor. Each entry shows its order number, the upper-cased session
        /// name and the coach from dvTT. An empty or missing list draws a gray placeholder and
        /// returns without touching the panel height. At the end the panel height becomes the
        /// larger of 4/3 of the cursor and ALTURA_PANEL.
        /// </summary>
        private void DibujadoTT(Graphics dc)
        {
            ImpresionPantalla iInforme;
            int iPosY = 0;

            // Everything below is drawn 1.3 times larger. The final height multiplies the cursor
            // by 4/3, just above 1.3, so the enlarged drawing fits: a cursor of 600 gives 800,
            // while 300 gives 400, which is raised to 440.
            dc.ScaleTransform((float)1.3, (float)1.3, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            iInforme = new ImpresionPantalla(dc, pnlDiagramaTT.Width, pnlDiagramaTT.Height);


            int iPosX, i;
            int iNumSesiones;

            string sCadena;
            string[] sListaSesiones;

            // Comma-separated session IDs for this day, for example "3,7,12".
            sCadena = pPlan.sListaSesionesTT[iDia];

            if (sCadena == null || sCadena == "")
            {
                iInforme.TextoOriginal("(No hay sesiones tácticas)", fEjercicios, Brushes.Gray, 270, 100);
                return;
            }

            // Lista de sesiones
            iNumSesiones = 1;

            // The number of items is the number of commas plus one: "3,7,12" has two commas, so
            // there are three sessions.
            for (i = 0; i < sCadena.Length; i++)
            {
                if (sCadena[i] == ',')
                    iNumSesiones++;
            }

            sListaSesiones = new string[iNumSesiones];

            // Peels items off the front. "3" leaves "7,12", "7" leaves "12", and the last pass
            // finds no comma and takes "12" whole.
            for (i = 0; i < iNumSesiones; i++)
            {
                int iComa = sCadena.IndexOf(',');

                if (iComa > -1)
                {
                    sListaSesiones[i] = sCadena.Substring(0, iComa);
                    sCadena = sCadena.Substring(iComa + 1);

                }
                else
                    sListaSesiones[i] = sCadena;
            }    


            // Escritura ejercicios
            iPosX = 100;

            for (i = 0; i < iNumSesiones; i++)
            {

                // Posición vertical
                iPosY = iInforme.getCursor() + 25;


                // The ID goes into the filter unquoted, as a number. The row is then read at index
                // 0, so the filter must match at least one row.
                dvTT.RowFilter = "ID = " + sListaSesiones[i];


                // Rectángulo
                iInforme.Sombreado(500, 80, iPosX, iPosY, Brushes.GhostWhite);

                // Número
                iInforme.TextoOriginal((i + 1).ToString() + ".", fTitulo, Brushes.Black, iPosX + 10, iPosY + 28);


                // Labels are at x+60 and values at x+136, in rows 26 apart inside the 80-high box.
                iInforme.TextoOriginal("Sesión :", fTextoNegrita, Brushes.Black, iPosX + 60, iPosY + 18);
                iInforme.TextoOriginal(dvTT[0][1].ToString().ToUpper(), fTexto, Brushes.Black, iPosX + 136, iPosY + 18);

                iInforme.TextoOriginal("Entrenador :", fTextoNegrita, Brushes.Black, iPosX + 60, iPosY + 44);
                iInforme.TextoOriginal(dvTT[0][2].ToString(), fTexto, Brushes.Black, iPosX + 136, iPosY + 44);
             
                // The frame is drawn last, over the shaded box drawn first, so the text sits on
                // the shading inside the border.
                iInforme.Cuadro(500, 80, iPosX, iPosY, Pens.Gray);

            }


            // Ajustar alto del panel
            this.pnlDiagramaTT.Height = Math.Max((4 * iInforme.getCursor()) / 3, ALTURA_PANEL);
            
        }



        /// <summary>
        /// Lays out the day's exercises in rows of four cells. The first letter of each code picks
        /// the layout: 'M' (machine) and 'C' (cardiovascular) take one cell, 'P' (plyometric) takes
        /// two, and 'T' (technical) takes one to four depending on how many codes it joins. An
        /// exercise that does not fit the rest of its row moves to the next row. Observations
        /// collected from all exercises are printed under the grid, and the panel height is then
        /// set as in DibujadoTT.
        /// </summary>
        private void DibujadoFT(Graphics dc)
        {
            ImpresionPantalla iInforme;
            int iPosY = 0;

            // Same 1.3 enlargement as the session diagram, undone by the 4/3 factor in the final
            // height.
            dc.ScaleTransform((float)1.3, (float)1.3, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            iInforme = new ImpresionPantalla(dc, pnlDiagramaFT.Width, pnlDiagramaFT.Height);
           
                        

            int i, iPosX;

            int iNumEjercicios;
            string sLinea;
            string[] sEjercicios;

            string[] sTablas;
            string[][] sAtributos;
            string[] sObservaciones;
            bool bLinea;
            int iMaterial;

            
            // Comentarios
            string sComentarios = "";
            // Stays true while every observation seen equals the first one. In that case the
            // footer prints that text once instead of the numbered list.
            bool bMismosComentarios = true;
            string sComentario = "";

            // Comma-separated exercise codes for the day; the first character of each code picks
            // its layout below.
            sLinea = pPlan.sListaEjerciciosFT[iDia];

            if (sLinea == null || sLinea == "")
            {
                iInforme.TextoOriginal("(No hay ejercicios físicos)", fEjercicios, Brushes.Gray, 270, 100);
                return;
            }

            // Lista de ejercicios
            iNumEjercicios = 1;
            
            // Same split as in DibujadoTT: the number of commas plus one gives the item count, and
            // items are peeled off the front.
            for (i = 0; i < sLinea.Length; i++)
            {
                if (sLinea[i] == ',')
                    iNumEjercicios++;
            }

            sEjercicios = new string[iNumEjercicios];

            for (i = 0; i < iNumEjercicios; i++)
            {
                int iComa = sLinea.IndexOf(',');
                
                if (iComa > -1)
                {
                    sEjercicios[i] = sLinea.Substring(0, iComa);
                    sLinea = sLinea.Substring(iComa + 1);

                }
                else
                    sEjercicios[i] = sLinea;
            }

            // Reset on every paint because this field is the loop index and CargarValores also
            // reads it.
            iEjercicio = 0;

            // Escritura ejercicios
            do
            {
                // Posición vertical
                iPosY = iInforme.getCursor() + 8;


                // bLinea marks an exercise that did not fit in the remaining cells and keeps
                // iEjercicio from advancing. Each later slot in the row retries the same exercise
                // and fits it even less, so the row ends and the exercise is drawn from cell 0 of
                // the next row.
                bLinea = false;

                // i is the cell index within the row; cases that take extra cells advance it
                // themselves.
                for (i = 0; i < EJERCICIOS_POR_LINEA; i++)
                {
                    // Stops mid-row after the last exercise, and the do-while then ends as well.
                    if (iEjercicio == iNumEjercicios)
                        break;

                    // A retry in a later slot starts out as fitting, and the case sets bLinea
                    // again if the exercise still does not fit.
                    if (bLinea)
                        bLinea = false;


                    sLinea = sEjercicios[iEjercicio];

                    // A code whose first letter matches no case draws nothing but still uses a
                    // cell and advances iEjercicio.
                    switch (sLinea[0])
                    {
                        // Machine exercise in one 170×156 cell: a header with number and name, a
                        // 74×62 image, five labelled rows, and one or two value columns from
                        // CargarValores(2).
                        case 'M' :          // EjercicioMaquina;


                            // Posición horizontal
                            iPosX = 176 * i + 10;

                            // Cabecera
                            iInforme.TextoOriginal((this.iEjercicio + 1).ToString(), fTabla, Brushes.Black, iPosX + 2, iPosY + 2);
                            // The name is centred at x+86, near the middle of the 170-wide cell.
                            iInforme.TextoCentradoEnPunto(getNombreEjercicio(sLinea).ToUpper(), fTablaNegrita, Brushes.Black, iPosX + 86, iPosY + 7);

                            // Dibujo del ejercicio
                            iInforme.Imagen(Global.sPathEjercicios + sLinea, 74, 62, iPosX + 1, iPosY + 12);

                            // Textos tabla
                            iInforme.TextoCentradoEnPunto("Intensidad", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 97);
                            iInforme.TextoCentradoEnPunto("Repetición", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 110);
                            iInforme.TextoCentradoEnPunto("Pausa", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 123);
                            iInforme.TextoCentradoEnPunto("Ritmo", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 136);
                            iInforme.TextoCentradoEnPunto("Series", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 149);


                            // Valores de las tablas
                            CargarValores(2, out sTablas, out sAtributos, out sObservaciones);

                            // With one table, the values are centred at x+125 in a single 92-wide
                            // column starting at x+78.
                            if (sAtributos[1][0] == null)
                            {
                                // All five values are computed before any is drawn. A missing or
                                // too-short attribute therefore throws and leaves the whole column
                                // empty, while the table name and grid are still drawn.
                                try
                                {
                                    // Example: " 80 %" trims to "80 %", loses its last two
                                    // characters to give "80", and becomes "80%", or "80Hz" when
                                    // code characters 1 to 3 are "PRO".
                                    string sIntensidad = sAtributos[0][0].Trim();                   // i intensidad
                                    sIntensidad = sIntensidad.Substring(0, sIntensidad.Length - 2); // Quitar espacios y % del final
                                    if(sLinea.Substring(1,3)=="PRO")                                // Nomenclatura
                                        sIntensidad += "Hz";
                                    else
                                        sIntensidad += "%";

                                    // Attribute order is 0 intensity, 1 repetitions, 2 series, 3
                                    // pause, 4 rhythm; the rows on screen show series last.
                                    string
                                        sRepeticion = sAtributos[0][1].Trim(),                      // rep
                                        sPausa = sAtributos[0][3].Trim(),                           // p
                                        sRitmo = sAtributos[0][4].Trim(),                           // r
                                        sSeries = sAtributos[0][2].Trim();                          // s

                                    iInforme.TextoCentradoEnPunto(sIntensidad, fTabla, Brushes.Black, iPosX + 125, iPosY + 97);
                                    iInforme.TextoCentradoEnPunto(sRepeticion, fTabla, Brushes.Black, iPosX + 125, iPosY + 110);
                                    iInforme.TextoCentradoEnPunto(sPausa, fTabla, Brushes.Black, iPosX + 125, iPosY + 123);
                                    iInforme.TextoCentradoEnPunto(sRitmo, fTabla, Brushes.Black, iPosX + 125, iPosY + 136);
                                    iInforme.TextoCentradoEnPunto(sSeries, fTabla, Brushes.Black, iPosX + 125, iPosY + 149);
                                }
                                catch { }

                                iInforme.TextoCentradoEnPunto(sTablas[0], fTablaTabla, Brushes.Black, iPosX + 125, iPosY + 86);

                                // Dibujar tablas
                                iInforme.Tabla(92, 67, 1, 5, iPosX + 78, iPosY + 91, Pens.Gray);
                            }
                            else
                            {
                                // With two tables, the first fills a 46-wide column centred at
                                // x+101 and the second one centred at x+147. Each table's values
                                // are guarded separately, so one failing leaves the other column
                                // drawn.
                                try
                                {
                                    string sIntensidad = sAtributos[0][0].Trim();                   // i intensidad
                                    sIntensidad = sIntensidad.Substring(0, sIntensidad.Length - 2); // Quitar espacios y % del final
                                    if(sLinea.Substring(1,3)=="PRO")                                // Nomenclatura
                                        sIntensidad += "Hz";
                                    else
                                        sIntensidad += "%";

                                    string
                                        sRepeticion = sAtributos[0][1].Trim(),                      // rep
                                        sPausa = sAtributos[0][3].Trim(),                           // p
                                        sRitmo = sAtributos[0][4].Trim(),                           // r
                                        sSeries = sAtributos[0][2].Trim();                          // s


                                    iInforme.TextoCentradoEnPunto(sIntensidad, fTabla, Brushes.Black, iPosX + 101, iPosY + 97);
                                    iInforme.TextoCentradoEnPunto(sRepeticion, fTabla, Brushes.Black, iPosX + 101, iPosY + 110);
                                    iInforme.TextoCentradoEnPunto(sPausa, fTabla, Brushes.Black, iPosX + 101, iPosY + 123);
                                    iInforme.TextoCentradoEnPunto(sRitmo, fTabla, Brushes.Black, iPosX + 101, iPosY + 136);
                                    iInforme.TextoCentradoEnPunto(sSeries, fTabla, Brushes.Black, iPosX + 101, iPosY + 149);
                                }
                                catch { }


                                try
                                {
                                    string sIntensidad = sAtributos[1][0].Trim();                   // i intensidad
                                    sIntensidad = sIntensidad.Substring(0, sIntensidad.Length - 2); // Quitar espacios y % del final
                                    if(sLinea.Substring(1,3)=="PRO")                                // Nomenclatura
                                        sIntensidad += "Hz";
                                    else
                                        sIntensidad += "%";


                                    string
                                        sRepeticion = sAtributos[1][1].Trim(),                      // rep
                                        sPausa = sAtributos[1][3].Trim(),                           // p
                                        sRitmo = sAtributos[1][4].Trim(),                           // r
                                        sSeries = sAtributos[1][2].Trim();                          // s

                                    iInforme.TextoCentradoEnPunto(sIntensidad, fTabla, Brushes.Black, iPosX + 147, iPosY + 97);
                                    iInforme.TextoCentradoEnPunto(sRepeticion, fTabla, Brushes.Black, iPosX + 147, iPosY + 110);
                                    iInforme.TextoCentradoEnPunto(sPausa, fTabla, Brushes.Black, iPosX + 147, iPosY + 123);
                                    iInforme.TextoCentradoEnPunto(sRitmo, fTabla, Brushes.Black, iPosX + 147, iPosY + 136);
                                    iInforme.TextoCentradoEnPunto(sSeries, fTabla, Brushes.Black, iPosX + 147, iPosY + 149);
                                }
                                catch { }

                                iInforme.TextoCentradoEnPunto(sTablas[0], fTablaTabla, Brushes.Black, iPosX + 101, iPosY + 86);
                                iInforme.TextoCentradoEnPunto(sTablas[1], fTablaTabla, Brushes.Black, iPosX + 147, iPosY + 86);

                                // Dibujar tablas
                                iInforme.Tabla(92, 67, 2, 5, iPosX + 78, iPosY + 91, Pens.Gray);
                            }


                            // Comentarios
                            for (int iTabla = 0; iTabla < NUM_TABLAS; iTabla++)
                            {
                                // Each non-empty observation adds a numbered line to the footer
                                // and a red (*) at the cell's top right, at x+162.
                                if (sObservaciones[iTabla] != null && sObservaciones[iTabla] != "")
                                {
                                    sComentarios += "\r\n" + (iEjercicio +1).ToString() + ". " + getNombreEjercicio(sLinea) + " " + sObservaciones[iTabla];
                                    iInforme.TextoCentradoEnPunto("(*)", fTablaNegrita, Brushes.DarkRed, iPosX + 162, iPosY + 6);

                                    // The first observation becomes sComentario, and any later
                                    // observation that differs clears bMismosComentarios for the
                                    // rest of the paint.
                                    if (bMismosComentarios)
                                    {
                                        if (sComentario == "")
                                            sComentario = sObservaciones[iTabla];
                                        else
                                            if (sObservaciones[iTabla] != sComentario)
                                                bMismosComentarios = false;
                                    }
                                }
                            }
                  


                            // Tablas
                            iInforme.Tabla(78, 67, 1, 5, iPosX, iPosY + 91, Pens.Gray);

                            // Dibujar rectángulo
                            iInforme.Cuadro(170, 91, iPosX, iPosY, Pens.Gray);
                            // Two frames, a header area 91 high and a value area 65 high below it,
                            // which together make the 156-high cell.
                            iInforme.Cuadro(170, 65, iPosX, iPosY + 91, Pens.Gray);
                             

                            break;


                        // Cardiovascular exercise: same cell and column layout as 'M', with values
                        // from CargarValores(3).
                        case 'C':       // Cardiovascular
                            
                            // Posición horizontal
                            iPosX = 176 * i + 10;

                            // Cabecera
                            iInforme.TextoOriginal((this.iEjercicio + 1).ToString(), fTabla, Brushes.Black, iPosX + 2, iPosY + 2);
                            iInforme.TextoCentradoEnPunto(getNombreEjercicio(sLinea).ToUpper(), fTablaNegrita, Brushes.Black, iPosX + 86, iPosY + 7);

                            // Dibujo del ejercicio
                            iInforme.Imagen(Global.sPathEjercicios + sLinea, 74, 62, iPosX + 1, iPosY + 12);

                            // Textos tabla
                            iInforme.TextoCentradoEnPunto("Distancia", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 97);
                            iInforme.TextoCentradoEnPunto("%VO2 máx.", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 110);
                            iInforme.TextoCentradoEnPunto("Series", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 123);
                            iInforme.TextoCentradoEnPunto("Pausa", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 136);
                            iInforme.TextoCentradoEnPunto("Vel. ejecución", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 149);

                            // Valores de las tablas
                            CargarValores(3, out sTablas, out sAtributos, out sObservaciones);

                            // Attribute 1 goes in the Distancia row and 0 in %VO2 máx., then 2
                            // series, 3 pause and 4 speed. This is the order of the rows, not the
                            // index order.
                            string si,
                                    sc,
                                    ss,
                                    sp,
                                    sVelocidad;

                            if (sAtributos[1][0] == null)
                            {
                                // If any of the first four attributes is missing, all four show
                                // "-". The speed is read separately and shows empty when it is
                                // null.
                                try
                                {
                                    si = sAtributos[0][1].Trim();
                                    sc = sAtributos[0][0].Trim();
                                    ss = sAtributos[0][2].Trim();
                                    sp = sAtributos[0][3].Trim();
                                }
                                catch
                                {
                                    si = "-";
                                    sc = "-";
                                    ss = "-";
                                    sp = "-";

                                }

                                if (sAtributos[0][4] != null)
                                    sVelocidad = sAtributos[0][4].Trim();
                                else
                                    sVelocidad = "";


                                iInforme.TextoCentradoEnPunto(si, fTabla, Brushes.Black, iPosX + 125, iPosY + 97);
                                iInforme.TextoCentradoEnPunto(sc, fTabla, Brushes.Black, iPosX + 125, iPosY + 110);
                                iInforme.TextoCentradoEnPunto(ss, fTabla, Brushes.Black, iPosX + 125, iPosY + 123);
                                iInforme.TextoCentradoEnPunto(sp, fTabla, Brushes.Black, iPosX + 125, iPosY + 136);
                                iInforme.TextoCentradoEnPunto(sVelocidad, fTabla, Brushes.Black, iPosX + 125, iPosY + 149);

                                // The table name is drawn above the value column at y+86.
                                iInforme.TextoCentradoEnPunto(sTablas[0], fTablaTabla, Brushes.Black, iPosX + 125, iPosY + 86);

                                // Dibujar tablas
                                iInforme.Tabla(92, 67, 1, 5, iPosX + 78, iPosY + 91, Pens.Gray);
                            }
                            else
                            {
                                try
                                {
                                    si = sAtributos[0][1].Trim();
                                    sc = sAtributos[0][0].Trim();
                                    ss = sAtributos[0][2].Trim();
                                    sp = sAtributos[0][3].Trim();
                                }
                                catch
                                {
                                    si = "-";
                                    sc = "-";
                                    ss = "-";
                                    sp = "-";
                                }

                                if (sAtributos[0][4] != null)
                                    sVelocidad = sAtributos[0][4].Trim();
                                else
                                    sVelocidad = "";

                                iInforme.TextoCentradoEnPunto(si, fTabla, Brushes.Black, iPosX + 101, iPosY + 97);
                                iInforme.TextoCentradoEnPunto(sc, fTabla, Brushes.Black, iPosX + 101, iPosY + 110);
                                iInforme.TextoCentradoEnPunto(ss, fTabla, Brushes.Black, iPosX + 101, iPosY + 123);
                                iInforme.TextoCentradoEnPunto(sp, fTabla, Brushes.Black, iPosX + 101, iPosY + 136);
                                iInforme.TextoCentradoEnPunto(sVelocidad, fTabla, Brushes.Black, iPosX + 101, iPosY + 149);

                                // The second table is handled like the first and drawn in the
                                // column at x+147.
                                try
                                {
                                    si = sAtributos[1][1].Trim();
                                    sc = sAtributos[1][0].Trim();
                                    ss = sAtributos[1][2].Trim();
                                    sp = sAtributos[1][3].Trim();
                                }
                                catch
                                {
                                    si = "-";
                                    sc = "-";
                                    ss = "-";
                                    sp = "-";
                                }

                                if (sAtributos[1][4] != null)
                                    sVelocidad = sAtributos[1][4].Trim();
                                else
                                    sVelocidad = "";

                                iInforme.TextoCentradoEnPunto(si, fTabla, Brushes.Black, iPosX + 147, iPosY + 97);
                                iInforme.TextoCentradoEnPunto(sc, fTabla, Brushes.Black, iPosX + 147, iPosY + 110);
                                iInforme.TextoCentradoEnPunto(ss, fTabla, Brushes.Black, iPosX + 147, iPosY + 123);
                                iInforme.TextoCentradoEnPunto(sp, fTabla, Brushes.Black, iPosX + 147, iPosY + 136);
                                iInforme.TextoCentradoEnPunto(sVelocidad, fTabla, Brushes.Black, iPosX + 147, iPosY + 149);

                                iInforme.TextoCentradoEnPunto(sTablas[0], fTablaTabla, Brushes.Black, iPosX + 101, iPosY + 86);
                                iInforme.TextoCentradoEnPunto(sTablas[1], fTablaTabla, Brushes.Black, iPosX + 147, iPosY + 86);

                                // Dibujar tablas
                                iInforme.Tabla(92, 67, 2, 5, iPosX + 78, iPosY + 91, Pens.Gray);
                            }


                            // Comentarios
                            for (int iTabla = 0; iTabla < NUM_TABLAS; iTabla++)
                            {
                                if (sObservaciones[iTabla] != null && sObservaciones[iTabla] != "")
                                {
                                    sComentarios += "\r\n" + (this.iEjercicio + 1).ToString() + ". " + getNombreEjercicio(sLinea) + " " + sObservaciones[iTabla];
                                    iInforme.TextoCentradoEnPunto("(*)", fTablaNegrita, Brushes.DarkRed, iPosX + 162, iPosY + 6);

                                    if (bMismosComentarios)
                                    {
                                        if (sComentario == "")
                                            sComentario = sObservaciones[iTabla];
                                        else
                                            if (sObservaciones[iTabla] != sComentario)
                                                bMismosComentarios = false;

                                    }
                                }
                            }
                  


                            // Tablas
                            iInforme.Tabla(78, 67, 1, 5, iPosX, iPosY + 91, Pens.Gray);

                            // Dibujar rectángulo
                            iInforme.Cuadro(170, 91, iPosX, iPosY, Pens.Gray);
                            iInforme.Cuadro(170, 65, iPosX, iPosY + 91, Pens.Gray);
                           

                            break;


                        // Plyometric exercise spread across two cells, 346 wide. In cell 3 there
                        // is no second cell, so it waits for the next row. Otherwise i is advanced
                        // at the end so that the following exercise skips the borrowed cell.
                        case 'P':                       // Pliométrico, siempre en solitario


                            // Si ya hay otro ejercicio dibujado, seguir a la siguiente linea, así se dibujará en solitario
                            if (i == 3)
                            {
                                bLinea = true;                                
                            }
                            else
                            {
                                double dAspecto;
                                int iAncho;
                                int iAlto;


                                // Posición horizontal
                                iPosX = 176 * i + 10;

                                // Cabecera
                                iInforme.TextoOriginal((this.iEjercicio + 1).ToString(), fTabla, Brushes.Black, iPosX + 2, iPosY + 2);
                                // The title is centred at x+170, the middle of the two-cell frame.
                                iInforme.TextoCentradoEnPunto(getNombreEjercicio(sLinea).ToUpper(), fTablaNegrita, Brushes.Black, iPosX + 170, iPosY + 7);

                                // Dibujo del ejercicio
                                // Proporciones imagen
                                try
                                {
                                    // The image is opened only to read its proportions and then
                                    // disposed; the helper draws it again from the same path
                                    // below.
                                    Image imgEjercicio = Utiles.CargarImagen(Global.sPathEjerciciosInf + sLinea);
                                    iAncho = imgEjercicio.Width;
                                    iAlto = imgEjercicio.Height;
                                    dAspecto = (double)iAncho / iAlto;
                                    imgEjercicio.Dispose();
                                }
                                catch
                                {
                                    dAspecto = 1;
                                }

                                // Height is fixed at 63 and width follows the aspect ratio. A
                                // 200×100 image gives a width of 126, placed from x+168-63 = x+105
                                // so that it is centred near the frame's middle. If loading
                                // failed, an aspect of 1 gives 63×63.
                                iAlto = 63;
                                iAncho = (int)(iAlto * dAspecto);


                                iInforme.Imagen(Global.sPathEjerciciosInf + sLinea, iAncho, iAlto, iPosX + 168 - iAncho / 2, iPosY + 12);

                                // Textos tabla
                                iInforme.TextoCentradoEnPunto("Altura", fTablaNegrita, Brushes.Black, iPosX + 88, iPosY + 84);
                                // Six label rows in the left half, centred at x+88, 13 apart from
                                // y+84 to y+149.
                                iInforme.TextoCentradoEnPunto("Tiempo ejecución", fTablaNegrita, Brushes.Black, iPosX + 88, iPosY + 97);
                                iInforme.TextoCentradoEnPunto("Repeticiones", fTablaNegrita, Brushes.Black, iPosX + 88, iPosY + 110);
                                iInforme.TextoCentradoEnPunto("Series", fTablaNegrita, Brushes.Black, iPosX + 88, iPosY + 123);
                                iInforme.TextoCentradoEnPunto("Pausa", fTablaNegrita, Brushes.Black, iPosX + 88, iPosY + 136);
                                iInforme.TextoCentradoEnPunto("Ritmo ejecución / Intensidad", fTablaNegrita, Brushes.Black, iPosX + 88, iPosY + 149);

                           

                                // Valores de las tablas
                                CargarValores(1, out sTablas, out sAtributos, out sObservaciones);


                                // Values go in the right half at x+258. They are drawn row by row
                                // inside one try, so a missing attribute stops at that row and
                                // keeps the rows already drawn above it.
                                try
                                {
                                    // Fondo distinto para distinguir la especial, la del centro
                                    if (sTablas[0]=="F.Exp.Plio.G")
                                    {
                                        // For the table named "F.Exp.Plio.G", the Repeticiones row
                                        // (the band from y+104 to y+117) is shaded and left blank.
                                        // Its five attributes fill the other rows, so attribute 2
                                        // lands in Series.
                                        iInforme.Sombreado(173, 13, iPosX + 173, iPosY + 104, Brushes.LightGray);
                                        
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][0].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 84);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][1].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 97);
                                  
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][2].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 123);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][3].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 136);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][4].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 149);
                                    }
                                    else
                                    {
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][0].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 84);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][1].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 97);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][2].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 110);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][3].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 123);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][4].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 136);
                                        iInforme.TextoCentradoEnPunto(sAtributos[0][5].Trim(), fTabla, Brushes.Black, iPosX + 258, iPosY + 149);

                                    }
                                   
                                }
                                catch
                                {

                                }

                                // Comentarios
                                for (int iTabla = 0; iTabla < NUM_TABLAS; iTabla++)
                                {
                                    if (sObservaciones[iTabla] != null && sObservaciones[iTabla] != "")
                                    {
                                        sComentarios += "\r\n" + (this.iEjercicio + 1).ToString() + ". " + getNombreEjercicio(sLinea) + " " + sObservaciones[iTabla];
                                        // The asterisk is at x+339, the top right of the two-cell
                                        // frame.
                                        iInforme.TextoCentradoEnPunto("(*)", fTablaNegrita, Brushes.DarkRed, iPosX + 339, iPosY + 6);

                                        if (bMismosComentarios)
                                        {
                                            if (sComentario == "")
                                                sComentario = sObservaciones[iTabla];
                                            else
                                                if (sObservaciones[iTabla] != sComentario)
                                                    bMismosComentarios = false;

                                        }
                                    }
                                }
                  


                                // Tablas
                           
                                iInforme.Cuadro(346, 156, iPosX, iPosY, Pens.Gray);
                                // Two six-row tables of 173×80 start at y+78, one per half; the
                                // outer frame above covers the full 346×156.
                                iInforme.Tabla(173, 80, 1, 6, iPosX, iPosY + 78, Pens.Gray);
                                iInforme.Tabla(173, 80, 1, 6, iPosX + 173, iPosY + 78, Pens.Gray);
                                
                                // Skips the cell this exercise borrowed; the loop's own i++ then
                                // moves past it.
                                i++;
                            }                                

                      
                            break;



                        // Technical exercise that may join several codes into one drawing, with a
                        // '+' between images. It takes one cell for a single code, two for up to
                        // four, three for up to six and four for up to eight. It wraps to the next
                        // row when too few cells are left.
                        case 'T':                       // Ejercicio Físico Técnico

                            int iNumEj;
                            string[] sCodigos = null;

                            // Codes are seven characters long with one separator between them. A
                            // 15-character line gives (15+1)/8 = 2 codes, at offsets 0 and 8; a
                            // single 7-character code gives 1.
                            iNumEj = (sLinea.Length + 1) / 8;

                            sCodigos = new string[iNumEj];

                            sCodigos[0] = sLinea.Substring(0, 7);

                            for (int j = 1; j < iNumEj; j++)
                                sCodigos[j] = sLinea.Substring(8 * j, 7);

                            // Material
                            iMaterial = pPlan.iListaEjerciciosFTMaterial[iDia][iEjercicio];


                            // Valores de las tablas
                            CargarValores(0, out sTablas, out sAtributos, out sObservaciones);

                            
                            // Posición horizontal
                            iPosX = 176 * i + 10;


                            // Asterisk offset: 162 for one cell, and 339, 515 or 690 for two,
                            // three or four cells.
                            int iPosXComentario = 162;      // Posición del asterisco

                            if (iNumEj > 1)
                            {
                                if (iNumEj <= 4)
                                {
                                    // This break leaves the switch before anything is drawn, and
                                    // bLinea keeps iEjercicio on this exercise.
                                    if (i == 3)
                                    {
                                        bLinea = true;
                                        break;
                                    }
                                    else
                                    {
                                        iInforme.Cuadro(346, 156, iPosX, iPosY, Pens.Gray);
                                        // Advances past the borrowed cells, and the loop's i++
                                        // adds the last one. The three- and four-cell branches
                                        // below do the same with += 2 and += 3.
                                        i++;
                                        iPosXComentario = 339;
                                    }                                 
                                }
                                else if (iNumEj <= 6)
                                {
                                    if (i > 1)
                                    {
                                        bLinea = true;
                                        break;
                                    }
                                    else
                                    {
                                        // Wide frames follow n×176 − 6: 346, 522 and 698 for two,
                                        // three and four cells, matching 170-wide cells 6 apart.
                                        iInforme.Cuadro(522, 156, iPosX, iPosY, Pens.Gray);
                                        i += 2;
                                        iPosXComentario = 515;
                                    }

                                }
                                else if (iNumEj <= 8)
                                {
                                    if (i > 0)
                                    {
                                        bLinea = true;
                                        break;
                                    }
                                    else
                                    {
                                        iInforme.Cuadro(698, 156, iPosX, iPosY, Pens.Gray);
                                        i += 3;
                                        iPosXComentario = 690;
                                    }

                                }
                            }
                            else
                            {
                                iInforme.Cuadro(170, 156, iPosX, iPosY, Pens.Gray);
                            }


                            // Cabecera                              
                            iInforme.TextoOriginal((this.iEjercicio + 1).ToString(), fTabla, Brushes.Black, iPosX + 2, iPosY + 2);
                    

                            
                            // Images start at x+3 and are 88 apart. The material label is centred
                            // under the first image at y+82.
                            DibujarFT(iInforme, iPosX, iPosY, iNumEj, sCodigos, iMaterial);
                            iInforme.TextoCentradoEnPunto("(" + sMaterial[iMaterial] + ")", fEjerciciosFT, Brushes.Black, iPosX + 38, iPosY + 82);


                            // Nombre comprimido
                            if (iNumEj > 1)
                            {
                                // Joined exercises list their names in a column starting at x+180,
                                // inside the second cell, 8 units apart.
                                for (int j = 0; j < iNumEj; j++)
                                {
                                    iInforme.TextoOriginal("( " + (j + 1).ToString() +" ) " +  getNombreEjercicio(sCodigos[j]),
                                        fEjerciciosFT, 
                                        Brushes.Black, 
                                        iPosX +180, 
                                        iPosY + 89 + j * 8);
                                }

                            }
                            else
                            {
                                // Nombre del ejercicio
                                iInforme.TextoOriginal(getNombreEjercicio(sLinea), fEjerciciosFT, Brushes.Black, iPosX+10, iPosY+2);

                            }


                            // Textos tabla
                            iInforme.TextoCentradoEnPunto("Tiempo / Rep.", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 97);
                            iInforme.TextoCentradoEnPunto("Series", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 110);
                            iInforme.TextoCentradoEnPunto("Intensidad", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 123);
                            iInforme.TextoCentradoEnPunto("Pausa ejercicios", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 136);
                            iInforme.TextoCentradoEnPunto("Pausa final", fTablaNegrita, Brushes.Black, iPosX + 40, iPosY + 149);
                                                                                 
                            



                            // Valores de las tablas


                            
                            if (sAtributos[1][0] == null)
                            {
                                // Single table. For "C.Ana.Alác.E", attributes 0 to 4 map directly
                                // to intensity, time, series, pause and final pause. Other tables
                                // use six slots: 3, 4 and 5 feed series and the two pauses, and
                                // the time is attribute 2, or attribute 1 when 2 is empty.
                                try
                                {

                                    string f, w, v, p, r;

                                    if (sTablas[0] == "C.Ana.Alác.E")
                                    {
                                            f = sAtributos[0][0];
                                            w = sAtributos[0][1];
                                            v = sAtributos[0][2];
                                            p = sAtributos[0][3];
                                            r = sAtributos[0][4];
                                    }
                                    else
                                    {

                                        f = sAtributos[0][0];
                                        v = sAtributos[0][3];
                                        p = sAtributos[0][4];
                                        r = sAtributos[0][5];

                                        if (sAtributos[0][2] == "")
                                            w = sAtributos[0][1];
                                        else
                                            w = sAtributos[0][2];

                                    }


                                    // The display order differs from the variable order: time,
                                    // series, intensity, pause, final pause.
                                    iInforme.TextoCentradoEnPunto(w, fTabla, Brushes.Black, iPosX + 125, iPosY + 97);
                                    iInforme.TextoCentradoEnPunto(v, fTabla, Brushes.Black, iPosX + 125, iPosY + 110);
                                    iInforme.TextoCentradoEnPunto(f, fTabla, Brushes.Black, iPosX + 125, iPosY + 123);
                                    iInforme.TextoCentradoEnPunto(p, fTabla, Brushes.Black, iPosX + 125, iPosY + 136);
                                    iInforme.TextoCentradoEnPunto(r, fTabla, Brushes.Black, iPosX + 125, iPosY + 149);
                                }
                                catch
                                {

                                }

                                iInforme.TextoCentradoEnPunto(sTablas[0], fTablaTabla, Brushes.Black, iPosX + 125, iPosY + 87);

                           }
                            else
                            {
                                // Two tables. The first is read by fixed positions 0 to 4 into the
                                // left column at x+101, and the second uses the six-slot layout
                                // into x+147. One try covers both, so a failure in the second
                                // keeps the first column but drops both table names, which are
                                // drawn last.
                                try
                                {

                                    string f, s, c, p, r;

                                    f = sAtributos[0][0];
                                    s = sAtributos[0][1];
                                    c = sAtributos[0][2];
                                    p = sAtributos[0][3];
                                    r = sAtributos[0][4];

                                    iInforme.TextoCentradoEnPunto(s, fTabla, Brushes.Black, iPosX + 101, iPosY + 97);
                                    iInforme.TextoCentradoEnPunto(c, fTabla, Brushes.Black, iPosX + 101, iPosY + 110);
                                    iInforme.TextoCentradoEnPunto(f, fTabla, Brushes.Black, iPosX + 101, iPosY + 123);
                                    iInforme.TextoCentradoEnPunto(p, fTabla, Brushes.Black, iPosX + 101, iPosY + 136);
                                    iInforme.TextoCentradoEnPunto(r, fTabla, Brushes.Black, iPosX + 101, iPosY + 149);

                                    f = sAtributos[1][0];
                                    c = sAtributos[1][3];
                                    p = sAtributos[1][4];
                                    r = sAtributos[1][5];


                                    if (sAtributos[1][2] == "")
                                        s = sAtributos[1][1];
                                    else
                                        s = sAtributos[1][2];

                                    iInforme.TextoCentradoEnPunto(s, fTabla, Brushes.Black, iPosX + 147, iPosY + 97);
                                    iInforme.TextoCentradoEnPunto(c, fTabla, Brushes.Black, iPosX + 147, iPosY + 110);
                                    iInforme.TextoCentradoEnPunto(f, fTabla, Brushes.Black, iPosX + 147, iPosY + 123);
                                    iInforme.TextoCentradoEnPunto(p, fTabla, Brushes.Black, iPosX + 147, iPosY + 136);
                                    iInforme.TextoCentradoEnPunto(r, fTabla, Brushes.Black, iPosX + 147, iPosY + 149);

                                    iInforme.TextoCentradoEnPunto(sTablas[0], fTablaTabla, Brushes.Black, iPosX + 101, iPosY + 87);
                                    iInforme.TextoCentradoEnPunto(sTablas[1], fTablaTabla, Brushes.Black, iPosX + 147, iPosY + 87);
                                }
                                catch
                                {

                                }

                                // Divider: a 46-wide grid from x+124 splits the 92-wide value
                                // table into two columns.
                                iInforme.Tabla(46, 67, 1, 5, iPosX + 124, iPosY + 91, Pens.Gray);
                            }

                            // Comentarios
                            for (int iTabla = 0; iTabla < NUM_TABLAS; iTabla++)
                            {
                                if (sObservaciones[iTabla] != null && sObservaciones[iTabla] != "")
                                {
                                    // Joined exercises have no single name, so the footer uses a
                                    // fixed label instead.
                                    sComentarios += "\r\n" + (this.iEjercicio + 1).ToString() + ". " + "Ejercicio Físico Técnico" + " " + sObservaciones[iTabla];
                                    

                                    iInforme.TextoCentradoEnPunto("(*)", fTablaNegrita, Brushes.DarkRed, iPosX + iPosXComentario, iPosY + 6);

                                    if (bMismosComentarios)
                                    {
                                        if (sComentario == "")
                                            sComentario = sObservaciones[iTabla];
                                        else
                                            if (sObservaciones[iTabla] != sComentario)
                                                bMismosComentarios = false;

                                    }
                                }
                            }

                               
                            // Tablas
                            iInforme.Tabla(78, 67, 1, 5, iPosX, iPosY + 91, Pens.Gray);
                            // Grids for the label column (78 wide) and the value column (92 wide)
                            // of the first cell, drawn for every technical layout.
                            iInforme.Tabla(92, 67, 1, 5, iPosX + 78, iPosY + 91, Pens.Gray);

                          
                            break;
                    }


                    // Only an exercise that was drawn or skipped moves the index on; one waiting
                    // for the next row keeps it.
                    if(!bLinea)
                        iEjercicio++;
                }

            } while (iEjercicio != iNumEjercicios);



            // Comentarios
            if (sComentarios != "")
            {
                // The footer heading starts 10 units below the grid, at x 38.
                iInforme.TextoOriginal("(*) Observaciones:", fTextoNegrita, Brushes.Black, 38, iInforme.getCursor() + 10);
                

                // When all observations match, the numbered list is replaced by that single text.
                if (bMismosComentarios)
                    sComentarios = sComentario;

                // The text starts at the current cursor, and the extra 10 afterwards leaves a
                // bottom margin before the panel height is computed.
                iInforme.TextoJustificado(sComentarios, fTexto, Brushes.Black, 60, 700, iInforme.getCursor());
                iInforme.AvanzarCursor(10);
            }


        

            // Ajustar alto del panel
            pnlDiagramaFT.Height = Math.Max((4 * iInforme.getCursor()) / 3, ALTURA_PANEL);
            
        }



        /// <summary>
        /// Decodes one exercise's load string and observation string for category iCat into up to
        /// two tables. The load string holds blocks such as "&amp;&amp;&amp;03M;80 %;10;3;60;2":
        /// two digits of table number, one type letter, then attributes each led by ';'. Each
        /// table's display name comes from column 5 of the matching Tablas row. Slots that are
        /// never filled stay null, and callers use that to tell one table from two.
        /// </summary>
        private void CargarValores(int iCat,out string[] sTablas, out string[][] sAtributos, out string[] sObservaciones)
        // Opción 0 : técnico-físico
        //        1 : pliométrico
        //        2 : máquina
        //        3 : cardiovascular
        {
            // Fresh arrays on each call, so nothing from the previous exercise remains.
            sTablas = new string[NUM_TABLAS];
            sAtributos = new string[NUM_TABLAS][];
            sObservaciones = new string[NUM_TABLAS];

            for (int i = 0; i < NUM_TABLAS; i++)
                sAtributos[i] = new string[NUM_ATRIBUTOS];


            // Cargar tablas y valores
            int iNumTablas = 0;
            string sCadena, sCadena2;
            int iPos;

            string sAtributo;

            int iTabla;
            string sTipo;

            string sValores,
                   sObservacionesTmp;

            switch (iCat)
            {
                case 0 :    // Físico-técnico
                     // Indexed by day and by the iEjercicio field rather than by a parameter, so
                     // callers must set iEjercicio first.
                     sValores = pPlan.sListaEjerciciosFTCargasT[iDia][iEjercicio];
                    sObservacionesTmp = pPlan.sListaEjerciciosFTCargasObservacionesT[iDia][iEjercicio];
                    break;

                case 1:
                     sValores = pPlan.sListaEjerciciosFTCargasP[iDia][iEjercicio];
                    sObservacionesTmp = pPlan.sListaEjerciciosFTCargasObservacionesP[iDia][iEjercicio];
                    break;

                case 2:
                     sValores = pPlan.sListaEjerciciosFTCargasM[iDia][iEjercicio];
                    sObservacionesTmp = pPlan.sListaEjerciciosFTCargasObservacionesM[iDia][iEjercicio];
                    break;

                // Any category other than 0 to 2 reads the cardiovascular lists.
                default:
                     sValores = pPlan.sListaEjerciciosFTCargasC[iDia][iEjercicio];
                    sObservacionesTmp = pPlan.sListaEjerciciosFTCargasObservacionesC[iDia][iEjercicio];
                    break;
            }

            sCadena = sValores;

            iNumTablas = 0;
            // Each pass takes one &&&-block. The text after it, which still starts with &&&, is
            // kept for the next pass, and the loop stops when no &&& remains.
            while (true)
            {
                iPos = sCadena.IndexOf("&&&");             // Si ya no hay mas tablas, terminar


                if (iPos == -1)
                    break;

                // Drops the leading &&& of the current block.
                sCadena = sCadena.Substring(3);
                
                
                iPos = sCadena.IndexOf("&&&");

                if (iPos == -1)
                {
                    sCadena2 = sCadena;
                    sCadena = "";
                }
                else
                {
                    sCadena2 = sCadena.Substring(0, iPos);
                    sCadena = sCadena.Substring(iPos);
                }


                // The first two characters are the table number ("03" parses to 3), and the third
                // is the type letter.
                iTabla = int.Parse(sCadena2.Substring(0, 2));
                sTipo = sCadena2.Substring(2, 1);   


                // Tabla correspondiente
                dvTablas.RowFilter = "Tabla = " + iTabla.ToString() + " AND Tipo = '" + sTipo + "'";
             

                // If no Tablas row matches, the name is left empty, but the attributes are still
                // loaded.
                if(dvTablas.Count > 0)
                    sTablas[iNumTablas] = dvTablas[0][5].ToString();
                else
                    sTablas[iNumTablas] = "";
               
                  
                
                // Skips the number and type, leaving for example ";80 %;10;3;60;2".
                sCadena2 = sCadena2.Substring(3);

                // Cargar los 6 atributos
                int iAtributo = 0;
                // Trace: ";80 %;10" drops its ';' to give "80 %;10", takes "80 %" up to the next
                // ';' and keeps ";10". The next pass drops that ';', finds no more, takes "10"
                // whole and stops. Adjacent separators give an empty attribute.
                while (true)
                {
                    iPos = sCadena2.IndexOf(';');

                    if (iPos == -1)
                        break;

                    // Drops the ';' the attribute starts with; the else below keeps the next ';' for the
                    // following pass.
                    sCadena2 = sCadena2.Substring(1);

                    iPos = sCadena2.IndexOf(';');

                    if (iPos == -1)
                    {
                        sAtributo = sCadena2;
                        sCadena2 = "";
                    }
                    else
                    {
                        sAtributo = sCadena2.Substring(0, iPos);
                        sCadena2 = sCadena2.Substring(iPos);
                    }


                    sAtributos[iNumTablas][iAtributo] = sAtributo;

                    iAtributo++;
                }

                iNumTablas++;

            }


            // Cargar observaciones (&&&tabla;obs1&&&tabla2;obs2)

            sCadena = sObservacionesTmp;

            iNumTablas = 0;

            // Observation blocks look like "&&&03M;text". After the number, type and ';', the rest
            // from index 4 is the text, which is prefixed with "(" + Tablas column 3 + "): ".
            while (true)
            {
                iPos = sCadena.IndexOf("&&&");             // Si ya no hay mas tablas, terminar          
              
                if (iPos == -1)
                    break;

                sCadena = sCadena.Substring(3);

                iPos = sCadena.IndexOf("&&&");

                if (iPos == -1)
                {
                    sCadena2 = sCadena;
                    sCadena = "";
                }
                else
                {
                    sCadena2 = sCadena.Substring(0, iPos);
                    sCadena = sCadena.Substring(iPos);
                }


                iTabla = int.Parse(sCadena2.Substring(0, 2));
                sTipo = sCadena2.Substring(2, 1);   


                // Tabla correspondiente
                dvTablas.RowFilter = "Tabla = " + iTabla.ToString() + " AND Tipo = '" + sTipo + "'";
                

                // If no row matches, "" is stored, and the drawing treats that as no observation.
                if (dvTablas.Count > 0)
                    sObservaciones[iNumTablas] = "(" + dvTablas[0][3].ToString() + "): " + sCadena2.Substring(4);
                else
                    sObservaciones[iNumTablas] = "";                                    

                // Observations are counted separately from the load tables, so the n-th
                // observation block goes into the n-th slot whatever its table number.
                iNumTablas++;
            }
            
        }
      
        /// <summary>
        /// Draws the images of a joined technical exercise side by side, each 74×62, starting at
        /// x+3 and 88 apart. A '+' is placed in the 14-unit gap before every image except the
        /// first. Example at x = 10: images at 13, 101 and 189, and '+' at 87 and 175.
        /// </summary>
        private void DibujarFT(ImpresionPantalla iInforme, int iPosX, int iCursor,int iNumEjercicios, string[] sEjercicios, int iMaterial)
        {
            // This local hides the sPath field; the field is reached through getPathFT.
            string sPath;

            // Dibujado de las imágenes
            iPosX += 3;
            for (int i = 0; i < iNumEjercicios; i++)
            {
                // Path correspondiente al tipo de ejercicio técnico-físico
                sPath = getPathFT(sEjercicios[i], iMaterial);

                // Dibujar
                iInforme.Imagen(sPath + sEjercicios[i], 74, 62, iPosX, iCursor + 12);

                if (i > 0)
                {
                    // Escribir '+' entre ambos ejercicios
                    iInforme.TextoOriginal("+", fTitulo, Brushes.Black, iPosX - 14, iCursor + 31);
                }

                iPosX += 88;
            }
   
        }


        /// <summary>
        /// Chooses the image folder for one code from its characters 1 to 3. The listed
        /// subcategories always use the no-material folder, and any other uses the folder for the
        /// planned material.
        /// </summary>
        private string getPathFT(string sCodigo, int iMaterial)
        {
            string sSubcategoria = sCodigo.Substring(1, 3);


            if (sSubcategoria == "DOB" || sSubcategoria == "DCI" || sSubcategoria == "DLI" || sSubcategoria == "BBR" || sSubcategoria == "BRO" || sSubcategoria == "DCA"
                || sSubcategoria == "TTU" || sSubcategoria == "FFF")            // Ejercicios sin material
                return Global.sPathEjerciciosFTx;
            else                                            // Ejercicios con algún material (por defecto, están ordenados)
                return sPath[iMaterial];

        }


        /// <summary>
        /// Looks the code up in the exercises view and returns column 1 of the first match, or ""
        /// if there is none. The code is placed inside quotes in the filter exactly as given.
        /// </summary>
        private string getNombreEjercicio(string sCodigo)
        {
            dvEjercicios.RowFilter = "Codigo = '" + sCodigo + "'";

            if (dvEjercicios.Count > 0)
                return dvEjercicios[0][1].ToString();
            else
                return "";
            
        }



		/// <summary>
		/// Builds the fixed-size tool window: a filling scroll panel holding the day label and a
		/// tab control with two auto-scrolling pages, each hosting a 926-wide double-buffered
		/// diagram panel. The panels start 5000 high and are resized by their Paint handlers. The
		/// Paint and FormClosing handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlContenedor = new DoubleBufferPanel();
            this.lblDia = new System.Windows.Forms.Label();
            this.tc = new System.Windows.Forms.TabControl();
            this.tpFT = new System.Windows.Forms.TabPage();
            this.pnlDiagramaFT = new DoubleBufferPanel();
            this.tpTT = new System.Windows.Forms.TabPage();
            this.pnlDiagramaTT = new DoubleBufferPanel();
            this.pnlContenedor.SuspendLayout();
            this.tc.SuspendLayout();
            this.tpFT.SuspendLayout();
            this.tpTT.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.AutoScroll = true;
            this.pnlContenedor.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.pnlContenedor.Controls.Add(this.lblDia);
            this.pnlContenedor.Controls.Add(this.tc);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0,0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(974, 486);
            this.pnlContenedor.TabIndex = 0;
            // 
            // lblDia
            // 
            this.lblDia.Font = new System.Drawing.Font("Palatino Linotype",15F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblDia.Location = new System.Drawing.Point(325, -1);
            this.lblDia.Name = "lblDia";
            this.lblDia.Size = new System.Drawing.Size(325, 32);
            this.lblDia.TabIndex = 2;
            this.lblDia.Text = "Día";
            this.lblDia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tc
            // 
            this.tc.Controls.Add(this.tpFT);
            this.tc.Controls.Add(this.tpTT);
            this.tc.Location = new System.Drawing.Point(13, 13);
            this.tc.Name = "tc";
            this.tc.SelectedIndex = 0;
            this.tc.Size = new System.Drawing.Size(949, 461);
            this.tc.TabIndex = 1;
            // 
            // tpFT
            // 
            this.tpFT.AutoScroll = true;
            this.tpFT.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.tpFT.Controls.Add(this.pnlDiagramaFT);
            this.tpFT.Location = new System.Drawing.Point(4, 22);
            this.tpFT.Name = "tpFT";
            this.tpFT.Padding = new System.Windows.Forms.Padding(3);
            this.tpFT.Size = new System.Drawing.Size(941, 435);
            this.tpFT.TabIndex = 0;
            this.tpFT.Text = "Ejercicios Físico/Técnicos";
            this.tpFT.UseVisualStyleBackColor = true;
            // 
            // pnlDiagramaFT
            // 
            this.pnlDiagramaFT.BackColor = System.Drawing.Color.White;
            this.pnlDiagramaFT.Location = new System.Drawing.Point(-2, 3);
            this.pnlDiagramaFT.Name = "pnlDiagramaFT";
            this.pnlDiagramaFT.Size = new System.Drawing.Size(926, 5000);
            this.pnlDiagramaFT.TabIndex = 0;
            this.pnlDiagramaFT.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDiagramaFT_Paint);
            // 
            // tpTT
            // 
            this.tpTT.AutoScroll = true;
            this.tpTT.AutoScrollMinSize = new System.Drawing.Size(1,1);
            this.tpTT.Controls.Add(this.pnlDiagramaTT);
            this.tpTT.Location = new System.Drawing.Point(4, 22);
            this.tpTT.Name = "tpTT";
            this.tpTT.Padding = new System.Windows.Forms.Padding(3);
            this.tpTT.Size = new System.Drawing.Size(941, 435);
            this.tpTT.TabIndex = 1;
            this.tpTT.Text = "Sesiones Técnico/Tácticas";
            this.tpTT.UseVisualStyleBackColor = true;
            // 
            // pnlDiagramaTT
            // 
            this.pnlDiagramaTT.BackColor = System.Drawing.Color.White;
            this.pnlDiagramaTT.Location = new System.Drawing.Point(-2, 3);
            this.pnlDiagramaTT.Name = "pnlDiagramaTT";
            this.pnlDiagramaTT.Size = new System.Drawing.Size(926, 5000);
            this.pnlDiagramaTT.TabIndex = 1;
            this.pnlDiagramaTT.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDiagramaTT_Paint);
            // 
            // fPlanDia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 486);
            this.Controls.Add(this.pnlContenedor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fPlanDia";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fPlanDia_FormClosing);
            this.pnlContenedor.ResumeLayout(false);
            this.tc.ResumeLayout(false);
            this.tpFT.ResumeLayout(false);
            this.tpTT.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        
    }
}
