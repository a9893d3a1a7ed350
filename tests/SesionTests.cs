using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// fSesion abierto desde el calendario ("Asignar ejercicios físicos...") sobre un plan guardado.
	/// </summary>
	public class SesionTests
	{
		private const BindingFlags PRIVADO = BindingFlags.NonPublic | BindingFlags.Instance;

		private static object Llamar(object o, string sMetodo, params object[] args)
		{
			return o.GetType().GetMethod(sMetodo, PRIVADO).Invoke(o, args);
		}


		private static T Control<T>(Control c, string sNombre) where T : Control
		{
			return Entorno.Controles<T>(c).First(h => h.Name == sNombre);
		}

		private static MouseEventArgs Raton(MouseButtons b, int y = 5)
		{
			return new MouseEventArgs(b, 1, 5, y, 0);
		}

		/// <summary>
		/// Un plan de 14 días con el entrenador 001, guardado con PlanesBD; el día 2 puede llevar ya
		/// una lista con sus cargas.
		/// </summary>
		private static int GuardarPlan(bool bDiaConLista)
		{
			Planificacion p = new Planificacion();
			p.sObjetivo = "Prueba sesiones";
			p.sEntrenadores = "001";
			p.dtFechaInicio = new DateTime(2024, 3, 4);
			p.dtFechaObjetivo = p.dtFechaInicio.AddDays(13);
			p.iNumDias = 14;
			p.iDiaInicioFaseA = p.iDiaFinFaseA = p.iDiaInicioFaseT = p.iDiaFinFaseT = -1;
			p.iDiaInicioFaseR = 0;
			p.iDiaFinFaseR = 13;
			p.sListaEjerciciosFT = new string[14];
			p.sListaEjerciciosFTSesion = new string[14];
			p.sListaSesionesTT = new string[14];
			p.bTestFuerza = new bool[14];
			p.bTestVelocidad = new bool[14];
			foreach (FieldInfo fi in typeof(Planificacion).GetFields().Where(f => f.FieldType == typeof(string[][])))
				fi.SetValueDirect(__makeref(p), Enumerable.Range(0, 14).Select(i => new string[CTE.MAX]).ToArray());
			p.iListaEjerciciosFTMaterial = Enumerable.Range(0, 14).Select(i => new int[CTE.MAX]).ToArray();
			if (bDiaConLista)
			{
				p.sListaEjerciciosFT[2] = "MPIE001,TDOB001+TDOB002";
				p.sListaEjerciciosFTSesion[2] = "12";
				p.sListaEjerciciosFTCargasM[2][0] = "&&&01M;10;3";
				p.sListaEjerciciosFTCargasObservacionesM[2][0] = "&&&01M;nota";
				p.sListaEjerciciosFTCargasT[2][1] = "&&&01E;80;10";
				p.iListaEjerciciosFTMaterial[2][1] = 4;
			}
			int iID = PlanesBD.GuardarPlanBD(p, -1);
			Assert.NotEqual(-1, iID);
			return iID;
		}

		/// <summary>
		/// Abre el plan en el calendario (último paso) y selecciona los días del plan indicados.
		/// </summary>
		private static fCalendario AbrirCalendario(int iID, params int[] iDias)
		{
			fCalendario cal = new fCalendario(new Planificacion(), iID);
			cal.Show();
			for (int i = 0; i < 20 && Entorno.Campo<int>(cal, "iPasoActual") != 6; i++) Application.DoEvents();
			Assert.Equal(6, Entorno.Campo<int>(cal, "iPasoActual"));

			Label[,] lbl = Entorno.Campo<Label[,]>(cal, "lblCasillasDias");
			Label[] lVisibles = Enumerable.Range(0, lbl.GetLength(0))
				.SelectMany(m => Enumerable.Range(0, lbl.GetLength(1)).Select(c => lbl[m, c])).Where(l => l.Visible).ToArray();
			foreach (int d in iDias) Llamar(cal, "CasillaDia_Click", lVisibles[d], Raton(MouseButtons.Left));
			return cal;
		}

		private static void Cerrar(fCalendario cal)
		{
			Entorno.Mensaje("No");
			cal.Close();
			Entorno.Olvidar();
		}

		/// <summary>
		/// Abre fSesion con el botón del calendario y lo maneja con la acción dada.
		/// </summary>
		private static void Ejercicios(fCalendario cal, Action<fSesion> aAccion)
		{
			Entorno.Cuando(f => f is fSesion, f => aAccion((fSesion)f));
			Entorno.Boton(cal, "Asignar ejercicios físicos...").PerformClick();
			Assert.False(Application.OpenForms.OfType<fSesion>().Any());
		}

		private static int Fila(int iFila)
		{
			return iFila * (int)typeof(fSesion).GetField("ALTO_FILA", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue() + 5;
		}

		/// <summary>
		/// Pulsa el botón de fSesion y, en el editor de cargas que abre, lee sus casillas (valores y
		/// observaciones de cada tabla, por orden), escribe los textos desde la casilla iDesde y pulsa sBoton.
		/// </summary>
		private static string[] Cargas(fSesion f, string sBotonSesion, string sBoton, int iDesde, params string[] sTextos)
		{
			string[] sLeidas = null;
			Entorno.Cuando(d => d is fCargas, d =>
			{
				TextBox[] tb = Entorno.Controles<TextBox>(d).ToArray();
				sLeidas = tb.Select(t => t.Text).ToArray();
				for (int i = 0; i < sTextos.Length; i++) tb[iDesde + i].Text = sTextos[i];
				Entorno.Boton(d, sBoton).PerformClick();
			});
			Entorno.Boton(f, sBotonSesion).PerformClick();
			return sLeidas;
		}

		/// <summary>
		/// La primera página del informe de cargas del plan, dibujada por su PrintDocument.
		/// </summary>
		private static byte[] InformeCargas(int iID)
		{
			PrintDocument pd = Entorno.Campo<PrintDocument>(new rTablaEntrenamientoCargas(iID, "Prueba sesiones"), "pdImpresion");
			PreviewPrintController ppc = new PreviewPrintController();
			pd.PrintController = ppc;
			pd.Print();
			MemoryStream ms = new MemoryStream();
			new Bitmap(ppc.GetPreviewPageInfo()[0].Image).Save(ms, ImageFormat.Png);
			return ms.ToArray();
		}

		[Fact]
		public void CargasDelEditor_LleganAlPlanYAlInformeDeCargas()
		{
			Entorno.Preparar();
			int iID = GuardarPlan(false);
			fCalendario cal = AbrirCalendario(iID, 2);
			string[] sAbiertas = null;

			Ejercicios(cal, f =>
			{
				Llamar(f, "pbTT11_MouseClick", Control<PictureBox>(f, "pbTT11"), Raton(MouseButtons.Left));
				// Dos tablas T (6 valores y observaciones, 5 y observaciones): la primera queda vacía
				Cargas(f, "Cargas...", "Aceptar", 7, "90 %", "30 s", "", "1 min", "3 min", "nota");
				// Abierto de nuevo muestra lo guardado; Cancelar no cambia nada
				sAbiertas = Cargas(f, "Cargas...", "Cancelar", 7, "50 %");
				Entorno.Boton(f, "Confirmar ejercicios").PerformClick();
			});
			Assert.Equal(new[] { "", "", "", "", "", "", "", "90 %", "30 s", "", "1 min", "3 min", "nota" }, sAbiertas);

			Control<Button>(cal, "btnAvanzar").PerformClick();      // Guarda el plan y cierra
			DataRow dr = Entorno.Consulta("SELECT CargasT, ObservacionesT FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = " + iID).Rows[0];
			Assert.Equal(new object[] { "&&&02T;90 %;30 s;;1 min;3 min", "&&&02T;nota" }, dr.ItemArray);

			// El informe de cargas las imprime: sin ellas la página cambia
			byte[] bConCargas = InformeCargas(iID);
			Entorno.Valor("UPDATE PlanesEjerciciosFisicoTecnicos SET CargasT = ''");
			Assert.NotEqual(bConCargas, InformeCargas(iID));
		}

		/// <summary>
		/// Dibujo en un mapa de bits con la escala de fPlanDia si bEscala.
		/// </summary>
		private static Bitmap Dibujo(bool bEscala, Action<Graphics> aDibujar)
		{
			Bitmap bmp = new Bitmap(300, 300);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				if (bEscala) g.ScaleTransform(1.3f, 1.3f);
				aDibujar(g);
			}
			return bmp;
		}

		/// <summary>
		/// Píxeles del interior de una casilla de la tabla de cargas que fPlanDia dibuja para el primer
		/// ejercicio T del día (en x = 10, y = 8): columna c de valores (0 o 1) y fila f (0 = nombre de
		/// la tabla; 1 a 5 = Tiempo / Rep., Series, Intensidad, Pausa ejercicios, Pausa final).
		/// </summary>
		private static int[] Casilla(Bitmap bmp, int c, int f)
		{
			Rectangle r = Rectangle.FromLTRB((int)Math.Ceiling((89 + 46 * c) * 1.3), (int)Math.Ceiling((87 + 13 * f) * 1.3),
				(int)((133 + 46 * c) * 1.3), (int)((98 + 13 * f) * 1.3));
			return Enumerable.Range(r.Left, r.Width).SelectMany(x => Enumerable.Range(r.Top, r.Height).Select(y => bmp.GetPixel(x, y).ToArgb())).ToArray();
		}

		[Fact]
		public void CargasDeLasDosTablasT_SeVenEnSuCasillaDelDia()
		{
			Entorno.Preparar();
			fCalendario cal = AbrirCalendario(GuardarPlan(false), 2);
			Ejercicios(cal, f =>
			{
				Llamar(f, "pbTT11_MouseClick", Control<PictureBox>(f, "pbTT11"), Raton(MouseButtons.Left));
				// Técnica (6 valores y observaciones) y C.Ana.Alác.E (5)
				Cargas(f, "Cargas...", "Aceptar", 0, "80 %", "2 min", "10", "3", "1 min", "3 min", "", "95 %", "30 s", "5");
				Entorno.Boton(f, "Confirmar ejercicios").PerformClick();
			});

			// La vista del día como la abre el calendario con el botón derecho
			fPlanDia pd = new fPlanDia(Entorno.Campo<Planificacion>(cal, "pPlan"), 2);
			Bitmap bmp = Dibujo(false, g => Llamar(pd, "DibujadoFT", g));
			pd.Dispose();
			Cerrar(cal);

			// Las repeticiones, si las hay, sustituyen al tiempo
			string[][] sColumnas = { new[] { "C.Ana.Alác.E", "30 s", "5", "95 %", "", "" }, new[] { "Técnica", "10", "3", "80 %", "1 min", "3 min" } };
			for (int c = 0; c < 2; c++)
				for (int f = 0; f < 6; f++)
				{
					Bitmap bmpTexto = Dibujo(true, g => new ImpresionPantalla(g, 0, 0).TextoCentradoEnPunto(sColumnas[c][f],
						new Font("Arial", f == 0 ? 5 : 6), Brushes.Black, 111 + 46 * c, f == 0 ? 95 : 92 + 13 * f));
					Assert.True(Casilla(bmp, c, f).SequenceEqual(Casilla(bmpTexto, c, f)), sColumnas[c][f]);
				}
		}

		[Fact]
		public void VistaDelDia_ConUnaConsultaQueFalla_AvisaSeCierraYCierraLaConexion()
		{
			Entorno.Preparar();
			Planificacion p;
			PlanesBD.CargarPlanBD(out p, GuardarPlan(true));
			Entorno.Valor("DROP TABLE Tablas");

			// Se cierra sola, sin dibujar el día: un fallo al dibujarlo cerraría todo el programa
			Entorno.Mensaje("OK");
			fPlanDia pd = new fPlanDia(p, 2);
			CloseReason cr = CloseReason.None;
			pd.FormClosing += (o, e) => cr = e.CloseReason;
			Assert.Equal(DialogResult.Cancel, pd.ShowDialog());
			Assert.Equal(CloseReason.UserClosing, cr);
			Assert.Equal(ConnectionState.Closed, Entorno.Campo<Mono.Data.Sqlite.SqliteConnection>(Entorno.Campo<object>(pd, "dbConexion"), "cn").State);
			pd.Dispose();
			Assert.StartsWith("Ha ocurrido un error accediendo a la base de datos", Entorno.lVistos.Single());
			Entorno.Olvidar();
		}

		[Fact]
		public void ObservacionConPalabraLarga_SeDibujaSinColgarse()
		{
			// Una fila de una sola palabra no tiene espacios que ensanchar
			Font f = new Font("Arial", 8);
			string sTexto = "Ver " + new string('m', 60) + " hoy";
			ImpresionPantalla ip = new ImpresionPantalla(Graphics.FromImage(new Bitmap(300, 300)), 300, 300);
			System.Threading.Thread t = new System.Threading.Thread(() => ip.TextoJustificado(sTexto, f, Brushes.Black, 0, 200, 0)) { IsBackground = true };
			t.Start();
			Assert.True(t.Join(5000));
		}

		[Fact]
		public void TextoCentradoEnDosFilas_DibujaTodasSusPalabras()
		{
			Font f = new Font("Arial", 10);
			int iAncho = (int)Graphics.FromImage(new Bitmap(1, 1)).MeasureString("  primero segundo tres", f).Width;
			Bitmap bmp = Dibujo(false, g => new ImpresionPantalla(g, iAncho, 300).TextoCentrado("primero segundo tres uno", f, Brushes.Black, 10));
			// La segunda fila empieza por la palabra que no cupo en la primera
			Bitmap bmpFilas = Dibujo(false, g =>
			{
				new ImpresionPantalla(g, iAncho, 300).TextoCentrado("primero segundo", f, Brushes.Black, 10);
				new ImpresionPantalla(g, iAncho, 300).TextoCentrado("tres uno", f, Brushes.Black, 10 + f.Height);
			});
			Assert.True(Enumerable.Range(0, 300 * 300).All(k => bmp.GetPixel(k % 300, k / 300) == bmpFilas.GetPixel(k % 300, k / 300)));
		}

		[Fact]
		public void CasillaDeLaLista_AsignaNuevasCargasATodosLosDeLaCategoria()
		{
			Entorno.Preparar();
			fCalendario cal = AbrirCalendario(GuardarPlan(true), 2);
			string[] sAbiertas = null;

			Ejercicios(cal, f =>
			{
				Entorno.Boton(f, "Musculación").PerformClick();
				Llamar(f, "pbTT11_MouseClick", Control<PictureBox>(f, "pbM11"), Raton(MouseButtons.Left));
				// Filas: Sesión 1, MPIE001 (con cargas), Sesión 2, combinación, M nuevo
				Llamar(f, "pnlEjercicios_MouseClick", Control<Panel>(f, "pnlEjercicios"), Raton(MouseButtons.Left, Fila(1)));
				Control<CheckBox>(f, "cbCargasSeleccion").Checked = true;
				sAbiertas = Cargas(f, "Asignar nuevas cargas", "Aceptar", 0, "70 %", "12");
				Entorno.Boton(f, "Confirmar ejercicios").PerformClick();
			});

			// El editor se abre vacío; sus cargas sustituyen a las de los dos M y no tocan la combinación T
			Assert.All(sAbiertas, s => Assert.Equal("", s));
			Planificacion p = Entorno.Campo<Planificacion>(cal, "pPlan");
			Assert.Equal(new[] { "&&&01M;70 %;12;;;", "", "&&&01M;70 %;12;;;" }, p.sListaEjerciciosFTCargasM[2].Take(3));
			Assert.Equal("", p.sListaEjerciciosFTCargasObservacionesM[2][0]);
			Assert.Equal("&&&01E;80;10", p.sListaEjerciciosFTCargasT[2][1]);
			Cerrar(cal);
		}

		[Fact]
		public void EjerciciosDeDosDias_SeGuardanYSeMuestran()
		{
			Entorno.Preparar();
			int iID = GuardarPlan(false);
			fCalendario cal = AbrirCalendario(iID, 2, 4);
			string sEsperada = null;

			Ejercicios(cal, f =>
			{
				Func<string, string> Añadir = (sPb) =>
				{
					PictureBox pb = Control<PictureBox>(f, sPb);
					Llamar(f, "pbTT11_MouseClick", pb, Raton(MouseButtons.Left));
					return (string)pb.Tag;
				};
				Entorno.Boton(f, "Musculación").PerformClick();
				string sM = Añadir("pbM11");
				Entorno.Boton(f, "Pliométricos").PerformClick();
				string sP = Añadir("pbP11");
				Entorno.Boton(f, "Carrera").PerformClick();
				string sC = Añadir("pbC11");
				Entorno.Boton(f, "Físico Técnicos").PerformClick();
				ComboBox cbMaterial = Control<ComboBox>(f, "cbTipoMaterial");
				cbMaterial.SelectedIndex = 2;
				string sT = Añadir("pbTT11");

				// Combinación con el botón derecho
				cbMaterial.SelectedIndex = 3;
				foreach (string s in new[] { "pbTT12", "pbTT13" })
					Llamar(f, "pbTT11_MouseClick", Control<PictureBox>(f, s), Raton(MouseButtons.Right));
				Assert.True(Control<Panel>(f, "pnlCombo").Visible);
				Entorno.Boton(f, "Guardar combinación").PerformClick();
				string sCombo = Control<PictureBox>(f, "pbTT12").Tag + "+" + Control<PictureBox>(f, "pbTT13").Tag;

				// Segunda sesión: un ejercicio nuevo y la combinación bajada desde la primera
				Control<NumericUpDown>(f, "nudSesionesDia").Value = 2;
				Entorno.Boton(f, "Musculación").PerformClick();
				string sM2 = Añadir("pbM12");
				Panel pnl = Control<Panel>(f, "pnlEjercicios");
				// Filas: Sesión 1, M, P, C, T, combinación, Sesión 2, M2
				Llamar(f, "pnlEjercicios_MouseClick", pnl, Raton(MouseButtons.Left, Fila(5)));
				Control<Button>(f, "btnSesionAbajo").PerformClick();
				Llamar(f, "pnlEjercicios_MouseClick", pnl, Raton(MouseButtons.Left, Fila(1)));
				Control<Button>(f, "btnSesionAbajo").PerformClick();
				// Filas: Sesión 1, P, M, C, T, Sesión 2, combinación, M2
				Llamar(f, "pnlEjercicios_MouseClick", pnl, Raton(MouseButtons.Left, Fila(3)));
				Control<Button>(f, "btnSesionQuitar").PerformClick();
				// La cabecera de la sesión 1 la elige para el siguiente ejercicio
				Llamar(f, "pnlEjercicios_MouseClick", pnl, Raton(MouseButtons.Left, Fila(0)));
				Entorno.Boton(f, "Carrera").PerformClick();
				string sC2 = Añadir("pbC12");

				Assert.DoesNotContain(null, new[] { sM, sP, sC, sT, sM2, sC2 });
				sEsperada = string.Join(",", sP, sM, sT, sC2, sCombo, sM2);
				Entorno.Boton(f, "Confirmar ejercicios").PerformClick();
			});

			Control<Button>(cal, "btnAvanzar").PerformClick();      // Guarda el plan y cierra
			Planificacion p;
			Assert.Equal(0, PlanesBD.CargarPlanBD(out p, iID));
			foreach (int d in new[] { 2, 4 })
			{
				Assert.Equal(sEsperada, p.sListaEjerciciosFT[d]);
				Assert.Equal("111122", p.sListaEjerciciosFTSesion[d]);
				Assert.Equal(new[] { 0, 0, 2, 0, 3, 0 }, p.iListaEjerciciosFTMaterial[d].Take(6));
				Assert.Equal("", p.sListaEjerciciosFTCargasM[d][1]);
			}
			Assert.Null(p.sListaEjerciciosFT[3]);

			// La vista del día dibuja la lista leída
			fPlanDia pd = new fPlanDia(p, 2);
			using (Bitmap bmp = new Bitmap(800, 2000))
			using (Graphics g = Graphics.FromImage(bmp))
				Llamar(pd, "DibujadoFT", g);
			pd.Close();
			pd.Dispose();
		}

		[Fact]
		public void VolverYListaVacia_NoCambianNada_ConfirmarCopiaCargas()
		{
			Entorno.Preparar();
			fCalendario cal = AbrirCalendario(GuardarPlan(true), 2, 3);
			Func<Planificacion> Plan = () => Entorno.Campo<Planificacion>(cal, "pPlan");

			// Se abre con la lista del día 2; Volver no cambia nada
			int iSesiones = 0;
			Ejercicios(cal, f =>
			{
				iSesiones = (int)Control<NumericUpDown>(f, "nudSesionesDia").Value;
				Entorno.Boton(f, "Volver").PerformClick();
			});
			Assert.Equal(2, iSesiones);
			Assert.Null(Plan().sListaEjerciciosFT[3]);
			Assert.Null(Plan().sListaEjerciciosFTCargasM[3][0]);

			// Confirmar tal cual: el día 3 recibe la lista con sus cargas y material
			Ejercicios(cal, f => Entorno.Boton(f, "Confirmar ejercicios").PerformClick());
			Planificacion p = Plan();
			Assert.Equal("MPIE001,TDOB001+TDOB002", p.sListaEjerciciosFT[3]);
			Assert.Equal("12", p.sListaEjerciciosFTSesion[3]);
			Assert.Equal("&&&01M;10;3", p.sListaEjerciciosFTCargasM[3][0]);
			Assert.Equal("&&&01M;nota", p.sListaEjerciciosFTCargasObservacionesM[3][0]);
			Assert.Equal("&&&01E;80;10", p.sListaEjerciciosFTCargasT[3][1]);
			Assert.Equal(4, p.iListaEjerciciosFTMaterial[3][1]);

			// Quitar todo y confirmar: nada cambia
			Ejercicios(cal, f =>
			{
				Panel pnl = Control<Panel>(f, "pnlEjercicios");
				// Filas: Sesión 1, M, Sesión 2, combinación
				foreach (int iFila in new[] { 1, 2 })
				{
					Llamar(f, "pnlEjercicios_MouseClick", pnl, Raton(MouseButtons.Left, Fila(iFila)));
					Control<Button>(f, "btnSesionQuitar").PerformClick();
				}
				Entorno.Boton(f, "Confirmar ejercicios").PerformClick();
			});
			foreach (int d in new[] { 2, 3 })
			{
				Assert.Equal("MPIE001,TDOB001+TDOB002", p.sListaEjerciciosFT[d]);
				Assert.Equal("&&&01M;10;3", p.sListaEjerciciosFTCargasM[d][0]);
			}
			Cerrar(cal);
		}
	}
}
