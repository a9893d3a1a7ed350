using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MiveVio;
using System.Data;
using System.Data.OleDb;

namespace MiveVio
{
	/// <summary>
	/// Class for printing a tactical training plan in tabular format.
	/// Dependencies: Global.pdImpresora (default printer configuration)
	/// Notes: Spanish localized output.
	/// </summary>
	class rTablaEntrenamientoTactico
	{
		// Constants
		//--- Define the number of states of the report
		private const int NUM_ESTADOS = 1;
		//--- Define the maximum height on the page for the exercise table
		private const int SALTO_EJERCICIO = 960;
		//--- Define the maximum height on the page for the day table
		private const int SALTO_DIA = 900;


		// Internal variables
		//--- Handle the printing of a document
		private PrintDocument pdImpresion;
		//--- Define the current page that is being printed
		private int iPagina;
		//--- Define the state of the report
		private int iEstado;
		//--- Define the current day that is being printed
		private int iDiaActual;
		//--- Define the current session that is being printed
		private int iSesionActual;
		//--- Define the current date
		private DateTime dtDia;
		//--- Define if the current day is divided in two pages
		private bool bDiaAMedias;
		//--- Define the starting day to print
		private int iDiaA;
		//--- Define the ending day to print
		private int iDiaB;
		//--- Define the coach code (for coach image / picture lookup)
		private string sCodigoEntrenador;
		//--- Define the coach name (to print)
		private string sEntrenador;
		//--- Define the plan ID number (to print)
		private int iIDPlan;
		//--- Define the objective for the plan (to print)
		private string sObjetivo;
		//--- Define the beginning date of the plan (to print)
		private DateTime dtFechaInicioObjetivo;
		//--- Define the stage set for the plan (to print)
		private string sEtapa;
		// Database properties
		//--- Define the Fonts to use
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
		//--- Connection to the database
		private OleDbConnection dbConexion;
		//--- Command to execute
		private OleDbCommand dbComandoPlanesSesionesTT;
		//--- Adapter which fills the Dataset
		private OleDbDataAdapter dbAdaptadorPlanesSesionesTT;
		//--- DataSet to be filled
		private DataSet dsPlanesSesionesTT;
		//--- DataView of the DataSet
		private DataView dvPlanesSesionesTT;
		//--- Command to execute
		private OleDbCommand dbComandoTT;
		//--- Adapter which fills the Dataset
		private OleDbDataAdapter dbAdaptadorTT;
		//--- DataSet to be filled
		private DataSet dsTT;
		//--- DataView of the DataSet
		private DataView dvTT;
		/// <summary>
		/// Constructor
		/// </summary>
		public rTablaEntrenamientoTactico(int DiaA, int DiaB, string CodigoEntrenador, string Entrenador, int IDPlan, string Objetivo, DateTime FechaInicioObjetivo, string Etapa )
		{
			this.iDiaA = DiaA;
			this.iDiaB = DiaB;
			this.sCodigoEntrenador = CodigoEntrenador;
			this.sEntrenador = Entrenador;
			this.iIDPlan = IDPlan;
			this.sObjetivo = Objetivo;
			this.dtFechaInicioObjetivo = FechaInicioObjetivo;
			this.sEtapa = Etapa;

			// Initialize the print document
			this.pdImpresion = new PrintDocument();
			// PrinterSettings is a reference type, so this shares the global settings object. A
			// printer chosen in OpcionesImpresion also changes Global.pdImpresora.
			this.pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;
			// Set the events we are interested in
			this.pdImpresion.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pdImpresion_BeginPrint);
			this.pdImpresion.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdImpresion_PrintPage);

