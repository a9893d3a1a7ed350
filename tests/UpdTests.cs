/*
 * Tests the Upd updater against a throwaway tree in the temp folder. The constructor builds an
 * installation with four Media subfolders and makes an update folder current, so the numbered
 * files that Ficheros writes sit beside the updater. Upd.Program keeps its path and edition in
 * static fields, so each test sets them and Dispose clears the path. Each test then checks the
 * texts gathered in Entorno.lVistos.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class UpdTests : IDisposable
	{
		/// <summary>
		/// The Guid suffix gives every test instance its own folder.
		/// </summary>
		private readonly string sDir = Path.Combine(Path.GetTempPath(), "Upd-" + Guid.NewGuid().ToString("N"));
		private readonly string sInstalacion;
		private readonly string sActual = Environment.CurrentDirectory;

		public UpdTests()
		{
			sInstalacion = Path.Combine(sDir, "inst");
			foreach (string s in new[] { "rpi", "bvd", "exp", "svd" })
				Directory.CreateDirectory(Path.Combine(sInstalacion, "Media", s));
			Directory.CreateDirectory(Path.Combine(sDir, "upd"));
			Environment.CurrentDirectory = Path.Combine(sDir, "upd");
			Entorno.Olvidar();
		}

		public void Dispose()
		{
			// Restoring the working directory keeps later tests from resolving files inside this
			// test's tree.
			Environment.CurrentDirectory = sActual;
			Upd.Program.sPath = null;
		}

		private static void Ficheros(int iNum)
		{
			// Names are sFileVersion plus a three-digit suffix, so iNum 3 writes .001, .002 and
			// .003 holding "fichero 1" to "fichero 3".
			for (int i = 1; i <= iNum; i++)
				File.WriteAllText(Upd.Program.sFileVersion + "." + i.ToString("000"), "fichero " + i);
		}

		private static object Llamar(string sMetodo)
		{
			// Runs a private static parameterless method of Upd.Program and returns its result.
			return typeof(Upd.Program).GetMethod(sMetodo, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		/// <summary>
		/// Lo que Main hace tras la licencia: comprueba los ficheros y abre la ventana, donde se
		/// pulsa Actualizar.
		/// </summary>
		private static void Actualizar(string sPath, string sEdicion)
		{
			Upd.Program.sPath = sPath;
			Upd.Program.sEdicion = sEdicion;
			Ficheros(Upd.Program.FICHEROS);
			// The check must pass before the window opens, because all FICHEROS files were just
			// written.
			Assert.True((bool)Llamar("ComprobarFicherosInstalacion"));
			Entorno.Pulsar("Actualización", "Actualizar");
			Entorno.Mensaje("OK");
			using (Upd.frmUpd f = new Upd.frmUpd())
				f.ShowDialog();
		}

		[Fact]
		public void Main_ComprobacionesEnOrden_SinLicenciaNoActualiza()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Evolucion Sport");
			object oAnterior = key.GetValue("EST0Path");
			try
			{
				// Sin la ruta de instalación en el registro
				key.DeleteValue("EST0Path", false);
				Entorno.Mensaje("OK");
				Llamar("Main");
				// Con la ruta que deja una ejecución del programa, pero sin los ficheros de la actualización
				typeof(MiveVio.Global).Assembly.GetType("MiveVio.Program").GetMethod("Registro", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				// One file short, so the file check fails.
				Ficheros(Upd.Program.FICHEROS - 1);
				Entorno.Mensaje("OK");
				Llamar("Main");
				// Con los ficheros: la licencia no es válida
				Ficheros(Upd.Program.FICHEROS);
				Entorno.Mensaje("OK");
				Llamar("Main");
			}
			finally
			{
				// Put back only when a value existed before the test.
				if (oAnterior != null) key.SetValue("EST0Path", oAnterior);
			}
			// One message per Main call, in the order of the three checks, and no update window
			// remains open.
			Assert.Equal(3, Entorno.lVistos.Count);
			Assert.Contains("No se encuentra la ruta", Entorno.lVistos[0]);
			Assert.Contains("Faltan ficheros", Entorno.lVistos[1]);
			Assert.Contains("no ha sido aún activado", Entorno.lVistos[2]);
			Assert.Empty(Application.OpenForms.Cast<Form>().Where(f => f is Upd.frmUpd));
		}

		[Theory]
		[InlineData("PRO")]
		[InlineData("PER")]
		public void Actualizar_CopiaCadaFicheroEnLaInstalacion(string sEdicion)
		{
			Actualizar(sInstalacion, sEdicion);
			Assert.Contains("correctamente", Entorno.lVistos.Single());
			// PRO takes update file 1 as the program and PER takes file 2.
			int iPrograma = sEdicion == "PRO" ? 1 : 2;
			Assert.Equal("fichero " + iPrograma, File.ReadAllText(Path.Combine(sInstalacion, "MiveVio.exe")));
			Assert.Equal("fichero 3", File.ReadAllText(Path.Combine(sInstalacion, "PelroVo.exe")));
			Assert.Equal("fichero 4", File.ReadAllText(Path.Combine(sInstalacion, "Media", "rpi", "rmd0.img")));
			Assert.Equal("fichero 33", File.ReadAllText(Path.Combine(sInstalacion, "Media", "svd", "MLUM003")));
		}

		[Fact]
		public void Actualizar_SinCarpetaDeDestino_AvisaDelError()
		{
			// The destination folder does not exist, so the copy cannot succeed.
			Actualizar(Path.Combine(sDir, "noexiste"), "PRO");
			Assert.Contains("No se ha podido instalar", Entorno.lVistos.Single());
		}
	}
}
