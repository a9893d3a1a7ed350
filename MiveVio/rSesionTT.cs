/*
 * Builds and prints a report for one technical-tactical session read from an OLE DB database. The
 * constructor loads the session, its exercises, their per-slot detail rows, the exercise
 * catalogue, the coach and three lookup lists into fields. The PrintDocument events then draw the
 * report. BeginPrint resets the counters, and each PrintPage call draws a header and as many whole
 * exercises as fit below SALTO_EJERCICIO, resuming from iEjercicio on the next page. After the
 * last exercise it prints the summed session duration, ends the document and disposes the database
 * objects; Previsualizar and OpcionesImpresion are the public ways to start this.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Informe de una sesión técnico táctica.
	/// </summary>
	internal class rSesionTT
	{
		//
		// Constantes
		//
		private const int NUM_ESTADOS				= 1;
		/// <summary>
		/// Page-break threshold in drawing units: an exercise starts on the current page only if
		/// the helper's cursor plus 70 units per image row stays at or below this value.
		/// </summary>
		private const int SALTO_EJERCICIO			= 930;
		//
		// Datos de las impresión
		//
		private PrintDocument pdImpresion;
		/// <summary>
		/// Page number shown in the footer; set to 1 by ImpresionInicio and increased on each page
		/// break.
		/// </summary>
		private int iPagina;
		/// <summary>
		/// Counts finished phases and reaches NUM_ESTADOS only once every exercise is drawn. With
		/// iEjercicio, the index of the next exercise to draw, it carries progress from one
		/// PrintPage call to the next.
		/// </summary>
		private int iEstado;
		//
		// Datos del informe en cuestión
		//
		private int iEjercicio;
		private int iIDSesion;
		private string sIDEntrenador;
		private string sEntrenador;
		/// <summary>
		/// Image folders chosen by material index: indexes 0 to 3 map to subfolders "0" to "3", and
		/// 4 to 6 all share subfolder "g".
		/// </summary>
		private string[] sPath;
		/// <summary>
		/// Lookup texts filled by RellenarListas from column 1 of their tables, in query row order;
		/// numeric columns of each exercise row pick an entry by position.
		/// </summary>
		private string[] sMateriales;
		private string[] sColOpo;
		private string[] sArea;
		//
		// Fuentes
		//
		private Font fEjercicios,fSesion,fTitulo,fCabecera,fTexto,fTabla,fTablaNegrita,fTablaTabla,fChuleta;
		//
		// Datos de acceso a la BD
		//
		private OleDbConnection dbConexion;
		// Tabla TecnicoTacticoSesiones
		private OleDbCommand dbComandoTTSesiones;
		/// <summary>
		/// Each table keeps its command, adapter, DataSet and DataView alive until LiberarBD,
		/// because printing reads the views page by page.
		/// </summary>
		private OleDbDataAdapter dbAdaptadorTTSesiones;
		private DataSet dsTTSesiones;
		private DataView dvTTSesiones;
		// Tabla TecnicoTacticoEjercicios
		private OleDbCommand dbComandoTTEjercicios;
		private OleDbDataAdapter dbAdaptadorTTEjercicios;
		private DataSet dsTTEjercicios;
		private DataView dvTTEjercicios;
		// Tabla TecnicoTacticoEjerciciosDetalle
		private OleDbCommand dbComandoTTEjerciciosDetalle;
		private OleDbDataAdapter dbAdaptadorTTEjerciciosDetalle;
		private DataSet dsTTEjerciciosDetalle;
		private DataView dvTTEjerciciosDetalle;
		// Tabla Ejercicios
		private OleDbCommand dbComandoEjercicios;
		private OleDbDataAdapter dbAdaptadorEjercicios;
		private DataSet dsEjercicios;
		private DataView dvEjercicios;
		// Tabla Entrenadores
		private OleDbCommand dbComandoEntrenadores;
		private OleDbDataAdapter dbAdaptadorEntrenadores;
		private DataSet dsEntrenadores;
		private DataView dvEntrenadores;
		//
		// Funciones públicas
		//
		public rSesionTT(int IDSesion)
		{
			iIDSesion = IDSesion;

			pdImpresion = new PrintDocument();
			// Copies the application's chosen printer settings, so preview and print go to that
			// printer.
			pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;
			// BeginPrint fires once per print or preview run, before the first PrintPage, so every
			// run restarts from the beginning.
			pdImpresion.BeginPrint += new PrintEventHandler(pdImpresion_BeginPrint);
			pdImpresion.PrintPage += new PrintPageEventHandler(pdImpresion_PrintPage);

			fEjercicios			= new Font("Palatino Linotype",12);
			fSesion				= new Font("Palatino Linotype",18,FontStyle.Bold | FontStyle.Underline);
			fTitulo				= new Font("Palatino Linotype",14,FontStyle.Bold);
			fCabecera			= new Font("Palatino Linotype",12);
			fTexto				= new Font("Palatino Linotype",10);
			fTabla				= new Font("Arial",6);
			fTablaNegrita		= new Font("Arial",6,FontStyle.Bold);
			fTablaTabla			= new Font("Arial",5);
			fChuleta			= new Font("Arial",(float)4.1);
			sPath = new string[]{Global.sPathEjerciciosFT+"0\\", Global.sPathEjerciciosFT+"1\\", 
								 Global.sPathEjerciciosFT+"2\\", Global.sPathEjerciciosFT+"3\\",
								 Global.sPathEjerciciosFT+"g\\", Global.sPathEjerciciosFT+"g\\",
								 Global.sPathEjerciciosFT+"g\\"};

			// ObtenerDatosBD must run first because it opens dbConexion, which RellenarListas
			// reuses. Errors in either only show a message, so the constructor still returns.
			ObtenerDatosBD();
			RellenarListas();
		}

		#region Funciones para la impresión
		//
		// Eventos de impresión
		//
		private void pdImpresion_BeginPrint(object sender,PrintEventArgs e)
		{
			ImpresionInicio();
		}
		private void pdImpresion_PrintPage(object sender,PrintPageEventArgs e)
		{
			ImpresionPagina(e);
		}
		#endregion

		#region Funciones privadas comunes
		//
		// Función auxiliar para recuperar los datos de la base de datos.
		// Los resultados se almacenan en vistas de datos de la clase.
		private void ObtenerDatosBD()
		{
			try
			{
				// Si no hay un objeto conexión creado lo creamos
				if(dbConexion == null)
				{
					// Opened once and kept open for every query, including the lookup lists, until
					// LiberarBD closes it after the last page.
					dbConexion = new OleDbConnection(Global.sConexionBD);
					dbConexion.Open();
				}

				//
				// Obtenemos los datos de la sesión
				//

				dbComandoTTSesiones = new OleDbCommand("SELECT * FROM TecnicoTacticoSesiones WHERE ID = " + iIDSesion.ToString(),dbConexion);
				dbAdaptadorTTSesiones = new OleDbDataAdapter(dbComandoTTSesiones);
				dsTTSesiones = new DataSet();
				dbAdaptadorTTSesiones.Fill(dsTTSesiones);
				// Printing reads row 0 of this view: column 1 is the session name, column 2 the
				// coach ID and column 3 the description.
				dvTTSesiones = dsTTSesiones.Tables[0].DefaultView;

				//
				// Obtenemos los datos sobre los ejercicios de la sesiones
				//

				dbComandoTTEjercicios = new OleDbCommand("SELECT * FROM TecnicoTacticoEjercicios WHERE IDSesion = " + iIDSesion.ToString() + " ORDER BY Ejercicio",dbConexion);
				dbAdaptadorTTEjercicios = new OleDbDataAdapter(dbComandoTTEjercicios);
				dsTTEjercicios = new DataSet();
				dbAdaptadorTTEjercicios.Fill(dsTTEjercicios);
				dvTTEjercicios = dsTTEjercicios.Tables[0].DefaultView;

				dbComandoTTEjerciciosDetalle = new OleDbCommand("SELECT * FROM TecnicoTacticoEjerciciosDetalle WHERE IDSesion = " + iIDSesion.ToString() + " ORDER BY Ejercicio",dbConexion);
				dbAdaptadorTTEjerciciosDetalle = new OleDbDataAdapter(dbComandoTTEjerciciosDetalle);
				dsTTEjerciciosDetalle = new DataSet();
				dbAdaptadorTTEjerciciosDetalle.Fill(dsTTEjerciciosDetalle);
				dvTTEjerciciosDetalle = dsTTEjerciciosDetalle.Tables[0].DefaultView;

				// The whole catalogue is loaded; getNombreEjercicio filters it by code for each
				// image caption.
				dbComandoEjercicios = new OleDbCommand("SELECT * FROM Ejercicios",dbConexion);
				dbAdaptadorEjercicios = new OleDbDataAdapter(dbComandoEjercicios);
				dsEjercicios = new DataSet();
				dbAdaptadorEjercicios.Fill(dsEjercicios);
				dvEjercicios = dsEjercicios.Tables[0].DefaultView;

				//
				// Obtenemos el nombre y ID del entrenador
				//

				dbComandoEntrenadores = new OleDbCommand("SELECT ID, Nombre FROM Entrenadores WHERE ID = ?",dbConexion);
				// The coach ID comes from column 2 of the session row. OLE DB matches "?" markers
				// by position, so the parameter name plays no part.
				dbComandoEntrenadores.Parameters.AddWithValue("@ID",dvTTSesiones[0][2].ToString());
				dbAdaptadorEntrenadores = new OleDbDataAdapter(dbComandoEntrenadores);
				dsEntrenadores = new DataSet();
				dbAdaptadorEntrenadores.Fill(dsEntrenadores);
				dvEntrenadores = dsEntrenadores.Tables[0].DefaultView;
				// Row 0 gives the ID used in the photo file name and the name printed in the
				// header.
				sIDEntrenador = dvEntrenadores[0][0].ToString();
				sEntrenador = dvEntrenadores[0][1].ToString();
			}
			catch(Exception e)
			{
				// A failure stops loading at that step, and any field assigned after it stays
				// null.
				ErrorDatos(e.Message);
			}
		}

		// Esta función libera los objetos de acceso a la BD
		private void LiberarBD()
		{
			// Tabla TecnicoTacticoSesiones
			dbComandoTTSesiones.Dispose();
			dbAdaptadorTTSesiones.Dispose();
			dsTTSesiones.Dispose();
			// Tabla TecnicoTacticoEjercicios
			dbComandoTTEjercicios.Dispose();
			dbAdaptadorTTEjercicios.Dispose();
			dsTTEjercicios.Dispose();
			// Tabla TecnicoTacticoEjerciciosDetalle
			dbComandoTTEjerciciosDetalle.Dispose();
			dbAdaptadorTTEjerciciosDetalle.Dispose();
			dsTTEjerciciosDetalle.Dispose();
			// Tabla Ejercicios
			dbComandoEjercicios.Dispose();
			dbAdaptadorEjercicios.Dispose();
			dsEjercicios.Dispose();
			// Tabla Entrenadores
			dbComandoEntrenadores.Dispose();
			dbAdaptadorEntrenadores.Dispose();
			dsEntrenadores.Dispose();
		
			// Finalmente cerramos y eliminamos la conexión
			dbConexion.Close();
			dbConexion.Dispose();
		}
		// Esta función muestra el mensaje de error por un error al acceder a la BD
		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje,"Base de datos",
				MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		//
		// Funciones en comun
		//
		private void RellenarListas()
		{
			try
			{
				OleDbCommand dbComandoAux;
				OleDbDataAdapter dbAdaptadorAux;
				DataSet dsAux;
				DataView dvAux;

				int i;
				
				// Lista de materiales
				dbComandoAux = new OleDbCommand("SELECT * FROM ListaTipoMaterial",dbConexion);
				dbAdaptadorAux = new OleDbDataAdapter(dbComandoAux);
				dsAux = new DataSet();
				dbAdaptadorAux.Fill(dsAux);
				dvAux = dsAux.Tables[0].DefaultView;
				// The array is sized from the row count, so each position follows the query's row
				// order.
				sMateriales = new string[dvAux.Count];
				for(i=0;i<dvAux.Count;i++)
				{
					sMateriales[i] = dvAux[i][1].ToString();
				}
				// Each temporary set is disposed before the variables are reused for the next
				// list.
				dsAux.Dispose();
				dbAdaptadorAux.Dispose();
				dbComandoAux.Dispose();
				// Colaboración/Oposición
				dbComandoAux = new OleDbCommand("SELECT * FROM ListaColaboracionOposicion",dbConexion);
				dbAdaptadorAux = new OleDbDataAdapter(dbComandoAux);
				dsAux = new DataSet();
				dbAdaptadorAux.Fill(dsAux);
				dvAux = dsAux.Tables[0].DefaultView;
				sColOpo = new string[dvAux.Count];
				for(i=0;i<dvAux.Count;i++)
				{
					sColOpo[i] = dvAux[i][1].ToString();
				}
				dsAux.Dispose();
				dbAdaptadorAux.Dispose();
				dbComandoAux.Dispose();
				// Área de trabajo
				dbComandoAux = new OleDbCommand("SELECT * FROM ListaAreaTrabajo",dbConexion);
				dbAdaptadorAux = new OleDbDataAdapter(dbComandoAux);
				dsAux = new DataSet();
				dbAdaptadorAux.Fill(dsAux);
				dvAux = dsAux.Tables[0].DefaultView;
				sArea = new string[dvAux.Count];
				for(i=0;i<dvAux.Count;i++)
				{
					sArea[i] = dvAux[i][1].ToString();
				}
				dsAux.Dispose();
				dbAdaptadorAux.Dispose();
				dbComandoAux.Dispose();
			}
			catch(Exception e)
			{
				ErrorDatos(e.Message);
			}
		}
		//
		// Funciones privadas específicas
		//
		private void ImpresionInicio()
		{
			// Resets at the start of every run, so a second preview or print starts again from
			// page 1 and exercise 0.
			iPagina = 1;
			iEstado = 0;
			iEjercicio = 0;	// Esto es como un estado especial
		}
		private void ImpresionPagina(PrintPageEventArgs e)
		{
			Impresion imp;
			int ancho;
			int cursor;
			int j,k,l;
			string sDuracion,sRepeticiones,sInter,sPausa,sIntensidad,sObservaciones,sColOpo,sMaterial,sArea;
			int iMaterial;
			string[] sCodigoFT;

			int iCasillasMax,iAlturaA,iAlturaB,Altura;
			string sTexto;
			string sRuta;
			string sCasilla;

			System.Drawing.Brush brColor;

			// Assume another page follows; this is cleared only once all exercises are drawn.
			e.HasMorePages = true;

			//
			// Preparamos para la impresión
			//
			imp = new Impresion(e);
			imp.Web();
			imp.Imagen(Global.sPathInformes + "rhd2.img",833,108,-60,-28);
			imp.Imagen(Global.sPathInformes + "rhd1.img",90,74,0,0);
			imp.Texto("Sesión Técnico Táctica",fTitulo,Brushes.Black,130,24);
			// Name width plus 4 units. The 48-unit photo is centred over the name: its left edge
			// is half the name width plus 24 left of the right edge. For example, a 100-unit name
			// gives ancho 104, so the photo starts 76 units left of the edge and the name 104.
			ancho = (int)e.Graphics.MeasureString(sEntrenador,fEjercicios).Width + 4;
			imp.Imagen(Global.sPathEntrenadores+"pic"+sIDEntrenador+".img",48,64,e.PageBounds.X+e.MarginBounds.Width-ancho/2-24,4);
			imp.TextoOriginal(sEntrenador,fCabecera,Brushes.Gray,e.PageBounds.X+e.MarginBounds.Width-ancho,74);
			
			//
			// Parte especial de la primera página donde aparece el nombre de la sesión
			//
			if(iPagina == 1)
			{
				// First page only: the session name from column 1, upper-cased and centred, then
				// the description from column 3, justified below it.
				imp.TextoCentrado(dvTTSesiones[0][1].ToString().ToUpper(),fSesion,Brushes.Black,120);
				imp.TextoJustificado(dvTTSesiones[0][3].ToString(),fTexto,Brushes.Black,20,155);
				imp.AvanzarCursor(10);
			}
			else
			{
				// Later pages start the table right under the repeated header.
				imp.setCursor(100);
			}

			//
			// El pie de página para la primera hoja de cada sesión es el mismo.
			//
			imp.TextoCentradoPie("- " + iPagina.ToString() + " -",fTexto,Brushes.Black);


			// Marcamos el punto de inicio de la tabla de ejercicios

			cursor = imp.getCursor();

			// El bucle principal se ejecuta hasta que se termina la tabla de ejercicios

			while(iEjercicio < dvTTEjercicios.Count)
			{
				// Primero calculamos la altura que va a ocupar el ejercicio entero.

				iCasillasMax = getNumCasillas();
				// A and B are the image rows, from 0 to 3, needed by the own-field and rival
				// blocks.
				iAlturaA = getAlturaA(iCasillasMax);
				iAlturaB = getAlturaB(iCasillasMax);

				// Only image rows are counted, at 70 units each; for example, A=2 and B=1 need 210
				// units.
				Altura = 70*(iAlturaA+iAlturaB);
				// Returns without touching iEstado or iEjercicio, and HasMorePages is still true,
				// so the next PrintPage call retries the same exercise on a fresh page.
				if(imp.getCursor() + Altura > SALTO_EJERCICIO)
				{
					iPagina++;
					return;
				}

				// Dibujamos la cabecera
				cursor = imp.getCursor() + 8;
				// The exercise number is 1-based; column 14 of the exercise row supplies the
				// heading text.
				imp.TextoOriginal((iEjercicio+1).ToString() + ". " + dvTTEjercicios[iEjercicio][14].ToString(),fCabecera,Brushes.Black,22,cursor+20);
				
				// muy chapucero...
				j = 25;
				cursor += 50;
				// Eight header cells span x 25 to 665, with widths 100, 40, 90, 100, 70, 80, 70
				// and 90; the second, fourth, sixth and eighth are shaded.
				imp.Sombreado(40,30,125,cursor,Brushes.Gainsboro);
				imp.Sombreado(100,30,255,cursor,Brushes.Gainsboro);
				imp.Sombreado(80,30,425,cursor,Brushes.Gainsboro);
				imp.Sombreado(90,30,575,cursor,Brushes.Gainsboro);
				imp.Tabla(100,30,1,2,25,cursor,Pens.Gray);
				imp.Tabla(40,30,1,2,125,cursor,Pens.Gray);
				imp.Tabla(90,30,1,2,165,cursor,Pens.Gray);
				imp.Tabla(100,30,1,2,255,cursor,Pens.Gray);
				imp.Tabla(70,30,1,2,355,cursor,Pens.Gray);
				imp.Tabla(80,30,1,2,425,cursor,Pens.Gray);
				imp.Tabla(70,30,1,2,505,cursor,Pens.Gray);
				imp.Tabla(90,30,1,2,575,cursor,Pens.Gray);

				// Each label is centred at j plus the offset of its cell's middle; for example,
				// Series sits at 25+120=145, midway between 125 and 165.
				imp.TextoCentradoEnPunto("Repeticiones / Tiempo",fTablaNegrita,Brushes.Black,j+50,cursor+7);
				imp.TextoCentradoEnPunto("Series",fTablaNegrita,Brushes.Black,j+120,cursor+7);
				imp.TextoCentradoEnPunto("Pausa entre series",fTablaNegrita,Brushes.Black,j+185,cursor+7);
				imp.TextoCentradoEnPunto("Pausa final ejercicio",fTablaNegrita,Brushes.Black,j+280,cursor+7);
				imp.TextoCentradoEnPunto("Intensidad",fTablaNegrita,Brushes.Black,j+365,cursor+7);
				imp.TextoCentradoEnPunto("Colaboración",fTablaNegrita,Brushes.Black,j+440,cursor+7);
				imp.TextoCentradoEnPunto("Material",fTablaNegrita,Brushes.Black,j+515,cursor+7);
				imp.TextoCentradoEnPunto("Área de trabajo",fTablaNegrita,Brushes.Black,j+595,cursor+7);

				// Rellenamos los datos del ejercicio

				if(bool.Parse(dvTTEjercicios[iEjercicio][5].ToString()))
				{
					sDuracion = dvTTEjercicios[iEjercicio][6].ToString() + " rep.";
				}
				else
				{
					sDuracion = dvTTEjercicios[iEjercicio][6].ToString() + "\'" + " " +
						Utiles.FormatoS(dvTTEjercicios[iEjercicio][7].ToString()) + "\"";
				}

				sRepeticiones = dvTTEjercicios[iEjercicio][8].ToString();
				sInter = dvTTEjercicios[iEjercicio][9].ToString();
				sPausa = dvTTEjercicios[iEjercicio][10].ToString() + "\'" + " " +
					Utiles.FormatoS(dvTTEjercicios[iEjercicio][11].ToString()) + "\"";
				sIntensidad = dvTTEjercicios[iEjercicio][12].ToString() + "%";

				sObservaciones = dvTTEjercicios[iEjercicio][13].ToString();

				// These lookups fall back to an empty string when the column does not parse or the
				// index lies outside the list. The local sColOpo hides the field, hence
				// this.sColOpo.
				try{sColOpo = this.sColOpo[int.Parse(dvTTEjercicios[iEjercicio][3].ToString())];}catch{sColOpo = "";}
				// The material falls back to 0 when the column does not parse; the same index also
				// picks the image folder in getPathFT.
				try{iMaterial = int.Parse(dvTTEjercicios[iEjercicio][2].ToString());}catch{iMaterial = 0;}
				sMaterial = this.sMateriales[iMaterial];
				try{sArea = this.sArea[int.Parse(dvTTEjercicios[iEjercicio][4].ToString())];}catch{sArea = "";}

				imp.TextoCentradoEnPunto(sDuracion,fTabla,Brushes.Black,j+50,cursor+22);
				imp.TextoCentradoEnPunto(sRepeticiones,fTabla,Brushes.Black,j+120,cursor+22);
				imp.TextoCentradoEnPunto(sInter,fTabla,Brushes.Black,j+185,cursor+22);
				imp.TextoCentradoEnPunto(sPausa,fTabla,Brushes.Black,j+280,cursor+22);
				imp.TextoCentradoEnPunto(sIntensidad,fTabla,Brushes.Black,j+365,cursor+22);
				imp.TextoCentradoEnPunto(sColOpo,fTabla,Brushes.Black,j+440,cursor+22);
				imp.TextoCentradoEnPunto(sMaterial,fTabla,Brushes.Black,j+515,cursor+22);
				imp.TextoCentradoEnPunto(sArea,fTabla,Brushes.Black,j+595,cursor+22);

				// Avanzar cursor en cabecera y datos
				cursor += 40;

				// Imprimimos en bucle las casillas
				for(k=0;k<iCasillasMax;k++)
				{
					// Each slot is a 100-unit column starting at x 25.
					j = 25 + k*100;
					// Código de la ficha técnica campo propio
					getCodigos(dvTTEjerciciosDetalle[iEjercicio][k+2].ToString(),out sCodigoFT);

					for(l=0;l<iAlturaA;l++)
					{
						// A "-" leaves that row of the slot blank.
						if(sCodigoFT[l] == "-")
							continue;
						
						// The free-action code gets a fixed caption and its image from the shared
						// folder.
						if(sCodigoFT[l] == "FFFFFFF")
						{
							sTexto = "(Acción libre)";
							sRuta = Global.sPathEjerciciosFTx + "FFFFFFF";
						}
						else
						{
							sTexto = getNombreEjercicio(sCodigoFT[l]);
							sRuta = getPathFT(sCodigoFT[l],iMaterial) + sCodigoFT[l];
						}

						// Row l starts 70 units below the one before; the 72 by 54 image is
						// followed by its caption 61 units lower.
						imp.Imagen(sRuta,72,54,j+12,cursor+70*l+2);
						imp.TextoCentradoEnPunto(sTexto,fChuleta,Brushes.Black,j+51,cursor+70*l+63);

					}
					
					// Código de la ficha técnica campo rival
					getCodigos(dvTTEjerciciosDetalle[iEjercicio][k+9].ToString(),out sCodigoFT);

					for(l=0;l<iAlturaB;l++)
					{
						if(sCodigoFT[l] == "-")
							continue;
						
						
						if(sCodigoFT[l] == "FFFFFFF")
						{
							sTexto = "(Acción libre)";
							sRuta = Global.sPathEjerciciosFTx + "FFFFFFF";
						}
						else
						{
							sTexto = getNombreEjercicio(sCodigoFT[l]);
							sRuta = getPathFT(sCodigoFT[l],iMaterial) + sCodigoFT[l];
						}

						// Rival rows start after the A block and the 20-unit strip that holds the
						// slot numbers.
						imp.Imagen(sRuta,72,54,j+12,cursor+70*iAlturaA+70*l+22);
						imp.TextoCentradoEnPunto(sTexto,fChuleta,Brushes.Black,j+51,cursor+70*iAlturaA+70*l+83);
					}
					
					// Número de casilla
					
					sCasilla = (k+1).ToString();
				
					// Column k+16 tags the slot: "A" adds the letter in red, "B" in blue, and
					// anything else leaves the bare number in black.
					if(dvTTEjerciciosDetalle[iEjercicio][k+16].ToString() == "A")
					{
						sCasilla += "A";
						brColor = Brushes.Red;
					}
					else if(dvTTEjerciciosDetalle[iEjercicio][k+16].ToString() == "B")
					{
						sCasilla += "B";
						brColor = Brushes.Blue;
					}
					else brColor = Brushes.Black;
					
					// The slot number sits in the middle of the 20-unit strip.
					imp.TextoCentradoEnPunto(sCasilla,fTexto,brColor,j+50,cursor+70*iAlturaA+10);

				}

				j = 25;
				// Block letters are drawn 20 units left of the table, near the vertical middle of
				// each block (35 units per row).
				imp.TextoOriginal("A",fCabecera,Brushes.Red,j-20,cursor+35*iAlturaA-10);
				
				// There is no B letter when the rival block has no rows.
				if(iAlturaB > 0)
					imp.TextoOriginal("B",fCabecera,Brushes.Blue,j-20,cursor+70*iAlturaA+20+35*iAlturaB-10);

				// Pintamos la tabla de casillas y el espacio blanco
				imp.Tabla(100*iCasillasMax,70*iAlturaA,iCasillasMax,1,j,cursor,Pens.Black);
				imp.Tabla(100*iCasillasMax,20,iCasillasMax,1,j,cursor+70*iAlturaA,Pens.Black);
				imp.Tabla(100*iCasillasMax,70*iAlturaB,iCasillasMax,1,j,cursor+70*iAlturaA+20,Pens.Black);

				// Finalmente la línea de observaciones
				if(sObservaciones != "")
				{
					// Observations are placed from the helper's cursor, not from the local cursor
					// variable.
					imp.TextoJustificado("(*) Observaciones: " + sObservaciones,fTexto,Brushes.Black,j,imp.getCursor()+10);
				}
				
				// Advances only after a whole exercise is drawn, so a page break never splits one.
				iEjercicio++;
			}


			//
			// Estado 2: duración de la sesión.
			//
			iEstado++;
			if(iEstado == NUM_ESTADOS)
			{
				imp.TextoCentrado("(Duración total de la sesión: " + getDuracion() + ")",
					fCabecera,Brushes.Black,imp.getCursor()+30);

				e.HasMorePages = false;

				// On the last page the document is ended and the database objects are released.
				LiberarBD();
			}

			// With NUM_ESTADOS at 1 this branch is not taken after the loop; page breaks inside
			// the loop increase iPagina themselves.
			if(e.HasMorePages)
			{
				iPagina++;
			}
		}

		private string getNombreEjercicio(string sCodigo)
		{
			// Quotes in the code are doubled for DataView filter syntax, and a null code filters
			// on an empty string. The filter stays on the view after return.
			dvEjercicios.RowFilter = "Codigo = '" + (sCodigo == null ? "" : sCodigo.Replace("'","''")) + "'";
			
			// Column 1 of the first match is the caption; no match gives "".
			if(dvEjercicios.Count > 0)
				return dvEjercicios[0][1].ToString();
			else return "";
		}

		#endregion
		//
		// Funciones específicas hacia afuera
		//
		public void Previsualizar()
		{
			PrintPreviewDialog ppwVentana;

			// Inicio los datos de la impresión
			pdImpresion.DocumentName = "MiveVio";
			// Establezco los márgenes y orientación
			pdImpresion.DefaultPageSettings.Landscape = false;
			// Margins are in hundredths of an inch. With OriginAtMargins, drawing coordinates
			// start at the top-left margin corner.
			pdImpresion.DefaultPageSettings.Margins.Left = 45;
			pdImpresion.DefaultPageSettings.Margins.Right = 40;
			pdImpresion.DefaultPageSettings.Margins.Top = 35;
			pdImpresion.DefaultPageSettings.Margins.Bottom = 25;
			pdImpresion.OriginAtMargins = true;
			// Inicio la ventana
			ppwVentana = new PrintPreviewDialog();
			// Showing the dialog renders the document, which runs BeginPrint and then PrintPage
			// until HasMorePages is false.
			ppwVentana.Document = pdImpresion;
			ppwVentana.ShowIcon = false;
			try
			{
				// Muestro la ventana
				ppwVentana.ShowDialog();
			}
			catch (Exception ex) { MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error); }
			ppwVentana.Dispose();
		}

		// Esta opción muestra al cuadro de diálogo de impresión permitiendo
		// elegir la impresora, opciones y número de copias
		public bool OpcionesImpresion()
		{
			PrintDialog pdDialogo = new PrintDialog();
			pdDialogo.Document = pdImpresion;
			DialogResult dResultado = pdDialogo.ShowDialog();
			pdDialogo.Dispose();

			// Only Cancel returns false. With Document set, the dialog edits pdImpresion's printer
			// settings, such as the printer and the number of copies.
			if(dResultado == DialogResult.Cancel)
				return false;
			
			return true;
		}

		#region Funciones de ayuda a la impresión
		private int getNumCasillas()
		{
			int contador = 0;
			for(int i=0;i<CTE.EJERCICIOS_TT;i++)
			{
				// A slot counts when either its own or its rival codes differ from "-,-,-". The
				// count becomes the number of leading slots printed, starting from slot 0.
				if(dvTTEjerciciosDetalle[iEjercicio][i+2].ToString() != "-,-,-" || dvTTEjerciciosDetalle[iEjercicio][i+9].ToString() != "-,-,-")
				{
					contador++;
				}
			}
			return contador;
		}

		private void getCodigos(string sCadena,out string[] sCodigos)
		{
			// Splits "x,y,z": the first field goes to index 1, the second to 0 and the third to 2,
			// matching the drawing rows 0, 1, 2. For example, "P,Q,R" gives {Q,P,R}.
			sCodigos = new string[3];
			int i=0;
			i=sCadena.IndexOf(',');
			sCodigos[1]=sCadena.Substring(0,i);
			sCadena = sCadena.Substring(i+1);
			i=sCadena.IndexOf(',');
			sCodigos[0]=sCadena.Substring(0,i);
			sCodigos[2]=sCadena.Substring(i+1);
			
			// An empty first field with a filled third moves the third into index 1; for example,
			// "-,Q,R" gives {Q,R,-}.
			if(sCodigos[1] == "-" && sCodigos[2] != "-")
			{
				sCodigos[1] = sCodigos[2];
				sCodigos[2] = "-";
			}
		}

		private int getAlturaA(int iNumCasillas)
		{
			int i,iLongitud;
			int altura = 0;

			for(i=0;i<iNumCasillas;i++)
			{
				iLongitud = dvTTEjerciciosDetalle[iEjercicio][i+2].ToString().Length;
				// The length tells how many codes a slot holds. "-,-,-" is 5, and each 7-character
				// code in place of a "-" adds 6, giving 11, 17 or 23 for one, two or three codes.
				// A length of 23 ends the scan at the maximum of 3.
				if(iLongitud == 23)
				{
					return 3;
				}
				// Otherwise it keeps the largest count seen; for example, lengths 11 then 17 give
				// 2.
				if(iLongitud == 17 && altura < 2)
				{
					altura = 2;
				}
				else if(iLongitud == 11 && altura < 1)
				{
					altura = 1;
				}
			}
			return altura;
		}

		private int getAlturaB(int iNumCasillas)
		{
			int i,iLongitud;
			int altura = 0;

			for(i=0;i<iNumCasillas;i++)
			{
				// Same rule as getAlturaA, applied to the rival columns starting at 9.
				iLongitud = dvTTEjerciciosDetalle[iEjercicio][i+9].ToString().Length;
				if(iLongitud == 23)
				{
					return 3;
				}
				if(iLongitud == 17 && altura < 2)
				{
					altura = 2;
				}
				else if(iLongitud == 11 && altura < 1)
				{
					altura = 1;
				}
			}
			return altura;
		}

		private string getDuracion()
		{
			int i;
			int segundos = 0;
			int minutos, horas;
			string sDuracion;

			for(i=0;i<dvTTEjercicios.Count;i++)
			{
				// Column 16 holds each exercise's duration in seconds, summed over all exercise
				// rows.
				segundos += int.Parse(dvTTEjercicios[i][16].ToString());
			}
			
			// For example, 5430 s is 90 minutes, giving 1 hour and 30 minutes, printed as "1 hora,
			// 30 minutos".
			minutos = segundos / 60;
			horas = minutos / 60;
			minutos = minutos % 60;

			if(horas == 0)
			{
				sDuracion = minutos.ToString() + " minuto";
			}
			else if(horas == 1)
			{
				sDuracion = "1 hora, " + minutos.ToString() + " minuto";
			}
			else
			{
				sDuracion = horas.ToString() + " horas, " + minutos.ToString() + " minuto";
			}

			// Only the minutes are pluralised: 1 gives "minuto", while 0 gives "minutos".
			if(minutos != 1)
				sDuracion += "s";
			
			return sDuracion;
		}


		private string getPathFT(string sCodigo, int iMaterial)
		{
			// Characters 1 to 3 of the code decide the folder: the listed groups use the shared
			// folder and all others the material's folder.
			string sAux = sCodigo.Substring(1,3);
			if(sAux == "DOB" || sAux == "DCI" || sAux == "DLI" || sAux == "BBR" ||
				sAux == "BRO" || sAux == "DCA" || sAux == "TTU" || sAux=="FFF")
			{
				return Global.sPathEjerciciosFTx;
			}

			// sPath has 7 entries, so the material index has to be from 0 to 6 here.
			return sPath[iMaterial];
		}

		#endregion
	}
}