			// Initialize the Fonts
			this.fEjercicios = new Font("Palatino Linotype", 12);
			this.fDia = new Font("Palatino Linotype", 12, FontStyle.Bold | FontStyle.Underline );
			this.fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold );
			this.fCabecera = new Font("Palatino Linotype", 12);
			this.fTexto = new Font("Palatino Linotype", 8);
			this.fTextoNegrita = new Font("Palatino Linotype", 8, FontStyle.Bold );
			this.fTabla = new Font("Arial", 6);
			this.fTablaNegrita = new Font("Arial", 6, FontStyle.Bold);
			this.fTablaTabla = new Font("Arial", 5);
			this.fEjerciciosFT = new Font("Palatino Linotype", 5);

			//--- Get the data that we need
			ObtenerDatosBD();
		}


		/* ************************************************************
		 * ************************************************************
		 * Event Handlers
		 * ************************************************************
		 * ************************************************************
		 */
		/// <summary>
		/// The BeginPrint Event fires each time StarPrinting is called
		/// </summary>
		private void pdImpresion_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			ImpresionInicio();
		}

		/// <summary>
		/// The PrintPage Event is raised for each page to be printed
		/// </summary>
		private void pdImpresion_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			ImpresionPagina(e);
		}


		/* ************************************************************
		 * ************************************************************
		 * Database atribute
		 * ************************************************************
		 * ************************************************************
		 */
		/// <summary>
		/// Get the data we need from the database
		/// </summary>
		private void ObtenerDatosBD()
		{
			try
			{
				// The connection is opened only once per instance and stays open until LiberarBD
				// runs on the last page.
				if(dbConexion == null)
				{
					// Conectar a la base de datos
					dbConexion = new OleDbConnection(Global.sConexionBD);
					dbConexion.Open();
				}

				//--- Get the data
				dbComandoPlanesSesionesTT = new OleDbCommand("SELECT * FROM PlanesSesionesTecnicoTacticas WHERE IDPlan = " + this.iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanesSesionesTT = new OleDbDataAdapter(dbComandoPlanesSesionesTT);
				dsPlanesSesionesTT = new DataSet();
				// Filla los datos a la tabla
				dbAdaptadorPlanesSesionesTT.Fill(dsPlanesSesionesTT);
				// Crear vista
				dvPlanesSesionesTT = dsPlanesSesionesTT.Tables[0].DefaultView;

				//--- Get the data
				dbComandoTT = new OleDbCommand("SELECT TecnicoTacticoSesiones.ID, TecnicoTacticoSesiones.Nombre, Entrenadores.Nombre FROM TecnicoTacticoSesiones, Entrenadores WHERE TecnicoTacticoSesiones.IDEntrenador = Entrenadores.ID", dbConexion);
				dbAdaptadorTT = new OleDbDataAdapter(dbComandoTT);
				dsTT = new DataSet();
				// Filla los datos a la tabla
				dbAdaptadorTT.Fill(dsTT);
				// Crear vista
				dvTT = dsTT.Tables[0].DefaultView;
			}
			catch (Exception e )
			{
				// The error is only shown to the user, not rethrown. After a failure, the views
				// can be left unset even though printing code uses them.
				ErrorDatos( e.Message );
			}
		}
		/// <summary>
		/// Quit the variables
		/// </summary>
		private void LiberarBD()
		{
			// Quitar las variables
			dbComandoPlanesSesionesTT.Dispose();
			dbAdaptadorPlanesSesionesTT.Dispose();
			dsPlanesSesionesTT.Dispose();

			// Quitar las variables
			dbComandoTT.Dispose();
			dbAdaptadorTT.Dispose();
			dsTT.Dispose();

			// Cerrar la conexion
			dbConexion.Close();
			dbConexion.Dispose();
		}
		/// <summary>
		/// Show a datos accces error
		/// </summary>
		private void ErrorDatos( string sMensaje )
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}



		/* ************************************************************
		 * ************************************************************
		 * Printing algoritm
		 * ************************************************************
		 * ************************************************************
		 */
		/// <summary>
		/// Executed at the beginning for the Printing procedure.
		/// </summary>
		private void ImpresionInicio()
		{
			// NuevoEstado sets iPagina to 0, so the page number has to be set to 1 after that
			// call. Swapping these two lines would number the first page 0.
			NuevoEstado();
			this.iPagina = 1;
			this.iEstado = 0;
		}


		/// <summary>
		/// Reset variables
		/// </summary>
		private void NuevoEstado()
		{
			// Each state starts at the first requested day and the first session, with no split
			// day pending.
			this.iDiaActual = iDiaA;
			this.iSesionActual = 0;
			this.iPagina = 0;
			this.bDiaAMedias = false;
		}


		/// <summary>
		/// Executed each time there is a whole page to print
		/// </summary>
		private void ImpresionPagina( PrintPageEventArgs e )
		{
			// Variables
			Impresion ePagina;
			int i = 0, j;
			bool bQuedaSemana;

			// We assume that there is more to print
			e.HasMorePages = true;
			// Generate the page
			ePagina = new Impresion(e);

			// Draw the background of the page
			ePagina.Web();
			// Top Right image
			ePagina.Imagen( Global.sPathInformes + "brilato2.img", 833, 108, -60, -28 ) ;
			// Top Left image
			ePagina.Imagen( Global.sPathInformes + "brilato1.img", 100, 84, -7, -7);
			// Print the title
			ePagina.Texto("Tabla de entrenamiento táctico", fTitulo, Brushes.Black, 130, 20);
			// Print the Objective
			ePagina.Texto("Objetivo:", fCabecera, Brushes.Black, 70, 108 );
			ePagina.Texto(this.sObjetivo, fCabecera, Brushes.Gray, 150, 108 );
			// Print the Dates
			ePagina.Texto("Fechas:", fCabecera, Brushes.Black, 470, 108 );
			// Plan days are offsets from the objective start date. For example, day 0 is the start
			// date itself, and day 6 is six days later.
			ePagina.Texto(dtFechaInicioObjetivo.AddDays( iDiaA ).ToShortDateString() + " - " + dtFechaInicioObjetivo.AddDays( iDiaB ).ToShortDateString(), fCabecera, Brushes.Gray, 540, 108 ); 

			// Print the stage
			ePagina.Texto("Etapa:", fCabecera, Brushes.Black, 470, 130 );
			ePagina.Texto(this.sEtapa, fCabecera, Brushes.Gray, 540, 130 ); 

			// i is the width of the coach name plus 4 units. The name is right-aligned at the
			// margin width, and the 48-wide photo is centred over it. Example: with a name 96
			// wide, i is 100, the name starts 100 before the right edge, and the photo starts 74
			// before it, so its centre sits 50 in, matching the name's centre.
			i = (int)e.Graphics.MeasureString(sEntrenador, fEjercicios ).Width + 4;
			//--- Coach image
			ePagina.Imagen( Global.sPathEntrenadores + "pic" + sCodigoEntrenador + ".img", 48, 64, e.PageBounds.X + e.MarginBounds.Width - i / 2 - 24 - 0, 4);
			//--- Coach name
			ePagina.TextoOriginal( sEntrenador, fCabecera, Brushes.Gray, e.PageBounds.X + e.MarginBounds.Width - i - 0, 74 );

			// Position the cursor
			ePagina.setCursor( 160 );
			// A page that continues a day split from the previous page has no day header. The
			// extra 20 units keep the first session box roughly where it would have been below a
			// header.
			if( bDiaAMedias && ( iSesionActual > 0 ) )
				ePagina.AvanzarCursor( 20 );

			// Add the Page number
			ePagina.TextoCentradoPie("- " + iPagina.ToString() + " -", fTexto, Brushes.Black);

			// Print all the days
			while( iDiaActual <= iDiaB )
			{
				// Get the data for the day
				dtDia = this.dtFechaInicioObjetivo.AddDays( iDiaActual );

				//--- Get the plan for today
				this.dvPlanesSesionesTT.RowFilter = "Dia = " + this.iDiaActual.ToString();

				// Days with no planned sessions are skipped completely and get no date header.
				// This is why the date range in the header can cover days that are not listed.
				if(this.dvPlanesSesionesTT.Count == 0)
				{
					this.iDiaActual++;
				}
				else
				{
					// The weekday and date are drawn only when a day starts from its first
					// session. A day resumed on a new page skips this header.
					if( iSesionActual == 0 )
						//--- Print the day of the week and de date for the day
						ePagina.TextoCentrado( Utiles.DiaSemana( dtDia.DayOfWeek ).ToUpper() + " " + dtDia.ToShortDateString(), fDia, Brushes.Black, ePagina.getCursor() + 20 );

					// Print every session of the day
					j = 100;
					// This flag is cleared for every day. It is set again only when this day's
					// sessions do not fit on the page.
					this.bDiaAMedias = false;
					// The session counter carries over between pages. This lets a split day
					// continue where the previous page stopped.
					while( this.iSesionActual < this.dvPlanesSesionesTT.Count )
					{
						// Increase the size of the cursor
						i = ePagina.getCursor() + 20;

						//----- Get the session name
						this.dvTT.RowFilter = "ID = " + this.dvPlanesSesionesTT[ this.iSesionActual ][3].ToString();
						// increase the number of sessions printed
						this.iSesionActual++;

						// only if values found
						if(this.dvTT.Count != 0)
						{
							// Session background
							ePagina.Sombreado( 500, 80, j, i, Brushes.GhostWhite);

							// Session number
							ePagina.TextoOriginal( this.iSesionActual.ToString() + ".", fTitulo, Brushes.Black, j + 10, i + 28 );

							// Nombre sesion
							ePagina.TextoOriginal( "Sesión :", fTextoNegrita, Brushes.Black, j + 60, i + 18 );
							// Column 1 holds the session name and column 2 the coach name,
							// following the order of the SELECT in ObtenerDatosBD.
							ePagina.TextoOriginal( this.dvTT[0][1].ToString().ToUpper(), fTexto, Brushes.Black, j + 136, i + 18 );

							// Nombre entrenador
							ePagina.TextoOriginal( "Entrenador :", fTextoNegrita, Brushes.Black, j + 60, i + 44 );
							ePagina.TextoOriginal( this.dvTT[0][2].ToString(), fTexto, Brushes.Black, j + 136, i + 44 );

							// outside box
							ePagina.Cuadro( 500, 80, j, i, Pens.Gray);
						

							// If near the bottom of the page
							if( ePagina.getCursor() > SALTO_EJERCICIO )
							{
								// Check wether we are on the end of the day
								if( this.iSesionActual >= this.dvPlanesSesionesTT.Count ) 
									break;

								// The day is flagged as split only when it still has sessions
								// left. The next page then resumes at iSesionActual without
								// reprinting the day header.
								this.bDiaAMedias = true;
								break;
							}
						}
					}

					// Check wether the day continues on the next page
					if( bDiaAMedias )
					{
						// Go outside the while
						break;
					}

					// If near the bottom of the page
					if( ePagina.getCursor() > SALTO_DIA )
					{
						// The day finished, but too close to the bottom for another day. The next
						// page starts with the following day.
						this.iDiaActual++;
						this.iSesionActual = 0;
						break;
					}
					// This leaves a gap between consecutive days on the same page.
					ePagina.AvanzarCursor( 20 );

					// Go for the next day
					this.iDiaActual++;
					this.iSesionActual = 0;
					continue;
				}
			}

			// End the page
			if( !this.bDiaAMedias )
			{
				// Every day in the range is done, so the report moves to its final state.
				// NuevoEstado also resets the counters for any later print run.
				if( iDiaActual > iDiaB )
				{
					this.iEstado++;
					NuevoEstado();
				}
				else
				{
					// Check wether there is even more days after
					bQuedaSemana = false;
					// This looks ahead for any remaining day with sessions. If none is found, the
					// document ends here instead of printing a page with only the header.
					for(int iDia = iDiaActual; iDia <= iDiaB; iDia++)
					{
						this.dvPlanesSesionesTT.RowFilter = "Dia = " + iDia.ToString();
						if( this.dvPlanesSesionesTT.Count > 0 )
						{
							bQuedaSemana = true;
							break;
						}
					}
					if ( !bQuedaSemana )
						this.iEstado++;
				}
			}

			// Finish de document
			if(this.iEstado == NUM_ESTADOS )
			{
				// On the last page the data objects and the connection are released.
				e.HasMorePages = false;
				// Liberar las variables de la conexion con la BD
				LiberarBD();
			}

			// Check wether there are more pages to print
			if( e.HasMorePages )
				iPagina++;
		}






		/* ************************************************************
		 * ************************************************************
		 * Printing and previewing
		 * ************************************************************
		 * ************************************************************
		 */
		/// <summary>
		/// Run the preview dialog
		/// </summary>
		public void Previsualizar()
		{
			// Class for printing
			this.pdImpresion.DocumentName = "MiveVio";
			// Set landscape
			this.pdImpresion.DefaultPageSettings.Landscape = false;
			// use the Printers values for margins.
			this.pdImpresion.DefaultPageSettings.Margins.Left = 45;
			this.pdImpresion.DefaultPageSettings.Margins.Right = 40;
			this.pdImpresion.DefaultPageSettings.Margins.Top = 35;
			this.pdImpresion.DefaultPageSettings.Margins.Bottom = 25;
			// Margins according to the defined ones
			this.pdImpresion.OriginAtMargins = true;
			// make preview dialog
			PrintPreviewDialog dlgPrevia;
			dlgPrevia = new PrintPreviewDialog();
			dlgPrevia.Document = this.pdImpresion;
			dlgPrevia.ShowIcon = false;
			// Show the Preview dialog
			try
			{
				dlgPrevia.ShowDialog();
			}
			catch (Exception ex) { MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error); }
			dlgPrevia.Dispose();
		}


		/// <summary>
		/// Run the print options dialog
		/// </summary>
		public bool OpcionesImpresion()
		{
			// Make print dialog
			PrintDialog dlgOpciones = new PrintDialog();
			dlgOpciones.Document = this.pdImpresion;
			// Show the print dialog
			DialogResult resResultado = dlgOpciones.ShowDialog();
			// release resources
			dlgOpciones.Dispose();
			// Check the result
			if (resResultado == DialogResult.Cancel)
			{
				// User cancelled
				return false;
			}
			// User pushed OK
			return true;
		}
	}

}
