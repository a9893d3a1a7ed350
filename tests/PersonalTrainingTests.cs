/*
 * Runs Personal Training from the main window by invoking its private click handler, while
 * Entorno.Cuando hooks fill in fPersonalTraining and the dialogs it opens as they appear. Each
 * hook and prepared answer must be registered before PulsarPT, because the forms open inside that
 * call. The tests cover the path with no competitor, a plan copied from template plan 0 with an
 * extra competitor, rejections for age and duration, and a trainer whose plan cannot act as a
 * template.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Personal Training desde el botón de la ventana principal: la planificación sale de la
	/// plantilla de los datos de origen (plan 0, 8 semanas, entrenador "001", de 12 a 45 años).
	/// </summary>
	public class PersonalTrainingTests
	{
		/// <summary>La ventana principal, con su bienvenida respondida.</summary>
		private static fPrincipal Principal()
		{
			Entorno.Preparar();
			Entorno.Olvidar();
			// fInicio is closed as soon as it appears, so the main window can be built without
			// waiting on it.
			Entorno.Cuando(f => f is fInicio, f => f.Close());
			return new fPrincipal();
		}

		/// <summary>Pulsa el botón de Personal Training como lo hace un clic.</summary>
		private static void PulsarPT(fPrincipal fp)
		{
			// fp is passed as the sender, in the same way a mouse click reaches the handler.
			typeof(fPrincipal).GetMethod("pbPT_Click", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(fp, new object[] { fp, EventArgs.Empty });
		}

		private static void Competidor(string sID, string sNombre, int iEdad)
		{
			// The birth date is iEdad years and one day before today, so the competitor's age is
			// exactly iEdad whenever the test runs; for example, 30 gives a date 30 years and one
			// day back.
			Entorno.Valor("INSERT INTO Competidores (ID, Nombre, FechaNacimiento) VALUES ('" + sID + "', '" + sNombre + "', '" +
				DateTime.Today.AddYears(-iEdad).AddDays(-1).ToString("yyyy-MM-dd") + " 00:00:00')");
		}

		/// <summary>Cuando se abra Personal Training, se hace algo en él y se pulsa un botón.</summary>
		private static void EnPT(Action<Form> aAccion, string sBoton)
		{
			Entorno.Cuando(f => f is fPersonalTraining, f =>
			{
				aAccion(f);
				Entorno.Boton(f, sBoton).PerformClick();
			});
		}

		[Fact]
		public void CreaLaPlanificacionDeLaPlantillaConOtroCompetidorYLaAbreEnElCalendario()
		{
			fPrincipal fp = Principal();

			// Sin competidores se ofrece uno nuevo (fCompetidor) y el formulario no se muestra
			Entorno.Mensaje("Yes");
			Fichas.Ficha<fCompetidor>("Luis Gómez", "Aceptar",
				c => Fichas.Control<DateTimePicker>(c, "dtpFechaNacimiento").Value = DateTime.Today.AddYears(-20));
			PulsarPT(fp);
			// The dialog created a competitor, which receives ID 001.
			Assert.Contains("No hay ningún competidor registrado", Entorno.lVistos.Single());
			Assert.Equal("Luis Gómez", Entorno.Consulta("SELECT Nombre FROM Competidores WHERE ID = '001'").Rows[0][0]);

			Competidor("002", "Ana Sanz", 30);
			string sTitulo = null;
			EnPT(f =>
			{
				// tbEdad shows 20, the age of the first competitor, and tbDiasPreparacion shows
				// the template's 56 days.
				Assert.Equal("20", Fichas.Control<TextBox>(f, "tbEdad").Text);
				Assert.Equal("56", Fichas.Control<TextBox>(f, "tbDiasPreparacion").Text);
				Fichas.Control<TextBox>(f, "tbObjetivo").Text = "Campeonato";
				Fichas.Control<CheckBox>(f, "cbCompetidores").Checked = true;
			}, "Crear planificación");
			Entorno.Cuando(f => f is fSeleccionarCompetidores, f =>
			{
				// Index 1 in the list is selected, and the later query shows this is competitor
				// 002.
				Entorno.Controles<ListBox>(f).Single().SetSelected(1, true);
				Entorno.Boton(f, "Aceptar").PerformClick();
			});
			// The calendar's title is captured and the calendar closed, which lets PulsarPT
			// return.
			Entorno.Cuando(f => f is fPlanificacion, f => { sTitulo = f.Text; f.Close(); });
			PulsarPT(fp);
			fp.Dispose();

			Assert.Equal("Planificación temporal: 'Campeonato'", sTitulo);
			DataRow drPlan = Entorno.Consulta("SELECT * FROM Planes WHERE Objetivo = 'Campeonato'").Rows.Cast<DataRow>().Single();
			string sID = drPlan["ID"].ToString();
			// NumDias is read back from SQLite as a long; PT is false, so the new plan is an
			// ordinary plan and not a template.
			Assert.Equal(56L, drPlan["NumDias"]);
			Assert.False((bool)drPlan["PT"]);
			Assert.Equal("001", Entorno.Consulta("SELECT IDEntrenador FROM PlanesEntrenadores WHERE IDPlan = " + sID).Rows[0][0]);
			Assert.Equal(new[] { "001", "002" }, Entorno.Consulta("SELECT IDCompetidor FROM PlanesCompetidores WHERE IDPlan = " + sID +
				" ORDER BY IDCompetidor").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
			// Empezando en lunes, cada día lleva los ejercicios del mismo día de la plantilla
			string sDias = "SELECT Dia, NumEjercicio, CodigoEjercicio, CargasM FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = ";
			Assert.Equal(Entorno.Consulta(sDias + "0 ORDER BY Dia, NumEjercicio").Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)),
				Entorno.Consulta(sDias + sID + " ORDER BY Dia, NumEjercicio").Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
		}

		[Fact]
		public void RechazaUnCompetidorFueraDeEdadYMenosDeSieteDias()
		{
			fPrincipal fp = Principal();
			Competidor("001", "Pablo Niño", 10);

			// The first attempt keeps the default dates, and the second moves the objective date
			// five days after the start, below the seven-day minimum.
			EnPT(f => Fichas.Control<TextBox>(f, "tbObjetivo").Text = "Torneo", "Crear planificación");
			Entorno.Mensaje("OK");
			EnPT(f =>
			{
				DateTimePicker dtpInicio = Fichas.Control<DateTimePicker>(f, "dtpFechaInicio");
				Fichas.Control<DateTimePicker>(f, "dtpFechaObjetivo").Value = dtpInicio.Value.AddDays(5);
			}, "Crear planificación");
			Entorno.Mensaje("OK");
			EnPT(f => { }, "Volver");
			PulsarPT(fp);
			fp.Dispose();

			// Both attempts were refused with one message each, in this order.
			Assert.Equal(2, Entorno.lVistos.Count);
			Assert.Contains("sólo diseña planificaciones para competidores con un mínimo de 12 años", Entorno.lVistos[0]);
			Assert.Contains("La duración mínima para una planificación es de 7 días", Entorno.lVistos[1]);
			// Only the template plan remains, so neither refused attempt created a plan.
			Assert.Equal(1, Entorno.Consulta("SELECT * FROM Planes").Rows.Count);
		}

		[Fact]
		public void UnEntrenadorConPlantillaSinEdadesNoCreaLaPlanificacion()
		{
			Entorno.Preparar();
			Competidor("001", "Luis Gómez", 20);
			// Trainer 002 is linked only to plan 1, which the expected message shows cannot serve
			// as a Personal Training template.
			Entorno.Valor("INSERT INTO Entrenadores VALUES ('002', 'Ana Ruiz', NULL, NULL, NULL, NULL);" +
				"INSERT INTO Planes VALUES (1, 'Plantilla sin edades', '2024-01-01 00:00:00', '2024-02-25 00:00:00', 56, 0, 21, 42, 20, 41, 55, 1);" +
				"INSERT INTO PlanesEntrenadores VALUES (1, '002');");

			fPersonalTraining f = new fPersonalTraining();
			f.Show();
			ComboBox cb = Fichas.Control<ComboBox>(f, "cbEntrenador");
			cb.SelectedIndex = cb.Items.IndexOf("Ana Ruiz");
			Fichas.Control<TextBox>(f, "tbObjetivo").Text = "Torneo";
			Entorno.Mensaje("OK");
			// CrearPlanificacion is called directly through reflection instead of through a
			// button.
			typeof(fPersonalTraining).GetMethod("CrearPlanificacion", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
			f.Close();

			Assert.Contains("Ha ocurrido un error al seleccionar una plantilla de Personal Training", Entorno.lVistos.Single());
			// Planes holds only the template and plan 1, so nothing was created.
			Assert.Equal(2, Entorno.Consulta("SELECT * FROM Planes").Rows.Count);
		}
	}
}
