/*
 * Windows Forms editor that keeps technical-tactical sessions in an OLE DB database, each with a
 * list of exercises and a grid of technique slots per exercise. The constructor builds the
 * controls, opens the connection, loads the session list and lookup lists, and starts on a blank
 * session. Selecting a session row loads its exercises into lEjercicios. Switching exercises first
 * copies the shown controls back into the list (GuardarEjercicio) and then displays the new one
 * (MostrarEjercicio). Saving or deleting rewrites every row of that session in its three tables.
 * The bCargando flag stops selection handlers from reacting while the code itself changes a
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Editor de las sesiones técnico tácticas: lista, crea, modifica, elimina e imprime las
	/// sesiones, con sus ejercicios y las casillas de técnicas de cada ejercicio. Escribe las
	/// tablas TecnicoTacticoSesiones, TecnicoTacticoEjercicios y TecnicoTacticoEjerciciosDetalle
	/// tal y como las leen rSesionTT y fPlanDia.
	/// </summary>
	public class fTecnicoTacticoSesiones : Form
	{
		#region VARIABLES DEL FORMULARIO
		/// <summary>
		/// Text of one side with no techniques: three "-" positions separated by commas. Casilla
		/// returns exactly this when a side is blank, and MostrarEjercicio needs its three fields
		/// to split.
		/// </summary>
		private const string VACIA = "-,-,-";

		// Datos de acceso a la BD
		private OleDbConnection dbConexion;
		/// <summary>
		/// Bound to dgvSesiones, so a grid row index is also a row of this view. Columns are read
		/// by position (0 ID, 1 name, 2 trainer, 3 description). GuardarSesion relies on the ORDER
		/// BY ID when it takes the last row as the highest ID.
		/// </summary>
		private DataView dvSesiones;
		/// <summary>
		/// Technique codes (column 0) and names (column 1), plus two extra rows at the top;
		/// Traducir converts through this table.
		/// </summary>
		private DataTable dtCodigos;

		// Sesión en edición (-1 si es nueva) y sus ejercicios
		private int iIDSesion;
		/// <summary>
		/// Working copy of the session's exercises. Edits reach the database only in GuardarSesion.
		/// </summary>
		private List<TecnicoTacticoEjercicio> lEjercicios;
		/// <summary>
		/// Index in lEjercicios whose data the exercise controls show, or -1. GuardarEjercicio
		/// writes back to this index, so it must follow each MostrarEjercicio.
		/// </summary>
		private int iEjercicioActual;
		/// <summary>
		/// True while code changes a selection, so the SelectionChanged and SelectedIndexChanged
		/// handlers neither load nor save.
		/// </summary>
		private bool bCargando;

		private System.ComponentModel.IContainer components;
		private DataGridView dgvSesiones;
		private Button btnNueva, btnGuardar, btnEliminar, btnImprimir, btnVolver;
		private GroupBox gbSesion, gbEjercicio;
		private TextBox tbNombre, tbDescripcion, tbNombreEjercicio, tbObservaciones;
		private ComboBox cbEntrenador, cbMaterial, cbColaboracion, cbArea;
		private ListBox lbEjercicios;
		private Button btnAddEjercicio, btnQuitarEjercicio;
		private RadioButton rbRepeticiones, rbTiempo;
		private NumericUpDown nudRepTiempoA, nudRepTiempoB, nudSeries, nudPausaRepeticiones, nudPausaSeriesA, nudPausaSeriesB, nudIntensidad, nudDuracion;
		private CheckBox cbTrabajoConjunto;
		private DataGridView dgvCasillas;
		#endregion

		#region CONSTRUCTOR
		/// <summary>
		/// The controls must exist before ObtenerDatosBD binds data to them. NuevaSesion then
		/// leaves an empty, disabled exercise area.
		/// </summary>
		public fTecnicoTacticoSesiones()
		{
			lEjercicios = new List<TecnicoTacticoEjercicio>();
			iEjercicioActual = -1;
			InitializeComponent();
			ObtenerDatosBD();
			NuevaSesion();
		}
		#endregion

		#region EVENTOS DEL USUARIO
		/// <summary>
		/// Rebinding the grid also raises this event; ObtenerSesiones sets bCargando to avoid a
		/// reload. Unsaved edits to the shown session are replaced by the loaded one.
		/// </summary>
		private void dgvSesiones_SelectionChanged(object sender, EventArgs e)
		{
			if (!bCargando && dgvSesiones.SelectedRows.Count > 0)
				CargarSesion(dgvSesiones.SelectedRows[0].Index);
		}
		/// <summary>
		/// Clearing the selection raises SelectionChanged with no rows, so nothing is loaded before
		/// the reset.
		/// </summary>
		private void btnNueva_Click(object sender, EventArgs e)
		{
			dgvSesiones.ClearSelection();
			NuevaSesion();
		}
		private void btnGuardar_Click(object sender, EventArgs e)
		{
			GuardarSesion();
		}
		private void btnEliminar_Click(object sender, EventArgs e)
		{
			EliminarSesion();
		}
		private void btnImprimir_Click(object sender, EventArgs e)
		{
			// Se imprime la sesión seleccionada tal y como está guardada
			if (dgvSesiones.SelectedRows.Count > 0)
				new rSesionTT(int.Parse(dvSesiones[dgvSesiones.SelectedRows[0].Index][0].ToString())).Previsualizar();
		}
		/// <summary>
		/// The order matters: iEjercicioActual still points at the previous exercise, so it is
		/// saved before MostrarEjercicio moves the index. With no selection (-1), the exercise
		/// group is disabled.
		/// </summary>
		private void lbEjercicios_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bCargando)
				return;
			GuardarEjercicio();
			MostrarEjercicio(lbEjercicios.SelectedIndex);
		}
		/// <summary>
		/// A new exercise starts in repetition mode with one series and every slot empty.
		/// </summary>
		private void btnAddEjercicio_Click(object sender, EventArgs e)
		{
			TecnicoTacticoEjercicio tEjercicio = new TecnicoTacticoEjercicio();
			tEjercicio.sNombre = "Ejercicio " + (lEjercicios.Count + 1).ToString();
			tEjercicio.sObservaciones = "";
			tEjercicio.bRepeticionesTiempo = true;
			tEjercicio.iSeries = 1;
			tEjercicio.sListaEjerciciosA = new string[CTE.EJERCICIOS_TT];
			tEjercicio.sListaEjerciciosB = new string[CTE.EJERCICIOS_TT];
			tEjercicio.cComienzo = new char[CTE.EJERCICIOS_TT];
			for (int k = 0; k < CTE.EJERCICIOS_TT; k++)
			{
				tEjercicio.sListaEjerciciosA[k] = VACIA;
				tEjercicio.sListaEjerciciosB[k] = VACIA;
				tEjercicio.cComienzo[k] = '-';
			}
			// The shown exercise is saved here because the selection change below happens under
			// bCargando, which skips the handler's save.
			GuardarEjercicio();
			lEjercicios.Add(tEjercicio);
			bCargando = true;
			lbEjercicios.Items.Add(tEjercicio.sNombre);
			lbEjercicios.SelectedIndex = lEjercicios.Count - 1;
			bCargando = false;
			MostrarEjercicio(lEjercicios.Count - 1);
		}
		/// <summary>
		/// The removed exercise's edits are dropped, and the display returns to the first exercise.
		/// </summary>
		private void btnQuitarEjercicio_Click(object sender, EventArgs e)
		{
			if (iEjercicioActual < 0)
				return;
			lEjercicios.RemoveAt(iEjercicioActual);
			// The old index would point past or beside the removed item, so any save before the
			// next MostrarEjercicio would hit the wrong entry.
			iEjercicioActual = -1;
			RellenarEjercicios();
		}
		private void fTecnicoTacticoSesiones_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Null when creating the connection in ObtenerDatosBD failed.
			if (dbConexion != null)
				dbConexion.Close();
		}
		#endregion

		#region METODOS PRIVADOS
		/// <summary>
		/// Abre la conexión y rellena la lista de sesiones y los desplegables: entrenadores,
		/// listas de material, colaboración/oposición y área (la posición de la fila es el valor
		/// guardado) y los códigos de las técnicas (ejercicios de la categoría T).
		/// </summary>
		private void ObtenerDatosBD()
		{
			// One try covers every step, so a failure shows the message and leaves the remaining
			// lists and slot columns unfilled.
			try
			{
				dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();
				ObtenerSesiones();

				cbEntrenador.DataSource = Consulta("SELECT ID, Nombre FROM Entrenadores ORDER BY ID");
				cbEntrenador.DisplayMember = "Nombre";
				cbEntrenador.ValueMember = "ID";
				// Items are the second column of each row. The saved value is the item index, so
				// it equals the row's position in that query's result.
				RellenarLista(cbMaterial, "ListaTipoMaterial");
				RellenarLista(cbColaboracion, "ListaColaboracionOposicion");
				RellenarLista(cbArea, "ListaAreaTrabajo");

				// "-" es una posición vacía y "FFFFFFF" la acción libre
				dtCodigos = Consulta("SELECT Codigo, Nombre FROM Ejercicios WHERE IDCategoria = ? ORDER BY Codigo", "T");
				// Inserted at positions 0 and 1 so they head every slot list. "-" translates to
				// "-" both ways.
				dtCodigos.Rows.InsertAt(dtCodigos.NewRow(), 0);
				dtCodigos.Rows[0][0] = "-";
				dtCodigos.Rows[0][1] = "-";
				dtCodigos.Rows.InsertAt(dtCodigos.NewRow(), 1);
				dtCodigos.Rows[1][0] = "FFFFFFF";
				dtCodigos.Rows[1][1] = "(Acción libre)";
				// Six technique columns: i = 0..2 are A1..A3 and i = 3..5 are B1..B3. For example,
				// i = 4 gives "B" + (4 % 3 + 1) = "B2". Items are names, not codes.
				for (int i = 0; i < 6; i++)
				{
					DataGridViewComboBoxColumn dgvcCodigo = new DataGridViewComboBoxColumn();
					dgvcCodigo.HeaderText = (i < 3 ? "A" : "B") + (i % 3 + 1).ToString();
					foreach (DataRow dr in dtCodigos.Rows)
						dgvcCodigo.Items.Add(dr[1]);
					dgvcCodigo.Width = 90;
					dgvCasillas.Columns.Add(dgvcCodigo);
				}
				// Column 6: the starting side. MostrarEjercicio fills it from cComienzo, and
				// GuardarEjercicio keeps its first character.
				DataGridViewComboBoxColumn dgvcComienzo = new DataGridViewComboBoxColumn();
				dgvcComienzo.HeaderText = "Comienza";
				dgvcComienzo.Items.AddRange("-", "A", "B");
				dgvcComienzo.Width = 70;
				dgvCasillas.Columns.Add(dgvcComienzo);
				// One grid row per slot, headed 1 to CTE.EJERCICIOS_TT.
				dgvCasillas.Rows.Add(CTE.EJERCICIOS_TT);
				for (int k = 0; k < CTE.EJERCICIOS_TT; k++)
					dgvCasillas.Rows[k].HeaderCell.Value = (k + 1).ToString();
			}
			catch (Exception ex)
			{
				ErrorDatos(ex.Message);
			}
		}

		/// <summary>
		/// Carga de nuevo la tabla de sesiones en la rejilla (ID y nombre)
		/// </summary>
		private void ObtenerSesiones()
		{
			// Rebinding is wrapped in bCargando so the grid's selection events don't load a
			// session. ClearSelection leaves no row marked, whatever session the form shows.
			bCargando = true;
			dvSesiones = Consulta("SELECT * FROM TecnicoTacticoSesiones ORDER BY ID").DefaultView;
			dgvSesiones.DataSource = dvSesiones;
			dgvSesiones.ClearSelection();
			bCargando = false;
		}

		/// <summary>
		/// The table name is concatenated into the SQL; callers pass fixed names.
		/// </summary>
		private void RellenarLista(ComboBox cbLista, string sTabla)
		{
			foreach (DataRow dr in Consulta("SELECT * FROM " + sTabla).Rows)
				cbLista.Items.Add(dr[1].ToString());
		}

		/// <summary>
		/// Ejecuta una consulta con sus valores como parámetros y devuelve la tabla leída
		/// </summary>
		private DataTable Consulta(string sSQL, params object[] oValores)
		{
			// OLE DB binds "?" placeholders by position, so the repeated "@Valor" name doesn't
			// matter; values must be in placeholder order.
			OleDbCommand dbComando = new OleDbCommand(sSQL, dbConexion);
			foreach (object oValor in oValores)
				dbComando.Parameters.AddWithValue("@Valor", oValor);
			OleDbDataAdapter dbAdaptador = new OleDbDataAdapter(dbComando);
			DataSet ds = new DataSet();
			dbAdaptador.Fill(ds);
			dbAdaptador.Dispose();
			dbComando.Dispose();
			// Only the first table that Fill creates is returned.
			return ds.Tables[0];
		}

		/// <summary>
		/// Sustituye en la tabla las filas de la sesión iID (columna sClave) por las filas dadas
		/// </summary>
		private void EscribirFilas(string sTabla, string sClave, int iID, List<object[]> lFilas)
		{
			// Replaces the rows: it loads the current ones, marks each deleted, and adds the new
			// ones. Update then sends the DELETEs and INSERTs that the command builder derives
			// from this SELECT. Each object[] is assigned by column position, so it must follow
			// the table's column order. An empty list only deletes.
			OleDbCommand dbComando = new OleDbCommand("SELECT * FROM " + sTabla + " WHERE " + sClave + " = ?", dbConexion);
			dbComando.Parameters.AddWithValue("@" + sClave, iID);
			OleDbDataAdapter dbAdaptador = new OleDbDataAdapter(dbComando);
			OleDbCommandBuilder dbConstructorComandos = new OleDbCommandBuilder(dbAdaptador);
			DataSet ds = new DataSet();
			dbAdaptador.Fill(ds);
			foreach (DataRow dr in ds.Tables[0].Rows)
				dr.Delete();
			foreach (object[] oFila in lFilas)
				ds.Tables[0].Rows.Add(oFila);
			dbAdaptador.Update(ds);
			ds.Dispose();
			dbConstructorComandos.Dispose();
			dbAdaptador.Dispose();
			dbComando.Dispose();
		}

		/// <summary>
		/// Sustituye las filas de la sesión en sus tres tablas (listas vacías: la elimina) y
		/// recarga la lista de sesiones
		/// </summary>
		private void EscribirSesion(int iID, List<object[]> lSesion, List<object[]> lFilas, List<object[]> lDetalles)
		{
			// The detail and exercise rows that refer to the session by IDSesion are written
			// before the session row itself.
			EscribirFilas("TecnicoTacticoEjerciciosDetalle", "IDSesion", iID, lDetalles);
			EscribirFilas("TecnicoTacticoEjercicios", "IDSesion", iID, lFilas);
			EscribirFilas("TecnicoTacticoSesiones", "ID", iID, lSesion);
			// The reload lets dvSesiones show an added or removed session, and the next new ID is
			// computed from it.
			ObtenerSesiones();
		}

		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void Aviso(string sMensaje)
		{
			MessageBox.Show(sMensaje, "Sesiones técnico tácticas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Deja el formulario listo para una sesión nueva
		/// </summary>
		private void NuevaSesion()
		{
			// -1 marks the session as new; GuardarSesion assigns its ID.
			iIDSesion = -1;
			tbNombre.Text = "";
			tbDescripcion.Text = "";
			lEjercicios.Clear();
			iEjercicioActual = -1;
			RellenarEjercicios();
		}

		/// <summary>
		/// Carga en el formulario la sesión de la fila dada con sus ejercicios y casillas
		/// </summary>
		private void CargarSesion(int iFila)
		{
			// Session columns are read by position, as GuardarSesion writes them.
			iIDSesion = int.Parse(dvSesiones[iFila][0].ToString());
			tbNombre.Text = dvSesiones[iFila][1].ToString();
			cbEntrenador.SelectedValue = dvSesiones[iFila][2].ToString();
			tbDescripcion.Text = dvSesiones[iFila][3].ToString();
			// The index is reset first so nothing is saved into the list being rebuilt.
			lEjercicios.Clear();
			iEjercicioActual = -1;
			try
			{
				// Both queries sort by Ejercicio, so detail row i belongs to exercise row i. This
				// holds because GuardarSesion writes one detail row per exercise.
				DataTable dtEjercicios = Consulta("SELECT * FROM TecnicoTacticoEjercicios WHERE IDSesion = ? ORDER BY Ejercicio", iIDSesion);
				DataTable dtDetalle = Consulta("SELECT * FROM TecnicoTacticoEjerciciosDetalle WHERE IDSesion = ? ORDER BY Ejercicio", iIDSesion);
				for (int i = 0; i < dtEjercicios.Rows.Count; i++)
				{
					DataRow dr = dtEjercicios.Rows[i];
					TecnicoTacticoEjercicio tEjercicio = new TecnicoTacticoEjercicio();
					tEjercicio.iTipoMaterial = Convert.ToInt32(dr[2]);
					tEjercicio.iColaboracionOposicion = Convert.ToInt32(dr[3]);
					tEjercicio.iAreaTrabajo = Convert.ToInt32(dr[4]);
					// Booleans are parsed from their text form ("True"/"False").
					tEjercicio.bRepeticionesTiempo = bool.Parse(dr[5].ToString());
					tEjercicio.iRepTiempoA = Convert.ToInt32(dr[6]);
					tEjercicio.iRepTiempoB = Convert.ToInt32(dr[7]);
					tEjercicio.iSeries = Convert.ToInt32(dr[8]);
					tEjercicio.iPausaRepeticiones = Convert.ToInt32(dr[9]);
					tEjercicio.iPausaSeriesA = Convert.ToInt32(dr[10]);
					tEjercicio.iPausaSeriesB = Convert.ToInt32(dr[11]);
					tEjercicio.iIntensidad = Convert.ToInt32(dr[12]);
					tEjercicio.sObservaciones = dr[13].ToString();
					tEjercicio.sNombre = dr[14].ToString();
					tEjercicio.bTrabajoConjunto = bool.Parse(dr[15].ToString());
					tEjercicio.iDuracion = Convert.ToInt32(dr[16]);
					tEjercicio.sListaEjerciciosA = new string[CTE.EJERCICIOS_TT];
					tEjercicio.sListaEjerciciosB = new string[CTE.EJERCICIOS_TT];
					tEjercicio.cComienzo = new char[CTE.EJERCICIOS_TT];
					for (int k = 0; k < CTE.EJERCICIOS_TT; k++)
					{
						// Detail layout: 0 IDSesion, 1 Ejercicio, then A sides from 2, B sides
						// from 9, and start sides from 16. These are the same offsets
						// GuardarSesion writes (for k = 0: 2, 9, 16).
						tEjercicio.sListaEjerciciosA[k] = dtDetalle.Rows[i][k + 2].ToString();
						tEjercicio.sListaEjerciciosB[k] = dtDetalle.Rows[i][k + 9].ToString();
						tEjercicio.cComienzo[k] = dtDetalle.Rows[i][k + 16].ToString()[0];
					}
					lEjercicios.Add(tEjercicio);
				}
			}
			catch (Exception ex)
			{
				// The exercises read before the failure stay, and the list is still filled below.
				ErrorDatos(ex.Message);
			}
			RellenarEjercicios();
		}

		/// <summary>
		/// Rellena la lista de ejercicios de la sesión y muestra el primero
		/// </summary>
		private void RellenarEjercicios()
		{
			// bCargando keeps SelectedIndex = 0 from saving through a stale iEjercicioActual; the
			// display is done explicitly afterwards.
			bCargando = true;
			lbEjercicios.Items.Clear();
			foreach (TecnicoTacticoEjercicio tEjercicio in lEjercicios)
				lbEjercicios.Items.Add(tEjercicio.sNombre);
			if (lEjercicios.Count > 0)
				lbEjercicios.SelectedIndex = 0;
			bCargando = false;
			MostrarEjercicio(lEjercicios.Count > 0 ? 0 : -1);
		}

		/// <summary>
		/// Muestra los parámetros y las casillas del ejercicio i (-1: ninguno)
		/// </summary>
		private void MostrarEjercicio(int i)
		{
			// With -1 the group is only disabled, and its controls keep the previous values.
			iEjercicioActual = i;
			gbEjercicio.Enabled = (i >= 0);
			if (i < 0)
				return;
			TecnicoTacticoEjercicio tEjercicio = lEjercicios[i];
			tbNombreEjercicio.Text = tEjercicio.sNombre;
			// A stored index must fit the list: -1 clears the choice, and larger values throw
			// ArgumentOutOfRangeException.
			cbMaterial.SelectedIndex = tEjercicio.iTipoMaterial;
			cbColaboracion.SelectedIndex = tEjercicio.iColaboracionOposicion;
			cbArea.SelectedIndex = tEjercicio.iAreaTrabajo;
			rbRepeticiones.Checked = tEjercicio.bRepeticionesTiempo;
			rbTiempo.Checked = !tEjercicio.bRepeticionesTiempo;
			// NumericUpDown.Value throws when a stored value is outside the control's minimum (0)
			// and maximum.
			nudRepTiempoA.Value = tEjercicio.iRepTiempoA;
			nudRepTiempoB.Value = tEjercicio.iRepTiempoB;
			nudSeries.Value = tEjercicio.iSeries;
			nudPausaRepeticiones.Value = tEjercicio.iPausaRepeticiones;
			nudPausaSeriesA.Value = tEjercicio.iPausaSeriesA;
			nudPausaSeriesB.Value = tEjercicio.iPausaSeriesB;
			nudIntensidad.Value = tEjercicio.iIntensidad;
			// Duration is stored in seconds and shown in whole minutes. For example, 150 shows as
			// 2 and is saved back as 120.
			nudDuracion.Value = tEjercicio.iDuracion / 60;
			cbTrabajoConjunto.Checked = tEjercicio.bTrabajoConjunto;
			tbObservaciones.Text = tEjercicio.sObservaciones;
			for (int k = 0; k < CTE.EJERCICIOS_TT; k++)
			{
				// rSesionTT dibuja el campo 2 en la primera fila, el 1 en la segunda y el 3 en la tercera
				string[] sA = tEjercicio.sListaEjerciciosA[k].Split(',');
				string[] sB = tEjercicio.sListaEjerciciosB[k].Split(',');
				// Round trip: the stored "X,Y,Z" fills the cells top to bottom with Y, X, Z.
				// Casilla reads [Y, X, Z] and returns "X,Y,Z" again.
				object[] oFila = { sA[1], sA[0], sA[2], sB[1], sB[0], sB[2], tEjercicio.cComienzo[k].ToString() };
				for (int c = 0; c < oFila.Length; c++)
					dgvCasillas.Rows[k].Cells[c].Value = (c < 6 ? Traducir(oFila[c], 0, 1) : oFila[c]);
			}
		}

		/// <summary>
		/// Recoge en la lista los datos del ejercicio mostrado. Las casillas con técnicas quedan
		/// seguidas desde la primera, como las cuenta rSesionTT.
		/// </summary>
		private void GuardarEjercicio()
		{
			// Nothing to collect when no exercise is shown.
			if (iEjercicioActual < 0)
				return;
			// Commits the cell being edited so its value is read below.
			dgvCasillas.EndEdit();
			TecnicoTacticoEjercicio tEjercicio = lEjercicios[iEjercicioActual];
			tEjercicio.sNombre = tbNombreEjercicio.Text;
			tEjercicio.iTipoMaterial = cbMaterial.SelectedIndex;
			tEjercicio.iColaboracionOposicion = cbColaboracion.SelectedIndex;
			tEjercicio.iAreaTrabajo = cbArea.SelectedIndex;
			tEjercicio.bRepeticionesTiempo = rbRepeticiones.Checked;
			tEjercicio.iRepTiempoA = (int)nudRepTiempoA.Value;
			tEjercicio.iRepTiempoB = (int)nudRepTiempoB.Value;
			tEjercicio.iSeries = (int)nudSeries.Value;
			tEjercicio.iPausaRepeticiones = (int)nudPausaRepeticiones.Value;
			tEjercicio.iPausaSeriesA = (int)nudPausaSeriesA.Value;
			tEjercicio.iPausaSeriesB = (int)nudPausaSeriesB.Value;
			tEjercicio.iIntensidad = (int)nudIntensidad.Value;
			// Minutes from the control are stored as seconds.
			tEjercicio.iDuracion = (int)nudDuracion.Value * 60;
			tEjercicio.bTrabajoConjunto = cbTrabajoConjunto.Checked;
			tEjercicio.sObservaciones = tbObservaciones.Text;
			// n counts non-empty slots, which are packed from index 0. For example, grid rows 1
			// and 3 empty with 2 and 4 filled are stored at 0 and 1, and the rest become VACIA.
			// The start side of an empty row is discarded.
			int n = 0;
			for (int k = 0; k < CTE.EJERCICIOS_TT; k++)
			{
				string sA = Casilla(k, 0);
				string sB = Casilla(k, 3);
				if (sA == VACIA && sB == VACIA)
					continue;
				tEjercicio.sListaEjerciciosA[n] = sA;
				tEjercicio.sListaEjerciciosB[n] = sB;
				string sComienzo = Convert.ToString(dgvCasillas.Rows[k].Cells[6].Value);
				// An empty start cell is stored as '-'.
				tEjercicio.cComienzo[n] = (sComienzo == "" ? '-' : sComienzo[0]);
				n++;
			}
			for (; n < CTE.EJERCICIOS_TT; n++)
			{
				tEjercicio.sListaEjerciciosA[n] = VACIA;
				tEjercicio.sListaEjerciciosB[n] = VACIA;
				tEjercicio.cComienzo[n] = '-';
			}
			lEjercicios[iEjercicioActual] = tEjercicio;
			// El nombre se renueva en la lista sin cambiar la selección
			int iSeleccion = lbEjercicios.SelectedIndex;
			bCargando = true;
			lbEjercicios.Items[iEjercicioActual] = tEjercicio.sNombre;
			lbEjercicios.SelectedIndex = iSeleccion;
			bCargando = false;
		}

		/// <summary>
		/// Cadena de un lado de la casilla k (columnas c..c+2 de la rejilla): las técnicas de
		/// arriba abajo t1, t2, t3 se guardan "t2,t1,t3" ("-" las posiciones vacías)
		/// </summary>
		private string Casilla(int k, int c)
		{
			// Blank and "-" cells are skipped, so the codes move up within the side. For example,
			// cells "-", P, "-" give [P, -, -] and return "-,P,-", which MostrarEjercicio shows
			// with P at the top.
			List<string> lCodigos = new List<string>();
			for (int l = c; l < c + 3; l++)
			{
				// Cell names are converted to codes. An empty cell gives "" (Convert.ToString of
				// null) and is skipped.
				string sCodigo = Traducir(dgvCasillas.Rows[k].Cells[l].Value, 1, 0);
				if (sCodigo != "" && sCodigo != "-")
					lCodigos.Add(sCodigo);
			}
			while (lCodigos.Count < 3)
				lCodigos.Add("-");
			return lCodigos[1] + "," + lCodigos[0] + "," + lCodigos[2];
		}

		/// <summary>
		/// Las casillas valen el nombre de la técnica (Mono solo abre la lista en el valor de la
		/// casilla si la columna se llena por Items) y la BD guarda su código: traduce el valor
		/// de la columna iDe de la lista de técnicas al de la columna iA (0 código, 1 nombre); si
		/// no está, queda igual
		/// </summary>
		private string Traducir(object oValor, int iDe, int iA)
		{
			// Compares with Equals against the column iDe value; the first matching row wins.
			foreach (DataRow dr in dtCodigos.Rows)
				if (dr[iDe].Equals(oValor))
					return dr[iA].ToString();
			// Unmatched values come back as text, and null becomes "".
			return Convert.ToString(oValor);
		}

		/// <summary>
		/// Guarda la sesión (nueva: ID = el mayor + 1) con sus ejercicios y detalles
		/// </summary>
		private void GuardarSesion()
		{
			// Runs before validation, so the shown exercise's edits stay in the list even when the
			// save stops.
			GuardarEjercicio();
			if (tbNombre.Text.Trim() == "")
			{
				Aviso("Introduzca el nombre de la sesión");
				return;
			}
			if (cbEntrenador.SelectedValue == null)
			{
				Aviso("Seleccione el entrenador de la sesión");
				return;
			}
			if (iIDSesion == -1)
				iIDSesion = (dvSesiones.Count == 0 ? 0 : int.Parse(dvSesiones[dvSesiones.Count - 1][0].ToString()) + 1);
			try
			{
				List<object[]> lSesion = new List<object[]>();
				// Same column order that CargarSesion reads: ID, name, trainer, description.
				lSesion.Add(new object[] { iIDSesion, tbNombre.Text, cbEntrenador.SelectedValue.ToString(), tbDescripcion.Text });
				List<object[]> lFilas = new List<object[]>();
				List<object[]> lDetalles = new List<object[]>();
				for (int i = 0; i < lEjercicios.Count; i++)
				{
					TecnicoTacticoEjercicio t = lEjercicios[i];
					// The list position i is written as Ejercicio, so stored exercises are
					// numbered 0..n-1 in display order. The columns follow the order CargarSesion
					// reads (0 to 16).
					lFilas.Add(new object[] { iIDSesion, i, t.iTipoMaterial, t.iColaboracionOposicion, t.iAreaTrabajo,
						t.bRepeticionesTiempo, t.iRepTiempoA, t.iRepTiempoB, t.iSeries, t.iPausaRepeticiones,
						t.iPausaSeriesA, t.iPausaSeriesB, t.iIntensidad, t.sObservaciones, t.sNombre,
						t.bTrabajoConjunto, t.iDuracion });
					// Two keys plus three blocks of CTE.EJERCICIOS_TT values: A sides, B sides,
					// start sides.
					object[] oDetalle = new object[2 + 3 * CTE.EJERCICIOS_TT];
					oDetalle[0] = iIDSesion;
					oDetalle[1] = i;
					for (int k = 0; k < CTE.EJERCICIOS_TT; k++)
					{
						oDetalle[k + 2] = t.sListaEjerciciosA[k];
						oDetalle[k + 9] = t.sListaEjerciciosB[k];
						oDetalle[k + 16] = t.cComienzo[k].ToString();
					}
					lDetalles.Add(oDetalle);
				}
				EscribirSesion(iIDSesion, lSesion, lFilas, lDetalles);
			}
			catch (Exception ex)
			{
				// iIDSesion keeps the ID it was given, so the next attempt uses the same ID.
				ErrorDatos(ex.Message);
				return;
			}
			// Selecting the row raises dgvSesiones_SelectionChanged, which reloads the session
			// from the database, including its packed slots.
			SeleccionarSesion(iIDSesion);
		}

		private void SeleccionarSesion(int iID)
		{
			for (int i = 0; i < dvSesiones.Count; i++)
			{
				if (int.Parse(dvSesiones[i][0].ToString()) == iID)
				{
					// Setting CurrentCell selects the whole row because the grid uses
					// FullRowSelect.
					dgvSesiones.CurrentCell = dgvSesiones.Rows[i].Cells[1];
					dgvSesiones.FirstDisplayedScrollingRowIndex = i;
				}
			}
		}

		/// <summary>
		/// Elimina la sesión seleccionada salvo que alguna planificación la use
		/// </summary>
		private void EliminarSesion()
		{
			if (dgvSesiones.SelectedRows.Count == 0)
				return;
			int iFila = dgvSesiones.SelectedRows[0].Index;
			// The ID is taken before the question, from the view row matching the selected grid
			// row.
			int iID = int.Parse(dvSesiones[iFila][0].ToString());
			if (MessageBox.Show("¿Está seguro de eliminar la sesión '" + dvSesiones[iFila][1].ToString() + "'?", "Eliminar sesión", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				return;
			try
			{
				string sPlanes = "";
				// Each plan whose PlanesSesionesTecnicoTacticas rows use this session is listed by
				// its Objetivo; any match blocks deletion.
				foreach (DataRow dr in Consulta("SELECT DISTINCT Planes.Objetivo FROM Planes, PlanesSesionesTecnicoTacticas WHERE PlanesSesionesTecnicoTacticas.IDPlan = Planes.ID AND PlanesSesionesTecnicoTacticas.IDSesion = ?", iID).Rows)
					sPlanes += "'" + dr[0].ToString() + "'\r\n";
				if (sPlanes != "")
				{
					MessageBox.Show("La sesión seleccionada no se puede eliminar porque está relacionada con las siguientes planificaciones:\r\n\r\n" + sPlanes, "Eliminar sesión", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				List<object[]> lNinguna = new List<object[]>();
				// Empty lists for all three tables turn EscribirSesion into delete-only.
				EscribirSesion(iID, lNinguna, lNinguna, lNinguna);
			}
			catch (Exception ex)
			{
				ErrorDatos(ex.Message);
			}
			// Runs even after a database error, leaving the form on a blank session.
			NuevaSesion();
			// Se selecciona la sesión que ocupa su lugar, o la última
			if (dvSesiones.Count > 0)
				SeleccionarSesion(int.Parse(dvSesiones[Math.Min(iFila, dvSesiones.Count - 1)][0].ToString()));
		}
		#endregion

		#region DISEÑADOR
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The label sits 3 pixels lower than y to line up with the control placed beside it.
		/// </summary>
		private Label Etiqueta(Control cPadre, string sTexto, int x, int y)
		{
			Label lbl = new Label();
			lbl.Text = sTexto;
			lbl.AutoSize = true;
			lbl.Location = new Point(x, y + 3);
			cPadre.Controls.Add(lbl);
			return lbl;
		}

		/// <summary>
		/// Always adds to gbEjercicio, so that group must be created before any call. The minimum
		/// stays at the default 0.
		/// </summary>
		private NumericUpDown Numerico(string sTexto, int iMaximo, int x, int y)
		{
			NumericUpDown nud = new NumericUpDown();
			Etiqueta(gbEjercicio, sTexto, x, y);
			nud.Location = new Point(x + 130, y);
			nud.Size = new Size(60, 20);
			nud.Maximum = iMaximo;
			gbEjercicio.Controls.Add(nud);
			return nud;
		}

		private TextBox Texto(Control cPadre, string sTexto, int x, int y, int iAncho, int iAlto)
		{
			TextBox tb = new TextBox();
			Etiqueta(cPadre, sTexto, x, y);
			// Heights above 20 make the box multiline.
			tb.Multiline = (iAlto > 20);
			tb.Location = new Point(x + 90, y);
			tb.Size = new Size(iAncho, iAlto);
			cPadre.Controls.Add(tb);
			return tb;
		}

		private GroupBox Grupo(string sTexto, int x, int y, int iAncho, int iAlto)
		{
			GroupBox gb = new GroupBox();
			gb.Text = sTexto;
			gb.Location = new Point(x, y);
			gb.Size = new Size(iAncho, iAlto);
			this.Controls.Add(gb);
			return gb;
		}

		private ComboBox Desplegable(Control cPadre, string sTexto, int x, int y, int iAncho)
		{
			ComboBox cb = new ComboBox();
			Etiqueta(cPadre, sTexto, x, y);
			// DropDownList allows only listed items, so SelectedIndex is always a list position or
			// -1.
			cb.DropDownStyle = ComboBoxStyle.DropDownList;
			cb.Location = new Point(x + 90, y);
			cb.Size = new Size(iAncho, 21);
			cPadre.Controls.Add(cb);
			return cb;
		}

		private Button Boton(Control cPadre, string sTexto, int x, int y, int iAncho, EventHandler eClick)
		{
			Button btn = new Button();
			btn.Text = sTexto;
			btn.Location = new Point(x, y);
			btn.Size = new Size(iAncho, 28);
			btn.UseVisualStyleBackColor = true;
			// A null handler adds nothing; Volver only relies on its DialogResult.
			btn.Click += eClick;
			cPadre.Controls.Add(btn);
			return btn;
		}

		/// <summary>
		/// The order matters: gbSesion and gbEjercicio are created before the helpers that add
		/// controls to them. The dgvCasillas columns and rows are added later in ObtenerDatosBD,
		/// once the technique list has been read.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// Lista de sesiones
			this.dgvSesiones = new DataGridView();
			this.dgvSesiones.AllowUserToAddRows = false;
			this.dgvSesiones.AllowUserToDeleteRows = false;
			this.dgvSesiones.MultiSelect = false;
			this.dgvSesiones.ReadOnly = true;
			this.dgvSesiones.RowHeadersWidth = 20;
			this.dgvSesiones.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvSesiones.Location = new Point(12, 12);
			this.dgvSesiones.Size = new Size(300, 420);
			this.dgvSesiones.AutoGenerateColumns = false;
			this.dgvSesiones.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ID", HeaderText = "ID", Width = 40 });
			this.dgvSesiones.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Nombre", HeaderText = "Nombre", Width = 220 });
			this.dgvSesiones.SelectionChanged += new EventHandler(this.dgvSesiones_SelectionChanged);
			this.Controls.Add(this.dgvSesiones);
			this.btnNueva = Boton(this, "Nueva sesión", 12, 440, 148, new EventHandler(this.btnNueva_Click));
			this.btnGuardar = Boton(this, "Guardar sesión", 164, 440, 148, new EventHandler(this.btnGuardar_Click));
			this.btnEliminar = Boton(this, "Eliminar sesión", 12, 472, 148, new EventHandler(this.btnEliminar_Click));
			this.btnImprimir = Boton(this, "Imprimir sesión", 164, 472, 148, new EventHandler(this.btnImprimir_Click));
			this.btnVolver = Boton(this, "Volver", 112, 640, 100, null);
			this.btnVolver.DialogResult = DialogResult.Cancel;
			// Datos de la sesión
			this.gbSesion = Grupo("Sesión", 324, 6, 870, 110);
			this.tbNombre = Texto(this.gbSesion, "Nombre", 10, 20, 330, 20);
			this.cbEntrenador = Desplegable(this.gbSesion, "Entrenador", 450, 20, 300);
			this.tbDescripcion = Texto(this.gbSesion, "Descripción", 10, 48, 750, 52);
			// Ejercicios de la sesión
			this.lbEjercicios = new ListBox();
			this.lbEjercicios.Location = new Point(324, 124);
			this.lbEjercicios.Size = new Size(200, 212);
			this.lbEjercicios.SelectedIndexChanged += new EventHandler(this.lbEjercicios_SelectedIndexChanged);
			this.Controls.Add(this.lbEjercicios);
			this.btnAddEjercicio = Boton(this, "Añadir ejercicio", 324, 340, 200, new EventHandler(this.btnAddEjercicio_Click));
			this.btnQuitarEjercicio = Boton(this, "Quitar ejercicio", 324, 372, 200, new EventHandler(this.btnQuitarEjercicio_Click));
			// Parámetros del ejercicio
			this.gbEjercicio = Grupo("Ejercicio", 534, 118, 660, 555);
			this.tbNombreEjercicio = Texto(this.gbEjercicio, "Nombre", 10, 20, 300, 20);
			this.cbMaterial = Desplegable(this.gbEjercicio, "Material", 10, 48, 200);
			this.cbColaboracion = Desplegable(this.gbEjercicio, "Colaboración", 10, 76, 200);
			this.cbArea = Desplegable(this.gbEjercicio, "Área de trabajo", 10, 104, 200);
			this.rbRepeticiones = new RadioButton();
			this.rbRepeticiones.Text = "Repeticiones";
			this.rbRepeticiones.Location = new Point(10, 134);
			this.rbRepeticiones.Checked = true;
			this.rbTiempo = new RadioButton();
			this.rbTiempo.Text = "Tiempo";
			this.rbTiempo.Location = new Point(120, 134);
			this.gbEjercicio.Controls.Add(this.rbRepeticiones);
			this.gbEjercicio.Controls.Add(this.rbTiempo);
			this.nudRepTiempoA = Numerico("Repeticiones / minutos", 999, 10, 162);
			this.nudRepTiempoB = Numerico("Segundos", 59, 10, 190);
			this.nudSeries = Numerico("Series", 999, 10, 218);
			this.cbTrabajoConjunto = new CheckBox();
			this.cbTrabajoConjunto.Text = "Trabajo conjunto";
			this.cbTrabajoConjunto.Location = new Point(10, 246);
			this.cbTrabajoConjunto.Size = new Size(150, 20);
			this.gbEjercicio.Controls.Add(this.cbTrabajoConjunto);
			this.nudPausaRepeticiones = Numerico("Pausa entre series", 999, 340, 48);
			this.nudPausaSeriesA = Numerico("Pausa final (minutos)", 999, 340, 76);
			this.nudPausaSeriesB = Numerico("Pausa final (segundos)", 59, 340, 104);
			this.nudIntensidad = Numerico("Intensidad (%)", 100, 340, 132);
			this.nudDuracion = Numerico("Duración (minutos)", 999, 340, 160);
			this.tbObservaciones = Texto(this.gbEjercicio, "Observaciones", 340, 190, 220, 76);
			// Casillas: técnicas del lado A (campo propio) y B (campo rival) y lado que comienza
			Etiqueta(this.gbEjercicio, "Casillas (A: campo propio, B: campo rival)", 10, 276);
			this.dgvCasillas = new DataGridView();
			this.dgvCasillas.AllowUserToAddRows = false;
			this.dgvCasillas.AllowUserToDeleteRows = false;
			this.dgvCasillas.RowHeadersWidth = 30;
			this.dgvCasillas.Location = new Point(10, 300);
			this.dgvCasillas.Size = new Size(640, 245);
			this.gbEjercicio.Controls.Add(this.dgvCasillas);
			// Formulario
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnVolver;
			this.ClientSize = new Size(1206, 684);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fTecnicoTacticoSesiones";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Sesiones Técnico/Tácticas";
			this.FormClosed += new FormClosedEventHandler(this.fTecnicoTacticoSesiones_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
