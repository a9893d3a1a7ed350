using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using System.Windows.Forms;
using MiveVio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Lo que Main deja hecho tras la licencia, para empezar las pruebas detrás de ella, y las
	/// respuestas a los diálogos que abren los trabajos.
	/// </summary>
	public static class Entorno
	{
		/// <summary>
		/// Lo que la construcción del programa deja junto al exe (tests/bin/Debug/net48 → MiveVio/bin/Debug/net48).
		/// </summary>
		public static readonly string sInstalacion = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Entorno).Assembly.Location),
			"..", "..", "..", "..", "MiveVio", "bin", "Debug", "net48"));

		/// <summary>
		/// Una carpeta nueva con su copia del fichero de datos y de las carpetas de Media: Global.sPath apunta a ella y las
		/// rutas globales se asignan con el propio código de fPrincipal.
		/// </summary>
		public static string Preparar()
		{
			Olvidar();
			string sPath = Path.Combine(Path.GetTempPath(), "MiveVio-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(sPath, "Data"));
			File.Copy(Path.Combine(sInstalacion, "Data", "MiveVio.dat"), Path.Combine(sPath, "Data", "MiveVio.dat"));
			string sMedia = Path.Combine(sInstalacion, "Media");
			foreach (string d in Directory.GetDirectories(sMedia, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(Path.Combine(sPath, "Media", d.Substring(sMedia.Length + 1)));
			foreach (string f in Directory.GetFiles(sMedia, "*", SearchOption.AllDirectories))
				File.Copy(f, Path.Combine(sPath, "Media", f.Substring(sMedia.Length + 1)), true);
			Global.sPath = sPath;
			Global.sIdioma = Global.sIdiomaDefecto;
			typeof(fPrincipal).GetMethod("AsignarParametrosGlobales", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(fPrincipal)), null);
			return sPath;
		}

		/// <summary>
		/// Las filas de una consulta sobre el fichero de datos de la prueba, leído aparte del programa.
		/// </summary>
		public static DataTable Consulta(string sSQL)
		{
			using (SqliteConnection cn = new SqliteConnection("Data Source=" + Path.Combine(Global.sPath, "Data", "MiveVio.dat")))
			{
				DataTable dt = new DataTable();
				new SqliteDataAdapter(sSQL, cn).Fill(dt);
				return dt;
			}
		}

		/// <summary>
		/// Ejecuta SQL sobre el fichero de datos de la prueba y devuelve el primer valor, si lo hay.
		/// </summary>
		public static object Valor(string sSQL)
		{
			using (SqliteConnection cn = new SqliteConnection("Data Source=" + Path.Combine(Global.sPath, "Data", "MiveVio.dat")))
			{
				cn.Open();
				return new SqliteCommand(sSQL, cn).ExecuteScalar();
			}
		}

		/// <summary>
		/// Un campo privado del objeto, declarado en su clase o en una base.
		/// </summary>
		public static T Campo<T>(object o, string sNombre)
		{
			Type t = o.GetType();
			while (t.GetField(sNombre, BindingFlags.NonPublic | BindingFlags.Instance) == null)
				t = t.BaseType;
			return (T)t.GetField(sNombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Respuestas pendientes: cada una espera a que se abra una ventana que cumpla su condición
		/// y actúa sobre ella, en el orden en que se dieron.
		/// </summary>
		private static readonly List<Tuple<Func<Form, bool>, Action<Form>>> lRespuestas = new List<Tuple<Func<Form, bool>, Action<Form>>>();
		private static Timer tmr;
		public static readonly List<string> lVistos = new List<string>();

		/// <summary>
		/// Cuando se abra una ventana que cumpla la condición, se actúa sobre ella.
		/// </summary>
		public static void Cuando(Func<Form, bool> bCondicion, Action<Form> aAccion)
		{
			lRespuestas.Add(Tuple.Create(bCondicion, aAccion));
			if (tmr == null)
			{
				tmr = new Timer { Interval = 100 };
				tmr.Tick += (s, e) => Atender();
			}
			tmr.Start();
		}

		/// <summary>
		/// Cuando se abra una ventana cuyo título contenga el texto, se pulsa su botón.
		/// </summary>
		public static void Pulsar(string sTitulo, string sBoton)
		{
			Cuando(f => f.Text.Contains(sTitulo), f => Boton(f, sBoton).PerformClick());
		}

		/// <summary>
		/// Cuando se abra el selector de ficheros se elige el fichero, y cuando se abra el recorte
		/// de la imagen (fFoto) se acepta. Mono abre el selector en la última carpeta que recuerda
		/// (~/.mono/mwf_config); se abre en la del fichero para no depender de ella.
		/// </summary>
		public static void Archivo(FileDialog dlg, string sFichero)
		{
			dlg.InitialDirectory = Path.GetDirectoryName(sFichero);
			Cuando(d => d.Visible && Campo<Form>(dlg, "form") == d, d =>
			{
				// Mono hace las miniaturas de las imágenes de la carpeta en otro hilo, que pide a la
				// ventana dibujar cada una sin soltar su cerrojo, y Abrir espera a ese cerrojo: se toma
				// antes, dejando a la ventana atender al hilo mientras tanto.
				object oMiniaturas = Campo<object>(Campo<object>(dlg, "mwfFileView"), "thumbCreator");
				object oCerrojo = oMiniaturas == null ? new object() : Campo<object>(oMiniaturas, "lockobject");
				while (!System.Threading.Monitor.TryEnter(oCerrojo)) Application.DoEvents();
				Campo<ComboBox>(dlg, "fileNameComboBox").Text = sFichero;
				Campo<Button>(dlg, "openSaveButton").PerformClick();
				System.Threading.Monitor.Exit(oCerrojo);
			});
			Pulsar("Cortar imagen", "Aceptar");
		}

		/// <summary>
		/// Cuando se abra un mensaje, se guarda su texto (Mono no lo pone en ningún control) y se
		/// pulsa su botón.
		/// </summary>
		public static void Mensaje(string sBoton)
		{
			Cuando(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				lVistos.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) + " " + f.Text);
				Boton(f, sBoton).PerformClick();
			});
		}

		public static void Olvidar()
		{
			lRespuestas.Clear();
			lVistos.Clear();
			tmr?.Stop();
		}

		private static void Atender()
		{
			if (lRespuestas.Count == 0) { tmr.Stop(); return; }
			foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
			{
				if (!f.Visible || !lRespuestas[0].Item1(f)) continue;
				Tuple<Func<Form, bool>, Action<Form>> r = lRespuestas[0];
				// Fuera del Tick: Mono no vuelve a llamar a un temporizador ocupado, y la acción
				// puede abrir otro diálogo que también hay que responder.
				f.BeginInvoke((MethodInvoker)(() =>
				{
					if (lRespuestas.FirstOrDefault() != r || !f.Visible || !PuedeResponder()) return;
					lRespuestas.RemoveAt(0);
					r.Item2(f);
				}));
				return;
			}
		}

		/// <summary>
		/// Si el programa puede recibir ya la respuesta. Mono ejecuta lo pedido con BeginInvoke, y
		/// dispara los temporizadores, sin volver al bucle del diálogo, que solo entonces ve que se
		/// ha cerrado: con la máquina ocupada, la respuesta siguiente llegaba dentro de ese bucle,
		/// antes de que el programa volviera del diálogo. Se deja para otro Tick.
		/// </summary>
		private static bool PuedeResponder()
		{
			Type t = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic);
			Form fBucle = ((ApplicationContext)t.GetProperty("Context").GetValue(t.GetProperty("Current").GetValue(null)))?.MainForm;
			return fBucle == null || !Campo<bool>(fBucle, "closing");
		}

		public static Button Boton(Control c, string sTexto)
		{
			return Controles<Button>(c).First(b => b.Text.Replace("&", "") == sTexto);
		}

		public static IEnumerable<T> Controles<T>(Control c) where T : Control
		{
			foreach (Control h in c.Controls)
			{
				if (h is T) yield return (T)h;
				foreach (T n in Controles<T>(h)) yield return n;
			}
		}

		public static string Textos(Control c)
		{
			return string.Join(" ", Controles<Control>(c).Select(h => h.Text)) + " " + c.Text;
		}
	}
}
