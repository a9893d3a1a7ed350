/*
 * Prints a competitor's maximum-strength test history as a page-by-page chart. The constructor
 * opens an OLE DB connection and fills five DataViews: all test rows, the distinct test dates, the
 * distinct exercise codes, the competitor row and the exercise catalogue. BeginPrint resets the
 * page state. Each PrintPage draws a header and a grid of up to MAX_EJERCICIOS exercise rows by
 * MAX_FECHAS date columns, plotting each weight as a dot scaled within its row and joining the
 * dots with lines. iEjercicioActual carries the next exercise across pages, and the last page
 * clears HasMorePages and disposes the database objects.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace MiveVio
{
	class rEvolucionFuerza
	{
		#region Constantes
		private const int NUM_ESTADOS = 1;
		/// <summary>
		/// Height of one exercise row in page units; the chart scaling places every dot between 15
		/// and 65 units below the row's top.
		/// </summary>
		private const int ALTURA_EJERCICIO = 80;
		private const int ANCHURA_FECHA = 116;
		/// <summary>
		/// Exercises drawn per page; page n ends at exercise index n times this value.
		/// </summary>
		private const int MAX_EJERCICIOS = 10;
		private const int MAX_FECHAS = 5;						// Número máximo de columnas por página
		private const int SALTO_PAGINA = 800;
		#endregion
		#region Atributos
		private PrintDocument pdImpresion;
		private int iEstado;
		private int iPagina;
		private int iEjercicioActual;
		private string sIDCompetidor;
		/// <summary>
		/// Number of date columns drawn, capped at MAX_FECHAS; iIncFecha is the row of the date
		/// view where those columns start.
		/// </summary>
		private int iNumFechas;
		private int iNumEjercicios;
		private int iIncFecha;
		private Font fEjercicios;
		private Font fDia;
		private Font fTitulo;
		private Font fTexto;
        private Font fCabecera;
		private Font fTabla, fTablaNegrita, fEjerciciosFT;
		private OleDbConnection dbConexion;
		private OleDbCommand dbComandoTestFuerza;
		private OleDbDataAdapter dbAdaptadorTestFuerza;
		private DataSet dsTestFuerza;
		private DataView dvTestFuerza;
		private OleDbCommand dbComandoTestFechas;
		private OleDbDataAdapter dbAdaptadorTestFechas;
		private DataSet dsTestFechas;
		private DataView dvTestFechas;
		private OleDbCommand dbComandoTestEjercicios;
		private OleDbDataAdapter dbAdaptadorTestEjercicios;
		private DataSet dsTestEjercicios;
		private DataView dvTestEjercicios;
		private OleDbCommand dbComandoCompetidores;
		private OleDbDataAdapter dbAdaptadorCompetidores;
		private DataSet dsCompetidores;
		private DataView dvCompetidores;
		private OleDbCommand dbComandoEjercicios;
		private OleDbDataAdapter dbAdaptadorEjercicios;
		private DataSet dsEjercicios;
		private DataView dvEjercicios;
		#endregion
		#region Métodos privados
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		/// <param name="IDCompetidor">Código del competidor del que se desea imprimir el resumen.</param>
		public rEvolucionFuerza(string IDCompetidor)
		{
			sIDCompetidor = IDCompetidor;
			pdImpresion = new PrintDocument();
            pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;
			pdImpresion.BeginPrint += new PrintEventHandler(this.pdImpresion_BeginPrint);
			pdImpresion.PrintPage += new PrintPageEventHandler(this.pdImpresion_PrintPage);
			fEjercicios = new Font("Palatino Linotype", 12);
			fDia = new Font("Palatino Linotype", 12, FontStyle.Bold | FontStyle.Underline);
			fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
            fCabecera = new Font("Palatino Linotype", 12);
			fTexto = new Font("Palatino Linotype", 8);
			fTabla = new Font("Arial", 5);
			fTablaNegrita = new Font("Arial", 6, FontStyle.Bold);
			fEjerciciosFT = new Font("Palatino Linotype", 5);
			// Data is loaded once, when the object is built; a failure is shown by ErrorDatos, and
			// any view not yet filled stays null.
			ObtenerDatosBD();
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
				// Consultar tabla con evolución de fuerza máxima por ejercicio del Competidor			
				if (dbConexion == null)		//Ojo: sólo crear una vez
				{
					dbConexion = new OleDbConnection(Global.sConexionBD);
					dbConexion.Open();
				}
				dbComandoTestFuerza = new OleDbCommand("SELECT * FROM PlanesCompetidorTestFuerza WHERE IDCompetidor = ?", dbConexion);
				// OLE DB binds the ? placeholders by position, so the parameter name is only a
				// label; a null competitor id is sent as an empty string.
				dbComandoTestFuerza.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor ?? "");
				dbAdaptadorTestFuerza = new OleDbDataAdapter(dbComandoTestFuerza);
				dsTestFuerza = new DataSet();
				dbAdaptadorTestFuerza.Fill(dsTestFuerza);
				dvTestFuerza = dsTestFuerza.Tables[0].DefaultView;
				// Consultar número de fechas
				dbComandoTestFechas = new OleDbCommand("SELECT DISTINCT Fecha FROM PlanesCompetidorTestFuerza WHERE IDCompetidor = ?", dbConexion);
				dbComandoTestFechas.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor ?? "");
				dbAdaptadorTestFechas = new OleDbDataAdapter(dbComandoTestFechas);
				dsTestFechas = new DataSet();
				dbAdaptadorTestFechas.Fill(dsTestFechas);
				dvTestFechas = dsTestFechas.Tables[0].DefaultView;
				// Example: 8 distinct dates give iIncFecha = 3 and iNumFechas = 5, so the columns
				// use rows 3 to 7 of the date view, the last five in the order the query returns
				// them; with 5 or fewer dates every one is shown from row 0.
				iNumFechas = dvTestFechas.Count;
				iIncFecha = 0;
				if (iNumFechas > MAX_FECHAS)
				{
					iIncFecha = iNumFechas - MAX_FECHAS;
					iNumFechas = MAX_FECHAS;
				}
				// Consultar número de ejercicios
				dbComandoTestEjercicios = new OleDbCommand("SELECT DISTINCT CodigoEjercicio FROM PlanesCompetidorTestFuerza WHERE IDCompetidor = ?", dbConexion);
				dbComandoTestEjercicios.Parameters.AddWithValue("@IDCompetidor", sIDCompetidor ?? "");
				dbAdaptadorTestEjercicios = new OleDbDataAdapter(dbComandoTestEjercicios);
				dsTestEjercicios = new DataSet();
				dbAdaptadorTestEjercicios.Fill(dsTestEjercicios);
				dvTestEjercicios = dsTestEjercicios.Tables[0].DefaultView;
				// One chart row is printed per distinct exercise code; zero codes still give one
				// page with the header and an empty grid.
				iNumEjercicios = dvTestEjercicios.Count;
				// Consultar datos del Competidor
				dbComandoCompetidores = new OleDbCommand("SELECT * FROM Competidores WHERE ID = ?", dbConexion);
				dbComandoCompetidores.Parameters.AddWithValue("@ID", sIDCompetidor ?? "");
				dbAdaptadorCompetidores = new OleDbDataAdapter(dbComandoCompetidores);
				dsCompetidores = new DataSet();
				dbAdaptadorCompetidores.Fill(dsCompetidores);
				dvCompetidores = dsCompetidores.Tables[0].DefaultView;
				// Consultar tabla de parámetros de ejercicios
				dbComandoEjercicios = new OleDbCommand("SELECT * FROM Ejercicios", dbConexion);
				dbAdaptadorEjercicios = new OleDbDataAdapter(dbComandoEjercicios);
				dsEjercicios = new DataSet();
				dbAdaptadorEjercicios.Fill(dsEjercicios);
				dvEjercicios = dsEjercicios.Tables[0].DefaultView;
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
			// Called from the last page: commands, adapters and data sets are disposed, then the
			// shared connection is closed and disposed.
			dbComandoEjercicios.Dispose();
			dbAdaptadorEjercicios.Dispose();
			dsEjercicios.Dispose();

			dbComandoCompetidores.Dispose();
			dbAdaptadorCompetidores.Dispose();
			dsCompetidores.Dispose();

			dbComandoTestEjercicios.Dispose();
			dbAdaptadorTestEjercicios.Dispose();
			dsTestEjercicios.Dispose();

			dbComandoTestFechas.Dispose();
			dbAdaptadorTestFechas.Dispose();
			dsTestFechas.Dispose();

			dbComandoTestFuerza.Dispose();
			dbAdaptadorTestFuerza.Dispose();
			dsTestFuerza.Dispose();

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
			// Runs on BeginPrint so each print or preview run starts again from page 1 and the
			// first exercise.
			iEstado = 0;
			iPagina = 1;
			iEjercicioActual = 0;
		}
		/// <summary>
		/// Impresión de cada página.
		/// </summary>
		/// <param name="e"></param>
		private void ImpresionPagina(PrintPageEventArgs e)
		{
			Impresion i;
			int iY = 0;
			e.HasMorePages = true;
			i = new Impresion(e);
			i.Web();
            i.Imagen(Global.sPathInformes + "rhd2.img", 833, 108, -60, -28);
            i.Imagen(Global.sPathInformes + "rhd1.img", 100, 84, -7, -7);
			i.Texto("Evolución de fuerza máxima", fTitulo, System.Drawing.Brushes.Black, 130, 16);
			i.Texto("Fecha informe:", fCabecera, System.Drawing.Brushes.Black, 132, 44);
			i.Texto(DateTime.Today.ToShortDateString(), fCabecera, System.Drawing.Brushes.Gray, 252, 44);
			int iInicioDatosPerso = 120;
            i.Imagen(Global.sPathCompetidores + "pic" + sIDCompetidor + ".img", 48, 64, iInicioDatosPerso + 12, 110);
            i.TextoOriginal("Competidor:", fCabecera, System.Drawing.Brushes.Black, iInicioDatosPerso + 90, 116);
			// Competitor details come from the first row of dvCompetidores; column 2 is cut to its
			// first 10 characters before Utiles.FormatoFecha formats it.
			i.TextoOriginal(dvCompetidores[0][1].ToString(), fCabecera, System.Drawing.Brushes.Gray, iInicioDatosPerso + 194, 116);
			i.TextoOriginal("Fecha de nacimiento:", fCabecera, System.Drawing.Brushes.Black, iInicioDatosPerso + 90, 144);
			i.TextoOriginal(Utiles.FormatoFecha(dvCompetidores[0][2].ToString().Substring(0, 10)), fCabecera, System.Drawing.Brushes.Gray, iInicioDatosPerso + 260, 144);
			i.Cuadro(500, ALTURA_EJERCICIO, iInicioDatosPerso, 102, Pens.LightGray);
			i.TextoCentradoPie("- " + iPagina.ToString() + " -", fTexto, System.Drawing.Brushes.Black);
			// Imprimir datos de evolución si hay ejercicios por imprimir
			int i1, i2, iUltimoEjercicio;
			string sCodigoEjer;
			int iFecha;
			// Both arrays are sized for all exercises, but only the rows in this page's range are
			// allocated; dEvolucion holds weights, with -1 for a missing test, and iYPuntos holds
			// the y of each drawn dot.
			double[][] dEvolucion = new double[iNumEjercicios][];
			int[][] iYPuntos = new int[iNumEjercicios][];
			// Example with 23 exercises: page 1 prints 0 to 9, page 2 prints 10 to 19, page 3
			// prints 20 to 22, because iEjercicioActual takes the previous page's end.
			iUltimoEjercicio = Math.Min(iNumEjercicios, iPagina * MAX_EJERCICIOS);
			for (i2 = iEjercicioActual; i2 < iUltimoEjercicio; i2++)
			{
				dEvolucion[i2] = new double[iNumFechas];
				iYPuntos[i2] = new int[iNumFechas];
				for (iFecha = 0; iFecha < iNumFechas; iFecha++)
				{
					// Selects the test row for this exercise and date column, building the date
					// text the same way as the column header; column 3 of the first match is read
					// as the weight.
					dvTestFuerza.RowFilter = "CodigoEjercicio = '" + dvTestEjercicios[i2][0].ToString() + "' AND Fecha = '" + Utiles.FormatoFecha(dvTestFechas[iFecha+iIncFecha][0].ToString().Substring(0, 10)) + "'";
					if (dvTestFuerza.Count > 0)
					{
						// Recoger dato de kilos
						dEvolucion[i2][iFecha] = Double.Parse(dvTestFuerza[0][3].ToString());
					}
					else
						dEvolucion[i2][iFecha] = -1;
				}
			}
			Brush[] bBrochas = new Brush[2];
			bBrochas[0] = Brushes.Red;
			bBrochas[1] = Brushes.Blue;
			Pen[] prLineas = new Pen[2];
			prLineas[0] = Pens.Red;
			prLineas[1] = Pens.Blue;
			// From here iInicioDatosPerso is the x of the current date column: column k spans 160
			// + 116k to 160 + 116(k+1) and is centred at +58.
			iInicioDatosPerso = 160;
			iY = 250;
			// Imprimir cabeceras de fecha
			i.Cuadro(ANCHURA_FECHA * iNumFechas, ALTURA_EJERCICIO * (iUltimoEjercicio - iEjercicioActual), iInicioDatosPerso, iY, Pens.Gray);
			for (iFecha = 0; iFecha < iNumFechas; iFecha++)
			{
				i.Cuadro(ANCHURA_FECHA, 24, iInicioDatosPerso, iY-24, Pens.Gray);
				i.TextoCentradoEnPunto(Utiles.FormatoFecha(dvTestFechas[iFecha+iIncFecha][0].ToString().Substring(0, 10)), fTablaNegrita, System.Drawing.Brushes.Black, iInicioDatosPerso + 58, iY - 12);
				// Linea vertical
				i.Linea(iInicioDatosPerso, iY + 2, iInicioDatosPerso, iY + ALTURA_EJERCICIO * (iUltimoEjercicio - iEjercicioActual), Pens.Gray, true);
				iInicioDatosPerso += ANCHURA_FECHA;
			}
			// Imprimir datos de cada ejercicio
			for (i2 = iEjercicioActual; i2 < iUltimoEjercicio; i2++)
			{
				sCodigoEjer = dvTestEjercicios[i2][0].ToString();
				i.Cuadro(160, ALTURA_EJERCICIO, 0, iY, Pens.Gray);
				dvEjercicios.RowFilter = "Codigo = '" + sCodigoEjer + "'";
				// Imprimir imagen del ejercicio
				i.Imagen(Global.sPathEjercicios + sCodigoEjer, 80, 60, 36, iY + 4);
				i.TextoCentradoEnPunto(dvEjercicios[0][1].ToString().ToUpper(), fTablaNegrita, System.Drawing.Brushes.Black, 80, iY + ALTURA_EJERCICIO-6);
				// Imprimir gráfica
				iInicioDatosPerso = 160;
				i.Cuadro(ANCHURA_FECHA * iNumFechas, ALTURA_EJERCICIO, iInicioDatosPerso, iY, Pens.Gray);
				double dMin=Double.MaxValue, dMax=Double.MinValue, dDifere, dYEval;
				// Calcular máximo y mínimo de fuerza máxima para la evolución analizada
				for (iFecha = 0; iFecha < iNumFechas; iFecha++)
				{
					// Values of -1 mark missing tests and are left out; if all are missing, dMin
					// and dMax keep their start values but nothing is plotted.
					if (dEvolucion[i2][iFecha] > -1 && dEvolucion[i2][iFecha] < dMin) dMin = dEvolucion[i2][iFecha];
					if (dEvolucion[i2][iFecha] > -1 && dEvolucion[i2][iFecha] > dMax) dMax = dEvolucion[i2][iFecha];
				}
				dDifere = dMax - dMin;
				// Imprimir textos de la gráfica e imprimir gráfico de cada evolución
				for (iFecha = 0; iFecha < iNumFechas; iFecha++)
				{
					dYEval = dEvolucion[i2][iFecha];
					iYPuntos[i2][iFecha] = 0;
					if (dYEval > -1)
					{
						double dYCalculo = dYEval - dMin;
						// When every present value is equal, dDifere is 0 and the dot is centred
						// at iY + 40 instead of dividing by zero.
						if (dDifere > 0)
						{
							// Scales the weight to 0..50 so the row's minimum sits 65 units and
							// its maximum 15 units below the row top. Example: weights 80, 100 and
							// 120 give dDifere 40; 100 maps to 25, so its dot is at iY + 40.
							dYCalculo = 50 * dYCalculo / dDifere;
							i1 = iY + ALTURA_EJERCICIO - (int)dYCalculo - 15;
						}
						else
							i1 = iY + 40;
						// Colour alternates by exercise index: even rows red, odd rows blue,
						// matching prLineas.
						i.Circulo(iInicioDatosPerso + 58, i1, 4, bBrochas[i2 % 2]);
						i.TextoCentradoEnPunto(Math.Round(dYEval, 2, MidpointRounding.AwayFromZero).ToString() + " kg", fTabla, bBrochas[i2 % 2], iInicioDatosPerso + 58, i1 + 8);
						// A drawn dot always has a y of at least 265, so 0 in iYPuntos can mean no
						// value for that date.
						iYPuntos[i2][iFecha] = i1;
					}
					iInicioDatosPerso += ANCHURA_FECHA;
				}
				iY += ALTURA_EJERCICIO;
			}
			// A second pass over the same rows draws the connecting lines after every dot and
			// label is placed.
			iY = 250;
			for (i2 = iEjercicioActual; i2 < iUltimoEjercicio; i2++)
			{
				iInicioDatosPerso = 160;
				i1 = iInicioDatosPerso + 58;
				// The anchor starts at the first column, and each present point draws a line from
				// the last present point, so gaps are bridged. Example: values only at columns 0
				// and 2 give one line from 0 to 2; if column 0 is empty, the first present point
				// becomes the anchor without a line.
				int iYAnterior = iYPuntos[i2][0];
				for (iFecha = 1; iFecha < iNumFechas; iFecha++)
				{
					iInicioDatosPerso += ANCHURA_FECHA;
					if (iYPuntos[i2][iFecha] > 0)
					{
						if (iYAnterior > 0)
							i.Linea(i1, iYAnterior, iInicioDatosPerso + 58, iYPuntos[i2][iFecha], prLineas[i2 % 2], false);
						i1 = iInicioDatosPerso + 58;
						iYAnterior = iYPuntos[i2][iFecha];
					}
				}
				iY += ALTURA_EJERCICIO;
			}
			iEjercicioActual = iUltimoEjercicio;
			// Once all exercises are done, iEstado reaches NUM_ESTADOS, the document ends and the
			// data is released.
			if (iEjercicioActual == iNumEjercicios)
				iEstado++;
			if (iEstado == NUM_ESTADOS)
			{
				e.HasMorePages = false;
				LiberarBD();
			}
			if (e.HasMorePages)
				iPagina++;
		}
		#endregion
		#region Métodos públicos
		/// <summary>
		/// Vista previa del informe.
		/// </summary>
		public void Previsualizar()
		{
			// Portrait page; margins are in hundredths of an inch, and OriginAtMargins puts the
			// drawing origin at the top-left margin.
			pdImpresion.DocumentName = "MiveVio";
			pdImpresion.DefaultPageSettings.Landscape = false;
			pdImpresion.DefaultPageSettings.Margins.Left=45;
			pdImpresion.DefaultPageSettings.Margins.Right=40;
			pdImpresion.DefaultPageSettings.Margins.Top=35;
			pdImpresion.DefaultPageSettings.Margins.Bottom=25;
			pdImpresion.OriginAtMargins = true;
			PrintPreviewDialog ppdVistaPrevia=new PrintPreviewDialog();			
			ppdVistaPrevia.Document=pdImpresion;
			ppdVistaPrevia.ShowIcon=false;
			try
			{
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
			// Shows the print dialog on this document so the chosen printer settings are stored in
			// it; it does not print, and returns false only when the user cancels.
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
