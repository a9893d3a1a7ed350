/*
 * Tests the technical-tactical session editor fTecnicoTacticoSesiones by reading and setting its
 * private controls through Entorno.Campo. It checks the rows written to TecnicoTacticoSesiones,
 * TecnicoTacticoEjercicios and TecnicoTacticoEjerciciosDetalle, and the rSesionTT report built
 * from them. Each test starts with Abrir, which prepares the data, stores three category 'T' codes
 * in sCod and shows the form. The other helpers repeat user steps on that form, and private report
 * members are reached through reflection with PRIVADO.
 */
using System;
using System.Data;
using System.Drawing;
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
	/// Sesiones técnico tácticas: el editor fTecnicoTacticoSesiones y su informe rSesionTT.
	/// </summary>
	public class SesionesTTTests
	{
		private const BindingFlags PRIVADO = BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// xUnit creates a new instance for each test, so f and sCod never carry over between
		/// tests.
		/// </summary>
		private fTecnicoTacticoSesiones f;
		private string[] sCod;



		private void Abrir()
		{
			Entorno.Preparar();
			Entorno.Olvidar();
			// The first three codes in code order are taken; tests use sCod[0] to sCod[2], so the
			// data needs at least three category 'T' exercises.
			sCod = Entorno.Consulta("SELECT Codigo FROM Ejercicios WHERE IDCategoria = 'T' ORDER BY Codigo LIMIT 3").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
			f = new fTecnicoTacticoSesiones();
			f.Show();
			// Pending window messages are processed after Show, before the tests work with the
			// controls.
			Application.DoEvents();
		}

		private void Pulsar(string sBoton)
		{
			Entorno.Campo<Button>(f, sBoton).PerformClick();
		}

		private void Seleccionar(string sNombre)
		{
			DataGridView dgv = Entorno.Campo<DataGridView>(f, "dgvSesiones");
			// Column 1 holds the session name; selecting a row loads that session into the editor,
			// as later checks of tbDescripcion show.
			dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == sNombre).Selected = true;
		}

		/// <summary>
		/// Añade un ejercicio con su duración en minutos y las casillas dadas como
		/// (casilla, columna, valor): columnas 0-2 lado A, 3-5 lado B, 6 lado que comienza.
		/// </summary>
		private void Ejercicio(string sNombre, int iMinutos, params object[] oCasillas)
		{
			Pulsar("btnAddEjercicio");
			Entorno.Campo<TextBox>(f, "tbNombreEjercicio").Text = sNombre;
			Entorno.Campo<NumericUpDown>(f, "nudDuracion").Value = iMinutos;
			// oCasillas is read in triples; for example, 0, 3, code puts the code in row 0, column
			// 3, the first column of side B.
			for (int i = 0; i < oCasillas.Length; i += 3)
				Entorno.Campo<DataGridView>(f, "dgvCasillas").Rows[(int)oCasillas[i]].Cells[(int)oCasillas[i + 1]].Value = oCasillas[i + 2];
		}

		private void Nueva(string sNombre)
		{
			Pulsar("btnNueva");
			Entorno.Campo<TextBox>(f, "tbNombre").Text = sNombre;
			// The first trainer in the combo becomes the session's trainer, and a later check
			// compares it with the lowest trainer ID.
			Entorno.Campo<ComboBox>(f, "cbEntrenador").SelectedIndex = 0;
		}

		private int IDSesion(string sNombre)
		{
			return Convert.ToInt32(Entorno.Consulta("SELECT ID FROM TecnicoTacticoSesiones WHERE Nombre = '" + sNombre + "'").Rows[0][0]);
		}

		private int Filas(string sTabla, string sClave, int iID)
		{
			return Entorno.Consulta("SELECT * FROM " + sTabla + " WHERE " + sClave + " = " + iID).Rows.Count;
		}

		[Fact]
		public void Crear_modificar_y_eliminar_sesiones()
		{
			Abrir();
			// MAX(ID) is NULL on an empty table, which makes the first new ID 0; otherwise the new
			// ID is one past the maximum.
			DataTable dtAntes = Entorno.Consulta("SELECT MAX(ID) FROM TecnicoTacticoSesiones");
			int iNueva = dtAntes.Rows[0][0] is DBNull ? 0 : Convert.ToInt32(dtAntes.Rows[0][0]) + 1;

			// Primera sesión: la casilla 3 queda en el lugar 2, las técnicas en el orden que lee rSesionTT
			Nueva("Sesión uno");
			Entorno.Campo<TextBox>(f, "tbDescripcion").Text = "Trabajo de ataque";
			// Row 0 gets one technique on each side plus a value in column 4, and row 2 gets all
			// three A columns; row 1 stays empty.
			Ejercicio("Ataque", 10, 0, 0, sCod[0], 0, 3, sCod[1], 0, 4, "FFFFFFF", 0, 6, "A",
				2, 0, sCod[0], 2, 1, sCod[1], 2, 2, sCod[2], 2, 6, "B");
			Entorno.Campo<ComboBox>(f, "cbMaterial").SelectedIndex = 1;
			Entorno.Campo<RadioButton>(f, "rbTiempo").Checked = true;
			Entorno.Campo<NumericUpDown>(f, "nudRepTiempoA").Value = 2;
			Entorno.Campo<NumericUpDown>(f, "nudRepTiempoB").Value = 30;
			Entorno.Campo<NumericUpDown>(f, "nudSeries").Value = 3;
			Ejercicio("Defensa", 55);
			Pulsar("btnGuardar");
			Nueva("Sesión dos");
			Ejercicio("Bloqueo", 5, 0, 3, sCod[2]);
			Pulsar("btnGuardar");

			DataTable dtSesiones = Entorno.Consulta("SELECT * FROM TecnicoTacticoSesiones ORDER BY ID");
			Assert.Equal(new[] { "Sesión uno", "Sesión dos" }, dtSesiones.Rows.Cast<DataRow>().Skip(dtSesiones.Rows.Count - 2).Select(r => r[1].ToString()));
			Assert.Equal(iNueva, IDSesion("Sesión uno"));
			Assert.Equal(iNueva + 1, IDSesion("Sesión dos"));
			Assert.Equal(Entorno.Consulta("SELECT ID FROM Entrenadores ORDER BY ID").Rows[0][0].ToString(), dtSesiones.Rows[dtSesiones.Rows.Count - 1][2].ToString());
			DataTable dtEj = Entorno.Consulta("SELECT * FROM TecnicoTacticoEjercicios WHERE IDSesion = " + iNueva + " ORDER BY Ejercicio");
			// Columns 2, 5, 6, 7, 8, 14 and 16 hold material index 1, false once rbTiempo is
			// checked, the 2 and 30 of the repetition time, 3 series, the name, and 600, which is
			// the 10 minutes times 60.
			Assert.Equal(new object[] { 1L, false, 2L, 30L, 3L, "Ataque", 600L }, new[] { 2, 5, 6, 7, 8, 14, 16 }.Select(c => dtEj.Rows[0][c]));
			Assert.Equal("Defensa", dtEj.Rows[1][14]);
			DataTable dtDet = Entorno.Consulta("SELECT * FROM TecnicoTacticoEjerciciosDetalle WHERE IDSesion = " + iNueva + " ORDER BY Ejercicio");
			// Each stored cell lists a casilla's middle, left and right columns, with '-' for an
			// empty one. Row 2's columns 0, 1 and 2, holding sCod[0], sCod[1] and sCod[2], become
			// sCod[1],sCod[0],sCod[2]. Row 2 lands in column 3 while column 4 stays empty, and the
			// row with no side gets '-'.
			Assert.Equal(new[] { "-," + sCod[0] + ",-", sCod[1] + "," + sCod[0] + "," + sCod[2], "-,-,-", "FFFFFFF," + sCod[1] + ",-", "-,-,-", "A", "B", "-" },
				new[] { 2, 3, 4, 9, 10, 16, 17, 18 }.Select(c => dtDet.Rows[0][c].ToString()));
			// Defensa has no casillas but still gets a detail row, which gives two rows.
			Assert.Equal(2, dtDet.Rows.Count);

			// Modificar la primera: se carga con sus casillas y se guarda sin duplicar ejercicios
			Seleccionar("Sesión uno");
			Assert.Equal("Trabajo de ataque", Entorno.Campo<TextBox>(f, "tbDescripcion").Text);
			Assert.Equal(2, Entorno.Campo<ListBox>(f, "lbEjercicios").Items.Count);
			// Once reloaded, the casilla entered at row 2 shows at row 1 and displays the
			// technique's name instead of its code.
			Assert.Equal(Entorno.Valor("SELECT Nombre FROM Ejercicios WHERE Codigo = '" + sCod[2] + "'"), Entorno.Campo<DataGridView>(f, "dgvCasillas").Rows[1].Cells[2].FormattedValue);
			Entorno.Campo<TextBox>(f, "tbNombre").Text = "Sesión uno bis";
			// The second exercise is selected before nudSeries is changed, so the new value goes
			// to Defensa: the series become 3 and 4.
			Entorno.Campo<ListBox>(f, "lbEjercicios").SelectedIndex = 1;
			Entorno.Campo<NumericUpDown>(f, "nudSeries").Value = 4;
			Pulsar("btnGuardar");
			// The renamed session keeps its ID, so saving updates the row instead of inserting a
			// new one.
			Assert.Equal(iNueva, IDSesion("Sesión uno bis"));
			dtEj = Entorno.Consulta("SELECT * FROM TecnicoTacticoEjercicios WHERE IDSesion = " + iNueva + " ORDER BY Ejercicio");
			Assert.Equal(new object[] { 3L, 4L }, dtEj.Rows.Cast<DataRow>().Select(r => r[8]));
			// Saving again did not duplicate the detail rows.
			Assert.Equal(2, Filas("TecnicoTacticoEjerciciosDetalle", "IDSesion", iNueva));

			// Eliminar la segunda con sus ejercicios y detalles
			Seleccionar("Sesión dos");
			Entorno.Mensaje("Yes");
			Pulsar("btnEliminar");
			Assert.Equal(0, Filas("TecnicoTacticoSesiones", "ID", iNueva + 1));
			Assert.Equal(0, Filas("TecnicoTacticoEjercicios", "IDSesion", iNueva + 1));
			Assert.Equal(0, Filas("TecnicoTacticoEjerciciosDetalle", "IDSesion", iNueva + 1));
			Assert.Equal(1, Filas("TecnicoTacticoSesiones", "ID", iNueva));
			f.Close();
		}

		[Fact]
		public void Una_tecnica_elegida_en_la_casilla_se_guarda_por_su_codigo()
		{
			Abrir();
			// Se elige en el desplegable de B1 de la primera casilla, como con el ratón
			Nueva("Con ratón");
			Ejercicio("Bloqueos", 5);
			DataGridView dgv = Entorno.Campo<DataGridView>(f, "dgvCasillas");
			dgv.CurrentCell = dgv.Rows[0].Cells[3];
			dgv.BeginEdit(false);
			DataGridViewComboBoxEditingControl ec = (DataGridViewComboBoxEditingControl)dgv.EditingControl;
			// With CurrentCell set, BeginEdit creates the combo editor. Choosing by the displayed
			// name and calling EndEdit commits the value mapped to that name, which is stored as a
			// code.
			ec.SelectedIndex = ec.FindStringExact("Bloqueo bajo con brazo");
			dgv.EndEdit();
			Pulsar("btnGuardar");

			// Se guarda el código y rSesionTT lo imprime con su nombre
			int iID = IDSesion("Con ratón");
			Assert.Equal("-,TBBR002,-", Entorno.Valor("SELECT B1 FROM TecnicoTacticoEjerciciosDetalle WHERE IDSesion = " + iID));
			rSesionTT r = new rSesionTT(iID);
			// Column 9 of the detail view holds B1, and Split(',')[1] takes its middle entry,
			// where column 3's technique is stored.
			string sCodigo = Entorno.Campo<DataView>(r, "dvTTEjerciciosDetalle")[0][9].ToString().Split(',')[1];
			Assert.Equal("Bloqueo bajo con brazo", typeof(rSesionTT).GetMethod("getNombreEjercicio", PRIVADO).Invoke(r, new object[] { sCodigo }));
			f.Close();
		}

		[Fact]
		public void Abrir_la_lista_de_una_casilla_y_dejarla_sin_elegir_conserva_su_tecnica()
		{
			Abrir();
			Nueva("Sin elegir");
			Ejercicio("Bloqueos", 5, 0, 0, sCod[1]);
			Pulsar("btnGuardar");
			int iID = IDSesion("Sin elegir");

			// Se abre la lista de A1 de la sesión guardada, como con el ratón, y se sale sin elegir
			Seleccionar("Sin elegir");
			DataGridView dgv = Entorno.Campo<DataGridView>(f, "dgvCasillas");
			dgv.CurrentCell = dgv.Rows[0].Cells[0];
			dgv.BeginEdit(false);
			// Opening the editor shows the stored technique by its name.
			Assert.Equal(Entorno.Valor("SELECT Nombre FROM Ejercicios WHERE Codigo = '" + sCod[1] + "'"), dgv.EditingControl.Text);
			// Ending the edit without a choice must keep the code, as the saved A1 then shows.
			dgv.EndEdit();
			Pulsar("btnGuardar");
			Assert.Equal("-," + sCod[1] + ",-", Entorno.Valor("SELECT A1 FROM TecnicoTacticoEjerciciosDetalle WHERE IDSesion = " + iID));
			f.Close();
		}

		[Fact]
		public void Rechaza_nombre_vacio_y_eliminar_sesion_de_un_plan()
		{
			Abrir();
			int iSesiones = Entorno.Consulta("SELECT * FROM TecnicoTacticoSesiones").Rows.Count;
			// The name is a single space, and the assertion below shows that saving refuses it
			// with a message about the name.
			Nueva(" ");
			Ejercicio("Ataque", 10);
			Entorno.Mensaje("OK");
			Pulsar("btnGuardar");
			Assert.Contains("nombre", Entorno.lVistos.Single());
			Assert.Equal(iSesiones, Entorno.Consulta("SELECT * FROM TecnicoTacticoSesiones").Rows.Count);

			// Una sesión asignada a un día de un plan no se elimina
			Entorno.Campo<TextBox>(f, "tbNombre").Text = "Usada";
			Pulsar("btnGuardar");
			int iID = IDSesion("Usada");
			Entorno.Consulta("INSERT INTO Planes (ID, Objetivo, FechaInicio, FechaObjetivo, NumDias, DiaInicioFaseA, DiaInicioFaseT, DiaInicioFaseR, DiaFinFaseA, DiaFinFaseT, DiaFinFaseR) " +
				"VALUES (900, 'Plan con sesión', '2011-07-11 00:00:00', '2011-08-11 00:00:00', 31, -1, -1, -1, -1, -1, 31)");
			// This row assigns the new session to a day of plan 900.
			Entorno.Consulta("INSERT INTO PlanesSesionesTecnicoTacticas VALUES (900, 3, 0, " + iID + ")");
			Entorno.Olvidar();
			Seleccionar("Usada");
			Entorno.Mensaje("Yes");
			// Yes answers the confirmation and OK answers the refusal; lVistos[1] is the refusal,
			// which names the plan in quotes.
			Entorno.Mensaje("OK");
			Pulsar("btnEliminar");
			Assert.Contains("'Plan con sesión'", Entorno.lVistos[1]);
			Assert.Equal(1, Filas("TecnicoTacticoSesiones", "ID", iID));
			Assert.Equal(1, Filas("TecnicoTacticoEjercicios", "IDSesion", iID));
			f.Close();
		}

		[Fact]
		public void Imprime_la_sesion_guardada()
		{
			Abrir();
			// Cinco ejercicios de 13 minutos con tres filas de técnicas en cada lado
			Nueva("Para imprimir");
			// Each exercise fills both sides of row 0 and gives row 1 a value in column 0 plus
			// side B.
			for (int i = 0; i < 5; i++)
				Ejercicio("Ejercicio " + i, 13, 0, 0, sCod[0], 0, 1, sCod[1], 0, 2, sCod[2], 0, 3, sCod[2], 0, 4, sCod[1], 0, 5, sCod[0],
					1, 0, "FFFFFFF", 1, 6, "B");
			Pulsar("btnGuardar");
			int iID = IDSesion("Para imprimir");

			// El botón abre la vista previa de la sesión seleccionada
			bool bVista = false;
			// The print button must open a preview, which is closed at once.
			Entorno.Cuando(v => v is PrintPreviewDialog, v => { bVista = true; v.Close(); });
			Pulsar("btnImprimir");
			f.Close();
			Assert.True(bVista);

			// El informe lee la sesión y dibuja sus páginas por su PrintDocument en un mapa de bits
			rSesionTT r = new rSesionTT(iID);
			DataView dvEj = Entorno.Campo<DataView>(r, "dvTTEjercicios");
			Assert.Equal(5, dvEj.Count);
			Assert.Equal("Ejercicio 4", dvEj[4][14]);
			// Row 0's columns 0, 1 and 2 come back in the stored order: middle, left, right.
			Assert.Equal(sCod[1] + "," + sCod[0] + "," + sCod[2], Entorno.Campo<DataView>(r, "dvTTEjerciciosDetalle")[0][2]);
			// Five exercises of 13 minutes add up to 65 minutes, reported as "1 hora, 5 minutos".
			Assert.Equal("1 hora, 5 minutos", typeof(rSesionTT).GetMethod("getDuracion", PRIVADO).Invoke(r, null));
			PrintDocument pd = Entorno.Campo<PrintDocument>(r, "pdImpresion");
			// The report's PrintDocument is driven through reflection, page by page, on one reused
			// bitmap. The 20-page cap ends the loop if HasMorePages stays true.
			typeof(PrintDocument).GetMethod("OnBeginPrint", PRIVADO).Invoke(pd, new object[] { new PrintEventArgs() });
			int iPaginas = 0;
			PrintPageEventArgs e;
			using (Bitmap bmp = new Bitmap(850, 1100))
			using (Graphics g = Graphics.FromImage(bmp))
				do
				{
					e = new PrintPageEventArgs(g, new Rectangle(45, 35, 765, 1040), new Rectangle(0, 0, 850, 1100), pd.DefaultPageSettings);
					typeof(PrintDocument).GetMethod("OnPrintPage", PRIVADO).Invoke(pd, new object[] { e });
					iPaginas++;
				} while (e.HasMorePages && iPaginas < 20);
			// This session must print on five pages.
			Assert.Equal(5, iPaginas);
		}
	}
}
