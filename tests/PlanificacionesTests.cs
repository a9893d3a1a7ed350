using System;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Las planificaciones desde su lista: el asistente de una nueva (fNuevaPlanificacion +
	/// fCalendario y sus selectores), los test de sus competidores, y ver/modificar, adaptar,
	/// clonar y eliminar una guardada.
	/// </summary>
	public class PlanificacionesTests
	{
		private static readonly DateTime dtInicio = new DateTime(2011, 7, 11);
		private const BindingFlags PRIVADO = BindingFlags.NonPublic | BindingFlags.Instance;

		#region Datos


		/// <summary>
		/// Un segundo entrenador, dos competidores y tres sesiones técnico-tácticas (la 9 sin entrenador).
		/// </summary>
		private static void Preparar()
		{
			Entorno.Olvidar();
			Entorno.Preparar();
			Entorno.Valor("INSERT INTO Entrenadores VALUES ('002', 'Ana Ruiz', NULL, NULL, NULL, NULL);" +
				"INSERT INTO Competidores (ID, Nombre, FechaNacimiento) VALUES ('001', 'Luis', '1990-01-01 00:00:00'), ('002', 'Eva', '1992-05-05 00:00:00');" +
				"INSERT INTO TecnicoTacticoSesiones VALUES (3, 'Ataque', '001', NULL), (8, 'Defensa', '002', NULL), (9, 'Huérfana', '007', NULL);");
		}

		/// <summary>
		/// Un plan de 10 días desde dtInicio con sus tres etapas (o sin la de acumulación), los test
		/// fijos de los días 0 y 1, fuerza y carrera el día 0 y la sesión 3 el día 2, guardado como lo
		/// guarda el programa.
		/// </summary>
		private static int GuardarPlan(string sObjetivo, bool bFaseA = true)
		{
			object o = new Planificacion
			{
				sObjetivo = sObjetivo, sEntrenadores = "001,002", dtFechaInicio = dtInicio, dtFechaObjetivo = dtInicio.AddDays(9),
				iNumDias = 10, iDiaInicioFaseA = 0, iDiaFinFaseA = 3, iDiaInicioFaseT = 4, iDiaFinFaseT = 7, iDiaInicioFaseR = 8, iDiaFinFaseR = 9
			};
			foreach (FieldInfo fi in typeof(Planificacion).GetFields().Where(fi => fi.FieldType.IsArray))
			{
				Array a = Array.CreateInstance(fi.FieldType.GetElementType(), 10);
				for (int i = 0; i < 10; i++)
				{
					if (fi.FieldType == typeof(string[][])) a.SetValue(Enumerable.Repeat("", CTE.MAX).ToArray(), i);
					if (fi.FieldType == typeof(int[][])) a.SetValue(new int[CTE.MAX], i);
				}
				fi.SetValue(o, a);
			}
			Planificacion p = (Planificacion)o;
			if (!bFaseA) { p.iDiaInicioFaseA = p.iDiaFinFaseA = -1; p.iDiaInicioFaseT = 0; }
			p.sListaEjerciciosFT[0] = "MPIE001,C000001";
			p.sListaEjerciciosFTSesion[0] = "12";
			p.sListaSesionesTT[2] = "3";
			p.bTestFuerza[0] = true;
			p.bTestVelocidad[1] = true;
			return PlanesBD.GuardarPlanBD(p, -1);
		}

		private static Planificacion Cargar(int iID)
		{
			Planificacion p;
			Assert.Equal(0, PlanesBD.CargarPlanBD(out p, iID));
			return p;
		}

		private static int[] Fases(Planificacion p)
		{
			return new[] { p.iDiaInicioFaseA, p.iDiaFinFaseA, p.iDiaInicioFaseT, p.iDiaFinFaseT, p.iDiaInicioFaseR, p.iDiaFinFaseR };
		}

		private static int[] Dias(bool[] b)
		{
			return Enumerable.Range(0, b.Length).Where(i => b[i]).ToArray();
		}

		#endregion

		#region Manejo de las ventanas

		/// <summary>
		/// Cuando se abra una ventana de ese tipo (y cumpla la condición), se actúa sobre ella.
		/// </summary>
		private static void Responder<T>(Action<T> aAccion, Func<T, bool> bCondicion = null) where T : Form
		{
			Entorno.Cuando(f => f is T && (bCondicion == null || bCondicion((T)f)), f => aAccion((T)f));
		}

		private static T Control<T>(Control c, string sNombre) where T : Control
		{
			return Entorno.Controles<T>(c).First(h => h.Name == sNombre);
		}


		/// <summary>
		/// Lo que hace el ratón sobre un control: Click, DoubleClick o MouseClick con un botón.
		/// </summary>
		private static void Raton(Control c, string sEvento, MouseButtons mb = MouseButtons.Left)
		{
			object oArgs = sEvento == "OnMouseClick" ? new MouseEventArgs(mb, 1, 0, 0, 0) : EventArgs.Empty;
			typeof(Control).GetMethod(sEvento, PRIVADO).Invoke(c, new[] { oArgs });
		}

		/// <summary>
		/// La casilla de un día en el calendario (el panel 0 es el mes de inicio, dtInicio si no se da).
		/// </summary>
		private static Label Casilla(Form f, DateTime dt, DateTime? dtPrimero = null)
		{
			DateTime d0 = dtPrimero ?? dtInicio;
			int iMes = (dt.Year - d0.Year) * 12 + dt.Month - d0.Month;
			return Entorno.Controles<Label>(f).First(l => l.Name.StartsWith("lblCasillasDias_" + iMes + "_") && l.Visible && l.Text == dt.Day.ToString());
		}

		private static void Clic(Form f, int iDia, MouseButtons mb = MouseButtons.Left)
		{
			Raton(Casilla(f, dtInicio.AddDays(iDia)), "OnMouseClick", mb);
		}

		/// <summary>
		/// Clic en el icono de test (pbTestFuerza o pbTestVelocidad) de un día del calendario.
		/// </summary>
		private static void ClicTest(Form f, string sIconos, int iDia)
		{
			string[] s = ((string)Casilla(f, dtInicio.AddDays(iDia)).Tag).Split(',');
			Raton(Entorno.Campo<PictureBox[,]>(f, sIconos)[int.Parse(s[0]), int.Parse(s[1])], "OnMouseClick");
		}

		private static bool EnPaso(fCalendario f, int iPaso)
		{
			return (int)typeof(fCalendario).GetField("iPasoActual", PRIVADO).GetValue(f) == iPaso;
		}

		/// <summary>
		/// En fSeleccionarDia se elige un día del plan (el primero de la lista es iDiaMinimo).
		/// </summary>
		private static void ElegirDia(int iDia)
		{
			Responder<fSeleccionarDia>(f =>
			{
				ListBox lb = Entorno.Controles<ListBox>(f).First();
				lb.SelectedIndex = lb.Items.IndexOf(dtInicio.AddDays(iDia).ToLongDateString());
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
		}

		/// <summary>
		/// Marca en la rejilla de planes de un formulario la fila de ese ID.
		/// </summary>
		private static void Elegir(Form f, int iIDPlan)
		{
			DataGridView dgv = Entorno.Controles<DataGridView>(f).First();
			dgv.ClearSelection();
			dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == iIDPlan.ToString()).Selected = true;
		}

		#endregion

		[Fact]
		public void UnaNuevaPlanificacionSeCreaConElAsistente()
		{
			Preparar();
			int iOrigen = GuardarPlan("Plan de origen");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();

			// Objetivo, dos entrenadores y fecha de inicio
			Responder<fNuevaPlanificacion>(f =>
			{
				Control<TextBox>(f, "tbObjetivo").Text = "Campeonato de Europa";
				Control<DateTimePicker>(f, "dtpFechaInicio").Value = dtInicio;
				Entorno.Boton(f, "...").PerformClick();
			});
			Responder<fSeleccionarEntrenadores>(f =>
			{
				ListBox lb = Entorno.Controles<ListBox>(f).First();
				lb.SetSelected(0, true);
				lb.SetSelected(1, true);
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			Responder<fNuevaPlanificacion>(f => Entorno.Boton(f, "Crear planificación").PerformClick());

			// Paso 1: sin objetivo no se avanza; luego el objetivo el día 19
			Responder<fCalendario>(f => Entorno.Boton(f, "Paso siguiente  >>").PerformClick(), f => EnPaso(f, 1));
			Entorno.Mensaje("OK");
			bool bSigueEnPaso1 = false;
			Responder<fCalendario>(f => { bSigueEnPaso1 = EnPaso(f, 1); Clic(f, 19); Entorno.Boton(f, "Paso siguiente  >>").PerformClick(); });
			Entorno.Mensaje("Yes");
			// Pasos 2 a 5: fin de la acumulación (día 4) y de la transformación (11), test de fuerza el día
			// 14 y de carrera el 15 además de los fijos
			foreach (int iDia in new[] { 4, 11, 14, 15 })
				Responder<fCalendario>(f => { Clic(f, iDia); Entorno.Boton(f, "Paso siguiente  >>").PerformClick(); });

			// Paso 6: importar los ejercicios del día 0 del plan de origen al día 7
			Responder<fCalendario>(f => Entorno.Boton(f, "Importar ejercicios").PerformClick());
			Responder<fSeleccionarPlanificacion>(f => { Elegir(f, iOrigen); Entorno.Boton(f, "Aceptar").PerformClick(); });
			Responder<fCopiarEjerciciosB>(f => Raton(Control<Label>(f, "lblDestinoA"), "OnClick"));
			ElegirDia(7);
			Responder<fCopiarEjerciciosB>(f => Entorno.Boton(f, "Importar").PerformClick());
			// copiarlos del día 7 a los días 1 y 2; cancelar la elección de un día lo deja como estaba
			Responder<fCalendario>(f => Entorno.Boton(f, "Copiar ejercicios").PerformClick());
			Responder<fCopiarEjercicios>(f => Raton(Control<Label>(f, "lblOrigen"), "OnClick"));
			ElegirDia(7);
			Responder<fCopiarEjercicios>(f => Raton(Control<Label>(f, "lblDestinoA"), "OnClick"));
			ElegirDia(1);
			Responder<fCopiarEjercicios>(f => Raton(Control<Label>(f, "lblDestinoB"), "OnClick"));
			Responder<fSeleccionarDia>(f => Entorno.Boton(f, "Cancelar").PerformClick());
			string sTrasCancelar = null;
			Responder<fCopiarEjercicios>(f => { sTrasCancelar = Control<Label>(f, "lblDestinoB").Text; Raton(Control<Label>(f, "lblDestinoB"), "OnClick"); });
			ElegirDia(2);
			Responder<fCopiarEjercicios>(f => Entorno.Boton(f, "Copiar").PerformClick());

			// sesiones 8 y 3 (en ese orden) en los días 1, 2 y 3; se quitan del 3
			Responder<fCalendario>(f =>
			{
				Clic(f, 1); Clic(f, 2); Clic(f, 3);
				Entorno.Boton(f, "Asignar sesiones tácticas...").PerformClick();
			});
			string[] sOfrecidas = null;
			Responder<fSeleccionarSesionesTT>(f =>
			{
				ListBox lb = Control<ListBox>(f, "lbSesiones");
				sOfrecidas = lb.Items.Cast<string>().ToArray();
				lb.SelectedIndex = 1;
				Entorno.Boton(f, ">>").PerformClick();
				lb.SelectedIndex = 0;
				Entorno.Boton(f, ">>").PerformClick();
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			Responder<fCalendario>(f =>
			{
				Entorno.Boton(f, "Deseleccionar").PerformClick();
				Clic(f, 3);
				Entorno.Boton(f, "Eliminar sesiones tácticas...").PerformClick();
			});
			Entorno.Mensaje("Yes");
			// doble clic en el día 5: sesiones técnico-tácticas, la 3
			Responder<fCalendario>(f => Raton(Casilla(f, dtInicio.AddDays(5)), "OnDoubleClick"));
			Responder<fElegirFT_TT>(f => { Control<RadioButton>(f, "rbTT").Checked = true; Entorno.Boton(f, "Aceptar").PerformClick(); });
			Responder<fSeleccionarSesionesTT>(f =>
			{
				Control<ListBox>(f, "lbSesiones").SelectedIndex = 0;
				Entorno.Boton(f, ">>").PerformClick();
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			// el día 1 en fPlanDia (botón derecho), con sus ejercicios y sus sesiones dibujados
			Responder<fCalendario>(f => Clic(f, 1, MouseButtons.Right));
			string sDibujo = null;
			Responder<fPlanDia>(f =>
			{
				try
				{
					foreach (string s in new[] { "pnlDiagramaFT", "pnlDiagramaTT" })
					{
						Control c = Control<Control>(f, s);
						c.DrawToBitmap(new Bitmap(c.Width, c.Height), new Rectangle(0, 0, c.Width, c.Height));
					}
					sDibujo = "";
				}
				catch (Exception e) { sDibujo = e.ToString(); }
				f.Close();
			});

			// guardar; los dos competidores y su ventana de test
			Responder<fCalendario>(f => Entorno.Boton(f, "Guardar planificación").PerformClick());
			Responder<fSeleccionarCompetidores>(f =>
			{
				Entorno.Controles<ListBox>(f).First().SetSelected(0, true);
				Entorno.Controles<ListBox>(f).First().SetSelected(1, true);
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			Responder<fTest>(f => Entorno.Boton(f, "Cerrar").PerformClick());

			Entorno.Boton(fl, "Nueva planificación").PerformClick();
			Assert.True(bSigueEnPaso1);
			Assert.Equal("", sDibujo);
			Assert.Equal(dtInicio.AddDays(1).ToShortDateString(), sTrasCancelar);
			Assert.Equal("Debe seleccionar la fecha del objetivo para continuar Planificación temporal", Entorno.lVistos[0]);
			// la sesión sin entrenador no se ofrece
			Assert.Equal(new[] { "Ataque (Entrenador personal)", "Defensa (Ana Ruiz)" }, sOfrecidas);
			Entorno.Olvidar();

			int iID = iOrigen + 1;
			Planificacion p = Cargar(iID);
			Assert.Equal("Campeonato de Europa", p.sObjetivo);
			Assert.Equal("001,002", p.sEntrenadores);
			Assert.Equal(new[] { dtInicio, dtInicio.AddDays(19) }, new[] { p.dtFechaInicio, p.dtFechaObjetivo });
			Assert.Equal(20, p.iNumDias);
			Assert.Equal(new[] { 0, 4, 5, 11, 12, 19 }, Fases(p));
			Assert.Equal(new[] { 0, 14 }, Dias(p.bTestFuerza));
			Assert.Equal(new[] { 1, 15 }, Dias(p.bTestVelocidad));
			Assert.Equal(new[] { 1, 2, 7 }, Enumerable.Range(0, 20).Where(i => p.sListaEjerciciosFT[i] == "MPIE001,C000001"));
			Assert.Equal(new[] { 1, 2, 7 }, Enumerable.Range(0, 20).Where(i => p.sListaEjerciciosFT[i] != null));
			Assert.Equal(new[] { null, "8,3", "8,3", null, null, "3" }, p.sListaSesionesTT.Take(6));
			Assert.Equal(2L, Entorno.Valor("SELECT COUNT(*) FROM PlanesCompetidores WHERE IDPlan = " + iID));
			DataGridView dgv = Entorno.Controles<DataGridView>(fl).First();
			Assert.Equal("Campeonato de Europa", dgv.Rows[dgv.Rows.Count - 1].Cells[1].Value);
			fl.Close();
		}

		[Fact]
		public void CopiarVariosDiasAOtrosPosterioresQueLosPisanLosDesplaza()
		{
			Preparar();
			Planificacion p = Cargar(GuardarPlan("Plan"));
			string[] sFT = (string[])p.sListaEjerciciosFT.Clone(), sTT = (string[])p.sListaSesionesTT.Clone();
			// los días 0 a 2 sobre los días 1 a 3
			fCopiarEjercicios f = new fCopiarEjercicios(p);
			Control<RadioButton>(f, "rbVariosDias").Checked = true;
			foreach (Tuple<string, int> t in new[] { Tuple.Create("dtOrigenB", 2), Tuple.Create("dtDestinoA", 1), Tuple.Create("dtDestinoB", 3) })
				typeof(fCopiarEjercicios).GetField(t.Item1, PRIVADO).SetValue(f, dtInicio.AddDays(t.Item2));
			typeof(fCopiarEjercicios).GetMethod("CopiarEjercicios", PRIVADO).Invoke(f, null);
			f.Dispose();

			Assert.Equal(sFT.Take(1).Concat(sFT.Take(3)), p.sListaEjerciciosFT.Take(4));
			Assert.Equal(sTT.Take(1).Concat(sTT.Take(3)), p.sListaSesionesTT.Take(4));
		}

		/// <summary>
		/// Una planificación nueva de 10 días desde dt con el asistente, sin etapas de acumulación ni
		/// de transformación, hasta pulsar "Guardar planificación"; sFallo[0] recoge lo que lance un paso.
		/// </summary>
		private static fNuevaPlanificacion NuevaSinEtapas(DateTime dt, string[] sFallo)
		{
			Responder<fNuevaPlanificacion>(f =>
			{
				Control<TextBox>(f, "tbObjetivo").Text = "Open de Italia";
				Control<DateTimePicker>(f, "dtpFechaInicio").Value = dt;
				Entorno.Boton(f, "...").PerformClick();
			});
			Responder<fSeleccionarEntrenadores>(f => { Entorno.Controles<ListBox>(f).First().SetSelected(0, true); Entorno.Boton(f, "Aceptar").PerformClick(); });
			Responder<fNuevaPlanificacion>(f => Entorno.Boton(f, "Crear planificación").PerformClick());
			Responder<fCalendario>(f =>
			{
				Raton(Casilla(f, dt.AddDays(9), dt), "OnMouseClick");
				Entorno.Boton(f, "Paso siguiente  >>").PerformClick();
			});
			Entorno.Mensaje("Yes");
			foreach (int iPaso in new[] { 2, 3, 4, 5, 6 })
			{
				Responder<fCalendario>(f =>
				{
					try { Entorno.Boton(f, iPaso < 6 ? "Paso siguiente  >>" : "Guardar planificación").PerformClick(); }
					catch (Exception e) { sFallo[0] = e.ToString(); }
				});
				if (iPaso < 4) Entorno.Mensaje("Yes");
			}
			return new fNuevaPlanificacion();
		}

		[Fact]
		public void UnaNuevaPlanificacionPuedeEmpezarEnLaUltimaCasillaDelMes()
		{
			Preparar();
			// el 1 de julio de 2012 fue domingo: el 31 es la última casilla del mes
			string[] sFallo = new string[1];
			fNuevaPlanificacion fn = NuevaSinEtapas(new DateTime(2012, 7, 31), sFallo);
			Responder<fSeleccionarCompetidores>(f => Entorno.Boton(f, "Cancelar").PerformClick());
			fn.ShowDialog();
			Entorno.Olvidar();

			Assert.Null(sFallo[0]);
			Assert.True(fn.getCreada());
			Planificacion p = Cargar(Convert.ToInt32(Entorno.Valor("SELECT MAX(ID) FROM Planes")));
			Assert.Equal(new[] { -1, -1, -1, -1, 0, 9 }, Fases(p));
			// el test de carrera fijo va al segundo día, el 1 de agosto
			Assert.Equal(new[] { 0 }, Dias(p.bTestFuerza));
			Assert.Equal(new[] { 1 }, Dias(p.bTestVelocidad));
		}

		[Fact]
		public void UnaNuevaPlanificacionQueNoSePuedeGuardarNoSeDaPorCreada()
		{
			Preparar();
			// la base de datos no admite la nueva planificación
			Entorno.Valor("CREATE TRIGGER tFallo BEFORE INSERT ON Planes BEGIN SELECT RAISE(ABORT, 'disco lleno'); END;");
			fNuevaPlanificacion fn = NuevaSinEtapas(dtInicio, new string[1]);
			Entorno.Mensaje("OK");
			// al cerrarse pregunta si se guarda (no); sus competidores no se piden (si se pidieran, con el
			// calendario ya cerrándose, se cancelan aquí: Entorno no responde entonces)
			Entorno.Mensaje("No");
			Timer tmr = new Timer { Interval = 100, Enabled = true };
			tmr.Tick += (o, e) => Application.OpenForms.OfType<fSeleccionarCompetidores>().FirstOrDefault()?.Close();
			fn.ShowDialog();
			tmr.Dispose();
			Entorno.Olvidar();

			Assert.False(fn.getCreada());
		}

		/// <summary>
		/// Cuando la vista previa de una hoja tenga sus páginas, se anota cuántas y se cierra.
		/// </summary>
		private static void Hoja(System.Collections.Generic.List<int> lPaginas)
		{
			Func<Form, PreviewPageInfo[]> fPaginas = f => (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", PRIVADO).GetValue(((PrintPreviewDialog)f).PrintPreviewControl);
			Entorno.Cuando(f => f is PrintPreviewDialog && fPaginas(f) != null, f => { lPaginas.Add(fPaginas(f).Length); f.Close(); });
		}

		private static string[] Fila(Form f)
		{
			return Entorno.Controles<DataGridView>(f).First().Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.FormattedValue.ToString()).ToArray();
		}

		[Fact]
		public void LosTestDeUnCompetidorSeGuardanYSeVenEnSusResultados()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			// los competidores del plan, como los guarda el calendario antes de abrir fTest
			Entorno.Valor("INSERT INTO PlanesCompetidores VALUES (" + iID + ", '001'), (" + iID + ", '002')");
			fTest ft = new fTest(iID, "001,002", Cargar(iID));
			ft.Show();
			var lPaginas = new System.Collections.Generic.List<int>();

			// fuerza: 100 kg a 5 repeticiones
			Entorno.Campo<TextBox[]>(ft, "tbFuerzaPeso")[0].Text = "100";
			Entorno.Campo<TextBox[]>(ft, "tbFuerzaRep")[0].Text = "5";
			Entorno.Mensaje("Yes");
			Entorno.Mensaje("OK");
			Entorno.Boton(ft, "Asignar").PerformClick();
			Hoja(lPaginas);
			Entorno.Boton(ft, "Imprimir hoja de test").PerformClick();
			// carrera: 60 m en 8,5 s
			ft.setTestCarrera();
			Entorno.Campo<TextBox[]>(ft, "tbVelocidadTiempo2")[0].Text = "08";
			Entorno.Campo<TextBox[]>(ft, "tbVelocidadTiempo3")[0].Text = "500";
			Entorno.Mensaje("Yes");
			Entorno.Mensaje("OK");
			Entorno.Boton(ft, "Asignar").PerformClick();
			Hoja(lPaginas);
			Entorno.Boton(ft, "Imprimir hoja de test").PerformClick();
			Entorno.Boton(ft, "Cerrar").PerformClick();

			// se confirma y se avisa de cada guardado; la hoja de fuerza tiene una página por competidor
			Assert.Equal(new[] { "¿Guardar los resultados del test de fuerza para la fecha 11/07/2011? Test del competidor 'Luis'",
				"Los resultados han sido guardados Test de fuerza", "¿Guardar los resultados del test de carrera para la fecha 12/07/2011? Test del competidor 'Luis'",
				"Los resultados han sido guardados Test de carrera" }, Entorno.lVistos);
			Assert.Equal(new[] { 2, 1 }, lPaginas);
			Entorno.Olvidar();

			fResultadosTest fr = new fResultadosTest("001", "Luis");
			fr.Show();
			Assert.Equal(new[] { "MPIE001", "Sentadilla", "112,5 kg" }, Fila(fr).Take(3));
			Control<RadioButton>(fr, "rbCarrera").Checked = true;
			Assert.Equal(new[] { "C000001", "Carrera de 60 metros", "60 m", "0:08.500" }, Fila(fr));
			fr.Close();
			// la otra competidora no tiene resultados
			fr = new fResultadosTest("002", "Eva");
			fr.Show();
			Assert.Empty(Entorno.Controles<DataGridView>(fr).First().Rows.Cast<DataGridViewRow>());
			fr.Close();
		}

		[Fact]
		public void UnaPestanaSinFechasDeTestSeQuedaSinFecha()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			Entorno.Valor("DELETE FROM PlanesTestVelocidad WHERE IDPlan = " + iID);
			fTest ft = new fTest(iID, "001,002", Cargar(iID));
			ft.Show();

			// sin fecha no hay test que guardar ni hoja que imprimir
			ft.setTestCarrera();
			Assert.Empty(Entorno.Campo<ComboBox>(ft, "cbFecha").Items);
			Assert.False(Entorno.Boton(ft, "Asignar").Enabled || Entorno.Boton(ft, "Imprimir hoja de test").Enabled);
			ft.setTestFuerza();
			Assert.Equal(dtInicio.ToShortDateString(), Entorno.Campo<ComboBox>(ft, "cbFecha").Text);
			Assert.True(Entorno.Boton(ft, "Imprimir hoja de test").Enabled);
			Entorno.Boton(ft, "Cerrar").PerformClick();
		}

		[Fact]
		public void SinElFicheroDeDatosLosTestAvisanYSeCierran()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			Planificacion p = Cargar(iID);
			System.IO.File.Delete(System.IO.Path.Combine(Global.sPath, "Data", "MiveVio.dat"));

			Entorno.Mensaje("OK");
			fTest ft = new fTest(iID, "001,002", p);
			ft.setTestCarrera();
			Assert.Equal(DialogResult.Cancel, ft.ShowDialog());
			ft.Dispose();
			Assert.StartsWith("Ha ocurrido un error accediendo a la base de datos", Entorno.lVistos.Single());
			Entorno.Olvidar();
		}

		[Fact]
		public void LaHojaDeFuerzaDeUnPlanSinCompetidoresSeImprime()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			Ejercicio[] tEjercicios = { new Ejercicio { sCodigo = "MPIE001", sDescripcion = "Sentadilla" } };
			PrintDocument pd = Entorno.Campo<PrintDocument>(new rTestFuerza(iID, dtInicio.ToShortDateString(), "001", "Entrenador personal",
				"Campeonato de Europa", "Acumulación", 1, tEjercicios), "pdImpresion");
			PreviewPrintController ppc = new PreviewPrintController();
			pd.PrintController = ppc;

			// una hoja sin nombre de atleta, para rellenar a mano
			pd.Print();
			Assert.Single(ppc.GetPreviewPageInfo());
		}

		[Fact]
		public void UnaPlanificacionAbiertaSeGuardaConSuMismoID()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			// se abre en el paso 6: la sesión 8 el día 3, y al cerrar se guarda
			Responder<fPlanificacion>(f => { Clic(f, 3); Entorno.Boton(f, "Asignar sesiones tácticas...").PerformClick(); }, f => EnPaso(f, 6));
			Responder<fSeleccionarSesionesTT>(f =>
			{
				Control<ListBox>(f, "lbSesiones").SelectedIndex = 1;
				Entorno.Boton(f, ">>").PerformClick();
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			Responder<fPlanificacion>(f => Entorno.Boton(f, "Cerrar").PerformClick());
			Entorno.Mensaje("Yes");
			Entorno.Boton(fl, "Abrir planificación").PerformClick();
			Entorno.Olvidar();
			fl.Close();

			Assert.Equal(1L, Entorno.Valor("SELECT COUNT(*) FROM Planes WHERE PT = 0"));
			Planificacion p = Cargar(iID);
			Assert.Equal(new[] { null, null, "3", "8", null }, p.sListaSesionesTT.Take(5));
			Assert.Equal("MPIE001,C000001", p.sListaEjerciciosFT[0]);
			Assert.Equal(new[] { 0, 3, 4, 7, 8, 9 }, Fases(p));
			Assert.Equal("001,002", p.sEntrenadores);
		}

		[Fact]
		public void UnaPlanificacionAbiertaSinAcumulacionRehaceSuTransformacion()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa", false);
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			// de vuelta al paso 3, la transformación acaba el día 5, y se guarda
			string sFallo = null;
			Responder<fPlanificacion>(f =>
			{
				try
				{
					for (int i = 0; i < 3; i++) Entorno.Boton(f, "<<  Paso anterior").PerformClick();
					Clic(f, 5);
					for (int i = 0; i < 3; i++) Entorno.Boton(f, "Paso siguiente  >>").PerformClick();
					Entorno.Boton(f, "Guardar planificación").PerformClick();
				}
				catch (Exception e) { sFallo = e.ToString(); f.Close(); }
			}, f => EnPaso(f, 6));
			Entorno.Mensaje("Yes");
			Entorno.Boton(fl, "Abrir planificación").PerformClick();
			Entorno.Olvidar();
			fl.Close();

			Assert.Null(sFallo);
			Assert.Equal(new[] { -1, -1, 0, 5, 6, 9 }, Fases(Cargar(iID)));
		}

		[Fact]
		public void UnaPlanificacionAbiertaQueNoSePuedeBorrarNoSeVuelveAGuardar()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			// la base de datos no deja borrar el plan guardado
			Entorno.Valor("CREATE TRIGGER tFallo BEFORE DELETE ON Planes BEGIN SELECT RAISE(ABORT, 'bloqueada'); END;");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			// un paso atrás y adelante, y al cerrar se guarda: sólo se avisa de que no se pudo borrar
			Responder<fPlanificacion>(f =>
			{
				Entorno.Boton(f, "<<  Paso anterior").PerformClick();
				Entorno.Boton(f, "Paso siguiente  >>").PerformClick();
				Entorno.Boton(f, "Cerrar").PerformClick();
			}, f => EnPaso(f, 6));
			Entorno.Mensaje("Yes");
			Entorno.Mensaje("OK");
			Entorno.Mensaje("OK");
			Entorno.Boton(fl, "Abrir planificación").PerformClick();
			string[] sVistos = Entorno.lVistos.ToArray();
			Entorno.Olvidar();
			fl.Close();

			Assert.Equal(2, sVistos.Length);
			Assert.Contains("bloqueada", sVistos[1]);
			Assert.Equal(new[] { 0, 3, 4, 7, 8, 9 }, Fases(Cargar(iID)));
		}

		[Fact]
		public void LosTestDeUnDiaPosteriorSeGuardanDesdeLaPlanificacionAbierta()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			// otro test de carrera el día 6, y los competidores del plan
			Entorno.Valor("INSERT INTO PlanesTestVelocidad VALUES (" + iID + ", 6); INSERT INTO PlanesCompetidores VALUES (" + iID + ", '001'), (" + iID + ", '002')");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			// el icono de fuerza abre los test en su pestaña; el de carrera del día 6, en la de carrera
			var lPestanas = new System.Collections.Generic.List<int>();
			Responder<fPlanificacion>(f =>
			{
				ClicTest(f, "pbTestFuerza", 0);
				ClicTest(f, "pbTestVelocidad", 6);
				Entorno.Boton(f, "Cerrar").PerformClick();
			}, f => EnPaso(f, 6));
			Responder<fTest>(f => { lPestanas.Add(Control<TabControl>(f, "tcTest").SelectedIndex); Entorno.Boton(f, "Cerrar").PerformClick(); });
			Responder<fTest>(f =>
			{
				lPestanas.Add(Control<TabControl>(f, "tcTest").SelectedIndex);
				Entorno.Campo<ComboBox>(f, "cbFecha").SelectedItem = dtInicio.AddDays(6).ToShortDateString();
				Entorno.Campo<TextBox[]>(f, "tbVelocidadTiempo2")[0].Text = "08";
				Entorno.Campo<TextBox[]>(f, "tbVelocidadTiempo3")[0].Text = "500";
				Entorno.Boton(f, "Asignar").PerformClick();
			});
			Entorno.Mensaje("Yes");
			Entorno.Mensaje("OK");
			Responder<fTest>(f => Entorno.Boton(f, "Cerrar").PerformClick());
			Entorno.Boton(fl, "Abrir planificación").PerformClick();
			Entorno.Olvidar();
			fl.Close();

			Assert.Equal(new[] { 0, 1 }, lPestanas);
			DataRow dr = Entorno.Consulta("SELECT IDCompetidor, TiempoSegundos, TiempoMilisegundos, Fecha FROM PlanesCompetidorTestVelocidad WHERE IDPlan = " + iID).Rows.Cast<DataRow>().Single();
			Assert.Equal(new object[] { "001", 8L, 500L, dtInicio.AddDays(6) }, dr.ItemArray);
		}

		/// <summary>
		/// Las páginas del informe físico de resultados del plan, pedido desde la lista.
		/// </summary>
		private static string[] InformeResultados(fListaPlanificaciones fl, int iID)
		{
			var lPaginas = new System.Collections.Generic.List<string>();
			Func<Form, PreviewPageInfo[]> fPaginas = f => (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", PRIVADO).GetValue(((PrintPreviewDialog)f).PrintPreviewControl);
			Entorno.Cuando(f => f is PrintPreviewDialog && fPaginas(f) != null, f =>
			{
				foreach (PreviewPageInfo ppi in fPaginas(f))
				{
					System.IO.MemoryStream ms = new System.IO.MemoryStream();
					ppi.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					lPaginas.Add(Convert.ToBase64String(ms.ToArray()));
				}
				f.Close();
			});
			Elegir(fl, iID);
			Entorno.Boton(fl, "Informe físico de resultados").PerformClick();
			return lPaginas.ToArray();
		}

		[Fact]
		public void LosResultadosDeLaCompeticionSeGuardanYSalenEnSuInforme()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			Entorno.Valor("INSERT INTO PlanesCompetidores VALUES (" + iID + ", '001'), (" + iID + ", '002')");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			// Luis, bronce con falta de fuerza; Eva, oro con falta de velocidad y de resistencia
			Action<Form> aResultados = f => Entorno.Controles<Button>(f).FirstOrDefault(b => b.Text == "Resultados de la competición...")?.PerformClick();
			Responder<fPlanificacion>(f => { aResultados(f); aResultados(f); Entorno.Boton(f, "Cerrar").PerformClick(); }, f => EnPaso(f, 6));
			Responder<fResultadosCompeticion>(f =>
			{
				ComboBox[] cb = Entorno.Controles<ComboBox>(f).ToArray();
				CheckBox[] ck = Entorno.Controles<CheckBox>(f).ToArray();
				cb[0].SelectedIndex = 2;
				cb[1].SelectedIndex = 0;
				ck[0].Checked = ck[4].Checked = ck[5].Checked = true;
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			// al volver a abrirlo se ve lo guardado
			string sVisto = null;
			Responder<fResultadosCompeticion>(f =>
			{
				sVisto = string.Join(" ", Entorno.Controles<Control>(f).Where(c => c is ComboBox || c is CheckBox).Select(c => c is CheckBox ? (((CheckBox)c).Checked ? "x" : "-") : c.Text));
				Entorno.Boton(f, "Cancelar").PerformClick();
			});
			Entorno.Boton(fl, "Abrir planificación").PerformClick();
			Assert.Equal("Medalla de Bronce x - - Medalla de Oro - x x", sVisto);

			// las páginas del informe son las de esos resultados
			string[] sPaginas = InformeResultados(fl, iID);
			Entorno.Valor("DELETE FROM PlanesResultados; INSERT INTO PlanesResultados VALUES (" + iID + ", '001', 3, 'x--'), (" + iID + ", '002', 1, '-xx')");
			Assert.Equal(2, sPaginas.Length);
			Assert.Equal(InformeResultados(fl, iID), sPaginas);
			Entorno.Olvidar();
			fl.Close();
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void UnaPlanificacionSeAdaptaAUnPlazoMasLargo(bool bFaseA)
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa", bFaseA);
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			// cuatro días más al principio, otro objetivo y sólo la segunda entrenadora
			Responder<fAdaptarPlan>(f =>
			{
				Control<TextBox>(f, "tbObjetivo").Text = "Open de Francia";
				Control<DateTimePicker>(f, "dtpFechaInicio").Value = dtInicio.AddDays(-4);
				Entorno.Boton(f, "...").PerformClick();
			});
			Responder<fSeleccionarEntrenadores>(f =>
			{
				Entorno.Controles<ListBox>(f).First().SetSelected(1, true);
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			Responder<fAdaptarPlan>(f => Entorno.Boton(f, "Aceptar").PerformClick());
			Entorno.Boton(fl, "Adaptar planificación a otra fecha").PerformClick();
			Entorno.Olvidar();
			fl.Close();

			Planificacion p = Cargar(iID + 1);
			Assert.Equal("Open de Francia", p.sObjetivo);
			Assert.Equal("002", p.sEntrenadores);
			Assert.Equal(new[] { dtInicio.AddDays(-4), dtInicio.AddDays(9) }, new[] { p.dtFechaInicio, p.dtFechaObjetivo });
			Assert.Equal(14, p.iNumDias);
			// la primera etapa se alarga hasta el día 0 y las demás se desplazan; la que no hay sigue sin estar
			Assert.Equal(bFaseA ? new[] { 0, 7, 8, 11, 12, 13 } : new[] { -1, -1, 0, 11, 12, 13 }, Fases(p));
			Assert.Equal("MPIE001,C000001", p.sListaEjerciciosFT[4]);
			Assert.Equal("3", p.sListaSesionesTT[6]);
			Assert.Equal(new[] { 0 }, Dias(p.bTestFuerza));
			Assert.Equal(new[] { 1 }, Dias(p.bTestVelocidad));
			// el original sigue igual
			Assert.Equal(10, Cargar(iID).iNumDias);
		}

		[Fact]
		public void UnaAdaptacionMasCortaSeRechazaYCancelarNoGuardaNada()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();
			Elegir(fl, iID);

			Responder<fAdaptarPlan>(f =>
			{
				Control<DateTimePicker>(f, "dtpFechaInicio").Value = dtInicio.AddDays(1);
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			Entorno.Mensaje("OK");
			Entorno.Pulsar("Adaptar planificación", "Cancelar");
			Entorno.Boton(fl, "Adaptar planificación a otra fecha").PerformClick();
			Assert.Contains("al menos 10 días", Entorno.lVistos.Single());
			Entorno.Olvidar();
			fl.Close();

			Assert.Equal(1L, Entorno.Valor("SELECT COUNT(*) FROM Planes WHERE PT = 0"));
		}

		[Fact]
		public void UnaPlanificacionSeClonaYSeEliminaConTodasSusFilas()
		{
			Preparar();
			int iID = GuardarPlan("Campeonato de Europa");
			Entorno.Valor("INSERT INTO PlanesCompetidores VALUES (" + iID + ", '001');" +
				"INSERT INTO PlanesCompetidorTestFuerza VALUES (" + iID + ", '001', 'MPIE001', 112.5, '2011-07-11 00:00:00');" +
				"INSERT INTO PlanesCompetidorTestVelocidad VALUES (" + iID + ", '001', 'C000001', 60, 0, 8, 500, '2011-07-12 00:00:00');" +
				"INSERT INTO PlanesResultados VALUES (" + iID + ", '001', 1, '---');");
			fListaPlanificaciones fl = new fListaPlanificaciones();
			fl.Show();

			Elegir(fl, iID);
			Entorno.Mensaje("Yes");
			Entorno.Boton(fl, "Clonar planificación").PerformClick();
			Planificacion p = Cargar(iID + 1);
			Assert.Equal("Campeonato de Europa (copia)", p.sObjetivo);
			Assert.Equal("MPIE001,C000001", p.sListaEjerciciosFT[0]);
			Assert.Equal("3", p.sListaSesionesTT[2]);

			Elegir(fl, iID);
			Entorno.Mensaje("Yes");
			Entorno.Boton(fl, "Eliminar planificación").PerformClick();
			Entorno.Olvidar();
			Assert.Equal(1, Entorno.Controles<DataGridView>(fl).First().Rows.Count);
			fl.Close();

			Assert.Equal(0L, Entorno.Valor("SELECT COUNT(*) FROM Planes WHERE ID = " + iID));
			foreach (string sTabla in new[] { "PlanesEntrenadores", "PlanesCompetidores", "PlanesEjerciciosFisicoTecnicos", "PlanesSesionesTecnicoTacticas",
				"PlanesTestFuerza", "PlanesTestVelocidad", "PlanesCompetidorTestFuerza", "PlanesCompetidorTestVelocidad", "PlanesResultados" })
				Assert.Equal(0L, Entorno.Valor("SELECT COUNT(*) FROM " + sTabla + " WHERE IDPlan = " + iID));
			Assert.Equal("Campeonato de Europa (copia)", Cargar(iID + 1).sObjetivo);
		}
	}
}
