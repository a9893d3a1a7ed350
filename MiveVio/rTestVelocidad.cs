using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;


namespace MiveVio
{
	/// <summary>
	/// Prints the speed and endurance test sheet of one plan. The report is built at construction
	/// time and printed through pdImpresion, whose events keep the page state between calls.
	/// </summary>
	internal class rTestVelocidad
	{
		/// <summary>
		/// Number of states the report passes through. When iEstado reaches this value, the current
		/// page is the last one.
		/// </summary>
		private const int NUM_ESTADOS = 1;

		/// <summary>
		/// Height in print units of one athlete row. It is also used as a horizontal offset for the
		/// coach photo.
		/// </summary>
		private const int ALTURA_ATLETA = 24;
		/// <summary>
		/// Lowest vertical position an exercise block may reach before the rest moves to the next
		/// page.
		/// </summary>
		private const int SALTO_PAGINA = 760;

		private PrintDocument pdImpresion;

		private int iPagina;
		private int iEstado;

		// Parámetros del plan
		int iIDPlan;
		string sFecha;
		string sCodigoEntrenador;
		string sEntrenador;
		string sObjetivo;
		string sEtapa;
		int iNumEjercicios;
		Ejercicio[] tListaEjercicios;
		int iEjercicio;

		// Fuente para los ejercicios
		Font fEjercicios;

		// Fuente para el título
		Font fTitulo;

		// Fuente para los cabeceras
		Font fCabecera;

		// Fuente para los textos genéricos
		Font fTexto;
		Font fTextoGrande;

		// Fuente para los textos dentro de la tabla
		Font fTabla;
		Font fTablaNegrita;

		// Conexión con la base de datos
		OleDbConnection dbConexion;

		// Competidores y sus datos
		OleDbCommand dbComandoCompetidores;
		OleDbDataAdapter dbAdaptadorCompetidores;
		DataSet dsCompetidores;
		DataView dvCompetidores;

		// Ejercicios y sus datos
		OleDbCommand dbComandoEjercicios;
		OleDbDataAdapter dbAdaptadorEjercicios;
		DataSet dsEjercicios;
		DataView dvEjercicios;

		// y tests de tiempo
		OleDbCommand dbComandoTestCarrera;
		OleDbDataAdapter dbAdaptadorTestCarrera;
		DataSet dsTestCarrera;
		DataView dvTestCarrera;

		public rTestVelocidad(int IDPlan, string Fecha, string CodigoEntrenador, string Entrenador, string Objetivo, string Etapa, int NumEjercicios, Ejercicio[] ListaEjercicios)
		{
			// Guarda los atributos
			iIDPlan = IDPlan;
			sFecha = Fecha;
			sCodigoEntrenador = CodigoEntrenador;
			sEntrenador = Entrenador;
			sObjetivo = Objetivo;
			sEtapa = Etapa;
			iNumEjercicios = NumEjercicios;
			tListaEjercicios = ListaEjercicios;

			// Crea el objeto impresión
			pdImpresion = new PrintDocument();
			// Starts from the globally chosen printer, so the print dialog only changes settings
			// from that point on.
			pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;
			// y conecta los eventos
			pdImpresion.BeginPrint += new PrintEventHandler(this.pdImpresion_BeginPrint);
			pdImpresion.PrintPage += new PrintPageEventHandler(pdImpresion_PrintPage);

			// Crea las fuentes de impresión
			fEjercicios = new Font("Palatino Linotype",12.0f );
			fTitulo = new Font("Palatino Linotype",14.0f,FontStyle.Bold);
			fCabecera = new Font("Palatino Linotype",12.0f );
			fTexto = new Font("Palatino Linotype",9.0f );
			fTextoGrande = new Font("Palatino Linotype",10.0f,FontStyle.Bold );
			fTabla = new Font("Arial",8.0f);
			fTablaNegrita = new Font("Arial",7.0f,FontStyle.Bold);

			// Obtiene los datos de la base de datos
			ObtenerDatosBD();
		}


		private void pdImpresion_BeginPrint( object sender, PrintEventArgs e )
		{
			// Envia el cursor al punto de inicio
			ImpresionInicio();
		}


		private void pdImpresion_PrintPage( object sender, PrintPageEventArgs e )
		{
			// Imprime una página
			ImpresionPagina( e );
		}


