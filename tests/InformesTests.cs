using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Informes de un plan (por etapas, de cargas, de resultados) y el informe anual, pedidos desde la
	/// lista de planificaciones sobre un plan guardado con PlanesBD.GuardarPlanBD.
	/// </summary>
	public class InformesTests
	{
		const BindingFlags PRIVADO = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		// Cargas "&&&NNX;a1;a2…" (NN = número de tabla, X = su tipo): intensidad y demás valores
		const string CARGA_M = "&&&01M;75 %;10;3;2 min;Medio";
		const string CARGA_T = "&&&02T;90 %;30 s;4;1 min;3 min&&&01T;80 %;2 min;;3;1 min;3 min";

		[Fact]
		public void InformeEtapas_PrevisualizaLasTablasDeCadaEtapaYSaltaLaQueFalta()
		{
			string sPath = Entorno.Preparar();
			Entorno.Valor("INSERT INTO TecnicoTacticoSesiones VALUES (1, 'Combate', '001', '');" +
				"INSERT INTO Tablas VALUES (7, 3, 'T', 'Vel', 'Velocidad de reacción', 'Velocidad');" +
				"INSERT INTO TablasAtributos VALUES (3, 'T', 0, 'Intensidad');");
			// Sin acumulación: transformación los días 0 a 13 y realización del 14 al 20
			int[] iID = new int[2];
			for (int k = 0; k < 2; k++)
			{
				Planificacion p = Plan("Campeonato", new DateTime(2024, 9, 2), 21, -1, -1, 0, 13, 14, 20);
				// Día 1: siete tablas de cargas (T 1, 2 y 3, P 1 y 2, M 1, C 1); día 15: la M 1
				Ejercicios(p, 1, "TTCI001", CARGA_T, "TDLI001", "&&&03T;95 %", "PSAL001", "&&&01P;40 cm;1 s;3&&&02P;30 cm;2 s;10;3",
					"MPIE001", CARGA_M, "C000001", "&&&01C;95 %;60;6");
				Ejercicios(p, 15, "MPIE001", k == 0 ? CARGA_M : CARGA_M.Replace("75 %", "95 %"));
				p.sListaSesionesTT[2] = "1";
				iID[k] = PlanesBD.GuardarPlanBD(p, -1);
			}

			List<Vista> lVistas = Vistas(() => Lista(iID[0], "Informe de planificación por etapas"));

			// Las tablas de cargas y técnico-táctica de cada etapa que tiene el plan, en su orden
			Assert.Equal(new[] { "rTablaEntrenamientoMicrociclo", "rTablaEntrenamientoTactico", "rTablaEntrenamientoMicrociclo", "rTablaEntrenamientoTactico" },
				lVistas.Select(v => v.oInforme.GetType().Name));
			Assert.Equal(new[] { 0, 13, 0, 13, 14, 20, 14, 20 }, lVistas.SelectMany(v => new[] { v.Campo<int>("iDiaA"), v.Campo<int>("iDiaB") }));
			Assert.Equal(new[] { "Transformación", "Realización" }, new[] { lVistas[1].Campo<string>("sEtapa"), lVistas[3].Campo<string>("sEtapa") });
			Assert.Equal("Entrenador personal", lVistas[1].Campo<string>("sEntrenador"));
			// Seis tablas por página: las siete de la transformación en dos, la de la realización en una
			Assert.Equal(new[] { 2, 1, 1, 1 }, lVistas.Select(v => v.lPaginas.Count));
			// Los valores de las cargas se imprimen: sólo cambia la página del plan con otra intensidad
			Vista vOtra = Vistas(() => new rTablaEntrenamientoMicrociclo(iID[1], "Campeonato", 14, 20).Previsualizar())[0];
			Vista vMisma = Vistas(() => new rTablaEntrenamientoMicrociclo(iID[0], "Campeonato", 14, 20).Previsualizar())[0];
			Assert.NotEqual(Png(lVistas[2].lPaginas[0]), Png(vOtra.lPaginas[0]));
			Assert.Equal(Png(lVistas[2].lPaginas[0]), Png(vMisma.lPaginas[0]));
		}

		[Fact]
		public void InformeCargas_DibujaLasEtapasYLasCargasDeLosDiasPorPaginas()
		{
			Entorno.Preparar();
			// 60 días con las tres etapas, que no caben en una página; los planes sólo se distinguen
			// en la intensidad del día 1
			List<Vista> lVistas = new List<Vista>();
			foreach (string sIntensidad in new[] { "75 %", "95 %" })
			{
				Planificacion p = Plan("Open", new DateTime(2024, 9, 2), 60, 0, 19, 20, 39, 40, 59);
				Ejercicios(p, 1, "MPIE001", CARGA_M.Replace("75 %", sIntensidad));
				Ejercicios(p, 50, "MPIE001", CARGA_M);
				p.bTestFuerza[0] = p.bTestVelocidad[59] = true;
				int iID = PlanesBD.GuardarPlanBD(p, -1);
				lVistas.Add(Vistas(() => Lista(iID, "Informe de cargas"))[0]);
			}

			Assert.Equal(2, lVistas[0].lPaginas.Count);
			foreach (Color c in new[] { Color.LightGreen, Color.LightSalmon, Color.LightCoral })
				Assert.True(Pixeles(lVistas[0].lPaginas[0], c) > 0, c.Name);
			Assert.NotEqual(Png(lVistas[0].lPaginas[0]), Png(lVistas[1].lPaginas[0]));
			Assert.Equal(Png(lVistas[0].lPaginas[1]), Png(lVistas[1].lPaginas[1]));
		}

		[Fact]
		public void InformeAnual_ListaLosPlanesDeLaTemporadaElegida()
		{
			Entorno.Preparar();
			int iID = 0;
			// Temporada 2024/2025 desde septiembre: del 1/9/2024 al 30/9/2025
			foreach (DateTime dtObjetivo in new[] { new DateTime(2024, 8, 31), new DateTime(2024, 9, 1), new DateTime(2025, 9, 30), new DateTime(2025, 10, 1) })
				iID = PlanesBD.GuardarPlanBD(Plan(dtObjetivo.ToShortDateString(), dtObjetivo.AddDays(-9), 10, -1, -1, -1, -1, 0, 9), -1);
			Entorno.Cuando(f => f is fInfAnual, f =>
			{
				Entorno.Controles<ComboBox>(f).First().SelectedItem = "Septiembre";
				Entorno.Controles<NumericUpDown>(f).First().Value = 2024;
				Entorno.Boton(f, "Ver informe").PerformClick();
			});

			Vista v = Vistas(() => Lista(iID, "Informe anual"))[0];

			Assert.Equal(new[] { "01/09/2024", "30/09/2025" }, v.Campo<DataView>("dvPlanes").Cast<DataRowView>().Select(r => r[1].ToString()));
			Assert.Single(v.lPaginas);
		}

		[Fact]
		public void InformeAnual_ConTantosPlanesQueSuTablaNoCabeEnUnaPagina_Termina()
		{
			Entorno.Preparar();
			for (int k = 0; k < 34; k++)
				PlanesBD.GuardarPlanBD(Plan("Plan " + k, new DateTime(2024, 10, 1), 10, -1, -1, -1, -1, 0, 9), -1);
			PrintDocument pd = Entorno.Campo<PrintDocument>(new rTemporada(2024, 8), "pdImpresion");
			pd.PrintController = new PreviewPrintController();
			int iPaginas = 0;
			pd.PrintPage += (s, e) => e.Cancel = ++iPaginas > 5;

			// El gráfico en la primera página y la tabla resumen en la segunda
			pd.Print();
			Assert.Equal(2, iPaginas);
		}

		[Fact]
		public void InformeResultados_DibujaUnaPaginaPorCompetidorConSusTests()
		{
			string sPath = Entorno.Preparar();
			Planificacion p = Plan("Europeo", new DateTime(2024, 9, 2), 30, 0, 9, 10, 19, 20, 29);
			p.bTestFuerza[0] = p.bTestFuerza[20] = p.bTestVelocidad[0] = true;
			int iID = PlanesBD.GuardarPlanBD(p, -1);
			// Lo que dejan los test del plan (fTest) y los resultados de sus competidores
			Entorno.Valor(("INSERT INTO Competidores (ID, Nombre, FechaNacimiento) VALUES ('001', 'Ana', '2000-01-01 00:00:00'), ('002', 'Luis', '2001-02-02 00:00:00');" +
				"INSERT INTO PlanesCompetidores VALUES (@, '001'), (@, '002');" +
				"INSERT INTO PlanesCompetidorTestFuerza VALUES (@, '001', 'MPIE001', 80, '2024-09-02 00:00:00'), (@, '001', 'MPIE001', 90, '2024-09-22 00:00:00')," +
				" (@, '002', 'MBIC001', 40, '2024-09-02 00:00:00');" +
				"INSERT INTO PlanesCompetidorTestVelocidad VALUES (@, '001', 'C000001', 60, 0, 8, 500, '2024-09-02 00:00:00');" +
				"INSERT INTO PlanesResultados VALUES (@, '002', 9, 'xx-'), (@, '001', 1, '---');").Replace("@", iID.ToString()));

			Vista v = Vistas(() => Lista(iID, "Informe físico de resultados"))[0];

			// Por orden de resultado: Ana, con fuerza (rojo) y velocidad (azul); Luis, sólo con fuerza
			Assert.Equal(2, v.lPaginas.Count);
			Assert.True(Pixeles(v.lPaginas[0], Color.Red) > 0 && Pixeles(v.lPaginas[0], Color.Blue) > 0);
			Assert.True(Pixeles(v.lPaginas[1], Color.Red) > 0 && Pixeles(v.lPaginas[1], Color.Blue) == 0);
		}

		[Fact]
		public void MilisegundosDeUnaODosCifras_SeEscribenConCerosDelante()
		{
			Assert.Equal(new[] { "005", "045", "500" }, new[] { "5", "45", "500" }.Select(Utiles.FormatoMS));
		}

		[Fact]
		public void TextoJustificadoConPalabraLarga_SeImprimeSinColgarse()
		{
			// Una línea de una sola palabra no tiene espacios que ensanchar
			Font f = new Font("Arial", 8);
			string sTexto = "Ver " + new string('m', 60) + " hoy";
			Func<Action<Impresion>, bool> Termina = a => System.Threading.Tasks.Task.Run(() => Pagina(200, a)).Wait(5000);
			Assert.True(Termina(i => i.TextoJustificado(sTexto, f, Brushes.Black, 0, 0)));
			Assert.True(Termina(i => i.TextoJustificadoConTitulo("Nota", sTexto, f, f, Brushes.Black, 0, 0, 0)));
		}

		[Fact]
		public void TextoEnDosLineas_ImprimeTodasSusPalabras()
		{
			Font f = new Font("Arial", 10);
			int iAncho = (int)Graphics.FromImage(new Bitmap(1, 1)).MeasureString("  primero segundo tres", f).Width;
			// La segunda línea empieza por la palabra que no cupo en la primera
			Assert.Equal(Png(Pagina(iAncho, i => { i.Texto("primero segundo", f, Brushes.Black, 0, 10); i.Texto("tres uno", f, Brushes.Black, 0, 10 + f.Height); })),
				Png(Pagina(iAncho, i => i.Texto("primero segundo tres uno", f, Brushes.Black, 0, 10))));
			Assert.Equal(Png(Pagina(iAncho, i => { i.TextoCentrado("primero segundo", f, Brushes.Black, 10); i.TextoCentrado("tres uno", f, Brushes.Black, 10 + f.Height); })),
				Png(Pagina(iAncho, i => i.TextoCentrado("primero segundo tres uno", f, Brushes.Black, 10))));
		}

		/// <summary>
		/// Una vista previa abierta por un informe: el informe que dibuja sus páginas y las páginas.
		/// </summary>
		class Vista
		{
			public object oInforme;
			public List<Bitmap> lPaginas = new List<Bitmap>();
			public T Campo<T>(string sNombre) { return Entorno.Campo<T>(oInforme, sNombre); }
		}


		/// <summary>
		/// Un plan vacío de iNumDias días desde dtInicio, con las etapas dadas (inicio y fin de A, T y
		/// R; -1 = sin etapa) y los vectores por día que prepara fCalendario.
		/// </summary>
		static Planificacion Plan(string sObjetivo, DateTime dtInicio, int iNumDias, params int[] iFases)
		{
			Planificacion p = new Planificacion();
			p.sObjetivo = sObjetivo;
			p.sEntrenadores = "001";
			p.dtFechaInicio = dtInicio;
			p.iNumDias = iNumDias;
			p.dtFechaObjetivo = dtInicio.AddDays(iNumDias - 1);
			p.iDiaInicioFaseA = iFases[0]; p.iDiaFinFaseA = iFases[1];
			p.iDiaInicioFaseT = iFases[2]; p.iDiaFinFaseT = iFases[3];
			p.iDiaInicioFaseR = iFases[4]; p.iDiaFinFaseR = iFases[5];
			p.sListaEjerciciosFT = new string[iNumDias];
			p.sListaEjerciciosFTSesion = new string[iNumDias];
			p.sListaSesionesTT = new string[iNumDias];
			p.bTestFuerza = new bool[iNumDias];
			p.bTestVelocidad = new bool[iNumDias];
			p.iListaEjerciciosFTMaterial = new int[iNumDias][];
			string[][][] sCargas = new string[8][][];
			for (int k = 0; k < 8; k++)
			{
				sCargas[k] = new string[iNumDias][];
				for (int d = 0; d < iNumDias; d++)
					sCargas[k][d] = Enumerable.Repeat("", 200).ToArray();
			}
			for (int d = 0; d < iNumDias; d++)
				p.iListaEjerciciosFTMaterial[d] = new int[200];
			p.sListaEjerciciosFTCargasT = sCargas[0]; p.sListaEjerciciosFTCargasObservacionesT = sCargas[1];
			p.sListaEjerciciosFTCargasP = sCargas[2]; p.sListaEjerciciosFTCargasObservacionesP = sCargas[3];
			p.sListaEjerciciosFTCargasM = sCargas[4]; p.sListaEjerciciosFTCargasObservacionesM = sCargas[5];
			p.sListaEjerciciosFTCargasC = sCargas[6]; p.sListaEjerciciosFTCargasObservacionesC = sCargas[7];
			return p;
		}

		/// <summary>
		/// Pone en el día una lista de ejercicios, cada uno con su carga en la categoría de su código
		/// (T, P, M, C), todos en la sesión 1.
		/// </summary>
		static void Ejercicios(Planificacion p, int iDia, params string[] sEjercicioCarga)
		{
			string[][][] sCargas = { p.sListaEjerciciosFTCargasT, p.sListaEjerciciosFTCargasP, p.sListaEjerciciosFTCargasM, p.sListaEjerciciosFTCargasC };
			p.sListaEjerciciosFT[iDia] = string.Join(",", sEjercicioCarga.Where((s, k) => k % 2 == 0));
			p.sListaEjerciciosFTSesion[iDia] = new string('1', sEjercicioCarga.Length / 2);
			for (int k = 0; k < sEjercicioCarga.Length / 2; k++)
				sCargas["TPMC".IndexOf(sEjercicioCarga[2 * k][0])][iDia][k] = sEjercicioCarga[2 * k + 1];
		}

		/// <summary>
		/// Abre la lista de planificaciones, elige el plan y pulsa el botón del informe.
		/// </summary>
		static void Lista(int iIDPlan, string sBoton)
		{
			fListaPlanificaciones fLista = new fListaPlanificaciones();
			fLista.Show();
			DataGridView dgv = Entorno.Controles<DataGridView>(fLista).First();
			DataGridViewRow dr = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == iIDPlan.ToString());
			dgv.CurrentCell = dr.Cells[1];
			dr.Selected = true;
			Entorno.Boton(fLista, sBoton).PerformClick();
			fLista.Close();
		}

		/// <summary>
		/// Hace lo pedido; cada vista previa que abra (hasta 8) se cierra cuando tiene sus páginas,
		/// que se devuelven.
		/// </summary>
		static List<Vista> Vistas(Action aInforme)
		{
			List<Vista> lVistas = new List<Vista>();
			for (int v = 0; v < 8; v++)
				Entorno.Cuando(f => f is PrintPreviewDialog && Paginas(f) != null, f => lVistas.Add(Cerrar((PrintPreviewDialog)f)));
			aInforme();
			Entorno.Olvidar();
			return lVistas;
		}

		static PreviewPageInfo[] Paginas(Form f)
		{
			PrintPreviewControl ppc = ((PrintPreviewDialog)f).PrintPreviewControl;
			return (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", PRIVADO).GetValue(ppc);
		}

		static Vista Cerrar(PrintPreviewDialog ppd)
		{
			Vista v = new Vista();
			Delegate dPagina = (Delegate)typeof(PrintDocument).GetField("PrintPage", PRIVADO).GetValue(ppd.Document);
			v.oInforme = dPagina.Target;
			foreach (PreviewPageInfo ppi in Paginas(ppd))
				v.lPaginas.Add(new Bitmap(ppi.Image));
			ppd.Close();
			return v;
		}

		/// <summary>
		/// Lo que dibuja la herramienta de los informes en una página de iAncho entre márgenes.
		/// </summary>
		static Bitmap Pagina(int iAncho, Action<Impresion> aDibujar)
		{
			Bitmap bmp = new Bitmap(300, 1100);
			using (Graphics g = Graphics.FromImage(bmp))
				aDibujar(new Impresion(new PrintPageEventArgs(g, new Rectangle(0, 0, iAncho, 1100), new Rectangle(0, 0, iAncho, 1100), null)));
			return bmp;
		}

		static int Pixeles(Bitmap bmp, Color c)
		{
			BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			int[] iPixeles = new int[bmp.Width * bmp.Height];
			Marshal.Copy(bd.Scan0, iPixeles, 0, iPixeles.Length);
			bmp.UnlockBits(bd);
			return iPixeles.Count(p => p == c.ToArgb());
		}

		static byte[] Png(Bitmap bmp)
		{
			MemoryStream ms = new MemoryStream();
			bmp.Save(ms, ImageFormat.Png);
			return ms.ToArray();
		}
	}
}
