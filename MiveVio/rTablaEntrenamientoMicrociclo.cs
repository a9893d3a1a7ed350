/*
 * Builds a printable, landscape report of one training plan's microcycle from an OLE DB database.
 * The constructor stores the plan and day range, wires the PrintDocument events and loads data
 * into DataSets over a connection that stays open. That data covers the plan, its
 * physical-technical exercises, its first trainer and the lookup tables. Each print or preview run
 * starts with BeginPrint, which resets the page, state and table counters and the current day.
 * PrintPage then renders each page, with CargarValores decoding an exercise's encoded table and
 * attribute references. Previsualizar and OpcionesImpresion drive the preview and printer choice,
 * and LiberarBD releases the data objects and closes the connection.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

namespace MiveVio
{
	partial class rTablaEntrenamientoMicrociclo
	{
		const int NUM_ESTADOS = 1;
		/// <summary>
		/// An encoded exercise entry may reference at most this many tables, each with at most
		/// NUM_ATRIBUTOS attributes, because CargarValores fills fixed arrays of these sizes.
		/// </summary>
		const int NUM_TABLAS = 2;
		const int NUM_ATRIBUTOS = 6;
		const int MAX_TABLAS = 24;
		const int MAX_ATRIBUTOS = 6;
		const int MAX_TABLAS_PAGINA = 6;
        const int ALTURA_CELDA = 80;

		PrintDocument pdImpresion;
		/// <summary>
		/// Reset by ImpresionInicio at every BeginPrint, so a preview followed by a real print
		/// starts again from page 1.
		/// </summary>
		int iPagina, iEstado;
		DateTime dtDia;
		int iDiaA, iDiaB;
		string [] sDiasSemana;
		string sCodigoEntrenador, sEntrenador;
		int iIDPlan;
		string sObjetivo;
		DateTime dtFechaInicioObjetivo;
		int iTabla;
		Font fEjercicios, fDia, fTitulo, fCabecera, fTexto, fTabla, fTablaNegrita, fTablaTabla;
		Font fEjerciciosFT;

		OleDbConnection dbConexion;
		OleDbCommand dbComandoPlanes;
		OleDbDataAdapter dbAdaptadorPlanes;
		DataSet dsPlanes;
		DataView dvPlanes;
		OleDbCommand dbComandoPlanesEjerciciosFT;
		OleDbDataAdapter dbAdaptadorPlanesEjerciciosFT;
		DataSet dsPlanesEjerciciosFT;
		DataView dvPlanesEjerciciosFT;
		OleDbCommand dbComandoPlanesEntrenadores;
		OleDbDataAdapter dbAdaptadorPlanesEntrenadores;
		DataSet dsPlanesEntrenadores;
		DataView dvPlanesEntrenadores;
		OleDbCommand dbComandoTablas;
		OleDbDataAdapter dbAdaptadorTablas;
		DataSet dsTablas;
		DataView dvTablas;
		OleDbCommand dbComandoTablasAtributos;
		OleDbDataAdapter dbAdaptadorTablasAtributos;
		DataSet dsTablasAtributos;
		DataView dvTablasAtributos;
		DataView dvAtributosInforme;

		/// <summary>
		/// Loads all data before returning, so a database failure shows an error box during
		/// construction and leaves the fields after the failing query unset.
		/// </summary>
		public rTablaEntrenamientoMicrociclo(int IDPlan, string Objetivo, int DiaA, int DiaB)
		{
			iIDPlan = IDPlan;
			sObjetivo = Objetivo;
			iDiaA = DiaA;
			iDiaB = DiaB;

			pdImpresion = new PrintDocument();
			// Shares the program-wide printer settings, so OpcionesImpresion changes them for
			// every report.
			pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;
			// BeginPrint fires once per print or preview run and PrintPage once per page, so
			// run-wide resets go in the first handler and page drawing in the second.
			pdImpresion.BeginPrint += new PrintEventHandler (pdImpresion_BeginPrint);
			pdImpresion.PrintPage += new PrintPageEventHandler (pdImpresion_PrintPage);

			// Index 0 is Monday, unlike DayOfWeek, where Sunday is 0.
			sDiasSemana = new string[7];
			sDiasSemana[0] = "Lunes";
			sDiasSemana[1] = "Martes";
			sDiasSemana[2] = "Miércoles";
			sDiasSemana[3] = "Jueves";
			sDiasSemana[4] = "Viernes";
			sDiasSemana[5] = "Sábado";
			sDiasSemana[6] = "Domingo";

			fEjercicios = new Font("Palatino Linotype", 12);
			fDia = new Font("Palatino Linotype", 12, FontStyle.Bold|FontStyle.Underline);
			fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
			fCabecera = new Font("Palatino Linotype", 12);
			fTexto = new Font("Palatino Linotype", 10);
			fTabla = new Font("Arial", 6);
			fTablaNegrita = new Font("Arial", 6, FontStyle.Bold);
			fTablaTabla = new Font("Arial", 8, FontStyle.Bold);
			fEjerciciosFT = new Font("Palatino Linotype", 5);

			ObtenerDatosBD();
		}

		private void pdImpresion_BeginPrint(object sender, PrintEventArgs e)
		{
			ImpresionInicio();
		}

		private void pdImpresion_PrintPage(object sender, PrintPageEventArgs e)
		{
			ImpresionPagina(e);
		}

		private void ObtenerDatosBD()
		{
			try
			{
				// The connection is opened once and stays open for the object's lifetime; only
				// LiberarBD closes it.
				if (dbConexion == null)
				{
					dbConexion = new OleDbConnection(Global.sConexionBD);
					dbConexion.Open();
				}

				dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes WHERE ID = " + iIDPlan.ToString(), dbConexion);
				dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
				dsPlanes = new DataSet();
				dbAdaptadorPlanes.Fill(dsPlanes);
				dvPlanes = dsPlanes.Tables[0].DefaultView;
				// Column 2 of the first plan row is taken as the objective's start date; if the
				// plan has no row, the indexer throws and the catch below reports it.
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
				// Only the first trainer row is used, with its columns 1 and 3 giving the code and
				// name.
				sCodigoEntrenador = dvPlanesEntrenadores[0][1].ToString();
				sEntrenador = dvPlanesEntrenadores[0][3].ToString();

				dbComandoTablas = new OleDbCommand("SELECT * FROM Tablas", dbConexion);
				dbAdaptadorTablas = new OleDbDataAdapter(dbComandoTablas);
				dsTablas = new DataSet();
				dbAdaptadorTablas.Fill(dsTablas);
				dvTablas = dsTablas.Tables[0].DefaultView;

				// The sort means that, once filtered to one table and type, rows come in attribute
				// order.
				dbComandoTablasAtributos = new OleDbCommand("SELECT * FROM TablasAtributos ORDER BY Tabla, TipoTabla, Atributo", dbConexion);
				dbAdaptadorTablasAtributos = new OleDbDataAdapter(dbComandoTablasAtributos);
				dsTablasAtributos = new DataSet();
				dbAdaptadorTablasAtributos.Fill(dsTablasAtributos);
				dvTablasAtributos = dsTablasAtributos.Tables[0].DefaultView;
			}
			catch (Exception ex)
			{
				// Errors are only reported; construction continues and any fields not yet loaded
				// stay null.
				ErrorDatos(ex.Message);
			}
		}

		/// <summary>
		/// Must be called after at least one print or preview run, since dvAtributosInforme only
		/// exists once ImpresionInicio has run.
		/// </summary>
		private void LiberarBD()
		{
			dbComandoPlanes.Dispose();
			dbAdaptadorPlanes.Dispose();
			dsPlanes.Dispose();

			dbComandoPlanesEjerciciosFT.Dispose();
			dbAdaptadorPlanesEjerciciosFT.Dispose();
			dsPlanesEjerciciosFT.Dispose();

			dbComandoPlanesEntrenadores.Dispose();
			dbAdaptadorPlanesEntrenadores.Dispose();
			dsPlanesEntrenadores.Dispose();

			dbComandoTablas.Dispose();
			dbAdaptadorTablas.Dispose();
			dsTablas.Dispose();

			dbComandoTablasAtributos.Dispose();
			dbAdaptadorTablasAtributos.Dispose();
			dsTablasAtributos.Dispose();

			dvAtributosInforme.Dispose();

			dbConexion.Close();
			dbConexion.Dispose();
		}

		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void ImpresionInicio()
		{
			iPagina = 1;
			iEstado = 0;
			iTabla = 0;

			dtDia = dtFechaInicioObjetivo;

			// A separate view over the attributes table, so its filtering does not disturb the
			// RowFilter that CargarValores sets on dvTablasAtributos.
			dvAtributosInforme = new DataView(dsTablasAtributos.Tables[0]);
		}

		/// <summary>
		/// Decodes one exercise entry of the plan into table names and, for each table, its
		/// attribute strings.
		/// </summary>
		private void CargarValores(int iCat, int iEjercicio, out string [] sTablas, out string [][] sAtributos)
		{
			int i, j, p, l;
			string sEjercicio, sRelacionTablas, sRelacion, sAtributo;
			int iNumTabla;
			string sTipo;

			sTablas = new string [NUM_TABLAS];
			sAtributos = new string [NUM_TABLAS][];
			for (i = 0; i < NUM_TABLAS; i++)
			{
				sAtributos[i] = new string [NUM_ATRIBUTOS];
			}

			// Categories 0, 1 and 2 read the encoded text from columns 5, 7 and 9; any other
			// value, including negatives, reads column 11.
			switch (iCat)
			{
				case 0:
					sEjercicio = dvPlanesEjerciciosFT[iEjercicio][5].ToString();
					sRelacion = dvPlanesEjerciciosFT[iEjercicio][6].ToString();
					break;
				case 1:
					sEjercicio = dvPlanesEjerciciosFT[iEjercicio][7].ToString();
					sRelacion = dvPlanesEjerciciosFT[iEjercicio][8].ToString();
					break;
				case 2:
					sEjercicio = dvPlanesEjerciciosFT[iEjercicio][9].ToString();
					sRelacion = dvPlanesEjerciciosFT[iEjercicio][10].ToString();
					break;
				default:
					sEjercicio = dvPlanesEjerciciosFT[iEjercicio][11].ToString();
					sRelacion = dvPlanesEjerciciosFT[iEjercicio][12].ToString();
					break;
			}

			sRelacionTablas = sEjercicio;
			p = 0;
			// The text is a run of segments, each introduced by "&&&", and Substring(3) drops that
			// marker, so the text must start with it. For example "&&&01A;x;y&&&02B;z" gives table
			// 1 type A with attributes x and y, then table 2 type B with attribute z.
			while (true)
			{
				l = sRelacionTablas.IndexOf("&&&");
				if (l == -1) break;
				sRelacionTablas = sRelacionTablas.Substring(3);

				l = sRelacionTablas.IndexOf("&&&");
				if (l == -1)
				{
					sRelacion = sRelacionTablas;
					sRelacionTablas = "";
				}
				else
				{
					sRelacion = sRelacionTablas.Substring(0, l);
					sRelacionTablas = sRelacionTablas.Substring(l);
				}

				// The first two characters are the table number and the third is its type; a
				// non-numeric prefix makes int.Parse throw, and nothing here catches it.
				iNumTabla = int.Parse(sRelacion.Substring(0, 2));
				sTipo = sRelacion.Substring(2, 1);

				{
					dvTablas.RowFilter = "Tabla = " + iNumTabla.ToString() + " AND Tipo = '" + sTipo + "'";
					if (dvTablas.Count > 0)
					{
						// Column 5 of the first matching Tablas row is the table's name; an
						// unknown table and type give an empty name rather than an error.
						sTablas[p] = dvTablas[0][5].ToString();
					}
					else
					{
						sTablas[p] = "";
					}
					sRelacion = sRelacion.Substring(3);
				}

				{
					// After the call returns, dvTablasAtributos stays filtered to the last
					// segment's table and type.
					dvTablasAtributos.RowFilter = "Tabla = " + iNumTabla.ToString() + " AND TipoTabla = '" + sTipo + "'";					
					j = 0;
					// Attributes follow the three-character header, each prefixed by ';', and are
					// split the same way as segments; two adjacent semicolons yield an empty
					// attribute.
					while (true)
					{
						l = sRelacion.IndexOf(';');
						if (l == -1) break;
						sRelacion = sRelacion.Substring(1);
						l = sRelacion.IndexOf(';');
						if (l == -1)
						{
							sAtributo = sRelacion;
							sRelacion = "";
						}
						else
						{
							sAtributo = sRelacion.Substring(0, l);
							sRelacion = sRelacion.Substring(l);
						}
						// Attribute slots beyond those present stay null, as do table slots beyond
						// the segments present.
						sAtributos[p][j] = sAtributo;
						j++;
					}
				}
				p++;
			}
		}

		public void Previsualizar()
		{
			//Definir propiedades del documento
			pdImpresion.DocumentName = "MiveVio";

			// Margins are in hundredths of an inch, and OriginAtMargins puts the drawing origin at
			// the top-left margin, so page coordinates start inside the margins.
			pdImpresion.DefaultPageSettings.Landscape = true;
			pdImpresion.DefaultPageSettings.Margins.Left = 45;
			pdImpresion.DefaultPageSettings.Margins.Right = 40;
			pdImpresion.DefaultPageSettings.Margins.Top = 35;
			pdImpresion.DefaultPageSettings.Margins.Bottom = 25;
			pdImpresion.OriginAtMargins = true;

			//Crear un objeto PrintPreviewDialog (hereda de form) 
			System.Windows.Forms.PrintPreviewDialog dlg = new
                System.Windows.Forms.PrintPreviewDialog();
			//Asociarle el documento a visualizar 
			dlg.Document = pdImpresion; 
			dlg.ShowIcon = false ;

			//Mostrar el formulario en manera de diálogo 
			try
			{
				// The preview renders pages through the PrintPage handler, so rendering errors
				// surface here and are shown in a message box instead of propagating.
				dlg.ShowDialog(); 
			}
			catch (Exception ex)
			{
				MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			//Descargar de memoria el formulario 
			dlg.Dispose();
		}

		/// <summary>
		/// Returns false only when the user cancels; any other dialog result counts as acceptance.
		/// </summary>
		public bool OpcionesImpresion()
		{
			//Crear un cuadro de diálogo de impresión
			PrintDialog pDialog=new PrintDialog();
			//Propiedad -> documento a imprimir
			pDialog.Document=pdImpresion;

			//Mostrar el cuadro de dialogo
			DialogResult dRes=pDialog.ShowDialog();
			// The result is already held in dRes, so the dialog can be disposed before it is
			// checked.
			pDialog.Dispose();

			if (dRes == DialogResult.Cancel)
			{
				return false;
			}

			return true;
		}
	}
}
