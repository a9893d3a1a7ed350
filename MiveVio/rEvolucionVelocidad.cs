/*
 * Prints a one-page report for one competitor that charts how their speed-test times change across
 * test dates. The constructor loads all the data at once, through OLE DB, into DataViews, and
 * decides how many dates and exercises fit on the page. Printing is driven by PrintDocument
 * events: BeginPrint resets the page counter, and PrintPage draws the header, the competitor block
 * and a grid of exercises by dates. In that grid each time is a dot placed by its value relative
 * to the others in its row, and lines join consecutive results. After the page is drawn, LiberarBD
 * closes the connection and disposes the ADO.NET objects; Previsualizar and OpcionesImpresion are
 * the public entry points.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.OleDb;

namespace MiveVio
{
	/// <summary>
	/// Descripción breve de Informe de evolución del tiempo del competidor.
	/// </summary>
	class rEvolucionVelocidad
	{
		//  Variables privadas
		private const int NUM_ESTADOS = 1;
		/// <summary>
		/// Height of each exercise row in the grid; the dot positions are computed inside this
		/// band.
		/// </summary>
		private const int ALTURA_EJERCICIO = 80;
		/// <summary>
		/// Width of each date column, so five dates make a grid 5*116 = 580 wide.
		/// </summary>
		private const int ANCHURA_FECHA = 116;
		private const int MAX_EJERCICIOS = 10;
		private const int MAX_FECHAS = 5;

		private PrintDocument pdImpresion;
		private int iEstado;
		private int iPagina;
		/// <summary>
		/// Used as the parameter of all four queries and to build the file name of the competitor's
		/// photo.
		/// </summary>
		private string sIDCompetidor;
        private int iNumFechas;
        private int iNumEjercicios;
        /// <summary>
        /// Index of the first displayed row in dvTestFechas. With 8 distinct dates it becomes 3 and
        /// iNumFechas becomes 5, so rows 3 to 7 are shown.
        /// </summary>
        private int iIncFecha;
		private Font fEjercicios;
        private Font fDia;
		private Font fTitulo;
		private Font fTexto;
		private Font fCabecera;
        private Font fTabla;
        private Font fTablaNegrita;
        private Font fEjerciciosFT;
		private OleDbConnection dbConexion;
		private OleDbCommand dbComandoTestVelocidad;
		private OleDbDataAdapter dbAdaptadorTestVelocidad;
		private DataSet dsTestVelocidad;
		private DataView dvTestVelocidad;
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
				
		/// <summary>
		/// Copies the global printer settings, hooks the print events, creates the fonts and loads
		/// the data immediately, so the report reflects the database at construction time.
		/// </summary>
		public rEvolucionVelocidad(string IDCompetidor)
		{
			sIDCompetidor=IDCompetidor;
			
			pdImpresion=new PrintDocument();
			pdImpresion.PrinterSettings=Global.pdImpresora.PrinterSettings;
			pdImpresion.BeginPrint+=new PrintEventHandler(pdImpresion_BeginPrint);
			pdImpresion.PrintPage+=new PrintPageEventHandler(pdImpresion_PrintPage);
			
            fEjercicios = new Font("Palatino Linotype", 12);
            fDia = new Font("Palatino Linotype", 12, FontStyle.Bold | FontStyle.Underline);
            fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
            fCabecera = new Font("Palatino Linotype", 12);
            fTexto = new Font("Palatino Linotype", 8);
			fTabla=new Font("Arial",5);
			fTablaNegrita=new Font("Arial",6,FontStyle.Bold);
			fEjerciciosFT=new Font("Palatino Linotype",5);
      
			ObtenerDatosBD();
		}

		private void pdImpresion_BeginPrint(object sender,PrintEventArgs e)
		{
			ImpresionInicio();
		}
	
		private void pdImpresion_PrintPage(object sender,PrintPageEventArgs e)
		{
			ImpresionPagina(e);
		}

		private void ObtenerDatosBD()
		{
			try
			{
				if (dbConexion==null)
				{
					dbConexion=new OleDbConnection(Global.sConexionBD);
					dbConexion.Open();
				}
				// Fetches every test row of the competitor; ImpresionPagina later narrows this
				// view cell by cell with RowFilter.
				dbComandoTestVelocidad=new OleDbCommand("SELECT * FROM PlanesCompetidorTestVelocidad WHERE IDCompetidor = ?",dbConexion);
				dbComandoTestVelocidad.Parameters.AddWithValue("@IDCompetidor",sIDCompetidor);
				dbAdaptadorTestVelocidad=new OleDbDataAdapter(dbComandoTestVelocidad);
				dsTestVelocidad=new DataSet();
				dbAdaptadorTestVelocidad.Fill(dsTestVelocidad);
				dvTestVelocidad=dsTestVelocidad.Tables[0].DefaultView;

				dbComandoTestFechas=new OleDbCommand("SELECT DISTINCT Fecha FROM PlanesCompetidorTestVelocidad WHERE IDCompetidor = ?",dbConexion);
				dbComandoTestFechas.Parameters.AddWithValue("@IDCompetidor",sIDCompetidor);
				dbAdaptadorTestFechas=new OleDbDataAdapter(dbComandoTestFechas);
				dsTestFechas=new DataSet();
				dbAdaptadorTestFechas.Fill(dsTestFechas);
				dvTestFechas=dsTestFechas.Tables[0].DefaultView;

                iNumFechas = dvTestFechas.Count;
                iIncFecha = 0;
                if (iNumFechas > MAX_FECHAS)
                {
                    iIncFecha = iNumFechas - MAX_FECHAS;
                    iNumFechas = MAX_FECHAS;
                }

                dbComandoTestEjercicios = new OleDbCommand("SELECT DISTINCT CodigoEjercicio, Distancia FROM PlanesCompetidorTestVelocidad WHERE IDCompetidor = ?", dbConexion);
				dbComandoTestEjercicios.Parameters.AddWithValue("@IDCompetidor",sIDCompetidor);
				dbAdaptadorTestEjercicios=new OleDbDataAdapter(dbComandoTestEjercicios);
				dsTestEjercicios=new DataSet();
				dbAdaptadorTestEjercicios.Fill(dsTestEjercicios);
				dvTestEjercicios=dsTestEjercicios.Tables[0].DefaultView;
                // The exercise list is distinct on code plus distance, capped at ten rows.
                iNumEjercicios = Math.Min(dvTestEjercicios.Count, MAX_EJERCICIOS);

				dbComandoCompetidores=new OleDbCommand("SELECT * FROM Competidores WHERE ID = ?",dbConexion);
				dbComandoCompetidores.Parameters.AddWithValue("@ID",sIDCompetidor);
				dbAdaptadorCompetidores=new OleDbDataAdapter(dbComandoCompetidores);
				dsCompetidores=new DataSet();
				dbAdaptadorCompetidores.Fill(dsCompetidores);
				dvCompetidores=dsCompetidores.Tables[0].DefaultView;
			}
			catch (Exception eException)
			{
				// On failure the message is shown and the remaining views stay unassigned.
				ErrorDatos(eException.Message);
			}
		}

		private void LiberarBD()
		{
			dbComandoCompetidores.Dispose();
			dbAdaptadorCompetidores.Dispose();
			dsCompetidores.Dispose();
			dbComandoTestEjercicios.Dispose();
			dbAdaptadorTestEjercicios.Dispose();
			dsTestEjercicios.Dispose();
			dbComandoTestFechas.Dispose();
			dbAdaptadorTestFechas.Dispose();
			dsTestFechas.Dispose();
			dbComandoTestVelocidad.Dispose();
			dbAdaptadorTestVelocidad.Dispose();
			dsTestVelocidad.Dispose();
			// The connection is closed last, after every command, adapter and data set built on it
			// is disposed.
			dbConexion.Close();
			dbConexion.Dispose();
		}

		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje,"Base de datos",MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		private void ImpresionInicio()
		{
			// Resets at each print job, so showing the preview and then printing both start from
			// the first page.
			iEstado=0;
			iPagina=1;
		}
	
		private void ImpresionPagina(PrintPageEventArgs e)
		{
			Impresion iprImpresion;
			int i=0;
			int h=0;
			int[][] 	iTiempo;
			int[][]		iMinutos;
			int[][]		iSegundos;
			int[][]		iMilesimas;
			int[][]   	iAltura;
			Brush[]		bBrushes;
			Pen[]		prLineas;
		
			// Stays true until the final state is reached at the end of this method.
			e.HasMorePages=true;
			iprImpresion=new Impresion(e);
			iprImpresion.Web();

            iprImpresion.Imagen(Global.sPathInformes + "rhd2.img", 833, 108, -60, -28);
            iprImpresion.Imagen(Global.sPathInformes + "rhd1.img", 100, 84, -7, -7);
            
			iprImpresion.Texto("Evolución de tiempos",fTitulo,Brushes.Black,130,16);
			iprImpresion.Texto("Fecha informe:",fCabecera,Brushes.Black,132,44);
			iprImpresion.Texto(DateTime.Today.ToShortDateString(),fCabecera,Brushes.Gray,252,44);
		
			i=120;
			iprImpresion.Imagen(Global.sPathCompetidores + "pic" + sIDCompetidor + ".img",48,64,i+12,110);
			iprImpresion.TextoOriginal("Competidor:",fCabecera,Brushes.Black,i+90,116);
			// Column 1 of the competitor row is drawn as the name, and the first 10 characters of
			// column 2 are drawn as the birth date.
			iprImpresion.TextoOriginal(dvCompetidores[0][1].ToString(),fCabecera,Brushes.Gray,i+194,116);
			iprImpresion.TextoOriginal("Fecha de nacimiento:",fCabecera,Brushes.Black,i+90,144);
			iprImpresion.TextoOriginal(Utiles.FormatoFecha(dvCompetidores[0][2].ToString().Substring(0,10)),fCabecera,Brushes.Gray,i+260,144);

            iprImpresion.Cuadro(500, ALTURA_EJERCICIO, i, 102, Pens.LightGray);
			
			// Jagged arrays indexed [exercise][date], sized by the capped counts.
			iTiempo=new int[iNumEjercicios][];
			iMinutos=new int[iNumEjercicios][];
			iSegundos=new int[iNumEjercicios][];
			iMilesimas=new int[iNumEjercicios][];
			iAltura=new int[iNumEjercicios][];		
			for (int j=0;j<iNumEjercicios;j++)
			{
				iTiempo[j]=new int[iNumFechas];
				iMinutos[j]=new int[iNumFechas];
				iSegundos[j]=new int[iNumFechas];
				iMilesimas[j]=new int[iNumFechas];
				iAltura[j]=new int[iNumFechas];
				for (int m=0;m<iNumFechas;m++)
				{
					// Matches the cell by distance and formatted date; only the first matching row
					// is used, reading columns 4, 5 and 6 as minutes, seconds and thousandths.
					dvTestVelocidad.RowFilter="Distancia = " + dvTestEjercicios[j][1].ToString() + " AND Fecha = '" + Utiles.FormatoFecha(dvTestFechas[m+iIncFecha][0].ToString().Substring(0,10)) + "'";
					if (dvTestVelocidad.Count!=0)
					{
						iMinutos[j][m]=int.Parse(dvTestVelocidad[0][4].ToString());
						iSegundos[j][m]=int.Parse(dvTestVelocidad[0][5].ToString());
						iMilesimas[j][m]=int.Parse(dvTestVelocidad[0][6].ToString());
						// Total in milliseconds, e.g. 1:05.250 gives 60000 + 5000 + 250 = 65250.
						iTiempo[j][m]=iMinutos[j][m]*60000+iSegundos[j][m]*1000+iMilesimas[j][m];
					}
					else
					{
						// -1 marks a date without a result; such cells get no dot.
						iTiempo[j][m]=-1;
					}
				}
			}
			
			// Rows alternate red and blue by the parity of the exercise index.
			bBrushes=new Brush[] {Brushes.Red,Brushes.Blue};
			prLineas=new Pen[] {Pens.Red,Pens.Blue};
		
			// The grid starts at x=160, leaving the left strip for exercise pictures, and at
			// y=250; the date headers are drawn 24 above it.
			i=160;
			h=250;
            iprImpresion.Cuadro(ANCHURA_FECHA * iNumFechas, ALTURA_EJERCICIO * iNumEjercicios, i, h, Pens.Gray);
			for (int m=0;m<iNumFechas;m++)
			{
				iprImpresion.Cuadro(ANCHURA_FECHA,24,i,h-24,Pens.Gray);
				iprImpresion.TextoCentradoEnPunto(Utiles.FormatoFecha(dvTestFechas[m+iIncFecha][0].ToString().Substring(0,10)),fTablaNegrita,Brushes.Black,i+58,h-12);
				iprImpresion.Linea(i,h+2,i,h+ALTURA_EJERCICIO*iNumEjercicios,Pens.Gray,true);
				i+=ANCHURA_FECHA;
			}
							
			for (int j=0;j<iNumEjercicios;j++)
			{
				string sDibujo=dvTestEjercicios[j][0].ToString();
				iprImpresion.Cuadro(160,ALTURA_EJERCICIO,0,h,Pens.Gray);
				iprImpresion.Imagen(Global.sPathEjercicios + sDibujo,80,60,36,h+4);

				iprImpresion.TextoCentradoEnPunto("CARRERA " + dvTestEjercicios[j][1].ToString() + " m",fTablaNegrita,Brushes.Black,80,h+ALTURA_EJERCICIO-6);
				
				i=160;
				iprImpresion.Cuadro(ANCHURA_FECHA*iNumFechas,ALTURA_EJERCICIO,i,h,Pens.Gray);

				// The minimum and maximum ignore the -1 entries; if a row has no results, the
				// drawing loop below skips every cell.
				int imax=int.MinValue;
				int imin=int.MaxValue;
				for (int m=0;m<iNumFechas;m++)
				{
					if (iTiempo[j][m]>-1 && iTiempo[j][m]<imin) imin=iTiempo[j][m];
					if (iTiempo[j][m]>-1 && iTiempo[j][m]>imax) imax=iTiempo[j][m];
				}				
				int idif=imax-imin;
				
				for (int m=0;m<iNumFechas;m++)
				{
					int im=iTiempo[j][m];
					iAltura[j][m]=0;
					if (im>-1)
					{
						int ik=im-imin;
						int iy;
						if(idif>0)
						{
							// Maps times linearly onto 15 to 65 below the row top, so the fastest
							// time is higher. E.g. imin=60000, imax=62000, im=61000:
							// ik=50*1000/2000=25, iy=h+40.
							ik=(50*ik)/Math.Max(1,idif);
							iy=h+ik+15;
						}
						else
						{
							// When all present times are equal, the dot is centred at h+40.
							iy=h+40;
						}
						iprImpresion.Circulo(i+58,iy,4,bBrushes[j%2]);
						iprImpresion.TextoCentradoEnPunto(iMinutos[j][m] + ":" + Utiles.FormatoS(""+iSegundos[j][m]) + "." + Utiles.FormatoMS(""+iMilesimas[j][m]),fTabla,bBrushes[j%2],i+58,iy+10);
						// Keeps the dot's y for the line pass; 0 means no dot.
						iAltura[j][m]=iy;
					}
					i+=ANCHURA_FECHA;
				}
				h+=ALTURA_EJERCICIO;
			}
			
			// Lines are drawn in a second pass, once every dot's height is known.
			h=250;
			for (int j=0;j<iNumEjercicios;j++)
			{
				i=160;
				int ilx=i+58;
				// Starts from the first date's dot; if it is missing (0), no line is drawn until a
				// later dot sets ily.
				int ily=iAltura[j][0];
				for (int m=1;m<iNumFechas;m++)			
				{
					i+=ANCHURA_FECHA;
					// Missing dates are skipped, so a line joins the previous dot directly to the
					// next present one.
					if (iAltura[j][m]!=0)
					{
						if (ily>0)
						{
							iprImpresion.Linea(ilx,ily,i+58,iAltura[j][m],prLineas[j%2],false);
						}
						ilx=i+58;					
						ily=iAltura[j][m];
					}
				}
				h+=ALTURA_EJERCICIO;
			}

			// After the single page, the print job ends and the database objects are released.
			iEstado++;
			if (iEstado==NUM_ESTADOS)
			{
                e.HasMorePages = false;
                LiberarBD();
            }

			if (e.HasMorePages) iPagina++;
		}
	
		// Métodos públicos

		public void Previsualizar()
		{
			pdImpresion.DocumentName="MiveVio";
            // Margins are in hundredths of an inch; OriginAtMargins makes the drawing coordinates
            // start at the top-left margin.
            pdImpresion.DefaultPageSettings.Landscape = false;
			pdImpresion.DefaultPageSettings.Margins.Left=45;
			pdImpresion.DefaultPageSettings.Margins.Right=40;
			pdImpresion.DefaultPageSettings.Margins.Top=35;
			pdImpresion.DefaultPageSettings.Margins.Bottom=25;
			pdImpresion.OriginAtMargins=true;

			PrintPreviewDialog ppdPrevisualizar=new PrintPreviewDialog();
			ppdPrevisualizar.Document=pdImpresion;
			ppdPrevisualizar.ShowIcon=false;
			try
			{
				// The preview raises BeginPrint and PrintPage to render the page; any error while
				// showing it is reported instead of thrown.
				ppdPrevisualizar.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			ppdPrevisualizar.Dispose();
		}
	
		/// <summary>
		/// Lets the user change pdImpresion's printer settings without printing; returns false only
		/// when the dialog is cancelled.
		/// </summary>
		public bool OpcionesImpresion()
		{
			PrintDialog pdOpciones=new PrintDialog();
			pdOpciones.Document=pdImpresion;
			DialogResult drRespuesta=pdOpciones.ShowDialog();
			pdOpciones.Dispose();
			if (drRespuesta==DialogResult.Cancel) return false;
			
			return true;
		}
	}
}
