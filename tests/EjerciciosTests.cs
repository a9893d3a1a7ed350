using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Gestión de ejercicios (fGestionEjercicios) sobre el catálogo que se distribuye.
	/// </summary>
	public class EjerciciosTests
	{
		private static string sPath;
		private const string SI = "Yes";

		[Fact]
		public void CategoriasBusquedaYSeleccion()
		{
			Con(f =>
			{
				Pulsar(f, "Pliométricos");
				Assert.Equal(new[] { "PLAN001", "PLAN002", "PSAL001", "PSAL002" }, Codigos(f));

				// La búsqueda queda dentro de la categoría y se olvida al cambiarla
				Pulsar(f, "Musculación");
				C<TextBox>(f, "tbBuscar").Text = "press";
				Assert.Equal(new[] { "MHOM001", "MPEC001" }, Codigos(f));
				Pulsar(f, "Carrera");
				Assert.Equal(new[] { "C000001", "C000002", "C000003", "C000004" }, Codigos(f));

				// Carrera: distancia, salvo C000004
				NumericUpDown nud = C<NumericUpDown>(f, "nudDistancia");
				Seleccionar(f, "C000002");
				Assert.Equal("Carrera de 400 metros", C<TextBox>(f, "tbNombre").Text);
				Assert.True(nud.Visible);
				Assert.Equal(400m, nud.Value);
				Seleccionar(f, "C000004");
				Assert.False(nud.Visible);

				// Musculación: subcategoría e imagen; los de origen no se eliminan
				Utiles.GuardarImagen(new Bitmap(120, 96), Global.sPathEjercicios + "MPEC001");
				Pulsar(f, "Musculación");
				Seleccionar(f, "MPEC001");
				Assert.Equal("Pectorales", C<TextBox>(f, "tbSubcategoria").Text);
				Assert.NotNull(C<PictureBox>(f, "pbImagen").Image);
				Assert.False(C<Button>(f, "btnEliminar").Enabled);
				Seleccionar(f, "MPIE001");
				Assert.Equal("Piernas", C<TextBox>(f, "tbSubcategoria").Text);
				Assert.Null(C<PictureBox>(f, "pbImagen").Image);
			});
		}

		[Fact]
		public void NuevosEjercicios()
		{
			Con(f =>
			{
				// Musculación, subcategoría Piernas, con imagen recortada en fFoto
				string sFichero = Path.Combine(sPath, "foto.png");
				new Bitmap(600, 300).Save(sFichero, System.Drawing.Imaging.ImageFormat.Png);
				Pulsar(f, "Musculación");
				Nuevo(f, "Sentadilla búlgara", sFichero);
				Assert.Equal("Sentadilla búlgara", Entorno.Valor("SELECT Nombre FROM Ejercicios WHERE Codigo = 'MPIE003'"));
				Assert.Equal(new Size(240, 192), Utiles.CargarImagen(Global.sPathEjercicios + "MPIE003").Size);
				Assert.True(File.Exists(Global.sPathGifs + "MPIE003"));
				Assert.Null(C<PictureBox>(f, "pbImagenNuevo").Image);
				// El nuevo queda seleccionado, y éste sí se puede eliminar
				Assert.Equal("Sentadilla búlgara", C<TextBox>(f, "tbNombre").Text);
				Assert.True(C<Button>(f, "btnEliminar").Enabled);

				// Carrera, con su distancia
				Pulsar(f, "Carrera");
				C<NumericUpDown>(f, "nudDistanciaNuevo").Value = 150;
				Nuevo(f, "Carrera de 150 metros", null);
				Assert.Equal("150", Entorno.Valor("SELECT Distancia FROM Ejercicios WHERE Codigo = 'C000005'"));

				// Sin nombre no se puede añadir
				Assert.False(C<Button>(f, "btnNuevo").Enabled);
			});
		}

		[Fact]
		public void CambiarNombre()
		{
			Con(f =>
			{
				Pulsar(f, "Carrera");
				Seleccionar(f, "C000002");
				C<TextBox>(f, "tbNombre").Text = "Carrera de 300 metros";
				C<NumericUpDown>(f, "nudDistancia").Value = 300;
				Pulsar(f, "Aplicar cambios");
				Assert.Equal("Carrera de 300 metros", Entorno.Valor("SELECT Nombre FROM Ejercicios WHERE Codigo = 'C000002'"));
				Assert.Equal("300", Entorno.Valor("SELECT Distancia FROM Ejercicios WHERE Codigo = 'C000002'"));

				// Sin nombre se rechaza
				C<TextBox>(f, "tbNombre").Text = "";
				Entorno.Mensaje("OK");
				Pulsar(f, "Aplicar cambios");
				Assert.Contains("El ejercicio debe tener un nombre", Entorno.lVistos.Single());
				Assert.Equal("Carrera de 300 metros", Entorno.Valor("SELECT Nombre FROM Ejercicios WHERE Codigo = 'C000002'"));
			});
		}

		[Fact]
		public void EliminarEjercicio()
		{
			Con(f =>
			{
				Pulsar(f, "Musculación");
				Nuevo(f, "Zancada", null);
				Nuevo(f, "Sentadilla frontal", null);
				Utiles.GuardarImagen(new Bitmap(240, 192), Global.sPathEjercicios + "MPIE004");
				// Un plan y un test de fuerza usan MPIE004
				Entorno.Valor("INSERT INTO Planes VALUES (1, 'Campeonato', '2024-03-01 00:00:00', '2024-06-01 00:00:00', 92, 0, 30, 60, 29, 59, 91, 0)");
				Entorno.Valor("INSERT INTO PlanesEjerciciosFisicoTecnicos VALUES (1, 0, 0, 'MPIE004', '1', '', '', '', '', '', '', '', '', 0)");
				Entorno.Valor("INSERT INTO PlanesCompetidorTestFuerza VALUES (1, '001', 'MPIE004', 80, '2024-03-01 00:00:00')");

				// Usado en un plan: se rechaza
				Seleccionar(f, "MPIE004");
				Entorno.Mensaje(SI);
				Entorno.Mensaje("OK");
				Pulsar(f, "Eliminar ejercicio");
				Assert.Contains("Campeonato", Entorno.lVistos[1]);
				Assert.Equal(1L, Entorno.Valor("SELECT COUNT(*) FROM Ejercicios WHERE Codigo = 'MPIE004'"));

				// Sin usar: se elimina y los siguientes se renumeran, en planes, tests e imágenes
				Seleccionar(f, "MPIE003");
				Entorno.Mensaje(SI);
				Pulsar(f, "Eliminar ejercicio");
				Assert.Equal("Sentadilla frontal", Entorno.Valor("SELECT Nombre FROM Ejercicios WHERE Codigo = 'MPIE003'"));
				Assert.Equal(0L, Entorno.Valor("SELECT COUNT(*) FROM Ejercicios WHERE Codigo = 'MPIE004'"));
				Assert.Equal("MPIE003", Entorno.Valor("SELECT CodigoEjercicio FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = 1"));
				Assert.Equal("MPIE003", Entorno.Valor("SELECT CodigoEjercicio FROM PlanesCompetidorTestFuerza WHERE IDPlan = 1"));
				Assert.True(File.Exists(Global.sPathEjercicios + "MPIE003"));
				Assert.False(File.Exists(Global.sPathEjercicios + "MPIE004"));
			});
		}

		/// <summary>
		/// Solo la plantilla de Personal Training (plan 0, PT = 1) usa MPIE003, o lo usa una fila de
		/// un plan que ya no existe (la comprobación falla): en los dos casos no se elimina.
		/// </summary>
		[Theory]
		[InlineData(0, "'Personal Training 8 semanas'")]
		[InlineData(77, "error accediendo a la base de datos")]
		public void EliminarEjercicioUsadoOSinPoderComprobarloNoLoElimina(int iPlan, string sAviso)
		{
			Con(f =>
			{
				Pulsar(f, "Musculación");
				Nuevo(f, "Zancada", null);
				Entorno.Valor("INSERT INTO PlanesEjerciciosFisicoTecnicos VALUES (" + iPlan + ", 55, 50, 'MPIE003', '1', '', '', '', '', '', '', '', '', 0)");
				Seleccionar(f, "MPIE003");
				Entorno.Mensaje(SI);
				Entorno.Mensaje("OK");
				Pulsar(f, "Eliminar ejercicio");
				Assert.Contains(sAviso, Entorno.lVistos[1]);
				Assert.Equal(1L, Entorno.Valor("SELECT COUNT(*) FROM Ejercicios WHERE Codigo = 'MPIE003'"));
			});
		}

		[Fact]
		public void EliminarElUltimoEjercicioBorraSusResultadosDeTest()
		{
			Con(f =>
			{
				Pulsar(f, "Musculación");
				Nuevo(f, "Zancada", null);
				Entorno.Valor("INSERT INTO PlanesCompetidorTestFuerza VALUES (1, '001', 'MPIE003', 80, '2024-03-01 00:00:00')");
				// El último de su subcategoría: no hay nada que renumerar
				Seleccionar(f, "MPIE003");
				Entorno.Mensaje(SI);
				Pulsar(f, "Eliminar ejercicio");
				Assert.Equal(0L, Entorno.Valor("SELECT COUNT(*) FROM Ejercicios WHERE Codigo = 'MPIE003'"));
				Assert.Equal(0L, Entorno.Valor("SELECT COUNT(*) FROM PlanesCompetidorTestFuerza WHERE CodigoEjercicio = 'MPIE003'"));
			});
		}

		[Fact]
		public void SinBaseDeDatosLaGestionAvisaYVuelveALaListaDeEntrenadores()
		{
			fListaEntrenadores fLista = Fichas.Lista<fListaEntrenadores>();
			Entorno.Valor("DROP TABLE Subcategorias");
			Entorno.Olvidar();
			Entorno.Mensaje("OK");
			Entorno.Boton(fLista, "Gestión de ejercicios").PerformClick();
			Assert.Contains("error accediendo a la base de datos", Entorno.lVistos.Single());
			Assert.True(fLista.Visible);
			fLista.Close();
		}

		[Fact]
		public void ReestablecerOrigen()
		{
			Con(f =>
			{
				Pulsar(f, "Carrera");
				Nuevo(f, "Carrera de 150 metros", null);
				Seleccionar(f, "C000001");
				C<TextBox>(f, "tbNombre").Text = "Otro nombre";
				Pulsar(f, "Aplicar cambios");

				Entorno.Mensaje(SI);
				Entorno.Mensaje("OK");
				Pulsar(f, "Reestablecer ejercicios de origen");
				Assert.Contains("reestablecidos correctamente", Entorno.lVistos[1]);
				Assert.Equal(Entorno.Valor("SELECT COUNT(*) FROM EjerciciosOrigen"), Entorno.Valor("SELECT COUNT(*) FROM Ejercicios"));
				Assert.Equal(0L, Entorno.Valor("SELECT COUNT(*) FROM (SELECT * FROM Ejercicios EXCEPT SELECT * FROM EjerciciosOrigen)"));
			});
		}

		[Fact]
		public void VisualizarEjecucion()
		{
			Con(f =>
			{
				Pulsar(f, "Carrera");
				Seleccionar(f, "C000001");
				Entorno.Mensaje("OK");
				Pulsar(f, "Visualizar ejecución");
				Assert.Contains("no está disponible", Entorno.lVistos.Single());

				// Con vídeo se abre el reproductor, titulado con el nombre del ejercicio
				File.WriteAllBytes(Global.sPathVideos + "C000001", new byte[64]);
				string sTitulo = null;
				Entorno.Cuando(v => v is fVideoDX, v => { sTitulo = v.Text; Entorno.Boton(v, "Cerrar").PerformClick(); });
				Pulsar(f, "Visualizar ejecución");
				Assert.Equal("Carrera de 60 metros", sTitulo);
				Assert.Single(Entorno.lVistos);
			});
		}

		/// <summary>
		/// Añade un ejercicio en la categoría actual; con imagen, la elige en el diálogo de ficheros
		/// y acepta el recorte de fFoto.
		/// </summary>
		private static void Nuevo(fGestionEjercicios f, string sNombre, string sFichero)
		{
			C<TextBox>(f, "tbNombreNuevo").Text = sNombre;
			if (sFichero != null)
			{
				Entorno.Archivo(Entorno.Campo<FileDialog>(f, "dlgFoto"), sFichero);
				Pulsar(f, "...");
				Assert.Equal(new Size(240, 192), C<PictureBox>(f, "pbImagenNuevo").Image.Size);
			}
			Pulsar(f, "Añadir ejercicio");
		}


		/// <summary>
		/// Abre la ventana con datos nuevos y hace el trabajo cuando ya se ve.
		/// </summary>
		private static void Con(Action<fGestionEjercicios> aTrabajo)
		{
			sPath = Entorno.Preparar();
			Entorno.Olvidar();
			fGestionEjercicios f = new fGestionEjercicios();
			Exception exError = null;
			// Un mensaje que nadie esperaba se cierra al rato, para que la prueba falle en vez de quedarse esperando
			Timer tmrLimite = new Timer { Interval = 20000 };
			tmrLimite.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(m => m != f).ToList().ForEach(m => m.Close());
			tmrLimite.Start();
			f.Shown += (s, e) =>
			{
				try { aTrabajo(f); }
				catch (Exception ex) { exError = ex; }
				f.Close();
			};
			Application.Run(f);
			tmrLimite.Dispose();
			Assert.Null(exError);
		}

		private static T C<T>(Form f, string sNombre) where T : Control
		{
			return Entorno.Controles<T>(f).First(c => c.Name == sNombre);
		}

		private static void Pulsar(Form f, string sBoton)
		{
			Entorno.Boton(f, sBoton).PerformClick();
		}

		/// <summary>
		/// Pulsa en la tabla la fila del ejercicio con ese código.
		/// </summary>
		private static void Seleccionar(Form f, string sCodigo)
		{
			DataGridView dgv = C<DataGridView>(f, "dgvTabla");
			dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == sCodigo).Cells[1];
		}

		private static string[] Codigos(Form f)
		{
			return C<DataGridView>(f, "dgvTabla").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
		}

	}
}
