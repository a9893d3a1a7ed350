using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Prints one strength-test sheet per athlete in the plan. Each athlete gets as many pages as
	/// their exercises need, at twelve exercises per page. The athlete list is loaded once, when
	/// the object is created.
	/// </summary>
	class rTestFuerza
	{
		/// <summary>
		/// There is a single print pass, so printing ends as soon as the last athlete is done.
		/// </summary>
		private const int NUM_ESTADOS = 1;
		private const int EJERCICIOS_PAGINA = 12;

		private PrintDocument		pdImpresion;				// Objeto de impresión
		private int					iPagina;					// Número de página a imprimir
		private int					iEstado;					// Estado de impresión
		private int					iAtleta;					// Atleta a imprimir
		private int					iIDPlan;					// ID del plan de entrenamiento
		private string				sFecha;						// Fecha de aplicación del plan
		private string				sCodigoEntrenador;			// Código del entrenador
		private string				sEntrenador;				// Nombre del entrenador
		private string				sObjetivo;					// Objetivo del plan
		private string				sEtapa;						// Etapa del plan
		private int					iNumEjercicios;				// Número de ejercicios del plan
		private Ejercicio[]			tListaEjercicios;			// Lista de ejercicios
		private int					iEjercicio;					// Número del ejercicio a imprimir
		private Font				fEjercicios;				// Fuente usada para los ejercicios
		private Font				fTitulo;					// Fuente usada para el título
		private Font				fCabecera;					// Fuente usada para la cabecera
		private Font				fTexto;						// Fuente usada para el texto del pie

		private OleDbConnection		dbConexion;					// Objeto del driver de conexión
		private OleDbCommand		dbComandoCompetidores;		// Obtener datos de competidores
		private OleDbDataAdapter	dbAdaptadorCompetidores;	// Adaptador de datos de competidores
		private DataSet				dsCompetidores;				// Datos de competidores
		private DataView			dvCompetidores;				// Vista de los datos

		/*
		 *	Constructor
		 */
		public rTestFuerza(int IDPlan, string Fecha, string CodigoEntrenador, string Entrenador, string Objetivo, string Etapa, int NumEjercicios, Ejercicio[] ListaEjercicios)
		{
			iIDPlan = IDPlan;
			sFecha = Fecha;
			sCodigoEntrenador = CodigoEntrenador;
			sEntrenador = Entrenador;
			sObjetivo = Objetivo;
			sEtapa = Etapa;
			iNumEjercicios = NumEjercicios;
			tListaEjercicios = ListaEjercicios;

			pdImpresion = new PrintDocument();
			// Starts from the global printer settings, so the printer already chosen elsewhere in
			// the program is used by default.
			pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;

			// Suscribirse a los eventos
			pdImpresion.BeginPrint += new PrintEventHandler(this.pdImpresion_BeginPrint);
			pdImpresion.PrintPage += new PrintPageEventHandler(this.pdImpresion_PrintPage);
			
			// Declarar las fuentes
			fEjercicios = new Font("Palatino Linotype", 12);
			fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
			fCabecera = new Font("Palatino Linotype", 12);
			fTexto = new Font("Palatino Linotype", 9);

			// Obtener datos de los competidores
			ObtenerDatosBD();
		}

		/*
		 *	Evento de inicio de impresión
		 */
		private void pdImpresion_BeginPrint(object sender, PrintEventArgs e)
		{
			ImpresionInicio();
		}

		/*
		 *	Evento principal de impresión
		 */
		private void pdImpresion_PrintPage(object sender, PrintPageEventArgs e)
		{
			ImpresionPagina(e);
		}

		/*
		 *	Obtener datos de los competidores
		 */
		private void ObtenerDatosBD()
		{
			try
			{
				dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();

				// Column 1 of each row is the athlete's name, which the page header reads by
				// index.
				dbComandoCompetidores = new OleDbCommand("SELECT PlanesCompetidores.IDCompetidor, Competidores.Nombre " +
					"FROM PlanesCompetidores, Competidores WHERE PlanesCompetidores.IDPlan = " + iIDPlan.ToString() + " " +
					" AND PlanesCompetidores.IDCompetidor = Competidores.ID", dbConexion);

				dbAdaptadorCompetidores = new OleDbDataAdapter(dbComandoCompetidores);
				dsCompetidores = new DataSet();
				dbAdaptadorCompetidores.Fill(dsCompetidores);
				dvCompetidores = dsCompetidores.Tables[0].DefaultView;
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
			}
		}

		/*
		 *	Error accediendo a los datos
		 */
		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/*
		 *	Liberar recursos de la base de datos
		 */
		private void LiberarBD()
		{
			dbComandoCompetidores.Dispose();
			dbAdaptadorCompetidores.Dispose();
			dsCompetidores.Dispose();
			dbConexion.Close();
			dbConexion.Dispose();
		}

		/*
		 *	Iniciar impresión
		 */
		private void ImpresionInicio()
		{
			// BeginPrint fires on every run, so a preview followed by a real print both start
			// again from the first athlete and first exercise.
			iPagina = 1;
			iEstado = 0;
			iAtleta = 0;
			iEjercicio = 0;
		}

		/*
		 *	Evento principal de impresión
		 */
		private void ImpresionPagina(PrintPageEventArgs e)
		{
			// More pages are assumed by default. Only the end of the last athlete turns this off.
			e.HasMorePages = true;
			Impresion i = new Impresion(e);

			// Generar la cabecera del documento
			i.Imagen(Global.sPathInformes + "rhd2.img", 833, 108, -60, -28);
			i.Imagen(Global.sPathInformes + "rhd1.img", 100, 84, -7, -7);
			i.TextoOriginal("Test de musculación", fTitulo, Brushes.Black, 130, 25);
			i.Web();
			i.TextoOriginal("Atleta:", fCabecera, Brushes.Black, 70, 108);
			i.TextoOriginal(iAtleta < dvCompetidores.Count ? dvCompetidores[iAtleta][1].ToString() : "", fCabecera, Brushes.Gray, 150, 108);
			i.TextoOriginal("Objetivo:", fCabecera, Brushes.Black, 70, 130);
			i.TextoOriginal(sObjetivo, fCabecera, Brushes.Gray, 150, 130);
			i.TextoOriginal("Fecha:", fCabecera, Brushes.Black, 500, 108);
			i.TextoOriginal(sFecha, fCabecera, Brushes.Gray, 560, 108);
			i.TextoOriginal("Etapa:", fCabecera, Brushes.Black, 500, 130);
			i.TextoOriginal(sEtapa, fCabecera, Brushes.Gray, 560, 130);

			// Colocar la imagen y el nombre entrenador
			int iLongitudNombre = (int)e.Graphics.MeasureString(sEntrenador, fEjercicios).Width + 4;
			i.Imagen(Global.sPathEntrenadores + "pic" + sCodigoEntrenador + ".img", 48, 64,
				e.PageBounds.X + e.MarginBounds.Width - iLongitudNombre / 2 - 24, 4);
			i.TextoOriginal(sEntrenador, fCabecera, Brushes.Gray, e.PageBounds.X + e.MarginBounds.Width - iLongitudNombre, 74);

			// Empezar a escribir a partir de la línea 156
			i.setCursor(156);

			// Generar la lista de ejercicios
			int iCoordenadaX, iCoordenadaY = 0;
			while (iEjercicio < iNumEjercicios) {
				// Calcular los ejes
				if ((iEjercicio) % 2 == 0)
				{
					i.AvanzarCursor(20);
					iCoordenadaY = i.getCursor();
					iCoordenadaX = 10;
				}
				else
				{
					iCoordenadaX = 390;
				}

				// Generar los posibles ejercicios
				i.TextoOriginal((iEjercicio + 1).ToString() + ".", fEjercicios,
					Brushes.Black, iCoordenadaX, iCoordenadaY);
				i.TextoOriginal(tListaEjercicios[iEjercicio].sDescripcion.ToUpper(), fEjercicios,
					Brushes.Black, iCoordenadaX + 30, iCoordenadaY);
				i.TextoOriginal("Peso levantado:", fEjercicios, Brushes.Black, iCoordenadaX + 120, iCoordenadaY + 34);
				i.Tabla(60, 30, 1, 1, iCoordenadaX + 280, iCoordenadaY + 30, Pens.Black);
				i.TextoOriginal("Nº de repeticiones:", fEjercicios, Brushes.Black, iCoordenadaX + 120, iCoordenadaY + 64);
				i.Tabla(60, 30, 1, 1, iCoordenadaX + 280, iCoordenadaY + 60, Pens.Black);

				i.Imagen(Global.sPathEjercicios + tListaEjercicios[iEjercicio].sCodigo, 100, 84, iCoordenadaX, iCoordenadaY + 30);

				// Aumentar el ejercicio
				iEjercicio++;

				// Máximo de ejercicios por página
				if ((iEjercicio % EJERCICIOS_PAGINA) == 0 && iEjercicio > 0)
				{
					break;
				}
			}

			// Generar el pie
			i.TextoJustificado("REALIZACIÓN: sitúese en cada una de las máquinas y coloque un peso aproximado en el cual usted pueda realizar de 1 a 9 repeticiones llegando a su límite, nunca superior a 10 o el test quedaría anulado (tendría que volver a realizarlo pasado un tiempo aproximado de 10 minutos). Es aconsejable realizar los test siempre en el mismo orden y sin niveles de fatiga altos; también tener en cuenta los ángulos y grados de las máquinas para unos resultados óptimos.", fTexto, Brushes.Gray, 20, 972);

			// Numerar la página
			i.TextoCentradoPie("- " + iPagina.ToString() + " -", fEjercicios, Brushes.Black);

			// Controlar las páginas
			if (iEjercicio == iNumEjercicios)
			{
				iEjercicio = 0;
				// Set to 0 rather than 1 because the increment at the end of this method brings it
				// to 1. Page numbering therefore restarts for each athlete.
				iPagina = 0;
				iAtleta++;
			}
			// Once every athlete has been printed the pass is over. With no athletes, the one sheet
			// printed has no name in its header.
			if (iAtleta >= dvCompetidores.Count)
			{
				iEstado++;
			}
			if (iEstado == NUM_ESTADOS)
			{
				// Liberar memoria
				LiberarBD();
				e.HasMorePages = false;
			}

			// Siguiente página
			if (e.HasMorePages)
			{
				// Skipped on the final page, so the counter is left where it was.
				iPagina++;
			}
		} // ImpresionPagina()


		/*
		 *	Mostrar la ventana de impresión
		 */
		public void Previsualizar()
		{
			// Opciones del documento
			pdImpresion.DocumentName = "MiveVio";
			pdImpresion.DefaultPageSettings.Landscape = false;
			pdImpresion.DefaultPageSettings.Margins.Left = 45;
			pdImpresion.DefaultPageSettings.Margins.Right = 40;
			pdImpresion.DefaultPageSettings.Margins.Top = 35;
			pdImpresion.DefaultPageSettings.Margins.Bottom = 25;
			// With the origin at the margins, all the coordinates above are measured from the
			// top-left margin corner, not the paper edge.
			pdImpresion.OriginAtMargins = true;

			// Instanciar y enlazar la ventana de vista preliminar
			PrintPreviewDialog ppdDialogo = new PrintPreviewDialog();
			ppdDialogo.Document = pdImpresion;
			ppdDialogo.ShowIcon = false;
			ppdDialogo.UseAntiAlias = true;

			// Mostrar la ventana
			try
			{
				// Any exception while showing the preview is shown, and the dialog is still
				// disposed.
				ppdDialogo.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Liberar memoria
			ppdDialogo.Dispose();
		}

		/*
		 *	Mostrar las opciones de impresión
		 */
		public bool OpcionesImpresion()
		{
			// Generar la lista de impresoras
			PrintDialog pdDialogo = new PrintDialog();
			// Linking the document makes the printer and settings picked here apply to
			// pdImpresion.
			pdDialogo.Document = pdImpresion;
			
			// Mostrar el diálogo
			DialogResult drBoton = pdDialogo.ShowDialog();

			// Liberar memoria
			pdDialogo.Dispose();

			// Comprobar el resultado
			if (drBoton == DialogResult.Cancel)
			{
				// Any result other than Cancel counts as confirmation to print.
				return false;
			}
			
			return true;
		}
	}
}
