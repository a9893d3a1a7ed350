using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;

using System.Data.OleDb;

namespace MiveVio {
  // Informe para temporada
  internal class rTemporada {
    // Números de estados
    private const int NUM_ESTADOS = 1;

    /// <summary>
    /// This is the height of a phase bar's offset below the plan name and of each summary-table
    /// row.
    /// </summary>
    private const int ALTURA_OBJETIVO = 20;

    /// <summary>
    /// This is the lowest y the summary table may reach on a page.
    /// </summary>
    private const int LIMITE = 780;

    // Atributos
    private PrintDocument pdImpresion; // Instancia de impresión
    /// <summary>
    /// This value decides whether the month chart is drawn, which happens only on page 1.
    /// </summary>
    private int iPagina; // Página que se está imprimiendo (se inicia en 1)
    private int iEstado; // Estado de la impresión
    
    private string[] sFases; // Fases
    private string[] sMeses; // Meses del año

    private int iYear;
    private int iMes;

    private DateTime dtFechaInicio;
    private DateTime dtFechaFin;

    /// <summary>
    /// The number of Mondays crossed between a plan's start and its target, plus one.
    /// </summary>
    private int iMicrociclos;
    /// <summary>
    /// The number of rows in PlanesCompetidores whose IDPlan matches the plan.
    /// </summary>
    private int iCompetidores;

    private Font fEjercicios; // Fuente para ejercicios
    private Font fDia; // Fuente para dia
    private Font fTitulo; // Fuente para el título
    private Font fCabecera; // Fuente para las cabeceras
    private Font fTexto; // Fuente para los textos
    private Font fTabla; // Fuente para los hor. y vert. de la tabla
    private Font fTablaNegrita; // Fuente negrita para los nombres de los planes
    private Font fTablaTabla;
    private Font fEjerciciosFT; // Fuente para los ejercicios del FT

    // Archivo de bases de datos
    private OleDbConnection dbConexion;

    // Datos de los planes
    private OleDbCommand dbComandoPlanes;
    private OleDbDataAdapter dbAdaptadorPlanes;
    private DataSet dsPlanes;
    private DataView dvPlanes;

    // Datos de los planes de los competidores
    private OleDbCommand dbComandoPlanesCompetidores;
    private OleDbDataAdapter dbAdaptadorPlanesCompetidores;
    private DataSet dsPlanesCompetidores;
    private DataView dvPlanesCompetidores;

    // Constructor para todo el plan
	public rTemporada(int Year, int Mes) {
      // Asignar
      iYear = Year;
      iMes = Mes;

      // Inicializar la impresora
      pdImpresion = new PrintDocument();
      pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;

      // Asignar manejador de eventos
      pdImpresion.BeginPrint += new PrintEventHandler(pdImpresion_BeginPrint);
      pdImpresion.PrintPage += new PrintPageEventHandler(pdImpresion_PrintPage);

      // Inicializar la matrices de fases
      sFases = new string[3];
      sFases[0] = "Acumulación";
      sFases[1] = "Transformación";
      sFases[2] = "Realización";

      // Inicializar la matriz de meses
      sMeses = new string[12];
      sMeses[0] = "Enero";
      sMeses[1] = "Febrero";
      sMeses[2] = "Marzo";
      sMeses[3] = "Abril";
      sMeses[4] = "Mayo";
      sMeses[5] = "Junio";
      sMeses[6] = "Julio";
      sMeses[7] = "Agosto";
      sMeses[8] = "Septiembre";
      sMeses[9] = "Octubre";
      sMeses[10] = "Noviembre";
      sMeses[11] = "Diciembre";

      // Instanciar fuentes
      fEjercicios = new Font("Palatino Linotype", 12);
      fDia = new Font("Palatino Linotype", 12, FontStyle.Bold | FontStyle.Underline);
      fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
      fCabecera = new Font("Palatino Linotype", 10, FontStyle.Bold);
      fTexto = new Font("Palatino Linotype", 9);
      fTabla = new Font("Arial", 6);
      fTablaNegrita = new Font("Arial", 6, FontStyle.Bold);
      fTablaTabla = new Font("Arial", 5);
      fEjerciciosFT = new Font("Palatino Linotype", 5);

      // Obtener datos de la BD
      ObtenerDatosBD();
	}

