/*
 * Drives the competitor list fListaCompetidores through the Fichas and Entorno helpers. It covers
 * creating and editing records, deleting them together with their photo and test results, viewing
 * test results, and drawing the evolution reports on bitmaps. Competitors are created through the
 * form, so their IDs come from the program's own numbering, which Fichas.Siguiente reads
 * beforehand. ConResultados seeds plan 900 with two dated results of each test kind, and both the
 * results test and the report test read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MiveVio;
using Xunit;

namespace Tests
{
	public class CompetidoresTests
	{
		private static fListaCompetidores Lista()
		{
			return Fichas.Lista<fListaCompetidores>();
		}

		private static DataRow Fila(string sTabla, string sCampo, string sID)
		{
			return Fichas.Fila(sTabla, sCampo, sID);
		}

		/// <summary>Crea un competidor desde la lista y devuelve su ID.</summary>
		private static string Nuevo(fListaCompetidores f, string sNombre, DateTime dtNacimiento, Action<Form> aResto = null)
		{
			// The expected ID is read before the click that creates the record. Fichas.Ficha is
			// prepared before PerformClick because the fCompetidor dialog opens inside that click.
			string sID = Fichas.Siguiente("Competidores");
			Fichas.Ficha<fCompetidor>(sNombre, "Aceptar", c =>
			{
				Fichas.Control<DateTimePicker>(c, "dtpFechaNacimiento").Value = dtNacimiento;
				aResto?.Invoke(c);
			});
			Entorno.Boton(f, "Nuevo competidor").PerformClick();
			return sID;
		}

		/// <summary>
		/// Guarda resultados de test como lo hace fTest: fila a fila por el adaptador, con la fecha
		/// como el texto del desplegable.
		/// </summary>
		private static void Guardar(string sTabla, params object[][] oFilas)
		{
			// Rows are built with NewRow and positional assignment, and Update runs after each
			// row. Rows already written become unchanged, so each call inserts only the newest
			// row.
			using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(Global.sPath, "Data", "MiveVio.dat")))
			{
				SqliteDataAdapter da = new SqliteDataAdapter("SELECT * FROM " + sTabla, c);
				SqliteCommandBuilder cb = new SqliteCommandBuilder(da);
				DataSet ds = new DataSet();
				da.Fill(ds);
				foreach (object[] o in oFilas)
				{
					DataRow dr = ds.Tables[0].NewRow();
					for (int i = 0; i < o.Length; i++) dr[i] = o[i];
					ds.Tables[0].Rows.Add(dr);
					da.Update(ds);
				}
			}
		}

		/// <summary>
		/// Un competidor con dos test de fuerza y dos de carrera en la planificación 900.
		/// </summary>
		private static string ConResultados(fListaCompetidores f)
		{
			string sID = Nuevo(f, "Eva Ruiz", new DateTime(2000, 3, 15));
			// Plan 900 is inserted with PT 0 and the objective 'Campeonato', the name that later
			// appears in the results combo and in the delete warning.
			Entorno.Valor("INSERT INTO Planes (ID, Objetivo, FechaInicio, FechaObjetivo, PT) VALUES (900, 'Campeonato', '2011-07-01 00:00:00', '2011-09-30 00:00:00', 0)");
			string sFuerza = Entorno.Consulta("SELECT Codigo FROM Ejercicios WHERE IDCategoria = 'M'").Rows[0][0].ToString();
			// Both codes are taken from the shipped exercises instead of being written out,
			// leaving out C000004 only.
			string sCarrera = Entorno.Consulta("SELECT Codigo FROM Ejercicios WHERE IDCategoria = 'C' AND Codigo <> 'C000004'").Rows[0][0].ToString();
			// 80 then 100 kg, and 1:05.030 then 1:03.000, on two dates give each report one
			// exercise plotted at two points.
			Guardar("PlanesCompetidorTestFuerza",
				new object[] { 900, sID, sFuerza, 80.0, "11/07/2011" },
				new object[] { 900, sID, sFuerza, 100.0, "08/08/2011" });
			Guardar("PlanesCompetidorTestVelocidad",
				new object[] { 900, sID, sCarrera, 400, 1, 5, 30, "11/07/2011" },
				new object[] { 900, sID, sCarrera, 400, 1, 3, 0, "08/08/2011" });
			// The new competitor is selected in the list because the buttons act on the selected
			// row.
			Fichas.Seleccionar(f, sID);
			return sID;
		}

		[Fact]
		public void NuevoCompetidorSeGuardaConSuIDFechaYFotoYQuedaSeleccionado()
		{
			fListaCompetidores f = Lista();
			// The first competitor gets a 75×100 photo, whose height is checked after saving.
			string sID1 = Nuevo(f, "Eva Ruiz", new DateTime(2001, 6, 15), c => Fichas.Control<PictureBox>(c, "pbFoto").Image = Fichas.Imagen(75, 100));
			string sID2 = Nuevo(f, "Juan Sanz", new DateTime(1999, 12, 1));

			// IDs are consecutive and padded to three digits; for example, "004" must be followed
			// by "005".
			Assert.Equal((int.Parse(sID1) + 1).ToString("000"), sID2);
			Assert.Equal("Eva Ruiz", Fila("Competidores", "ID", sID1)[1]);
			// La fecha de nacimiento se lee como la leen los informes y Personal Training.
			Assert.Equal("15/06/2001", Utiles.FormatoFecha(Fila("Competidores", "ID", sID1)[2].ToString().Substring(0, 10)));
			// The photo is stored as pic<ID>.img under Global.sPathCompetidores, and its height of
			// 100 must survive the save.
			Assert.Equal(100, Utiles.CargarImagen(Global.sPathCompetidores + "pic" + sID1 + ".img").Height);
			Assert.Equal("Juan Sanz", Fila("Competidores", "ID", sID2)[1]);
			Assert.True(Fichas.Seleccionada(f, sID2));
			f.Close();
		}

		[Fact]
		public void ModificarCompetidorGuardaLosCambiosYCancelarONombreVacioNoGuardanNada()
		{
			fListaCompetidores f = Lista();
			string sID = Nuevo(f, "Eva", new DateTime(2001, 6, 15));

			// dtVisto captures the date the dialog opened with, which proves that the stored birth
			// date is loaded before it is changed.
			DateTime dtVisto = DateTime.MinValue;
			Fichas.Seleccionar(f, sID);
			Fichas.Ficha<fCompetidor>("Eva María", "Aceptar", c =>
			{
				DateTimePicker dtp = Fichas.Control<DateTimePicker>(c, "dtpFechaNacimiento");
				dtVisto = dtp.Value;
				dtp.Value = new DateTime(2002, 1, 31);
			});
			Entorno.Boton(f, "Consultar / Modificar datos del competidor").PerformClick();
			Assert.Equal(new DateTime(2001, 6, 15), dtVisto.Date);
			Assert.Equal("Eva María", Fila("Competidores", "ID", sID)[1]);
			Assert.Equal(new DateTime(2002, 1, 31), DateTime.Parse(Fila("Competidores", "ID", sID)[2].ToString()));

			Fichas.Seleccionar(f, sID);
			// After Cancel the stored name must still be the one from the earlier edit.
			Fichas.Ficha<fCompetidor>("Otro", "Cancelar");
			Entorno.Boton(f, "Consultar / Modificar datos del competidor").PerformClick();
			Assert.Equal("Eva María", Fila("Competidores", "ID", sID)[1]);

			// Sin nombre se avisa y no se crea nada.
			Fichas.SinNombre<fCompetidor>(f, "Competidores", "Competidor");
			f.Close();
		}

		[Fact]
		public void EliminarCompetidorBorraFilaFotoYResultadosSalvoSiEstaEnUnaPlanificacion()
		{
			fListaCompetidores f = Lista();
			string sID = ConResultados(f);
			Utiles.GuardarImagen(Fichas.Imagen(75, 100), Global.sPathCompetidores + "pic" + sID + ".img");
			// A PlanesResultados row adds a third result table that the deletion must clear.
			Entorno.Valor("INSERT INTO PlanesResultados (IDPlan, IDCompetidor, Resultado) VALUES (900, '" + sID + "', 1)");

			// The confirmation is answered Yes; the competitor row, the photo file and the rows in
			// all three result tables must then be gone.
			Entorno.Mensaje("Yes");
			Entorno.Boton(f, "Eliminar competidor").PerformClick();
			Assert.Null(Fila("Competidores", "ID", sID));
			Assert.False(File.Exists(Global.sPathCompetidores + "pic" + sID + ".img"));
			foreach (string sTabla in new[] { "PlanesCompetidorTestFuerza", "PlanesCompetidorTestVelocidad", "PlanesResultados" })
				Assert.Null(Fila(sTabla, "IDCompetidor", sID));

			// En una planificación, o en una fila de un plan que ya no existe (la comprobación falla), no
			// se elimina, ni su foto
			foreach (Tuple<int, string> t in new[] { Tuple.Create(900, "'Campeonato'"), Tuple.Create(950, "error accediendo a la base de datos") })
			{
				// Each round creates a competitor with a photo and links it to the plan in Item1;
				// Item2 is text that the last message must contain.
				string sUsado = Nuevo(f, "Juan", new DateTime(1999, 12, 1));
				Utiles.GuardarImagen(Fichas.Imagen(75, 100), Global.sPathCompetidores + "pic" + sUsado + ".img");
				Entorno.Valor("INSERT INTO PlanesCompetidores VALUES (" + t.Item1 + ", '" + sUsado + "')");
				Fichas.Seleccionar(f, sUsado);
				// Olvidar runs before each round, and Last() reads the final message shown by this
				// deletion.
				Entorno.Olvidar();
				Entorno.Mensaje("Yes");
				Entorno.Mensaje("OK");
				Entorno.Boton(f, "Eliminar competidor").PerformClick();
				Assert.Contains(t.Item2, Entorno.lVistos.Last());
				Assert.NotNull(Fila("Competidores", "ID", sUsado));
				Assert.True(File.Exists(Global.sPathCompetidores + "pic" + sUsado + ".img"));
			}
			f.Close();
		}

		[Fact]
		public void ResultadosTestMuestranLosValoresPorPlanificacionYFecha()
		{
			fListaCompetidores f = Lista();
			ConResultados(f);
			List<string> lVistos = new List<string>();
			// When fResultadosTest opens, the handler records the plan name with the dates, then
			// the visible cells for the first date, for the second date and for the speed view,
			// and then leaves through Volver.
			Entorno.Cuando(r => r is fResultadosTest, r =>
			{
				DataGridView dgv = Fichas.Rejilla(r);
				ComboBox cbFecha = Fichas.Control<ComboBox>(r, "cbFecha");
				// Visible cells are joined with '|' and rows with ';', so each recorded view is a
				// single string.
				Func<string> Filas = () => string.Join(";", dgv.Rows.Cast<DataGridViewRow>().Select(d => string.Join("|", d.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => c.FormattedValue))));
				lVistos.Add(Fichas.Control<ComboBox>(r, "cbPlanificacion").Text + " " + string.Join(",", cbFecha.Items.Cast<object>()));
				lVistos.Add(Filas());
				cbFecha.SelectedIndex = 1;
				lVistos.Add(Filas());
				Fichas.Control<RadioButton>(r, "rbCarrera").Checked = true;
				lVistos.Add(Filas());
				Entorno.Boton(r, "Volver").PerformClick();
			});
			Entorno.Boton(f, "Ver resultados test").PerformClick();

			// The plan combo shows plan 900's name, and the dates are listed in chronological
			// order.
			Assert.Equal("Campeonato 11/07/2011,08/08/2011", lVistos[0]);
			Assert.Contains("|80,0 kg", lVistos[1]);
			Assert.Contains("|100,0 kg", lVistos[2]);
			Assert.Contains("|400 m|1:05.030", lVistos[3]);
			f.Close();
		}

		/// <summary>
		/// Dibuja en mapas de bits las páginas del documento de la vista previa abierta, como las
		/// dibuja su controlador de impresión (aquí no hay impresoras), y la cierra.
		/// </summary>
		private static List<Bitmap> Paginas(Button btnInforme)
		{
			// No printer is involved: PrintDocument's protected OnBeginPrint and OnPrintPage are
			// invoked through reflection. Each page is drawn on a white 850×1100 bitmap with the
			// margin rectangle at 45,35. The loop stops when HasMorePages is false or after 10
			// pages, so a report that keeps asking for pages cannot hang the test.
			List<Bitmap> lPaginas = new List<Bitmap>();
			Entorno.Cuando(p => p is PrintPreviewDialog, p =>
			{
				PrintDocument pd = ((PrintPreviewDialog)p).Document;
				Action<string, EventArgs> Evento = (s, e) => typeof(PrintDocument).GetMethod(s, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pd, new object[] { e });
				Evento("OnBeginPrint", new PrintEventArgs());
				PrintPageEventArgs ep;
				do
				{
					Bitmap bmp = new Bitmap(850, 1100);
					Graphics g = Graphics.FromImage(bmp);
					g.Clear(Color.White);
					ep = new PrintPageEventArgs(g, new Rectangle(45, 35, 765, 1040), new Rectangle(0, 0, 850, 1100), new PageSettings());
					Evento("OnPrintPage", ep);
					lPaginas.Add(bmp);
				} while (ep.HasMorePages && lPaginas.Count < 10);
				p.Close();
			});
			btnInforme.PerformClick();
			return lPaginas;
		}

		private static bool Rojo(Bitmap bmp, int x, int y)
		{
			Color c = bmp.GetPixel(x, y);
			// For example, pure red (255,0,0) counts as red, while white or black does not.
			return c.R > 200 && c.G < 80 && c.B < 80;
		}

		[Fact]
		public void InformesDeEvolucionDibujanLosValoresDelCompetidor()
		{
			fListaCompetidores f = Lista();
			ConResultados(f);
			// Un ejercicio en dos fechas: el primer punto (columna en x = 218) y el segundo
			// (x = 334) se sitúan en su fila según su valor, entre y = 265 y y = 315.
			List<Bitmap> lFuerza = Paginas(Entorno.Boton(f, "Evolución de fuerza"));
			// One exercise fits on a single page.
			Assert.Single(lFuerza);
			Assert.True(Rojo(lFuerza[0], 218, 315) && Rojo(lFuerza[0], 334, 265));		// 80 kg, 100 kg
			// The opposite pairs are not red, so each value is drawn only in its own row rather
			// than across both rows.
			Assert.False(Rojo(lFuerza[0], 218, 265) || Rojo(lFuerza[0], 334, 315));

			List<Bitmap> lTiempos = Paginas(Entorno.Boton(f, "Evolución de tiempos"));
			Assert.Single(lTiempos);
			// The slower 1:05.030 is drawn at y = 315 and the faster 1:03.000 at y = 265, the same
			// positions as 80 and 100 kg.
			Assert.True(Rojo(lTiempos[0], 218, 315) && Rojo(lTiempos[0], 334, 265));	// 1:05.030, 1:03.000
			Assert.False(Rojo(lTiempos[0], 218, 265) || Rojo(lTiempos[0], 334, 315));
			f.Close();
		}
	}
}
