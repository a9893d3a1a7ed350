using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MiveVio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Ayudas de las pruebas de entrenadores y competidores: la lista abierta, su rejilla, la ficha
	/// que abre y la base de datos de la prueba.
	/// </summary>
	public static class Fichas
	{
		public static DataGridView Rejilla(Form f)
		{
			return Entorno.Controles<DataGridView>(f).First();
		}

		/// <summary>Selecciona la fila del ID como lo hace un clic del usuario.</summary>
		public static void Seleccionar(Form f, string sID)
		{
			DataGridView dgv = Rejilla(f);
			dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == sID).Cells[0];
		}

		/// <summary>Si la fila del ID es la seleccionada, la que leen los botones de la lista.</summary>
		public static bool Seleccionada(Form f, string sID)
		{
			return Rejilla(f).SelectedCells[0].Value.ToString() == sID;
		}

		/// <summary>
		/// Una ficha nueva sin nombre avisa y, cancelada, no crea nada.
		/// </summary>
		public static void SinNombre<T>(Form fLista, string sTabla, string sFicha) where T : Form
		{
			string sID = Siguiente(sTabla);
			Ficha<T>("", "Aceptar");
			Entorno.Mensaje("OK");
			Entorno.Pulsar(sFicha, "Cancelar");
			Entorno.Boton(fLista, "Nuevo " + sFicha.ToLower()).PerformClick();
			Assert.Contains("debe tener un nombre", Entorno.lVistos.Single());
			Assert.Null(Fila(sTabla, "ID", sID));
		}

		public static T Control<T>(Form f, string sNombre) where T : Control
		{
			return Entorno.Controles<T>(f).First(c => c.Name == sNombre);
		}

		/// <summary>
		/// Cuando se abra la ficha, se escribe el nombre, se deja hacer el resto y se pulsa el botón.
		/// </summary>
		public static void Ficha<T>(string sNombre, string sBoton, Action<Form> aResto = null) where T : Form
		{
			Entorno.Cuando(f => f is T, f =>
			{
				if (sNombre != null) Control<TextBox>(f, "tbNombre").Text = sNombre;
				aResto?.Invoke(f);
				Entorno.Boton(f, sBoton).PerformClick();
			});
		}

		/// <summary>La lista abierta sobre una carpeta de datos nueva.</summary>
		public static T Lista<T>() where T : Form, new()
		{
			Entorno.Preparar();
			T f = new T();
			f.Show();
			return f;
		}

		public static DataRow Fila(string sTabla, string sCampo, string sID)
		{
			return Entorno.Consulta("SELECT * FROM " + sTabla + " WHERE " + sCampo + " = '" + sID + "'").Rows.Cast<DataRow>().FirstOrDefault();
		}

		/// <summary>El ID siguiente al más alto de la tabla, como lo da la ficha ("004").</summary>
		public static string Siguiente(string sTabla)
		{
			DataTable dt = Entorno.Consulta("SELECT ID FROM " + sTabla + " ORDER BY ID");
			return (dt.Rows.Count == 0 ? 1 : int.Parse(dt.Rows[dt.Rows.Count - 1][0].ToString()) + 1).ToString("000");
		}

		public static Bitmap Imagen(int iAncho, int iAlto)
		{
			Bitmap bmp = new Bitmap(iAncho, iAlto);
			using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
			return bmp;
		}
	}

	public class EntrenadoresTests
	{
		private static fListaEntrenadores Lista()
		{
			return Fichas.Lista<fListaEntrenadores>();
		}

		private static DataRow Fila(string sID)
		{
			return Fichas.Fila("Entrenadores", "ID", sID);
		}

		[Fact]
		public void NuevoEntrenadorSeGuardaConSuIDFotoYLogoYQuedaSeleccionado()
		{
			fListaEntrenadores f = Lista();
			// El ID nuevo sigue al más alto, aunque haya huecos: tras "001" y "010" viene "011".
			Entorno.Valor("INSERT INTO Entrenadores (ID, Nombre) VALUES ('010', 'Pepe')");
			string sID1 = "011";
			// La foto se elige de un fichero y se recorta a 75 x 100.
			string sFichero = Path.Combine(Global.sPath, "foto.png");
			Fichas.Imagen(300, 600).Save(sFichero);
			Fichas.Ficha<fEntrenador>("Ana Pérez", "Aceptar", e =>
			{
				Fichas.Control<TextBox>(e, "tbFederacion").Text = "Federación Vasca";
				Entorno.Archivo(Entorno.Campo<FileDialog>(e, "dlgFoto"), sFichero);
				Entorno.Boton(e, "Foto...").PerformClick();
				Fichas.Control<PictureBox>(e, "pbLogo").Image = Fichas.Imagen(100, 100);
			});
			Entorno.Boton(f, "Nuevo entrenador").PerformClick();
			string sID2 = "012";
			Fichas.Ficha<fEntrenador>("Luis Gil", "Aceptar");
			Entorno.Boton(f, "Nuevo entrenador").PerformClick();

			Assert.Equal("Ana Pérez", Fila(sID1)[1]);
			Assert.Equal("Federación Vasca", Fila(sID1)[2]);
			Assert.Equal(new Size(75, 100), Utiles.CargarImagen(Global.sPathEntrenadores + "pic" + sID1 + ".img").Size);
			Assert.Equal(100, Utiles.CargarImagen(Global.sPathEntrenadores + "log" + sID1 + ".img").Height);
			Assert.Equal("Luis Gil", Fila(sID2)[1]);
			Assert.False(File.Exists(Global.sPathEntrenadores + "pic" + sID2 + ".img"));
			// La lista se recarga y deja seleccionada la fila del último creado.
			Assert.True(Fichas.Seleccionada(f, sID2));
			f.Close();
		}

		[Fact]
		public void ModificarEntrenadorGuardaLosCambiosYCancelarNoGuardaNada()
		{
			fListaEntrenadores f = Lista();
			string sID = Fichas.Siguiente("Entrenadores");
			Fichas.Ficha<fEntrenador>("Ana", "Aceptar", e => Fichas.Control<TextBox>(e, "tbFederacion").Text = "FVT");
			Entorno.Boton(f, "Nuevo entrenador").PerformClick();

			string sVisto = null;
			Fichas.Seleccionar(f, sID);
			Fichas.Ficha<fEntrenador>(null, "Aceptar", e =>
			{
				sVisto = Fichas.Control<TextBox>(e, "tbNombre").Text + "/" + Fichas.Control<TextBox>(e, "tbFederacion").Text;
				Fichas.Control<TextBox>(e, "tbNombre").Text = "Ana María";
			});
			Entorno.Boton(f, "Consultar / Modificar datos del entrenador").PerformClick();
			Assert.Equal("Ana/FVT", sVisto);
			Assert.Equal("Ana María", Fila(sID)[1]);

			Fichas.Seleccionar(f, sID);
			Fichas.Ficha<fEntrenador>("Otro nombre", "Cancelar");
			Entorno.Boton(f, "Consultar / Modificar datos del entrenador").PerformClick();
			Assert.Equal("Ana María", Fila(sID)[1]);
			f.Close();
		}

		[Fact]
		public void EntrenadorSinNombreNoSeGuarda()
		{
			fListaEntrenadores f = Lista();
			Fichas.SinNombre<fEntrenador>(f, "Entrenadores", "Entrenador");
			f.Close();
		}

		[Fact]
		public void EliminarEntrenadorBorraFilaEImagenesSalvoSiEstaEnUso()
		{
			fListaEntrenadores f = Lista();
			string sID = Fichas.Siguiente("Entrenadores");
			Fichas.Ficha<fEntrenador>("Ana", "Aceptar", e =>
			{
				Fichas.Control<PictureBox>(e, "pbFoto").Image = Fichas.Imagen(75, 100);
				Fichas.Control<PictureBox>(e, "pbLogo").Image = Fichas.Imagen(100, 100);
			});
			Entorno.Boton(f, "Nuevo entrenador").PerformClick();
			Assert.True(File.Exists(Global.sPathEntrenadores + "pic" + sID + ".img"));

			Fichas.Seleccionar(f, sID);
			Entorno.Mensaje("Yes");
			Entorno.Boton(f, "Eliminar entrenador").PerformClick();
			Assert.Null(Fila(sID));
			Assert.False(File.Exists(Global.sPathEntrenadores + "pic" + sID + ".img") || File.Exists(Global.sPathEntrenadores + "log" + sID + ".img"));

			// En una planificación, en una plantilla de Personal Training o en una sesión
			// técnico-táctica no se puede eliminar, ni con una fila de un plan que ya no existe (la
			// comprobación falla); su foto se queda.
			string[] sUsos = { "planificaciones", "Personal Training", "técnico táctica", "error accediendo a la base de datos" };
			for (int i = 0; i < sUsos.Length; i++)
			{
				string sUsado = Fichas.Siguiente("Entrenadores");
				Fichas.Ficha<fEntrenador>("Usado " + i, "Aceptar", e => Fichas.Control<PictureBox>(e, "pbFoto").Image = Fichas.Imagen(75, 100));
				Entorno.Boton(f, "Nuevo entrenador").PerformClick();
				if (i < 2)
				{
					Entorno.Valor("INSERT INTO Planes (ID, Objetivo, PT) VALUES (90" + i + ", 'Plan " + i + "', " + i + ")");
					Entorno.Valor("INSERT INTO PlanesEntrenadores VALUES (90" + i + ", '" + sUsado + "')");
				}
				else if (i == 2)
					Entorno.Valor("INSERT INTO TecnicoTacticoSesiones (ID, Nombre, IDEntrenador) VALUES (900, 'Sesión', '" + sUsado + "')");
				else
					Entorno.Valor("INSERT INTO PlanesEntrenadores VALUES (950, '" + sUsado + "')");

				Entorno.Olvidar();
				Fichas.Seleccionar(f, sUsado);
				Entorno.Mensaje("Yes");
				Entorno.Mensaje("OK");
				Entorno.Boton(f, "Eliminar entrenador").PerformClick();
				Assert.Contains(sUsos[i], Entorno.lVistos.Last());
				Assert.NotNull(Fila(sUsado));
				Assert.True(File.Exists(Global.sPathEntrenadores + "pic" + sUsado + ".img"));
			}
			f.Close();
		}

		[Fact]
		public void EliminarEntrenadorConLaListaOrdenadaEliminaElSeleccionado()
		{
			fListaEntrenadores f = Lista();
			foreach (string sNombre in new[] { "Ana", "Zoe" })
			{
				Fichas.Ficha<fEntrenador>(sNombre, "Aceptar");
				Entorno.Boton(f, "Nuevo entrenador").PerformClick();
			}
			// Por nombre, de la Z a la A: Zoe (003), Entrenador personal (001), Ana (002)
			DataGridView dgv = Fichas.Rejilla(f);
			dgv.Sort(dgv.Columns[1], System.ComponentModel.ListSortDirection.Descending);
			Fichas.Seleccionar(f, "002");
			Entorno.Mensaje("Yes");
			Entorno.Boton(f, "Eliminar entrenador").PerformClick();
			Assert.Null(Fila("002"));
			Assert.NotNull(Fila("003"));
			f.Close();
		}
	}
}
