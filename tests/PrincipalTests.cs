using System;
using System.Diagnostics;
using System.Drawing;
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
	/// Arranque: la licencia en Main, y detrás de ella la ventana principal y su menú.
	/// </summary>
	public class PrincipalTests
	{
		private static void Pulsar(fPrincipal fP, string sManejador)
		{
			typeof(fPrincipal).GetMethod(sManejador, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fP, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// La ventana principal detrás de la licencia, con la bienvenida cerrada con Aceptar.
		/// </summary>
		private static fPrincipal Abrir()
		{
			Entorno.Preparar();
			Entorno.Olvidar();
			Entorno.Pulsar("Bienvenido", "Aceptar");
			return new fPrincipal();
		}

		private static T Control<T>(fPrincipal fP, string sNombre)
		{
			return (T)typeof(fPrincipal).GetField(sNombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fP);
		}

		[Fact]
		public void SinLicenciaOfreceElAdministradorQueSeEjecutaDesdeLaCarpetaDelPrograma()
		{
			MethodInfo mMain = typeof(Global).Assembly.GetType("MiveVio.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			string sAnterior = Environment.CurrentDirectory;
			// Como en la orden de arranque, se ejecuta desde la carpeta del programa
			Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Global).Assembly.Location);
			try
			{
				Entorno.Olvidar();
				Entorno.Mensaje("No");
				mMain.Invoke(null, null);
				Assert.StartsWith("El software debe ser activado.", Entorno.lVistos.Single());

				// Sí: se lanza PelroVo.exe, que está junto al programa, y Main termina
				int[] iAntes = Procesos().ToArray();
				Entorno.Mensaje("Yes");
				mMain.Invoke(null, null);
				int[] iNuevos = null;
				for (int i = 0; i < 100 && (iNuevos == null || iNuevos.Length == 0); i++)
				{
					System.Threading.Thread.Sleep(100);
					iNuevos = Procesos().Except(iAntes).ToArray();
				}
				foreach (int iID in iNuevos)
					Process.GetProcessById(iID).Kill();
				Assert.NotEmpty(iNuevos);
			}
			finally
			{
				Environment.CurrentDirectory = sAnterior;
			}
		}

		/// <summary>
		/// El texto de un mensaje (el de Mono no es un control), o el nombre de otra ventana.
		/// </summary>
		private static string Texto(Form f)
		{
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return fi != null ? (string)fi.GetValue(f) : f.GetType().Name;
		}

		/// <summary>
		/// Procesos que ejecutan PelroVo.exe.
		/// </summary>
		private static int[] Procesos()
		{
			return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(s => s.All(char.IsDigit))
				.Where(s => { try { return File.ReadAllText("/proc/" + s + "/cmdline").Contains("PelroVo.exe"); } catch { return false; } })
				.Select(int.Parse).ToArray();
		}

		[Fact]
		public void ArrancaConLaBienvenidaQueSeCierraSolaYLasVersionesSinPreguntarPorActualizaciones()
		{
			Entorno.Preparar();
			Entorno.Olvidar();
			bool bInicio = false;
			Stopwatch sw = Stopwatch.StartNew();
			// La bienvenida se deja cerrar sola; si no lo hace, o si aparece un mensaje, se anota
			Entorno.Cuando(f =>
			{
				bInicio |= f is fInicio;
				return (f is fInicio && sw.Elapsed.TotalSeconds > Global.iTiempoInicio + 10) || f.GetType().Name == "MessageBoxForm";
			}, f => { Entorno.lVistos.Add(Entorno.Textos(f)); f.Close(); });
			fPrincipal fP = new fPrincipal();
			Entorno.Olvidar();

			Assert.True(bInicio);
			Assert.Empty(Entorno.lVistos);
			Assert.Equal(Global.sVersion, Control<Label>(fP, "lblAppVersion").Text);
			Assert.Equal(OSInfo.Name + " " + OSInfo.ServicePack, Control<Label>(fP, "lblWinVersion").Text);
			// El fondo no es del color transparente y los botones tienen sus imágenes
			Assert.NotEqual(fP.TransparencyKey.ToArgb(), ((Bitmap)fP.BackgroundImage).GetPixel(10, 10).ToArgb());
			Assert.NotNull(Control<PictureBox>(fP, "pbPT").BackgroundImage);
			Assert.NotNull(Control<PictureBox>(fP, "pbX").BackgroundImage);

			fP.Show();
			Pulsar(fP, "pbX_Click");
			Assert.True(fP.IsDisposed);
		}

		[Fact]
		public void AceptarLaActualizacionAlArrancarAbreLaWebYTerminaElPrograma()
		{
			Entorno.Preparar();
			string sURLVersion = Global.sURLVersion, sURLExtras = Global.sURLExtras;
			// La versión publicada se lee de un fichero, y la web se abre con un programa que no hace nada
			string sPublicada = Path.Combine(Global.sPath, "version");
			File.WriteAllText(sPublicada, "v9.9");
			Global.sURLVersion = new Uri(sPublicada).AbsoluteUri;
			Global.sURLExtras = "/bin/true";
			try
			{
				Entorno.Olvidar();
				Entorno.Pulsar("Bienvenido", "Aceptar");
				Entorno.Mensaje("Yes");
				fPrincipal fP = new fPrincipal();
				// Como en Main
				Application.Run(fP);
				Assert.StartsWith("Hay una nueva actualización disponible (v9.9)", Entorno.lVistos.Single());
				Assert.True(fP.IsDisposed);
			}
			finally
			{
				Global.sURLVersion = sURLVersion;
				Global.sURLExtras = sURLExtras;
			}
		}

		[Fact]
		public void CadaBotonDelMenuAbreSuVentana()
		{
			fPrincipal fP = Abrir();
			// Sin competidores, Personal Training pide uno antes de abrirse
			foreach (var t in new[] { Tuple.Create("pbPlanificaciones_Click", "fListaPlanificaciones"),
				Tuple.Create("pbEntrenadores_Click", "fListaEntrenadores"),
				Tuple.Create("pbCompetidores_Click", "fListaCompetidores"),
				Tuple.Create("pbPT_Click", "No hay ningún competidor registrado.") })
			{
				string sVisto = null;
				Entorno.Cuando(f => f.GetType().Name == t.Item2 || f.GetType().Name == "MessageBoxForm", f => { sVisto = Texto(f); f.Close(); });
				Pulsar(fP, t.Item1);
				Assert.StartsWith(t.Item2, sVisto);
			}
			fP.Dispose();
		}

		[Fact]
		public void LasOpcionesConfiguranLaImpresoraDeTodosLosInformes()
		{
			fPrincipal fP = Abrir();
			// El diálogo de impresión se abre desde las opciones; se piden 2 copias
			Entorno.Cuando(f => f is fOpciones, f => Entorno.Boton(f, "Configurar impresora...").PerformClick());
			Entorno.Cuando(f => f.Text == "Print", f =>
			{
				Entorno.Controles<NumericUpDown>(f).First().Value = 2;
				Entorno.Boton(f, "OK").PerformClick();
			});
			Entorno.Pulsar("Opciones", "Volver");
			Pulsar(fP, "pbOpciones_Click");

			Assert.Equal(2, Global.pdImpresora.PrinterSettings.Copies);
			// y un informe hecho después, como lo hace el programa, imprime con ellas
			Assert.Equal(2, Entorno.Campo<PrintDocument>(new rEvolucionFuerza("001"), "pdImpresion").PrinterSettings.Copies);
			fP.Dispose();
		}
	}
}
