using System;
using System.Drawing;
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
				p.sListaEjerciciosFTCargasM[2][0] = "&&&05M;10;3";
				p.sListaEjerciciosFTCargasObservacionesM[2][0] = "&&&05M;nota";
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
			Assert.Equal("&&&05M;10;3", p.sListaEjerciciosFTCargasM[3][0]);
			Assert.Equal("&&&05M;nota", p.sListaEjerciciosFTCargasObservacionesM[3][0]);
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
				Assert.Equal("&&&05M;10;3", p.sListaEjerciciosFTCargasM[d][0]);
			}
			Cerrar(cal);
		}
	}
}
