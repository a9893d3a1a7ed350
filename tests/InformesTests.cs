using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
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
	/// Informes de un plan (por etapas, de cargas, de resultados) y el informe anual, pedidos desde la
	/// lista de planificaciones sobre un plan guardado con PlanesBD.GuardarPlanBD.
	/// </summary>
	public class InformesTests
	{
		const BindingFlags PRIVADO = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		// Cargas "&&&NNX;a1;a2…": intensidad, repeticiones, series, pausa, ritmo (musculación)
		const string CARGA_M = "&&&05M;75 %;10;3;60;2";
		const string CARGA_T = "&&&01T;80 %;30;4;20;60";

		/// <summary>
		/// Una vista previa abierta por un informe: el informe que dibuja sus páginas y las páginas.
		/// </summary>
		class Vista
		{
			public object oInforme;
			public List<Bitmap> lPaginas = new List<Bitmap>();
			public T Campo<T>(string sNombre) { return (T)oInforme.GetType().GetField(sNombre, PRIVADO).GetValue(oInforme); }
		}

		/// <summary>
		/// Entorno nuevo con una impresora. Mono sólo prepara páginas para una impresora instalada y
		/// aquí no hay ninguna (ni cola de CUPS): se da de alta una ficticia en sus servicios de
		/// impresión (PrintingServicesUnix) con los ajustes de Global.pdImpresora, que la usan todos
		/// los informes.
		/// </summary>
		static string Preparar()
		{
			string sPath = Entorno.Preparar();
			Assembly a = typeof(PrinterSettings).Assembly;
			Type tServicios = a.GetType("System.Drawing.Printing.PrintingServicesUnix");
			Type tImpresora = a.GetType("System.Drawing.Printing.SysPrn+Printer");
			object oImpresora = tImpresora.GetConstructors(PRIVADO)[0].Invoke(new object[] { "", "", "", "" });
			tImpresora.GetField("Settings").SetValue(oImpresora, Global.pdImpresora.PrinterSettings);
			((Hashtable)tServicios.GetField("installed_printers", PRIVADO).GetValue(null))["MiveVio"] = oImpresora;
			tServicios.GetField("default_printer", PRIVADO).SetValue(null, "MiveVio");
			typeof(PrinterSettings).GetField("printer_name", PRIVADO).SetValue(Global.pdImpresora.PrinterSettings, "MiveVio");
			return sPath;
		}

		/// <summary>
		/// Ejecuta SQL sobre el fichero de datos del entorno (datos que escriben otras partes del programa).
		/// </summary>
		static void Sql(string sPath, string sSql)
		{
			using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(sPath, "Data", "MiveVio.dat")))
			{
				c.Open();
				using (SqliteCommand cmd = new SqliteCommand(sSql, c))
					cmd.ExecuteNonQuery();
			}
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
		/// Pone en el día una lista de ejercicios con su carga (todos en la sesión 1).
		/// </summary>
		static void Ejercicios(Planificacion p, int iDia, params string[] sEjercicioCarga)
		{
			p.sListaEjerciciosFT[iDia] = string.Join(",", sEjercicioCarga.Where((s, k) => k % 2 == 0));
			p.sListaEjerciciosFTSesion[iDia] = new string('1', sEjercicioCarga.Length / 2);
			for (int k = 0; k < sEjercicioCarga.Length / 2; k++)
				(sEjercicioCarga[2 * k][0] == 'M' ? p.sListaEjerciciosFTCargasM : p.sListaEjerciciosFTCargasT)[iDia][k] = sEjercicioCarga[2 * k + 1];
		}

		/// <summary>
		/// Abre la lista de planificaciones, elige el plan y pulsa el botón del informe; cada vista
		/// previa que se abra se cierra cuando tiene sus páginas, que se devuelven.
		/// </summary>
		static List<Vista> Informe(int iIDPlan, string sBoton, int iVistas)
		{
			List<Vista> lVistas = new List<Vista>();
			for (int v = 0; v < iVistas; v++)
				Entorno.Cuando(f => f is PrintPreviewDialog && Paginas(f) != null, f => lVistas.Add(Cerrar((PrintPreviewDialog)f)));
			fListaPlanificaciones fLista = new fListaPlanificaciones();
			fLista.Show();
			DataGridView dgv = Entorno.Controles<DataGridView>(fLista).First();
			DataGridViewRow dr = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == iIDPlan.ToString());
			dgv.CurrentCell = dr.Cells[1];
			dr.Selected = true;
			Entorno.Boton(fLista, sBoton).PerformClick();
			fLista.Close();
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

		static int Pixeles(Bitmap bmp, Color c)
		{
			int n = 0;
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb()) n++;
			return n;
		}
	}
}