    private void pdImpresion_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
      // La impresión comienza
      ImpresionInicio();
    }

    private void pdImpresion_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
      // Las páginas
      ImpresionPagina(e);
    }

    // Obtiene los datos de la base de datos
    private void ObtenerDatosBD() {
      // iMes is zero-based (it indexes sMeses), so it is shifted by one for DateTime. The season
      // runs from day 1 of the chosen month to the last day of the same month in the next year,
      // which spans 13 calendar months. For iMes 8 it covers month 9 of iYear through month 9 of
      // iYear+1.
      dtFechaInicio = new DateTime(iYear, iMes + 1, 1);
      dtFechaFin = new DateTime(iYear + 1, iMes + 1, Utiles.DiasDelMes(iMes + 1, iYear + 1));

      try {
        // Si no hay conexion la realiza
        if (dbConexion == null) {
          dbConexion = new OleDbConnection(Global.sConexionBD);
          dbConexion.Open();
        }

        // Consultar los planes cuyo objetivo está dentro de la temporada
        dbComandoPlanes = new OleDbCommand(
          "SELECT * " +
          "FROM Planes " +
          "WHERE FechaObjetivo " +
          "BETWEEN ? " +
          "AND ? " +
          "AND PT = false " +
          "ORDER BY FechaObjetivo", dbConexion);
        dbComandoPlanes.Parameters.Add("@FechaInicio", OleDbType.Date).Value = dtFechaInicio;
        dbComandoPlanes.Parameters.Add("@FechaFin", OleDbType.Date).Value = dtFechaFin;
        dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
        dsPlanes = new DataSet();
        dbAdaptadorPlanes.Fill(dsPlanes);
        dvPlanes = dsPlanes.Tables[0].DefaultView;

        // Consultar los competidores de los planes
        dbComandoPlanesCompetidores =
          new OleDbCommand("SELECT * " +
            "FROM PlanesCompetidores", dbConexion);
        dbAdaptadorPlanesCompetidores = new OleDbDataAdapter(dbComandoPlanesCompetidores);
        dsPlanesCompetidores = new DataSet();
        dbAdaptadorPlanesCompetidores.Fill(dsPlanesCompetidores);
        dvPlanesCompetidores = dsPlanesCompetidores.Tables[0].DefaultView;
      }
      catch (Exception ex) {
        // Crear el error
        ErrorDatos(ex.Message);
      }
    }

    private void LiberarBD() {
      dbComandoPlanesCompetidores.Dispose();
      dbAdaptadorPlanesCompetidores.Dispose();
      dsPlanesCompetidores.Dispose();

      dbComandoPlanes.Dispose();
      dbAdaptadorPlanes.Dispose();
      dsPlanes.Dispose();

      dbConexion.Close();
      dbConexion.Dispose();
    }

    private void ErrorDatos(string sMensaje) {
      MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos",
        MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Runs at the start of every print or preview pass, so the page and state counters start over
    /// each time.
    /// </summary>
    private void ImpresionInicio() {
      // Hemos comenzado la impresión
      iPagina = 1;
      iEstado = 0;
    }

    private void ImpresionPagina(PrintPageEventArgs e) {
      // Indicar que es el más páginas
      e.HasMorePages = true;

      // Instanciar la clase de impresión
      Impresion i = new Impresion(e);

      // Establecemos que el canvas es horizontal
      i.Web();

      // Títulos
      i.TextoCentrado("PLANIFICACIONES " + iYear.ToString() + "/" + (iYear + 1).ToString(), fTitulo, Brushes.Black, 10);

      // Variables y constantes
      int iY = 40;

      int iMargenGeneral;

      // Primera página --> tabla
      if (iPagina == 1) {
        // The chart needs this extra space below the title. Later pages do not draw the chart, so
        // they skip it.
        iY += 40;

        // This local copy shadows the field, so the field keeps the season's first month for later
        // pages.
        int iMes = this.iMes;

        i.Sombreado(1080, 30, 0, 60, Brushes.WhiteSmoke);
        i.Tabla(1080, 30, 13, 1, 0, 60, Pens.Gray);
        // There are 13 columns, one per calendar month the season touches, each 83 wide across the
        // 1080-wide chart. 1080 / 26 is half a column, which centres the name in the first column.
        for (int a = 0; a < 13; a++) {
          i.TextoCentradoEnPunto(sMeses[iMes], fTabla, Brushes.Black, 83 * a + (1080 / 26), 75);

          // Dibujar puntos
          for (int b = 1; b < 4; b++) {
            // Three faint lines split each month column at 21, 41 and 61 from its left edge.
            // ALTURA_OBJETIVO is reused here as the spacing.
            i.Linea(83 * a + ALTURA_OBJETIVO * b + 1, 92, 83 * a + ALTURA_OBJETIVO * b + 1, (40 * dvPlanes.Count) + 92, Pens.LightGray, true);
          }

          iMes++;
          // The local month index wraps from 11 back to 0 when the season crosses the year end.
          if (iMes == 12) {
            iMes = 0;
          }
        }
        // Each plan gets a 40-high row, which matches the iY step per plan below.
        i.Tabla(1080, 40 * dvPlanes.Count, 13, 1, 0, 90, Pens.Gray);

        iY += 12;

        for (int p = 0; p < dvPlanes.Count; p++) {
          DateTime dtPlanInicio = DateTime.Parse(dvPlanes[p][2].ToString());

          // Columns 5 to 10 hold day offsets counted from the plan start date in column 2. The
          // offsets in columns 7 and 10, which are the start of R and the target, are not floored
          // at 0.
          int iDiaInicioA = Math.Max(0, int.Parse(dvPlanes[p][5].ToString()));
          int iDiaInicioT = Math.Max(0, int.Parse(dvPlanes[p][6].ToString()));
          int iDiaInicioR = int.Parse(dvPlanes[p][7].ToString());
          int iDiaFinA = Math.Max(0, int.Parse(dvPlanes[p][8].ToString()));
          int iDiaFinT = Math.Max(0, int.Parse(dvPlanes[p][9].ToString()));
          int iDiaObjetivo = int.Parse(dvPlanes[p][10].ToString());

          int iInicioA = dtPlanInicio.AddDays(iDiaInicioA).Subtract(dtFechaInicio).Days;
          int iInicioT = dtPlanInicio.AddDays(iDiaInicioT).Subtract(dtFechaInicio).Days;
          int iInicioR = dtPlanInicio.AddDays(iDiaInicioR).Subtract(dtFechaInicio).Days;
          int iFinA = dtPlanInicio.AddDays(iDiaFinA).Subtract(dtFechaInicio).Days;
          int iFinT = dtPlanInicio.AddDays(iDiaFinT).Subtract(dtFechaInicio).Days;
          int iObjetivo = dtPlanInicio.AddDays(iDiaObjetivo).Subtract(dtFechaInicio).Days;

          // Day offsets from the season start are turned into horizontal positions by r.y. They
          // are then clamped to 0..1080, so phases that start before or end after the season are
          // cut at the chart edges.
          Recta r = new Recta(0, 0, 395, 1080);
          iInicioA = (int)r.y(iInicioA);
          iInicioT = (int)r.y(iInicioT);
          iInicioR = (int)r.y(iInicioR);
          iFinA = (int)r.y(iFinA);
          iFinT = (int)r.y(iFinT);
          iObjetivo = (int)r.y(iObjetivo);

          iInicioA = Math.Max(iInicioA, 0);
          iInicioT = Math.Max(iInicioT, 0);
          iInicioR = Math.Max(iInicioR, 0);
          iFinA = Math.Max(iFinA, 0);
          iFinT = Math.Max(iFinT, 0);
          iObjetivo = Math.Max(iObjetivo, 0);

          iInicioA = Math.Min(iInicioA, 1080);
          iInicioT = Math.Min(iInicioT, 1080);
          iInicioR = Math.Min(iInicioR, 1080);
          iFinA = Math.Min(iFinA, 1080);
          iFinT = Math.Min(iFinT, 1080);
          iObjetivo = Math.Min(iObjetivo, 1080);

          // The A bar ends no earlier than T starts, and the T bar ends no earlier than R starts.
          // This keeps the bar widths from going negative when the stored offsets overlap.
          iFinA = Math.Max(iFinA, iInicioT);
          iFinT = Math.Max(iFinT, iInicioR);

          // Rectángulo
          if (iFinA - iInicioA > 0) {
            i.Sombreado(iFinA - iInicioA, 14, iInicioA, iY + ALTURA_OBJETIVO, Global.bFaseA);
            i.Cuadro(iFinA - iInicioA, 14, iInicioA, iY + ALTURA_OBJETIVO, Pens.Black);
            i.TextoCentradoEnPunto("A", fTabla, Brushes.Gray, (iInicioA + iFinA) / 2, iY + ALTURA_OBJETIVO + 7);
          }
          if (iFinT - iInicioT > 0) {
            i.Sombreado(iFinT - iInicioT, 14, iInicioT, iY + ALTURA_OBJETIVO, Global.bFaseT);
            i.Cuadro(iFinT - iInicioT, 14, iInicioT, iY + ALTURA_OBJETIVO, Pens.Black);
            i.TextoCentradoEnPunto("T", fTabla, Brushes.Gray, (iInicioT + iFinT) / 2, iY + ALTURA_OBJETIVO + 7);
          }
          i.Sombreado(iObjetivo - iInicioR, 14, iInicioR, iY + ALTURA_OBJETIVO, Global.bFaseR);
          i.Cuadro(iObjetivo - iInicioR, 14, iInicioR, iY + ALTURA_OBJETIVO, Pens.Black);
          i.TextoCentradoEnPunto("R", fTabla, Brushes.Gray, (iInicioR + iObjetivo) / 2, iY + ALTURA_OBJETIVO + 7);

          // The plan name and target date are centred over the span from the start of A to the
          // target.
          i.TextoCentradoEnPunto(dvPlanes[p][1].ToString(), fTablaNegrita, Brushes.Black, (iInicioA + iObjetivo) / 2, iY + 7);
          i.TextoCentradoEnPunto("(Objetivo: " + dtPlanInicio.AddDays(iDiaObjetivo).ToShortDateString() + ")", fTablaTabla, Brushes.Black, (iInicioA + iObjetivo) / 2, iY + 15);
          
          iY += 40;
        }
      }

      // Tabla resumen de los planes
      iY += 40;

      iMargenGeneral = 178;

      // The summary table is drawn only if all its rows fit above LIMITE. Otherwise iEstado stays
      // 0 and HasMorePages stays true. The next page then has iPagina 2, so it skips the chart and
      // starts the table at y 80. There it is drawn even if its last rows do not fit, since no
      // later page would have more room.
      if (iPagina > 1 || iY + ALTURA_OBJETIVO * (dvPlanes.Count + 1) < LIMITE) {
        i.Sombreado(7 * 100, ALTURA_OBJETIVO, iMargenGeneral, iY, Brushes.LightGray);
        i.Tabla(3 * 100, ALTURA_OBJETIVO * (dvPlanes.Count + 1), 1, dvPlanes.Count + 1,
          iMargenGeneral, iY, Pens.Gray);
        i.Tabla(4 * 100, ALTURA_OBJETIVO * (dvPlanes.Count + 1), 4, dvPlanes.Count + 1,
          iMargenGeneral + 3 * 100, iY, Pens.Gray);

        i.TextoCentradoEnPunto("Objetivo", fCabecera, Brushes.Black,
          iMargenGeneral + 150, iY + 10);
        i.TextoCentradoEnPunto("Fecha inicio", fCabecera, Brushes.Black,
          iMargenGeneral + 350, iY + 10);
        i.TextoCentradoEnPunto("Fecha objetivo", fCabecera, Brushes.Black,
          iMargenGeneral + 450, iY + 10);
        i.TextoCentradoEnPunto("Microciclos", fCabecera, Brushes.Black,
          iMargenGeneral + 550, iY + 10);
        i.TextoCentradoEnPunto("Competidores", fCabecera, Brushes.Black,
          iMargenGeneral + 650, iY + 10);

        // Para cada plan se imprimen sus datos
        for (int i2 = 0; i2 < dvPlanes.Count; i2++) {
          iY += ALTURA_OBJETIVO;

          // Microciclos
          iMicrociclos = 1;
          DateTime dtPlanInicio = DateTime.Parse(dvPlanes[i2][2].ToString());
          int iObjetivoPlan = int.Parse(dvPlanes[i2][10].ToString());
          DateTime d = dtPlanInicio;
          // One microcycle is counted for the first week, plus one for each Monday after the start
          // date up to the target day. For example, a plan starting on a Wednesday with a target
          // 10 days later crosses one Monday, which gives 2.
          while (d < dtPlanInicio.AddDays(iObjetivoPlan)) {
            d = d.AddDays(1);
            if (d.DayOfWeek == DayOfWeek.Monday) {
              iMicrociclos++;
            }
          }

          // Filtrar los competidores del plan
          dvPlanesCompetidores.RowFilter = "IDPlan = " + dvPlanes[i2][0].ToString();
          iCompetidores = dvPlanesCompetidores.Count;

          // Imprimir la información
          i.TextoOriginal(dvPlanes[i2][1].ToString(), fTexto,
            Brushes.Black, iMargenGeneral + 6, iY + 1);
          // Substring(0, 10) needs the date text to have at least 10 characters, or it throws.
          i.TextoCentradoEnPunto(Utiles.FormatoFecha(dvPlanes[i2][2].ToString().Substring(0, 10)), fTexto,
            Brushes.Black, iMargenGeneral + 350, iY + 10);
          i.TextoCentradoEnPunto(Utiles.FormatoFecha(dvPlanes[i2][3].ToString().Substring(0, 10)), fTexto,
            Brushes.Black, iMargenGeneral + 450, iY + 10);
          i.TextoCentradoEnPunto(iMicrociclos.ToString(), fTexto,
            Brushes.Black, iMargenGeneral + 550, iY + 10);
          i.TextoCentradoEnPunto(iCompetidores.ToString(), fTexto,
            Brushes.Black, iMargenGeneral + 650, iY + 10);
        }

        // Acabar la impresión
        iEstado++;
      }

      // Finalizar
      if (iEstado == NUM_ESTADOS) {
        e.HasMorePages = false;

        // The database objects are released once the last page is printed.
        LiberarBD();
      }

      if (e.HasMorePages) {
        iPagina++;
      }
    }
    
    // Previsualizar impresión
    public void Previsualizar() {
      pdImpresion.DocumentName = "MiveVio";

      // Establecer orientación
      pdImpresion.DefaultPageSettings.Landscape = true;

      // Márgenes
      pdImpresion.DefaultPageSettings.Margins.Left = 45;
      pdImpresion.DefaultPageSettings.Margins.Right = 40;
      pdImpresion.DefaultPageSettings.Margins.Top = 35;
      pdImpresion.DefaultPageSettings.Margins.Bottom = 25;

      // Drawing coordinates are measured from the margins, not from the paper edge.
      pdImpresion.OriginAtMargins = true;

      // Dialog de vista previa
      PrintPreviewDialog ppd = new PrintPreviewDialog();
      ppd.Document = pdImpresion;
      ppd.ShowIcon = false;
      // Exceptions raised while the preview is shown are shown in a message, and the dialog is
      // still disposed.
      try {
        ppd.ShowDialog();
      }
      catch (Exception ex) {
        MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      ppd.Dispose();
    }

    // Mostrar diálogo de impresión
    public bool OpcionesImpresion() {
      // Dialog de impresora
      PrintDialog pd = new PrintDialog();
      pd.Document = pdImpresion;

      // Sacar el cuadro de diálogo
      DialogResult dResult = pd.ShowDialog();

      // Finalizar la impresora
      pd.Dispose();

      // En caso de error devolver false
      if (dResult == DialogResult.Cancel)
        return false;

      // Una vez sabemos que se ha aceptado la impresora imprimimos
      return true;
    }
  }
}
