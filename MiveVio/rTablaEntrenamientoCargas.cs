/*
 * Prepares a landscape training-plan report. The constructor stores the plan id and objective and
 * fills the phase names, phase brushes, weekday names and fonts. Over one OLE DB connection it
 * loads the plan, its physical-technical exercises, its first trainer, its strength and speed
 * tests and the Tablas catalogue, then derives day counts and rounded percentages for the three
 * phases. BeginPrint resets the page state, and each PrintPage is handed to ImpresionPagina.
 * CargarValores decodes an exercise's encoded table-and-attribute string through the Tablas view,
 * and LiberarBD releases every command, adapter, data set and the connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace MiveVio
{
	partial class rTablaEntrenamientoCargas
	{
		#region Constantes
		private const int NUM_ESTADOS = 1;
		private const int PORC_MINIMO = 20;						// Mínimo porcentaje a mostrar en informes
		//sobre las etapas de un plan
		private const int NUM_TABLAS = 2;						// Número máximo de tablas
		private const int NUM_ATRIBUTOS = 6;					// Número máximo de atributos por tabla
		private const int ALTURA_CELDA = 14;
		#endregion
		#region Atributos
		private PrintDocument pdImpresion;
		private int iEstado;
		private int iPagina;
		private int iMedida;
		private int iTotalDias;
		/// <summary>
		/// Days per phase and each phase's rounded share of iTotalDias, indexed like sFases.
		/// </summary>
		private int[] iDias, iPorc;
		private Brush[] bBrochas;
		private string[] sFases, sDiasSemana;
		/// <summary>
		/// Trainer code and name come from the first trainer row of the plan.
		/// </summary>
		private string sCodigoEntrenador, sEntrenador, sObjetivo;
		private int iIDPlan;
		/// <summary>
		/// Parsed from column 2 of the plan row.
		/// </summary>
		private DateTime dtFechaInicioObjetivo;
		private Font fEjercicios;
		private Font fDia;
		private Font fTitulo;
		private Font fTexto;
        private Font fCabecera;
		private Font fTabla, fTablaNegrita, fEjerciciosFT;
		private OleDbConnection dbConexion;
		private OleDbCommand dbComandoPlanes;
		private OleDbDataAdapter dbAdaptadorPlanes;
		private DataSet dsPlanes;
		private DataView dvPlanes;
		private OleDbCommand dbComandoPlanesEjerciciosFT;
		private OleDbDataAdapter dbAdaptadorPlanesEjerciciosFT;
		private DataSet dsPlanesEjerciciosFT;
		private DataView dvPlanesEjerciciosFT;
		private OleDbCommand dbComandoPlanesEntrenadores;
		private OleDbDataAdapter dbAdaptadorPlanesEntrenadores;
		private DataSet dsPlanesEntrenadores;
		private DataView dvPlanesEntrenadores;
		private OleDbCommand dbComandoPlanesTestFuerza;
		private OleDbDataAdapter dbAdaptadorPlanesTestFuerza;
		private DataSet dsPlanesTestFuerza;
		private DataView dvPlanesTestFuerza;
		private OleDbCommand dbComandoPlanesTestVelocidad;
		private OleDbDataAdapter dbAdaptadorPlanesTestVelocidad;
		private DataSet dsPlanesTestVelocidad;
		private DataView dvPlanesTestVelocidad;
		private OleDbCommand dbComandoTablas;
		private OleDbDataAdapter dbAdaptadorTablas;
		private DataSet dsTablas;
		private DataView dvTablas;
		#endregion
		#region Métodos privados
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public rTablaEntrenamientoCargas(int IDPlan, string Objetivo)
		{
			iIDPlan = IDPlan;
			sObjetivo = Objetivo;
			pdImpresion = new PrintDocument();
            pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;
			pdImpresion.BeginPrint += new PrintEventHandler(this.pdImpresion_BeginPrint);
			pdImpresion.PrintPage += new PrintPageEventHandler(this.pdImpresion_PrintPage);
			// The phase order 0 = Acumulación, 1 = Transformación, 2 = Realización is shared by
			// sFases, bBrochas, iDias and iPorc.
			sFases = new string[3];
			sFases[0] = "Acumulación";
			sFases[1] = "Transformación";
			sFases[2] = "Realización";
			bBrochas = new Brush[3];
			bBrochas[0] = Global.bFaseA;
			bBrochas[1] = Global.bFaseT;
			bBrochas[2] = Global.bFaseR;
			sDiasSemana = new string[7];
			sDiasSemana[0] = "Lunes";
			sDiasSemana[1] = "Martes";
			sDiasSemana[2] = "Miércoles";
			sDiasSemana[3] = "Jueves";
			sDiasSemana[4] = "Viernes";
			sDiasSemana[5] = "Sábado";
			sDiasSemana[6] = "Domingo";
			fEjercicios = new Font("Palatino Linotype", 12);
			fDia = new Font("Palatino Linotype", 12, FontStyle.Bold | FontStyle.Underline);
			fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
            fCabecera = new Font("Palatino Linotype", 12);
			fTexto = new Font("Palatino Linotype", 8);
			fTabla = new Font("Arial", 5);
			fTablaNegrita = new Font("Arial", 6, FontStyle.Bold);
			fEjerciciosFT = new Font("Palatino Linotype", 5);
			// Order matters: CalculoEtapas reads the first plan row loaded here and writes into
			// iDias and iPorc, which must exist first.
			ObtenerDatosBD();
			iDias = new int[3];
			iPorc = new int[3];
			this.CalculoEtapas();
		}
		/// <summary>
		/// Evento generado al empezar la impresión.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pdImpresion_BeginPrint(object sender, PrintEventArgs e)
		{
			ImpresionInicio();
		}
		/// <summary>
		/// Evento generado al imprimir una página determinada.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pdImpresion_PrintPage(object sender,  System.Drawing.Printing.PrintPageEventArgs e)
		{
			ImpresionPagina(e);
		}
		/// <summary>
		/// Cargar estructuras necesarias para la impresión del informe en la base de datos.
		/// </summary>
		private void ObtenerDatosBD()
		{
			try
			{
				// Consultar datos del plan de entrenamiento, sus entrenadores y sus test de fuerza máxima y velocidad
				if (dbConexion == null)		//Ojo: sólo crear una vez
				{
					dbConexion = new OleDbConnection(Global.sConexionBD);
					dbConexion.Open();
				}
				// The plan id is an int, so its text adds only digits and an optional sign to the
				// query.
				dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes WHERE ID = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
				dsPlanes = new DataSet();
				dbAdaptadorPlanes.Fill(dsPlanes);
				dvPlanes = dsPlanes.Tables[0].DefaultView;
				// DateTime.Parse uses the current culture; an empty plan result or an unparseable
				// value throws and is reported through ErrorDatos.
				dtFechaInicioObjetivo = DateTime.Parse(dvPlanes[0][2].ToString());
				dbComandoPlanesEjerciciosFT = new OleDbCommand("SELECT * FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanesEjerciciosFT = new OleDbDataAdapter(dbComandoPlanesEjerciciosFT);
				dsPlanesEjerciciosFT = new DataSet();
				dbAdaptadorPlanesEjerciciosFT.Fill(dsPlanesEjerciciosFT);
				dvPlanesEjerciciosFT = dsPlanesEjerciciosFT.Tables[0].DefaultView;
				dbComandoPlanesEntrenadores = new OleDbCommand("SELECT PlanesEntrenadores.*, Entrenadores.ID, Entrenadores.Nombre FROM PlanesEntrenadores, Entrenadores WHERE PlanesEntrenadores.IDPlan = " + iIDPlan.ToString() + " AND PlanesEntrenadores.IDEntrenador = Entrenadores.ID", dbConexion);
				dbAdaptadorPlanesEntrenadores = new OleDbDataAdapter(dbComandoPlanesEntrenadores);
				dsPlanesEntrenadores = new DataSet();
				dbAdaptadorPlanesEntrenadores.Fill(dsPlanesEntrenadores);
				dvPlanesEntrenadores = dsPlanesEntrenadores.Tables[0].DefaultView;
				// Only the first row of the trainer join is used; a plan without a trainer throws
				// here, leaving the later views unassigned.
				sCodigoEntrenador = dvPlanesEntrenadores[0][1].ToString();
				sEntrenador = dvPlanesEntrenadores[0][3].ToString();
				dbComandoPlanesTestFuerza = new OleDbCommand("SELECT * FROM PlanesTestFuerza WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanesTestFuerza = new OleDbDataAdapter(dbComandoPlanesTestFuerza);
				dsPlanesTestFuerza = new DataSet();
				dbAdaptadorPlanesTestFuerza.Fill(dsPlanesTestFuerza);
				dvPlanesTestFuerza = dsPlanesTestFuerza.Tables[0].DefaultView;
				dbComandoPlanesTestVelocidad = new OleDbCommand("SELECT * FROM PlanesTestVelocidad WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanesTestVelocidad = new OleDbDataAdapter(dbComandoPlanesTestVelocidad);
				dsPlanesTestVelocidad = new DataSet();
				dbAdaptadorPlanesTestVelocidad.Fill(dsPlanesTestVelocidad);
				dvPlanesTestVelocidad = dsPlanesTestVelocidad.Tables[0].DefaultView;
				// The full Tablas catalogue is loaded so CargarValores can filter it by table
				// number and type.
				dbComandoTablas = new OleDbCommand("SELECT * FROM Tablas", dbConexion);
				dbAdaptadorTablas = new OleDbDataAdapter(dbComandoTablas);
				dsTablas = new DataSet();
				dbAdaptadorTablas.Fill(dsTablas);
				dvTablas = dsTablas.Tables[0].DefaultView;
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
			}
		}
		/// <summary>
		/// Liberar estructuras usadas para la impresión del informe con los datos de la base de datos.
		/// </summary>
		private void LiberarBD()
		{
			// Disposes each command, adapter and data set, then closes and disposes the shared
			// connection.
			dbComandoPlanes.Dispose();
			dbAdaptadorPlanes.Dispose();
			dsPlanes.Dispose();
			
			dbComandoPlanesEjerciciosFT.Dispose();
			dbAdaptadorPlanesEjerciciosFT.Dispose();
			dsPlanesEjerciciosFT.Dispose();

			dbComandoPlanesEntrenadores.Dispose();
			dbAdaptadorPlanesEntrenadores.Dispose();
			dsPlanesEntrenadores.Dispose();

			dbComandoPlanesTestFuerza.Dispose();
			dbAdaptadorPlanesTestFuerza.Dispose();
			dsPlanesTestFuerza.Dispose();
			
			dbComandoPlanesTestVelocidad.Dispose();
			dbAdaptadorPlanesTestVelocidad.Dispose();
			dsPlanesTestVelocidad.Dispose();
			
			dbComandoTablas.Dispose();
			dbAdaptadorTablas.Dispose();
			dsTablas.Dispose();

			dbConexion.Close();
			dbConexion.Dispose();
		}
		/// <summary>
		/// Evento de un error sobre la base de datos usada.
		/// </summary>
		/// <param name="sMensaje"></param>
		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Inicio de la impresión.
		/// </summary>
		private void ImpresionInicio()
		{
			// Resets the state and page counter at BeginPrint so each preview or print run starts
			// from page 1.
			iEstado = 0;
			iPagina = 1;
		}
		/// <summary>
		/// Keeps the first three characters, trimmed, plus a percent sign: "100" gives "100%" and "
		/// 75" gives "75%". Shorter input throws ArgumentOutOfRangeException.
		/// </summary>
		private string Porc(string sCadena)
		{
			return sCadena.Substring(0, 3).Trim() + "%";		// Para justificar los porcentajes a la derecha
		}
		/// <summary>
		/// Decodes one exercise's encoded set into table names and up to NUM_ATRIBUTOS attribute
		/// values per table; iCat picks the source column (0 → 5, 1 → 7, 2 → 9, any other → 11).
		/// Entries that are not filled stay null, and dvTablas keeps the last RowFilter set here.
		/// </summary>
		private void CargarValores(int iCat, int iEjercicio, out string[] sTablas, out string[][] sAtributos)
		{
			sTablas = new string[NUM_TABLAS];
			sAtributos = new string[NUM_TABLAS][];
			int i;
			for (i = 0; i < NUM_TABLAS; i++)
				sAtributos[i] = new string[NUM_ATRIBUTOS];
			int iNumTabla;
			string sRelacionTablas, sAtributo;
			int iNumAtributo;
			string sCodigoConjunto;
			int iAux;
			string sRelacion;
			string sTipo;
			switch (iCat)
			{
				case 0: sCodigoConjunto = dvPlanesEjerciciosFT[iEjercicio][5].ToString();
					dvPlanesEjerciciosFT[iEjercicio][6].ToString();
					break;
				case 1:	sCodigoConjunto = dvPlanesEjerciciosFT[iEjercicio][7].ToString();
					dvPlanesEjerciciosFT[iEjercicio][8].ToString();
					break;
				case 2:	sCodigoConjunto = dvPlanesEjerciciosFT[iEjercicio][9].ToString();
					dvPlanesEjerciciosFT[iEjercicio][10].ToString();
					break;
				default: sCodigoConjunto = dvPlanesEjerciciosFT[iEjercicio][11].ToString();
					dvPlanesEjerciciosFT[iEjercicio][12].ToString();
					break;
			}
			sRelacionTablas = sCodigoConjunto;
			// Each pass takes one segment marked by &&&. The first three characters are dropped
			// without checking where the marker was found, so the string is expected to start with
			// it. Example: "&&&01A;x;y&&&02B;z" gives table 1 of type A with attributes x and y,
			// then table 2 of type B with attribute z.
			for (i = 0; ; i++)
			{
				iAux = sRelacionTablas.IndexOf("&&&");
				if (iAux == -1)
					break;
				else
				{
					sRelacionTablas = sRelacionTablas.Substring(3);
					iAux = sRelacionTablas.IndexOf("&&&");
					if (iAux == -1)
					{
						sRelacion = sRelacionTablas;
						sRelacionTablas = "";
					}
					else
					{
						sRelacion = sRelacionTablas.Substring(0, iAux);
						// The remainder keeps its leading &&&, which the following pass finds and
						// strips.
						sRelacionTablas = sRelacionTablas.Substring(iAux);
					}
					// A segment is two digits of table number, one type character, then attributes
					// each preceded by ';'.
					iNumTabla = int.Parse(sRelacion.Substring(0, 2));
					sTipo = sRelacion.Substring(2, 1);
					dvTablas.RowFilter = "Tabla = " + iNumTabla.ToString() + " AND Tipo = '" + sTipo + "'";
					// Column 5 of the matching catalogue row gives the table's text; no match
					// leaves an empty string.
					if (dvTablas.Count > 0)
						sTablas[i] = dvTablas[0][5].ToString();
					else
						sTablas[i] = "";
					sRelacion = sRelacion.Substring(3);
					// Attributes are split the same way: strip the leading ';', then take the text
					// up to the next ';'. More than NUM_ATRIBUTOS attributes, or more than
					// NUM_TABLAS segments, index past the arrays and throw.
					for (iNumAtributo = 0; ; iNumAtributo++)
					{
						iAux = sRelacion.IndexOf(';');
						if (iAux == -1)
							break;
						else
						{
							sRelacion = sRelacion.Substring(1);
							iAux = sRelacion.IndexOf(';');
							if (iAux == -1)
							{
								sAtributo = sRelacion;
								sRelacion = "";
							}
							else
							{
								sAtributo = sRelacion.Substring(0, iAux);
								sRelacion = sRelacion.Substring(iAux);
							}
							sAtributos[i][iNumAtributo] = sAtributo;
						}
					}
				}
			}
		}
		/// <summary>
		/// Plan columns 5, 6 and 7 hold the start days, and 8, 9 and 10 the end days, of the three
		/// phases.
		/// </summary>
		private void CalculoEtapas()
		{
			int iDiaInicioAcumulacion = int.Parse(dvPlanes[0][5].ToString());
			int iDiaFinAcumulacion = int.Parse(dvPlanes[0][8].ToString());
			int iDiaInicioTransformacion = int.Parse(dvPlanes[0][6].ToString());
			int iDiaFinTransformacion = int.Parse(dvPlanes[0][9].ToString());
			int iDiaInicioRealizacion = int.Parse(dvPlanes[0][7].ToString());
			int iDiaFinRealizacion = int.Parse(dvPlanes[0][10].ToString());
			// The count includes both ends, but for the first two phases a start of -1 skips the
			// extra day, so -1..-1 counts 0 days; Realización always adds 1. Example: 0..13,
			// -1..-1 and 14..20 give 14, 0 and 7 days, 21 in total.
			iDias[0] = iDiaFinAcumulacion - iDiaInicioAcumulacion;
			if (iDiaInicioAcumulacion > -1)
				iDias[0]++;									// El primer día incluido
			iDias[1] = iDiaFinTransformacion - iDiaInicioTransformacion;
			if (iDiaInicioTransformacion > -1)
				iDias[1]++;									// El primer día incluido
			iDias[2] = iDiaFinRealizacion - iDiaInicioRealizacion + 1;	// El primer y último día incluidos
			iTotalDias = iDias[0] + iDias[1] + iDias[2];
			double dPorAcumulacion, dPorTransformacion, dPorRealizacion;
			// Continuing the example: 66.67, 0 and 33.33 round to 67, 0 and 33. Math.Round
			// defaults to rounding halves to even, and the rounded shares need not add to 100
			// (three equal phases give 33 each). A total of 0 days makes every share NaN.
			dPorAcumulacion = iDias[0] * 100.0 / iTotalDias;
			dPorTransformacion = iDias[1] * 100.0 / iTotalDias;
			dPorRealizacion = iDias[2] * 100.0 / iTotalDias;
			iPorc[0] = (int)Math.Round(dPorAcumulacion, 0);
			iPorc[1] = (int)Math.Round(dPorTransformacion, 0);
			iPorc[2] = (int)Math.Round(dPorRealizacion, 0);
		}
		#endregion
		#region Métodos públicos
		/// <summary>
		/// Vista previa del informe.
		/// </summary>
		public void Previsualizar()
		{
			pdImpresion.DocumentName = "MiveVio";
			// Margins are in hundredths of an inch, and OriginAtMargins puts the drawing origin at
			// the top-left margin.
			pdImpresion.DefaultPageSettings.Landscape = true;	// HORIZONTAL
			pdImpresion.DefaultPageSettings.Margins.Left=45;
			pdImpresion.DefaultPageSettings.Margins.Right=40;
			pdImpresion.DefaultPageSettings.Margins.Top=35;
			pdImpresion.DefaultPageSettings.Margins.Bottom=25;
			pdImpresion.OriginAtMargins = true;
			PrintPreviewDialog ppdVistaPrevia=new PrintPreviewDialog();			
			ppdVistaPrevia.Document=pdImpresion;
			ppdVistaPrevia.ShowIcon = false;
			try
			{
				// Showing the preview runs the BeginPrint and PrintPage handlers; any exception is
				// reported in a message box, and the dialog is still disposed.
				ppdVistaPrevia.ShowDialog();
			}
			catch (Exception ex) { MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error); }
			ppdVistaPrevia.Dispose();
		}
		/// <summary>
		/// Impresión del informe.
		/// </summary>
		/// <returns>True si se imprime, false en caso de abandono.</returns>
		public bool OpcionesImpresion()
		{
			// The print dialog edits this document's printer settings; it does not print, and only
			// Cancel returns false.
			PrintDialog pdPropiedades = new PrintDialog();
			pdPropiedades.Document = pdImpresion;
			DialogResult dr = pdPropiedades.ShowDialog();
			pdPropiedades.Dispose();
			if (dr == DialogResult.Cancel)
				return false;
			else
				return true;
		}
		#endregion
	}
}