		private void ObtenerDatosBD()
		{
			try
			{
				// If any query fails, ErrorDatos only shows a message and the DataViews stay null.
				// Printing afterwards would then fail on the first access to them.
				dbConexion = new OleDbConnection( Global.sConexionBD );
				dbConexion.Open();
				
				// Competidores
				dbComandoCompetidores = new OleDbCommand( "SELECT PlanesCompetidores.IDPlan, PlanesCompetidores.IDCompetidor, Competidores.Nombre FROM PlanesCompetidores, Competidores WHERE PlanesCompetidores.IDPlan = " + iIDPlan.ToString() + "  AND PlanesCompetidores.IDCompetidor = Competidores.ID", dbConexion );
				dbAdaptadorCompetidores = new OleDbDataAdapter( dbComandoCompetidores );
				dsCompetidores = new DataSet();
				dbAdaptadorCompetidores.Fill( dsCompetidores );
				dvCompetidores = dsCompetidores.Tables[ 0 ].DefaultView;
			
				// Ejercicios
				dbComandoEjercicios = new OleDbCommand( "SELECT * FROM Ejercicios", dbConexion );
				dbAdaptadorEjercicios = new OleDbDataAdapter( dbComandoEjercicios );
				dsEjercicios = new DataSet();
				dbAdaptadorEjercicios.Fill( dsEjercicios );
				dvEjercicios = dsEjercicios.Tables[ 0 ].DefaultView;
			
				// y tests de carrera				
				dbComandoTestCarrera = new OleDbCommand( "SELECT * FROM PlanesCompetidorTestVelocidad ORDER BY Fecha DESC", dbConexion );
				dbAdaptadorTestCarrera = new OleDbDataAdapter( dbComandoTestCarrera );
				dsTestCarrera = new DataSet();
				dbAdaptadorTestCarrera.Fill( dsTestCarrera );
				dvTestCarrera = dsTestCarrera.Tables[ 0 ].DefaultView; 
			}
			catch( Exception e )
			{
				// Error accediendo a la base de datos
				ErrorDatos( e.Message );
			}
		}


