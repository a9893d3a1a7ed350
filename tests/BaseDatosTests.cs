/*
 * Exercises the program's database code against the data file set up by Entorno.Preparar, which
 * every test calls first. A plan built in memory is saved through PlanesBD and read back field by
 * field. Test result rows are written straight through a Sqlite adapter and then read back by
 * fResultadosTest. The list forms are opened over the data that ships with the program. Tests that
 * hook message boxes end with Entorno.Olvidar.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// La base de datos a través del código del programa: guardar y cargar un plan, las consultas de
	/// resultados de los tests y las listas sobre el fichero de datos que se entrega.
	/// </summary>
	public class BaseDatosTests
	{
		/// <summary>
		/// Allocates every per-day array and gives each day 200 exercise slots so the save code can
		/// index any slot. Only days 0 and 6 hold exercises, and their used slots are first set to
		/// empty strings so every compared slot has a value after loading.
		/// </summary>
		private static Planificacion NuevoPlan()
		{
			Planificacion p = new Planificacion();
			p.sObjetivo = "Campeonato de España";
			p.sEntrenadores = "001,002";
			p.dtFechaInicio = new DateTime(2011, 7, 11);
			p.dtFechaObjetivo = new DateTime(2011, 7, 20);
			p.iNumDias = 10;
			// The phases cover days 0–3, 4–7 and 8–9, which together are the ten days of iNumDias.
			p.iDiaInicioFaseA = 0; p.iDiaFinFaseA = 3;
			p.iDiaInicioFaseT = 4; p.iDiaFinFaseT = 7;
			p.iDiaInicioFaseR = 8; p.iDiaFinFaseR = 9;
			p.sListaEjerciciosFT = new string[10];
			p.sListaEjerciciosFTSesion = new string[10];
			p.sListaEjerciciosFTCargasT = new string[10][]; p.sListaEjerciciosFTCargasObservacionesT = new string[10][];
			p.sListaEjerciciosFTCargasP = new string[10][]; p.sListaEjerciciosFTCargasObservacionesP = new string[10][];
			p.sListaEjerciciosFTCargasM = new string[10][]; p.sListaEjerciciosFTCargasObservacionesM = new string[10][];
			p.sListaEjerciciosFTCargasC = new string[10][]; p.sListaEjerciciosFTCargasObservacionesC = new string[10][];
			p.iListaEjerciciosFTMaterial = new int[10][];
			for (int d = 0; d < 10; d++)
			{
				p.sListaEjerciciosFTCargasT[d] = new string[200]; p.sListaEjerciciosFTCargasObservacionesT[d] = new string[200];
				p.sListaEjerciciosFTCargasP[d] = new string[200]; p.sListaEjerciciosFTCargasObservacionesP[d] = new string[200];
				p.sListaEjerciciosFTCargasM[d] = new string[200]; p.sListaEjerciciosFTCargasObservacionesM[d] = new string[200];
				p.sListaEjerciciosFTCargasC[d] = new string[200]; p.sListaEjerciciosFTCargasObservacionesC[d] = new string[200];
				p.iListaEjerciciosFTMaterial[d] = new int[200];
			}
			p.sListaSesionesTT = new string[10];
			p.bTestFuerza = new bool[10];
			p.bTestVelocidad = new bool[10];
			// Día 0: una combinación técnica, fuerza y carrera; día 6: pliometría
			p.sListaEjerciciosFT[0] = "TTCI001+TTCI002,MPIE001,C000002";
			p.sListaEjerciciosFTSesion[0] = "112";
			p.sListaEjerciciosFT[6] = "PSAL001";
			p.sListaEjerciciosFTSesion[6] = "1";
			// Stepping by 6 visits exactly days 0 and 6, the only days with exercises; the slot
			// loop runs to the length of that day's session string.
			for (int d = 0; d < 10; d += 6)
				for (int j = 0; j < p.sListaEjerciciosFTSesion[d].Length; j++)
				{
					p.sListaEjerciciosFTCargasT[d][j] = ""; p.sListaEjerciciosFTCargasObservacionesT[d][j] = "";
					p.sListaEjerciciosFTCargasP[d][j] = ""; p.sListaEjerciciosFTCargasObservacionesP[d][j] = "";
					p.sListaEjerciciosFTCargasM[d][j] = ""; p.sListaEjerciciosFTCargasObservacionesM[d][j] = "";
					p.sListaEjerciciosFTCargasC[d][j] = ""; p.sListaEjerciciosFTCargasObservacionesC[d][j] = "";
				}
			// The load and observation strings are stored and compared verbatim, so the test never
			// reads their fields.
			p.sListaEjerciciosFTCargasT[0][0] = "&&&01T;80 %;2 min;;3;1 min;3 min";
			p.sListaEjerciciosFTCargasObservacionesT[0][0] = "&&&01T;Guardia alta";
			// Only slot 0 of day 0 gets a material count; every other slot keeps the default 0,
			// which must also survive the round trip.
			p.iListaEjerciciosFTMaterial[0][0] = 2;
			p.sListaEjerciciosFTCargasM[0][1] = "&&&01M;75 %;10;3;2 min;Medio";
			p.sListaEjerciciosFTCargasC[0][2] = "&&&01C;80 %;400;4;2 min;Alta";
			p.sListaEjerciciosFTCargasP[6][0] = "&&&01P;40 cm;1 s;3;2 min;Alto";
			// Technical-tactical sessions go on day 2, and the strength and speed test flags go on
			// days 4 and 5, so each array has a single non-default entry.
			p.sListaSesionesTT[2] = "3,8";
			p.bTestFuerza[4] = true;
			p.bTestVelocidad[5] = true;
			return p;
		}

		[Fact]
		public void UnPlanGuardadoSeCargaIgual()
		{
			Entorno.Preparar();
			Planificacion p = NuevoPlan();

			// La plantilla de Personal Training que se entrega es el plan 0
			int iID = PlanesBD.GuardarPlanBD(p, -1);
			Assert.Equal(1, iID);
			Planificacion q;
			// CargarPlanBD returns 0 when it loads and fills q through the out parameter.
			Assert.Equal(0, PlanesBD.CargarPlanBD(out q, iID));

			Assert.Equal(p.sObjetivo, q.sObjetivo);
			Assert.Equal(p.sEntrenadores, q.sEntrenadores);
			Assert.Equal(p.dtFechaInicio, q.dtFechaInicio);
			Assert.Equal(p.dtFechaObjetivo, q.dtFechaObjetivo);
			// The seven day numbers are compared as one array, so a failure shows all of them
			// together. Here the starts come first and the ends after them.
			Assert.Equal(new[] { 10, 0, 4, 8, 3, 7, 9 }, new[] { q.iNumDias, q.iDiaInicioFaseA, q.iDiaInicioFaseT, q.iDiaInicioFaseR, q.iDiaFinFaseA, q.iDiaFinFaseT, q.iDiaFinFaseR });
			Assert.Equal(p.sListaEjerciciosFT, q.sListaEjerciciosFT);
			Assert.Equal(p.sListaEjerciciosFTSesion, q.sListaEjerciciosFTSesion);
			Assert.Equal(p.sListaSesionesTT, q.sListaSesionesTT);
			Assert.Equal(p.bTestFuerza, q.bTestFuerza);
			Assert.Equal(p.bTestVelocidad, q.bTestVelocidad);
			// The same days and slot counts as in NuevoPlan are compared; slots past the session
			// string's length are not read.
			for (int d = 0; d < 10; d += 6)
				for (int j = 0; j < p.sListaEjerciciosFTSesion[d].Length; j++)
				{
					Assert.Equal(p.sListaEjerciciosFTCargasT[d][j], q.sListaEjerciciosFTCargasT[d][j]);
					Assert.Equal(p.sListaEjerciciosFTCargasObservacionesT[d][j], q.sListaEjerciciosFTCargasObservacionesT[d][j]);
					Assert.Equal(p.sListaEjerciciosFTCargasP[d][j], q.sListaEjerciciosFTCargasP[d][j]);
					Assert.Equal(p.sListaEjerciciosFTCargasM[d][j], q.sListaEjerciciosFTCargasM[d][j]);
					Assert.Equal(p.sListaEjerciciosFTCargasC[d][j], q.sListaEjerciciosFTCargasC[d][j]);
					Assert.Equal(p.iListaEjerciciosFTMaterial[d][j], q.iListaEjerciciosFTMaterial[d][j]);
				}
		}

		/// <summary>
		/// Una fila de test como la guarda fTest: la fecha es el texto de su combo.
		/// </summary>
		private static void GuardarTest(string sTabla, params object[] oValores)
		{
			// Opens its own connection to Data/MiveVio.dat under Global.sPath.
			// SqliteCommandBuilder supplies the INSERT that da.Update runs for the added row, and
			// Rows.Add takes the values in the table's column order.
			using (SqliteConnection cn = new SqliteConnection("Data Source=" + Global.sPath + "/Data/MiveVio.dat"))
			using (SqliteDataAdapter da = new SqliteDataAdapter("SELECT * FROM " + sTabla, cn))
			using (new SqliteCommandBuilder(da))
			{
				DataSet ds = new DataSet();
				da.Fill(ds);
				ds.Tables[0].Rows.Add(oValores);
				da.Update(ds);
			}
		}

		/// <summary>
		/// Returns a grid row's cells as displayed text (FormattedValue), so assertions see
		/// formatted values such as "80,5 kg" rather than stored numbers.
		/// </summary>
		private static string[] Fila(DataGridView dgv, int iFila)
		{
			return dgv.Rows[iFila].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString()).ToArray();
		}

		[Fact]
		public void LosResultadosDeTestSeMuestranConSuFormato()
		{
			Entorno.Preparar();
			// The result rows below all refer to plan 1, so that plan is saved first.
			Assert.Equal(1, PlanesBD.GuardarPlanBD(NuevoPlan(), -1));
			// Las fechas ordenadas como texto irían al revés
			GuardarTest("PlanesCompetidorTestFuerza", 1, "002", "MPIE001", 85.0, "02/12/2011");
			GuardarTest("PlanesCompetidorTestFuerza", 1, "002", "MPIE001", 80.5, "11/07/2011");
			// The stored values 400, 1, 5, 30 are shown later as "400 m" and "1:05.030".
			GuardarTest("PlanesCompetidorTestVelocidad", 1, "002", "C000002", 400, 1, 5, 30, "11/07/2011");

			fResultadosTest f = new fResultadosTest("002", "Competidor");
			f.Show();
			ComboBox cbFecha = Entorno.Controles<ComboBox>(f).First(c => c.Name == "cbFecha");
			DataGridView dgv = Entorno.Controles<DataGridView>(f).First();
			// The combo lists the earlier date first even though it was inserted second, so row 0
			// shows that date's 80,5 kg.
			Assert.Equal(new[] { "11/07/2011", "02/12/2011" }, cbFecha.Items.Cast<string>());
			Assert.Equal("80,5 kg", Fila(dgv, 0)[2]);
			// Choosing the second date refilters the grid to that date's single row of 85 kg.
			cbFecha.SelectedIndex = 1;
			Assert.Equal(1, dgv.Rows.Count);
			Assert.Equal(new[] { "MPIE001", "Sentadilla", "85,0 kg" }, Fila(dgv, 0).Take(3));

			// Checking rbCarrera switches the grid to the speed results, shown with the exercise
			// name, the distance and the formatted time.
			Entorno.Controles<RadioButton>(f).First(r => r.Name == "rbCarrera").Checked = true;
			Assert.Equal(new[] { "C000002", "Carrera de 400 metros", "400 m", "1:05.030" }, Fila(dgv, 0).Take(4));
			f.Close();
		}

		[Fact]
		public void SinElFicheroDeDatosLosResultadosDeTestAvisanYSeCierran()
		{
			string sPath = Entorno.Preparar();
			// Removing the data file makes the form's first database access fail.
			System.IO.File.Delete(System.IO.Path.Combine(sPath, "Data", "MiveVio.dat"));

			// The error box that follows is answered with OK, after which the modal form must end
			// with Cancel.
			Entorno.Mensaje("OK");
			fResultadosTest f = new fResultadosTest("002", "Competidor");
			Assert.Equal(DialogResult.Cancel, f.ShowDialog());
			f.Dispose();
			// Single() also proves that exactly one message was shown.
			Assert.StartsWith("Ha ocurrido un error accediendo a la base de datos", Entorno.lVistos.Single());
			Entorno.Olvidar();
		}

		[Fact]
		public void LasListasSeAbrenConLosDatosQueSeEntregan()
		{
			Entorno.Preparar();
			// Every message box that appears is recorded and closed, so the final Assert.Empty
			// proves that no list reported an error.
			Entorno.Cuando(f => f.GetType().Name == "MessageBoxForm", f => { Entorno.lVistos.Add(Entorno.Textos(f)); f.Close(); });

			fListaEntrenadores fe = new fListaEntrenadores();
			fe.Show();
			DataGridView dgv = Entorno.Controles<DataGridView>(fe).First();
			// The first trainer row comes from the shipped data.
			Assert.Equal(new[] { "001", "Entrenador personal" }, Fila(dgv, 0).Take(2));
			fe.Close();

			fListaCompetidores fc = new fListaCompetidores();
			fc.Show();
			// The shipped data has no competitors, so the list opens empty.
			Assert.Equal(0, Entorno.Controles<DataGridView>(fc).First().Rows.Count);
			fc.Close();

			// Un plan nuevo sale en la lista; la plantilla de Personal Training, no
			PlanesBD.GuardarPlanBD(NuevoPlan(), -1);
			fListaPlanificaciones fp = new fListaPlanificaciones();
			fp.Show();
			dgv = Entorno.Controles<DataGridView>(fp).First();
			// Planes also holds the template plan, yet the list shows only the new plan.
			Assert.Equal(1, dgv.Rows.Count);
			Assert.Equal("Campeonato de España", Fila(dgv, 0)[1]);
			fp.Close();

			Assert.Empty(Entorno.lVistos);
			Entorno.Olvidar();
		}
	}
}
