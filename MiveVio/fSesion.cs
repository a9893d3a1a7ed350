using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Selección de los ejercicios físico técnicos de los días elegidos en el calendario: cuatro
	/// categorías con su tabla de imágenes, el editor de combinaciones (sólo T) y la lista de
	/// ejercicios repartida en sesiones. Al confirmar, las cargas y el material de cada ejercicio se
	/// escriben en todos los días seleccionados del plan; la lista y las sesiones las copia quien
	/// abre el formulario.
	/// </summary>
	public partial class fSesion : Form
	{
		#region Controles

		private const int IMAGEN_X = 64;        // Imagen de cada fila de la lista
		private const int IMAGEN_Y = 48;

		private System.ComponentModel.IContainer components = null;
		private Button btnCatTT, btnCatP, btnCatM, btnCatC, btnVolver, btnConfigurar, btnOK, btnImportar,
			btnCatMSiguiente, btnCatMAnterior, btnCatCSiguiente, btnCatCAnterior, btnCatPSiguiente, btnCatPAnterior,
			btnComboQuitar, btnComboAbajo, btnComboArriba, btnComboCancelar, btnComboGuardar,
			btnCargas, btnSesionEditarCombo, btnSesionQuitar, btnSesionAbajo, btnSesionArriba;
		private Label lblTTFila1, lblTTFila2, lblTTFila3, lblTTFila4, lblTTCol1, lblTTCol2, lblTTCol3, lblTTCol4,
			lblTTIzquierda, lblTTDerecha, label1, label2, label3, label4, label5, label6, label7, label11,
			lblCatMPag, lblCatCPag, lblCatPPag, lblCombo, lblTipoMaterialSel, lblSesiones;
		private PictureBox pbTT11, pbTT12, pbTT13, pbTT14, pbTT21, pbTT22, pbTT23, pbTT24,
			pbTT31, pbTT32, pbTT33, pbTT34, pbTT41, pbTT42, pbTT43, pbTT44,
			pbM11, pbM12, pbM13, pbM21, pbM22, pbM23, pbM31, pbM32, pbM33,
			pbP11, pbP12, pbP13, pbP21, pbP22, pbP23, pbP31, pbP32, pbP33,
			pbC11, pbC12, pbC21, pbC22, pbRaton1, pbRaton2, pbRaton3, pbAyuda;
		private ComboBox cbTecnicoTacticosCat, cbTecnicoTacticos, cbMusculacion, cbPliometricos, cbTipoMaterialSel, cbTipoMaterial;
		private Panel pnlCatTT, pnlCatM, pnlCatC, pnlCatP, pnlAyuda, pnlCombo, pnlSesion, pnlSesiones, pnlMaterial;
		private DoubleBufferPanel pnlTablaTT, pnlTablaM, pnlTablaC, pnlTablaP, pnlComboCont, pnlComboLista, pnlEjerciciosCont, pnlEjercicios;
		private ImageList ilBarra, ilLista, ilTabla;
		private ToolTip ttTooltip;
		private CheckBox cbCargasSeleccion;
		private NumericUpDown nudSesionesDia;

		#endregion

		#region Datos

		/// <summary>
		/// Un elemento de la lista: código (o combinación de códigos T), sesión ('1'..'3'), las 8
		/// cadenas de cargas y observaciones (T, obs. T, P, obs. P, M, obs. M, C, obs. C) y el material.
		/// </summary>
		private class EjercicioLista
		{
			public string sCodigo;
			public char cSesion;
			public string[] sCargas = { "", "", "", "", "", "", "", "" };
			public int iMaterial;
		}

		private const int ALTO_FILA = IMAGEN_Y + 8;
		private const string CATEGORIAS = "TPMC";       // Orden de los botones y del plan
		private const string GRUPOS_TT = "TBD";         // Técnicas, bloqueos, desplazamientos
		private readonly string[] sCarpetasFT = { "0\\", "1\\", "2\\", "3\\", "g\\", "g\\", "g\\" };

		private Planificacion pPlan;
		private int[] iSeleccionados;
		private int iDiaInicial;
		private string[][][] sCargasPlan;               // Los 8 arrays de cargas del plan, en el orden de sCargas

		private bool bConfirmacion;
		private string sListaEjercicios = "";
		private string sListaEjerciciosSesion = "";

		private List<EjercicioLista> lEjercicios = new List<EjercicioLista>();
		private int iSeleccionado = -1;
		private int iSesionActual = 1;
		private int iFilaRaton = -1;

		private List<string> lCombo = new List<string>();
		private int iComboSeleccionado = -1;
		private int iComboEditado = -1;                 // -1: combinación nueva

		private int iCategoria;
		private Panel[] pnlCategorias;
		private Button[] btnCategorias;
		private PictureBox[][] pbTablas;
		private Label[] lblPaginas;
		private ComboBox[] cbSubcategorias;
		private List<string>[] lSubcategorias = { new List<string>(), new List<string>(), new List<string>() };
		private int[] iPaginas = new int[CTE.CATEGORIAS];

		private DataTable dtEjercicios;
		private DataView dvSubcategorias;
		private Dictionary<string, string> sNombres = new Dictionary<string, string>();
		private Dictionary<string, Image> imgCache = new Dictionary<string, Image>();
		private Image imgVacia;
		private Font fNegrita;

		#endregion

		#region Constructor

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public fSesion(Planificacion Plan, int[] Seleccionados, int DiaEjercicios)
		{
			pPlan = Plan;
			iSeleccionados = Seleccionados;
			iDiaInicial = DiaEjercicios >= 0 ? DiaEjercicios : Seleccionados[0];

			InitializeComponent();

			pnlAyuda.Visible = false;
			pnlCombo.Visible = false;
			fNegrita = new Font(Font, FontStyle.Bold);
			imgVacia = ilTabla.Images[0];

			pnlCategorias = new Panel[] { pnlCatTT, pnlCatP, pnlCatM, pnlCatC };
			btnCategorias = new Button[] { btnCatTT, btnCatP, btnCatM, btnCatC };
			lblPaginas = new Label[] { null, lblCatPPag, lblCatMPag, lblCatCPag };
			cbSubcategorias = new ComboBox[] { cbTecnicoTacticos, cbPliometricos, cbMusculacion };
			pbTablas = new PictureBox[][] {
				new PictureBox[] { pbTT11, pbTT12, pbTT13, pbTT14, pbTT21, pbTT22, pbTT23, pbTT24,
								   pbTT31, pbTT32, pbTT33, pbTT34, pbTT41, pbTT42, pbTT43, pbTT44 },
				new PictureBox[] { pbP11, pbP12, pbP13, pbP21, pbP22, pbP23, pbP31, pbP32, pbP33 },
				new PictureBox[] { pbM11, pbM12, pbM13, pbM21, pbM22, pbM23, pbM31, pbM32, pbM33 },
				new PictureBox[] { pbC11, pbC12, pbC21, pbC22 } };

			sCargasPlan = new string[][][] {
				pPlan.sListaEjerciciosFTCargasT, pPlan.sListaEjerciciosFTCargasObservacionesT,
				pPlan.sListaEjerciciosFTCargasP, pPlan.sListaEjerciciosFTCargasObservacionesP,
				pPlan.sListaEjerciciosFTCargasM, pPlan.sListaEjerciciosFTCargasObservacionesM,
				pPlan.sListaEjerciciosFTCargasC, pPlan.sListaEjerciciosFTCargasObservacionesC };

			ObtenerDatosBD();

			// La ventana se abre con la lista del primer día seleccionado que ya tiene ejercicios
			if (DiaEjercicios >= 0) CargarDia(DiaEjercicios);
			else Sesiones();

			cbTipoMaterial.SelectedIndex = 0;
			LlenarSubcategorias(1, "Categoria = 'P'");
			LlenarSubcategorias(2, "Categoria = 'M'");
			LlenarTabla(3);
			cbTecnicoTacticosCat.SelectedIndex = 0;
			MostrarCategoria(0);
		}

		public bool getConfirmacion()
		{
			return bConfirmacion;
		}

		public string getListaEjercicios()
		{
			return sListaEjercicios;
		}

		public string getListaEjerciciosSesion()
		{
			return sListaEjerciciosSesion;
		}

		#endregion

		#region Base de datos e imágenes

		private void ObtenerDatosBD()
		{
			try
			{
				OleDbConnection dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();

				OleDbCommand dbComandoEjercicios = new OleDbCommand("SELECT * FROM Ejercicios ORDER BY Codigo", dbConexion);
				OleDbDataAdapter dbAdaptadorEjercicios = new OleDbDataAdapter(dbComandoEjercicios);
				DataSet dsEjercicios = new DataSet();
				dbAdaptadorEjercicios.Fill(dsEjercicios);
				dtEjercicios = dsEjercicios.Tables[0];
				foreach (DataRow dr in dtEjercicios.Rows)
					sNombres[dr[0].ToString()] = dr[1].ToString();

				OleDbCommand dbComandoSubcategorias = new OleDbCommand("SELECT * FROM Subcategorias ORDER BY Orden", dbConexion);
				OleDbDataAdapter dbAdaptadorSubcategorias = new OleDbDataAdapter(dbComandoSubcategorias);
				DataSet dsSubcategorias = new DataSet();
				dbAdaptadorSubcategorias.Fill(dsSubcategorias);
				dvSubcategorias = dsSubcategorias.Tables[0].DefaultView;

				dbComandoEjercicios.Dispose();
				dbAdaptadorEjercicios.Dispose();
				dbComandoSubcategorias.Dispose();
				dbAdaptadorSubcategorias.Dispose();
				dbConexion.Close();
				dbConexion.Dispose();
			}
			catch (Exception err)
			{
				ErrorDatos(err.Message);
			}
		}

		private void ErrorDatos(string sMensaje) // Error al acceder a datos
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos",
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private string getNombreEjercicio(string sCodigo)
		{
			string sNombre;
			if (sNombres.TryGetValue(sCodigo, out sNombre)) return sNombre;
			return sCodigo == "FFFFFFF" ? "(Acción libre)" : "";
		}

		/// <summary>
		/// Códigos de una entrada: uno solo, o los de una combinación T (7 caracteres y un separador).
		/// </summary>
		private string[] getCodigos(string sLinea)
		{
			string[] sCodigos = new string[(sLinea.Length + 1) / 8];
			for (int i = 0; i < sCodigos.Length; i++)
				sCodigos[i] = sLinea.Substring(8 * i, 7);
			return sCodigos;
		}

		private string getNombres(string sLinea)
		{
			return string.Join(" + ", getCodigos(sLinea).Select(getNombreEjercicio));
		}

		/// <summary>
		/// Imagen de un ejercicio; las T dependen del material salvo las subcategorías sin material.
		/// Se guardan para no volver a leerlas; si no se pueden leer se muestra la imagen de error.
		/// </summary>
		private Image getImagen(string sCodigo, int iMaterial)
		{
			string sPath = Global.sPathEjercicios;
			if (sCodigo[0] == 'T')
			{
				if ("DOB DCI DLI BBR BRO DCA TTU FFF".Contains(sCodigo.Substring(1, 3))) sPath = Global.sPathEjerciciosFTx;
				else sPath = Global.sPathEjerciciosFT + sCarpetasFT[iMaterial];
			}
			sPath += sCodigo;

			Image img;
			if (!imgCache.TryGetValue(sPath, out img))
			{
				try
				{
					img = Utiles.CargarImagen(sPath);
				}
				catch
				{
					img = ilTabla.Images[1];
				}
				imgCache[sPath] = img;
			}
			return img;
		}

		private void fSesion_FormClosed(object sender, FormClosedEventArgs e)
		{
			foreach (Image img in imgCache.Values) img.Dispose();
			imgCache.Clear();
		}

		#endregion

		#region Categorías y tablas de ejercicios

		private void MostrarCategoria(int iNuevaCategoria)
		{
			iCategoria = iNuevaCategoria;
			for (int i = 0; i < CTE.CATEGORIAS; i++)
			{
				pnlCategorias[i].Visible = (i == iCategoria);
				btnCategorias[i].BackColor = (i == iCategoria) ? Color.PeachPuff : Color.WhiteSmoke;
			}
			// El material sólo afecta a los físico técnicos
			pnlMaterial.Enabled = (iCategoria == 0);
		}

		private void LlenarSubcategorias(int iCat, string sFiltro)
		{
			dvSubcategorias.RowFilter = sFiltro;
			cbSubcategorias[iCat].Items.Clear();
			lSubcategorias[iCat].Clear();
			for (int i = 0; i < dvSubcategorias.Count; i++)
			{
				lSubcategorias[iCat].Add(dvSubcategorias[i][3].ToString());
				cbSubcategorias[iCat].Items.Add(dvSubcategorias[i][2]);
			}
			if (cbSubcategorias[iCat].Items.Count > 0) cbSubcategorias[iCat].SelectedIndex = 0;
			else LlenarTabla(iCat);
		}

		/// <summary>
		/// Rellena la tabla de una categoría con la página actual de sus ejercicios, en orden de
		/// código y fila a fila. Cada imagen guarda su código en Tag; las casillas vacías, null.
		/// </summary>
		private void LlenarTabla(int iCat)
		{
			string sFiltro = "IDCategoria = '" + CATEGORIAS[iCat] + "'";
			if (iCat < 3)
			{
				int iSub = cbSubcategorias[iCat].SelectedIndex;
				sFiltro += " AND IDSubcategoria = '" + (iSub >= 0 && iSub < lSubcategorias[iCat].Count ? lSubcategorias[iCat][iSub] : "") + "'";
			}
			DataRow[] drEjercicios = dtEjercicios.Select(sFiltro, "Codigo");
			PictureBox[] pb = pbTablas[iCat];

			int iNumPaginas = Math.Max(1, (drEjercicios.Length + pb.Length - 1) / pb.Length);
			iPaginas[iCat] = Math.Max(0, Math.Min(iPaginas[iCat], iNumPaginas - 1));
			if (lblPaginas[iCat] != null)
				lblPaginas[iCat].Text = (iPaginas[iCat] + 1).ToString() + " / " + iNumPaginas.ToString();

			for (int i = 0; i < pb.Length; i++)
			{
				int k = iPaginas[iCat] * pb.Length + i;
				if (k < drEjercicios.Length)
				{
					pb[i].Tag = drEjercicios[k][0].ToString();
					pb[i].Image = getImagen((string)pb[i].Tag, cbTipoMaterial.SelectedIndex);
				}
				else
				{
					pb[i].Tag = null;
					pb[i].Image = imgVacia;
				}
			}
		}

		private void CambiarPagina(int iCat, int iIncremento)
		{
			iPaginas[iCat] += iIncremento;
			LlenarTabla(iCat);
		}

		private void btnCatTT_Click(object sender, EventArgs e)
		{
			MostrarCategoria(0);
		}

		private void btnCatP_Click(object sender, EventArgs e)
		{
			MostrarCategoria(1);
		}

		private void btnCatM_Click(object sender, EventArgs e)
		{
			MostrarCategoria(2);
		}

		private void btnCatC_Click(object sender, EventArgs e)
		{
			MostrarCategoria(3);
		}

		private void btnCatTT_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete) btnQuitar_Click(sender, e);
			else if (e.KeyCode == Keys.PageUp) CambiarPagina(iCategoria, -1);
			else if (e.KeyCode == Keys.PageDown) CambiarPagina(iCategoria, 1);
		}

		private void btnCatPAnterior_Click(object sender, EventArgs e)
		{
			CambiarPagina(1, -1);
		}

		private void btnCatPSiguiente_Click(object sender, EventArgs e)
		{
			CambiarPagina(1, 1);
		}

		private void btnCatMAnterior_Click(object sender, EventArgs e)
		{
			CambiarPagina(2, -1);
		}

		private void btnCatMSiguiente_Click(object sender, EventArgs e)
		{
			CambiarPagina(2, 1);
		}

		private void btnCatCAnterior_Click(object sender, EventArgs e)
		{
			CambiarPagina(3, -1);
		}

		private void btnCatCSiguiente_Click(object sender, EventArgs e)
		{
			CambiarPagina(3, 1);
		}

		private void cbPliometricos_SelectedIndexChanged(object sender, EventArgs e)
		{
			iPaginas[1] = 0;
			LlenarTabla(1);
		}

		private void cbMusculacion_SelectedIndexChanged(object sender, EventArgs e)
		{
			iPaginas[2] = 0;
			LlenarTabla(2);
		}

		// Grupo de físico técnicos (cbTecnicoTacticosCat): sus subcategorías empiezan por T, B o D
		private void cbTecnicoTacticosCat_SelectedIndexChanged(object sender, EventArgs e)
		{
			LlenarSubcategorias(0, "Categoria = 'T' AND IDSubcategoria LIKE '" + GRUPOS_TT[cbTecnicoTacticosCat.SelectedIndex] + "%'");
		}

		// Subcategoría de físico técnicos (cbTecnicoTacticos)
		private void cbTecnicoTacticos_SelectedIndexChanged(object sender, EventArgs e)
		{
			iPaginas[0] = 0;
			LlenarTabla(0);
		}

		private void cbTipoMaterial_SelectedIndexChanged(object sender, EventArgs e)
		{
			LlenarTabla(0);
			pnlComboLista.Invalidate();
		}

		#endregion

		#region Imágenes de las tablas

		private void pbTT11_MouseClick(object sender, MouseEventArgs e)
		{
			string sCodigo = (string)((PictureBox)sender).Tag;
			if (sCodigo == null) return;

			if (e.Button == MouseButtons.Left)
			{
				AñadirEjercicio(sCodigo, sCodigo[0] == 'T' ? cbTipoMaterial.SelectedIndex : 0);
			}
			else if (e.Button == MouseButtons.Right && sCodigo[0] == 'T' && lCombo.Count < CTE.MAX_COMBO)
			{
				// Añadir a la combinación
				lCombo.Add(sCodigo);
				MostrarCombo(true);
			}
		}

		private void pbTT11_DoubleClick(object sender, EventArgs e)
		{
			string sCodigo = (string)((PictureBox)sender).Tag;
			if (sCodigo == null) return;

			string sPath = Global.sPathVideos + sCodigo;
			fVideoDX fVideo;

			//Avisar y salir si el ejercicio no tiene ningún vídeo asociado
			if (!File.Exists(sPath))
			{
				MessageBox.Show("El vídeo de ejecución del ejercicio seleccionado no está disponible", "Visualizar ejecución", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			try
			{
				fVideo = new fVideoDX(sPath);
				fVideo.Text = getNombreEjercicio(sCodigo);
				fVideo.ShowDialog();
				fVideo.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show("No se ha podido inicializar el reproductor de vídeos: " + ex.Message, "Visualizar ejecución", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void pbTT11_MouseEnter(object sender, EventArgs e)
		{
			PictureBox pb = (PictureBox)sender;
			if (pb.Tag != null) ttTooltip.Show(getNombreEjercicio((string)pb.Tag), pb, 0, pb.Height);
		}

		private void pbTT11_MouseLeave(object sender, EventArgs e)
		{
			ttTooltip.Hide((PictureBox)sender);
		}

		#endregion

		#region Lista de ejercicios y sesiones

		/// <summary>
		/// La lista está ordenada por sesión. Las filas que se dibujan son, para cada sesión, su
		/// cabecera (-sesión) seguida de sus ejercicios (índice en la lista).
		/// </summary>
		private List<int> Filas()
		{
			List<int> lFilas = new List<int>();
			for (int s = 1; s <= nudSesionesDia.Value; s++)
			{
				lFilas.Add(-s);
				for (int i = 0; i < lEjercicios.Count; i++)
					if (lEjercicios[i].cSesion - '0' == s) lFilas.Add(i);
			}
			return lFilas;
		}

		private void Refrescar()
		{
			pnlEjercicios.Height = Math.Max(Filas().Count * ALTO_FILA, pnlEjerciciosCont.Height - 2);
			pnlEjercicios.Invalidate();

			bool bT = iSeleccionado >= 0 && lEjercicios[iSeleccionado].sCodigo[0] == 'T';
			btnCargas.Enabled = iSeleccionado >= 0;
			btnSesionEditarCombo.Enabled = bT && lEjercicios[iSeleccionado].sCodigo.Length > 7;
			lblTipoMaterialSel.Visible = bT;
			cbTipoMaterialSel.Visible = bT;
			if (bT) cbTipoMaterialSel.SelectedIndex = lEjercicios[iSeleccionado].iMaterial;
		}

		/// <summary>
		/// Pasa a la lista las entradas de un día del plan, con sus sesiones, cargas y material.
		/// </summary>
		private void CargarDia(int iDia)
		{
			lEjercicios.Clear();
			iSeleccionado = -1;
			string sLista = pPlan.sListaEjerciciosFT[iDia];
			string sSesion = pPlan.sListaEjerciciosFTSesion[iDia] ?? "";

			if (!string.IsNullOrEmpty(sLista))
			{
				string[] sCodigos = sLista.Split(',');
				for (int j = 0; j < sCodigos.Length; j++)
				{
					EjercicioLista ej = new EjercicioLista();
					ej.sCodigo = sCodigos[j];
					ej.cSesion = (j < sSesion.Length && sSesion[j] >= '1' && sSesion[j] <= '3') ? sSesion[j] : '1';
					for (int k = 0; k < 8; k++)
						ej.sCargas[k] = sCargasPlan[k][iDia][j] ?? "";
					ej.iMaterial = pPlan.iListaEjerciciosFTMaterial[iDia][j];
					lEjercicios.Add(ej);
				}
			}
			lEjercicios = lEjercicios.OrderBy(ej => ej.cSesion).ToList();
			Sesiones();
		}

		// Tantas sesiones como la mayor de la lista; los nuevos ejercicios van a la última
		private void Sesiones()
		{
			int iSesiones = 1;
			foreach (EjercicioLista ej in lEjercicios)
				iSesiones = Math.Max(iSesiones, ej.cSesion - '0');
			nudSesionesDia.Value = iSesiones;
			iSesionActual = iSesiones;
			Refrescar();
		}

		/// <summary>
		/// Añade un ejercicio al final de la sesión actual, sin cargas.
		/// </summary>
		private void AñadirEjercicio(string sCodigo, int iMaterial)
		{
			if (lEjercicios.Count == CTE.MAX) return;

			EjercicioLista ej = new EjercicioLista();
			ej.sCodigo = sCodigo;
			ej.cSesion = (char)('0' + iSesionActual);
			ej.iMaterial = iMaterial;

			int iPos = lEjercicios.FindIndex(x => x.cSesion > ej.cSesion);
			if (iPos == -1) iPos = lEjercicios.Count;
			lEjercicios.Insert(iPos, ej);
			iSeleccionado = iPos;
			Refrescar();
		}

		private void DibujarFila(Graphics dc, int iFila, bool bSeleccion, string sCodigo, int iMaterial, string sTexto, int iAncho)
		{
			int y = iFila * ALTO_FILA;
			if (bSeleccion) dc.FillRectangle(Brushes.PeachPuff, 0, y, iAncho, ALTO_FILA);
			dc.DrawImage(getImagen(sCodigo, iMaterial), new Rectangle(4, y + 4, IMAGEN_X, IMAGEN_Y));
			dc.DrawString(sTexto, Font, Brushes.Black, new RectangleF(IMAGEN_X + 12, y + 4, iAncho - IMAGEN_X - 16, IMAGEN_Y));
			dc.DrawLine(Pens.Gainsboro, 0, y + ALTO_FILA - 1, iAncho, y + ALTO_FILA - 1);
		}

		private void pnlEjercicios_Paint(object sender, PaintEventArgs e)
		{
			List<int> lFilas = Filas();
			for (int f = 0; f < lFilas.Count; f++)
			{
				int i = lFilas[f];
				if (i < 0)
				{
					e.Graphics.FillRectangle(-i == iSesionActual ? Brushes.LightSteelBlue : Brushes.Gainsboro, 0, f * ALTO_FILA, pnlEjercicios.Width, ALTO_FILA - 1);
					e.Graphics.DrawString("Sesión " + (-i).ToString(), fNegrita, Brushes.Black, 8, f * ALTO_FILA + ALTO_FILA / 2 - 7);
					continue;
				}
				EjercicioLista ej = lEjercicios[i];
				string sTexto = (i + 1).ToString() + ". " + getNombres(ej.sCodigo);
				if (ej.sCodigo[0] == 'T') sTexto += " (" + cbTipoMaterial.Items[ej.iMaterial] + ")";
				DibujarFila(e.Graphics, f, i == iSeleccionado, getCodigos(ej.sCodigo)[0], ej.iMaterial, sTexto, pnlEjercicios.Width);
				if (cbCargasSeleccion.Checked) e.Graphics.DrawImage(ilLista.Images[0], pnlEjercicios.Width - 20, f * ALTO_FILA + 4);
			}
		}

		private void pnlEjercicios_MouseClick(object sender, MouseEventArgs e)
		{
			List<int> lFilas = Filas();
			int f = e.Y / ALTO_FILA;
			if (f >= lFilas.Count) return;

			// Una cabecera elige la sesión a la que se añaden los ejercicios
			iSeleccionado = Math.Max(lFilas[f], -1);
			iSesionActual = lFilas[f] < 0 ? -lFilas[f] : lEjercicios[lFilas[f]].cSesion - '0';
			Refrescar();
		}

		private void pnlEjercicios_MouseMove(object sender, MouseEventArgs e)
		{
			List<int> lFilas = Filas();
			int f = e.Y / ALTO_FILA;
			if (f == iFilaRaton) return;
			iFilaRaton = f;
			ttTooltip.SetToolTip(pnlEjercicios, f < lFilas.Count && lFilas[f] >= 0 ? getNombres(lEjercicios[lFilas[f]].sCodigo) : "");
		}

		private void pnlEjercicios_DoubleClick(object sender, EventArgs e)
		{
			if (btnSesionEditarCombo.Enabled) btnSesionEditarCombo_Click(sender, e);
		}

		/// <summary>
		/// Sube o baja el ejercicio seleccionado; al pasar sobre la cabecera de una sesión cambia
		/// de sesión. Sus cargas y material van con él.
		/// </summary>
		private void MoverEjercicio(int iIncremento)
		{
			if (iSeleccionado < 0) return;
			EjercicioLista ej = lEjercicios[iSeleccionado];
			int iOtro = iSeleccionado + iIncremento;

			if (iOtro >= 0 && iOtro < lEjercicios.Count && lEjercicios[iOtro].cSesion == ej.cSesion)
			{
				lEjercicios[iSeleccionado] = lEjercicios[iOtro];
				lEjercicios[iOtro] = ej;
				iSeleccionado = iOtro;
			}
			else if (ej.cSesion - '0' + iIncremento >= 1 && ej.cSesion - '0' + iIncremento <= nudSesionesDia.Value)
			{
				ej.cSesion = (char)(ej.cSesion + iIncremento);
			}
			iSesionActual = ej.cSesion - '0';
			Refrescar();
		}

		private void btnArriba_Click(object sender, EventArgs e)
		{
			MoverEjercicio(-1);
		}

		private void btnAbajo_Click(object sender, EventArgs e)
		{
			MoverEjercicio(1);
		}

		private void btnQuitar_Click(object sender, EventArgs e)
		{
			if (iSeleccionado < 0) return;
			lEjercicios.RemoveAt(iSeleccionado);
			iSeleccionado = -1;
			Refrescar();
		}

		private void nudSesionesDia_ValueChanged(object sender, EventArgs e)
		{
			// Los ejercicios de las sesiones quitadas pasan a la última que queda
			char cUltima = (char)('0' + (int)nudSesionesDia.Value);
			foreach (EjercicioLista ej in lEjercicios)
				if (ej.cSesion > cUltima) ej.cSesion = cUltima;
			iSesionActual = (int)nudSesionesDia.Value;
			Refrescar();
		}

		private void cbTipoMaterialSel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (iSeleccionado < 0) return;
			lEjercicios[iSeleccionado].iMaterial = cbTipoMaterialSel.SelectedIndex;
			pnlEjercicios.Invalidate();
		}

		/// <summary>
		/// Abre el editor de cargas de la categoría del ejercicio seleccionado, con sus cargas o vacío
		/// (nuevas cargas). Al aceptar, las cargas pasan al ejercicio o, con la casilla de la lista
		/// marcada, a todos los de su categoría.
		/// </summary>
		private void EditarCargas(bool bNuevas)
		{
			if (iSeleccionado < 0) return;
			EjercicioLista ej = lEjercicios[iSeleccionado];
			int k = 2 * CATEGORIAS.IndexOf(ej.sCodigo[0]);
			fCargas frm = new fCargas(ej.sCodigo[0], bNuevas ? "" : ej.sCargas[k], bNuevas ? "" : ej.sCargas[k + 1]);
			frm.setMensaje(getNombres(ej.sCodigo));
			if (frm.ShowDialog() == DialogResult.OK)
			{
				foreach (EjercicioLista ejOtro in lEjercicios)
				{
					if (ejOtro != ej && !(cbCargasSeleccion.Checked && ejOtro.sCodigo[0] == ej.sCodigo[0])) continue;
					ejOtro.sCargas[k] = frm.getCargas();
					ejOtro.sCargas[k + 1] = frm.getObservaciones();
				}
			}
			frm.Dispose();
		}

		// Marca todos los ejercicios de la lista: las cargas se asignan a todos los de la categoría
		private void cbCargasSeleccion_CheckedChanged(object sender, EventArgs e)
		{
			pnlEjercicios.Invalidate();
		}

		private void btnCargas_Click(object sender, EventArgs e)
		{
			EditarCargas(false);
		}

		private void btnAsignar_Click(object sender, EventArgs e)
		{
			EditarCargas(true);
		}

		private void btnImportar_Click(object sender, EventArgs e)
		{
			fSeleccionarDia frm = new fSeleccionarDia(pPlan.sObjetivo, pPlan.dtFechaInicio, pPlan.iNumDias,
									  pPlan.iDiaInicioFaseA, pPlan.iDiaFinFaseA, pPlan.iDiaInicioFaseT, pPlan.iDiaFinFaseT, pPlan.iDiaInicioFaseR, pPlan.iDiaFinFaseR,
									  0, pPlan.iNumDias - 1, pPlan.dtFechaInicio.AddDays(iDiaInicial));
			frm.ShowDialog();
			frm.Dispose();
			// Sin elegir otro día se devuelve el inicial: la lista no cambia
			int iDia = frm.getDiaSeleccionado();
			if (iDia != iDiaInicial) CargarDia(iDia);
		}

		#endregion

		#region Combinaciones

		private void MostrarCombo(bool bCombo)
		{
			pnlCombo.Visible = bCombo;
			pnlSesion.Visible = !bCombo;
			if (!bCombo)
			{
				lCombo.Clear();
				iComboEditado = -1;
			}
			iComboSeleccionado = Math.Min(iComboSeleccionado, lCombo.Count - 1);
			btnComboGuardar.Enabled = lCombo.Count >= 2;
			pnlComboLista.Height = Math.Max(lCombo.Count * ALTO_FILA, pnlComboCont.Height - 2);
			pnlComboLista.Invalidate();
		}

		private void btnSesionEditarCombo_Click(object sender, EventArgs e)
		{
			iComboEditado = iSeleccionado;
			lCombo = getCodigos(lEjercicios[iSeleccionado].sCodigo).ToList();
			MostrarCombo(true);
		}

		private void pnlComboLista_Paint(object sender, PaintEventArgs e)
		{
			int iMaterial = iComboEditado >= 0 ? lEjercicios[iComboEditado].iMaterial : cbTipoMaterial.SelectedIndex;
			for (int i = 0; i < lCombo.Count; i++)
				DibujarFila(e.Graphics, i, i == iComboSeleccionado, lCombo[i], iMaterial,
					"( " + (i + 1).ToString() + " ) " + getNombreEjercicio(lCombo[i]), pnlComboLista.Width);
		}

		private void pnlComboLista_MouseClick(object sender, MouseEventArgs e)
		{
			iComboSeleccionado = e.Y / ALTO_FILA < lCombo.Count ? e.Y / ALTO_FILA : -1;
			pnlComboLista.Invalidate();
		}

		private void MoverCombo(int iIncremento)
		{
			int iOtro = iComboSeleccionado + iIncremento;
			if (iComboSeleccionado < 0 || iOtro < 0 || iOtro >= lCombo.Count) return;
			string sTmp = lCombo[iOtro];
			lCombo[iOtro] = lCombo[iComboSeleccionado];
			lCombo[iComboSeleccionado] = sTmp;
			iComboSeleccionado = iOtro;
			pnlComboLista.Invalidate();
		}

		private void btnComboArriba_Click(object sender, EventArgs e)
		{
			MoverCombo(-1);
		}

		private void btnComboAbajo_Click(object sender, EventArgs e)
		{
			MoverCombo(1);
		}

		private void btnComboQuitar_Click(object sender, EventArgs e)
		{
			if (iComboSeleccionado < 0) return;
			lCombo.RemoveAt(iComboSeleccionado);
			MostrarCombo(true);
		}

		// Guardar combinación: los códigos se unen con '+', como los dibuja fPlanDia
		private void btnComboGuardar_Click(object sender, EventArgs e)
		{
			string sCodigo = string.Join("+", lCombo);
			if (iComboEditado >= 0)
			{
				lEjercicios[iComboEditado].sCodigo = sCodigo;
				Refrescar();
			}
			else AñadirEjercicio(sCodigo, cbTipoMaterial.SelectedIndex);
			MostrarCombo(false);
		}

		// Volver: se descarta la combinación
		private void btnComboCancelar_Click(object sender, EventArgs e)
		{
			MostrarCombo(false);
		}

		#endregion

		#region Confirmar / Volver

		/// <summary>
		/// Forma la lista y las sesiones que copiará el calendario, y escribe en cada día
		/// seleccionado las cargas, observaciones y material de cada ejercicio.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			bConfirmacion = true;
			sListaEjercicios = string.Join(",", lEjercicios.Select(ej => ej.sCodigo));
			sListaEjerciciosSesion = new string(lEjercicios.Select(ej => ej.cSesion).ToArray());

			foreach (int iDia in iSeleccionados)
			{
				for (int j = 0; j < lEjercicios.Count; j++)
				{
					for (int k = 0; k < 8; k++)
						sCargasPlan[k][iDia][j] = lEjercicios[j].sCargas[k];
					pPlan.iListaEjerciciosFTMaterial[iDia][j] = lEjercicios[j].iMaterial;
				}
			}
			Close();
		}

		private void btnVolver_Click(object sender, EventArgs e)
		{
			bConfirmacion = false;
			Close();
		}

		#endregion

		#region Ayuda y dibujo

		private void pbAyuda_MouseEnter(object sender, EventArgs e)
		{
			pnlAyuda.Visible = true;
		}

		private void pbAyuda_MouseLeave(object sender, EventArgs e)
		{
			pnlAyuda.Visible = false;
		}

		private void fSesion_Paint(object sender, PaintEventArgs e)
		{
			// Línea de separación sobre los botones
			Pen pLuz = new Pen(SystemColors.ControlLightLight, 1);
			Pen pSombra = new Pen(SystemColors.ControlDark, 1);
			e.Graphics.DrawLine(pSombra, 0, 490, Width, 490);
			e.Graphics.DrawLine(pLuz, 0, 491, Width, 491);
			pLuz.Dispose();
			pSombra.Dispose();
		}

		#endregion
	}
}