		private void ErrorDatos( string sMensaje )
		{
			MessageBox.Show( "Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Stop );
		}


		private void LiberarBD()
		{
			// Libera la memoria utilizada por el acceso a la BD
			// Competidores
			dbComandoCompetidores.Dispose();
			dbAdaptadorCompetidores.Dispose();
			dsCompetidores.Dispose();

			// Ejercicios
			dbComandoEjercicios.Dispose();
			dbAdaptadorEjercicios.Dispose();
			dsEjercicios.Dispose();

			// Tiempos en carrera
			dbComandoTestCarrera.Dispose();
			dbAdaptadorTestCarrera.Dispose();
			dsTestCarrera.Dispose();

			// Cierra la conexión con la base de datos
			dbConexion.Close();
			dbConexion.Dispose();
		}


		/// <summary>
		/// Coloca el cursor en el punto de inicio
		/// </summary>
		private void ImpresionInicio()
		{
			// Inicilizamos las variables de estado de imprimir
			iPagina = 1;
			// iEjercicio must go back to 0 because a preview followed by a print runs the document
			// again on the same object.
			iEstado = 0;
			iEjercicio = 0;
		}


		/// <summary>
		/// Imprime un página
		/// </summary>
		/// <param name="e">Evento de imprimir página</param>
		private void ImpresionPagina( PrintPageEventArgs e )
		{
			// Indicamos que hay más páginas
			e.HasMorePages = true;

			// Every page gets a new Impresion, so its vertical cursor always starts at 0.
			Impresion oImpresion = new Impresion( e );
			
			// Imprime la identificación
			oImpresion.Web();

			// Imprime el logotipo de cabecera
			oImpresion.Imagen( Global.sPathInformes + "rhd2.img", 833, 108, -60, -28 );

			// Imprime el logotipo del club
			oImpresion.Imagen( Global.sPathInformes + "rhd1.img", 100, 84, -7, -7 );


			// Título de la impresión: título
			oImpresion.Texto( "Test de velocidad y resistencia", fTitulo, Brushes.Black, 130, 25 );

			// Texto fijo
			oImpresion.Texto( "Objetivo:", fCabecera, Brushes.Black, 70, 108 );
			oImpresion.Texto( sObjetivo, fCabecera, Brushes.Gray, 150, 108 );
			oImpresion.Texto( "Fecha:", fCabecera, Brushes.Black, 500, 108 );
			oImpresion.Texto( sFecha, fCabecera, Brushes.Gray, 560, 108 );
			oImpresion.Texto( "Etapa:", fCabecera, Brushes.Black, 500, 130 );
			oImpresion.Texto( sEtapa, fCabecera, Brushes.Gray, 560, 130 );


			// Imprimimos el entrenador
			int PosX, PosY;
			// The width of the coach name plus 4. The photo is centred over the name by stepping
			// back half of that width, and the name is right-aligned to the margin width.
			int iLongitudNombre = (int)e.Graphics.MeasureString( sEntrenador, fEjercicios ).Width + 4;
			oImpresion.Imagen( Global.sPathEntrenadores + "pic" + sCodigoEntrenador + ".img", 48, 64, e.PageBounds.X + e.MarginBounds.Width - iLongitudNombre / 2 - ALTURA_ATLETA, 4 );
			oImpresion.TextoOriginal( sEntrenador, fCabecera, Brushes.Gray, e.PageBounds.X + e.MarginBounds.Width - iLongitudNombre, 74 );

			// Imprime la parte central de los datos
			PosY = 180;			
			// Bucle para imprimir ejercicios
			int ii;
			int iDistancia;
			string tipo;
			string fecha;
			string tiempo;
			string sIDJugador;
			do
			{
				PosX = 250;

				// Buscamos en la lista de ejercicios del atleta los datos del ejercicio seleccionado
				this.dvEjercicios.RowFilter = "Codigo = '" + tListaEjercicios[ iEjercicio ].sCodigo + "'";
				// Column 5 of Ejercicios holds the distance in metres, printed below as
				// "Distancia". It must parse as an integer.
				iDistancia = Int32.Parse( dvEjercicios[ 0 ][ 5 ].ToString() );

				// Calculamos el tipo del ejercicio
				if( iDistancia <= 100 )
				{
					tipo = "(Velocidad)";
				}
				else
				{
					if( iDistancia > 100 && iDistancia < 1000 )
					{
						tipo = "(Resistencia a la velocidad)";
					}
					else
					{
						tipo = "(Resistencia)";
					}
				}


				// Imprimimos el nombre del ejercicio
				oImpresion.Imagen( Global.sPathEjercicios + tListaEjercicios[ iEjercicio ].sCodigo, 100, 75, PosX, PosY );
				oImpresion.TextoOriginal( tListaEjercicios[ iEjercicio ].sDescripcion.ToUpper(), fTextoGrande, Brushes.Black, PosX + 120, PosY + 10 );
				
				oImpresion.TextoOriginal( "Distancia: " + iDistancia.ToString() + " m", fTexto, Brushes.Black, PosX + 120, PosY + 30 );

				oImpresion.TextoOriginal( tipo, fTexto, Brushes.Black, PosX + 120, PosY + 45 );

				// Ahora los datos del ejercicio
				PosX = 45;
				// Leaves 90 units below the header for the exercise picture, which is 75 tall.
				PosY += 90;


				// Imprimimos la cabecera
				oImpresion.Sombreado( 640, ALTURA_ATLETA, PosX, PosY, Brushes.Gainsboro );

				// The table has one header row plus one row per athlete. The left block is one
				// column of 280, and the right block is three columns of 120 each for date, last
				// result and new result.
				oImpresion.Tabla( 280, ALTURA_ATLETA * ( dvCompetidores.Count + 1 ), 1, 1 + dvCompetidores.Count, PosX, PosY, Pens.Black );

				oImpresion.Tabla( 360, ALTURA_ATLETA * ( dvCompetidores.Count + 1 ), 3, 1 + dvCompetidores.Count, PosX + 280, PosY, Pens.Black );


				// Escribimos los textos de la cabecera
				oImpresion.TextoCentradoEnPunto( "Competidor", fTablaNegrita, Brushes.Black, PosX + 140, PosY + 12 );
				oImpresion.TextoCentradoEnPunto( "Fecha último test", fTablaNegrita, Brushes.Black, PosX + 340, PosY + 12 );
				oImpresion.TextoCentradoEnPunto( "Resultado último test", fTablaNegrita, Brushes.Black, PosX + 460, PosY + 12 );
				oImpresion.TextoCentradoEnPunto( "RESULTADO TEST", fTablaNegrita, Brushes.Black, PosX + 580, PosY + 12 );

				// Primero buscamos en la lista de atletas de este plan
				for( ii = 0; ii < dvCompetidores.Count; ii++ )
				{					
					PosY += ALTURA_ATLETA;				

					// Obtenemos el ID del atleta
					sIDJugador = dvCompetidores[ ii ][ 1 ].ToString();

					// Obtenemos la lista de los tests del atleta para este ejercicio
					dvTestCarrera.RowFilter = "IDCompetidor = '" + sIDJugador + "' AND CodigoEjercicio = '" + tListaEjercicios[ iEjercicio ].sCodigo + "'";

					// Imprimimos la celda					
					oImpresion.TextoCentradoEnPunto( dvCompetidores[ ii ][ 2 ].ToString(), fTabla, Brushes.Black, PosX + 140, PosY + 14 );
					

					// Comprobamos si hay tests
					if( dvTestCarrera.Count > 0 )
					{
						// Comienza con la fecha
						fecha = Utiles.FormatoFecha( dvTestCarrera[ 0 ][ 7 ].ToString().Substring( 0, 10 ) );
						
						// Comienza con el tiempo
						tiempo = dvTestCarrera[ 0 ][ 4 ].ToString().Trim() + ":" + 
								 Utiles.FormatoS( dvTestCarrera[ 0 ][ 5 ].ToString().Trim() ) + "." +
								 Utiles.FormatoMS( dvTestCarrera[ 0 ][ 6 ].ToString().Trim() );
					}
					else
					{
						// Imprimimos una raya indicando que no hay test
						fecha = "-";
						tiempo = "-";
					}
			

					// Imprimimos los datos de la fecha del último tests
					oImpresion.TextoCentradoEnPunto( fecha, fTabla, Brushes.Black, PosX + 340, PosY + 14 );

					// Imprimimos los datos del resultado del último tests
					oImpresion.TextoCentradoEnPunto( tiempo, fTabla, Brushes.Black, PosX + 460, PosY + 14 );
				}
				
				// Incrementamos los contadores
				iEjercicio++;

				// Gap of 100 below each table before the next exercise.
				PosY += 100;
			
			// Comprobar que cabe
			} while( ( PosY + ALTURA_ATLETA * dvCompetidores.Count + 80 <= SALTO_PAGINA ) && ( iEjercicio < iNumEjercicios ) );

			// Imprimimos el número de página
			oImpresion.TextoCentradoPie( "- " + iPagina.ToString() + " -", fEjercicios, Brushes.Black );

			// All exercises are done, so the state moves on and this page closes the report.
			if( iEjercicio == iNumEjercicios )
			{
				iEstado++;
			}


			// Determinamos el estado para ver si queda o no alguna página
			switch( iEstado )
			{
				case NUM_ESTADOS:
					// La última impresión
					// Libera memoria
					e.HasMorePages = false;

					// The data is released after the last page. A second run of the same document,
					// such as printing after the preview, would then use disposed objects.
					LiberarBD();
					break;

				default:
					// Todavía queda al menos una página
					break;
			}

			// Actualizamos el número de páginas si todavía hay o no hay pero todavía queda una
			if( e.HasMorePages )
			{
				// The page number only goes up when another page follows.
				iPagina++;
			}
		}


		/// <summary>
		///  Método para previsualizar la impresión
		/// </summary>
		public void Previsualizar()
		{
			pdImpresion.DocumentName = "MiveVio";
			pdImpresion.DefaultPageSettings.Landscape = false;
			pdImpresion.DefaultPageSettings.Margins.Left = 45;
			pdImpresion.DefaultPageSettings.Margins.Right = 40;
			pdImpresion.DefaultPageSettings.Margins.Top = 35;
			pdImpresion.DefaultPageSettings.Margins.Bottom = 25;
			// Drawing coordinates are relative to the margins, not the paper edge.
			pdImpresion.OriginAtMargins = true;

			PrintPreviewDialog oPrintPreview = new PrintPreviewDialog();

			oPrintPreview.Document = pdImpresion;
			oPrintPreview.ShowIcon = false;
			oPrintPreview.UseAntiAlias = true;

			try
			{
				// Any exception thrown while showing the preview is shown in a message.
				oPrintPreview.ShowDialog();
			}
			catch( Exception ex )
			{
				MessageBox.Show( "No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			oPrintPreview.Dispose();
		}


		/// <summary>
		/// Método para elegir las opciones de impresión
		/// </summary>
		/// <returns>Si en el cuadro de impresión se pulsó el botón "Imprimir" o "Cancelar"</returns>
		public bool OpcionesImpresion()
		{
			PrintDialog oPrintDialog = new PrintDialog();

			oPrintDialog.Document = pdImpresion;

			DialogResult dr = oPrintDialog.ShowDialog();

			oPrintDialog.Dispose();

			// Any result other than Cancel counts as accepted.
			if( dr == DialogResult.Cancel )
			{
				return false;
			}

			return true;
		}
	}
}
