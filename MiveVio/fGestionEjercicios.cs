using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace MiveVio
{
    public partial class fGestionEjercicios : Form
    {
        //Variables de control
        private string sCodigoEjercicio;
        /// <summary>
        /// Row index inside the category-filtered view, or -1. It is consumed once, when the form
        /// is shown.
        /// </summary>
        private int iPosicionEjercicio;
        /// <summary>
        /// iCategoria indexes this array: 0 T, 1 M, 2 P, 3 C. The letter is also the first
        /// character of every exercise code in that category.
        /// </summary>
        private string[] sCategorias = {"T", "M", "P", "C"};
        private int iCategoria;
        private Bitmap bmpImagen;
        private OpenFileDialog dlgFoto;

        //Bases de datos
        private OleDbConnection dbConexion;
        /// <summary>
        /// The exercise command, adapter, builder and DataSet are rebuilt on every ObtenerDatosBD
        /// call. The subcategory ones are built only once.
        /// </summary>
        private OleDbCommand dbComandoEjercicios;
        private OleDbCommand dbComandoSubcategorias;
        private OleDbCommandBuilder dbConstructorComandos;
        private OleDbDataAdapter dbAdaptadorEjercicios;
        private OleDbDataAdapter dbAdaptadorSubcategorias;
        private DataSet dsEjercicios;
        private DataSet dsSubcategorias;
        private DataView dvEjercicios;
        private DataView dvSubcategorias;

        #region Constructores

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public fGestionEjercicios()
        {
            InitializeComponent();
            // The grid's columns come from binding to the exercise view, so this must run before
            // the column setup below and before any category filter. If loading failed, the form
            // is already closed and the grid has no columns, so nothing else is set up.
            ObtenerDatosBD();
            if (dgvTabla.ColumnCount == 0)
                return;

            dgvTabla.Font = new Font("Microsoft Sans Serif", 10);
            // Hidden columns still exist. Other methods read SelectedCells by index: 0 code, 1
            // name, 4 deletable flag, 5 distance.
            dgvTabla.Columns[0].Visible = false;
            dgvTabla.Columns[2].Visible = false;
            dgvTabla.Columns[3].Visible = false;
            dgvTabla.Columns[4].Visible = false;
            dgvTabla.Columns[5].Visible = false;
            dgvTabla.Columns[1].Width = 300;

            // -1 means no preset exercise, so the Shown handler selects nothing.
            iPosicionEjercicio = -1;
            SeleccionarCategoria(0);

            //Configurar el selector de imágenes
            dlgFoto = new OpenFileDialog();
            dlgFoto.Filter = "Ficheros de imagen|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff";
        }

        /// <summary>
        /// Constructor que toma el código del ejercicio que se desea seleccionar
        /// </summary>
        /// <param name="CodigoEjercicio"></param>
        public fGestionEjercicios(string CodigoEjercicio)
        {
            //Guardar código recibido
            sCodigoEjercicio = CodigoEjercicio;

            InitializeComponent();
            // The grid's columns come from binding to the exercise view, so this must run before
            // the column setup and the category lookup below. If loading failed, the form is
            // already closed and the grid has no columns, so nothing else is set up.
            ObtenerDatosBD();
            if (dgvTabla.ColumnCount == 0)
                return;

            dgvTabla.Font = new Font("Microsoft Sans Serif", 10);
            dgvTabla.Columns[0].Visible = false;
            dgvTabla.Columns[2].Visible = false;
            dgvTabla.Columns[3].Visible = false;
            dgvTabla.Columns[4].Visible = false;
            dgvTabla.Columns[5].Visible = false;
            dgvTabla.Columns[1].Width = 300;

            //Buscar la categoría correspondiente al ejercicio
            if (sCodigoEjercicio.Substring(0, 1) == "T")
                SeleccionarCategoria(0);
            else if (sCodigoEjercicio.Substring(0, 1) == "M")
                SeleccionarCategoria(1);
            else if (sCodigoEjercicio.Substring(0, 1) == "P")
                SeleccionarCategoria(2);
            else
                SeleccionarCategoria(3);

            //Dar por hecho que no se va a seleccionar ningún ejercicio
            iPosicionEjercicio = -1;

            //Comprobar si el ejercicio actual está en la categoría actual
            int i = 0;
            // The search runs in the filtered view, not the whole table, so the index found
            // matches the grid row that SeleccionarEjercicioPrestablecido selects.
            while (i < dvEjercicios.Count)
            {
                // Column 0 holds the full exercise code.
                if (dvEjercicios[i][0].ToString() == sCodigoEjercicio)
                    break;
                i++;
            }

            //Si se ha encontrado, guardar su posición
            if (i < dvEjercicios.Count && dvEjercicios[i][0].ToString() == sCodigoEjercicio)
                iPosicionEjercicio = i;
        }

        #endregion

        // ==============================================================
        // ================ EVENTOS DE CONTROLES ========================
        // ==============================================================

        #region Eventos de controles

        /// <summary>
        /// Cargar la categoría Técnico Táctico
        /// </summary>
        private void btnCatTT_Click(object sender, EventArgs e)
        {
            SeleccionarCategoria(0);
        }

        /// <summary>
        /// Cargar la categoría Pliométricos
        /// </summary>
        private void btnCatP_Click(object sender, EventArgs e)
        {
            SeleccionarCategoria(2);
        }

        /// <summary>
        /// Cargar la categoría Musculación
        /// </summary>
        private void btnCatM_Click(object sender, EventArgs e)
        {
            SeleccionarCategoria(1);
        }

        /// <summary>
        /// Cargar la categoría Carrera
        /// </summary>
        private void btnCatC_Click(object sender, EventArgs e)
        {
            SeleccionarCategoria(3);
        }

        /// <summary>
        /// Mostrar en los controles editables los datos del ejercicio disponible seleccionado
        /// </summary>
        private void dgvTabla_SelectionChanged(object sender, EventArgs e)
        {
            EjercicioSeleccionado();
        }

        /// <summary>
        /// Cargar una imagen desde disco, para asignarla a un nuevo ejercicio
        /// </summary>
        private void btnAddImagen_Click(object sender, EventArgs e)
        {
            AddImagen();
        }

        /// <summary>
        /// Controlar uso del botón de nuevo ejercicio
        /// </summary>
        private void tbNombreNuevo_TextChanged(object sender, EventArgs e)
        {
            ControlBotonNuevo();
        }

        /// <summary>
        /// Eliminar ejercicio seleccionado
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            EliminarEjercicio();
        }

        /// <summary>
        /// Aplicar cambios al ejercicio seleccionado
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            ModificarEjercicio();
        }

        /// <summary>
        /// Añadir nuevo ejercicio
        /// </summary>
        private void btnNuevo_Click(object sender, EventArgs e)
        {
            NuevoEjercicio();
        }

        /// <summary>
        /// Seleccionar un ejercicio prestablecido en el constructor de la ventana
        /// </summary>
        private void fGestionEjercicios_Shown(object sender, EventArgs e)
        {
            // Focus only takes effect on a visible control, so selection and name editing wait
            // until the form is shown rather than running in the constructor.
            SeleccionarEjercicioPrestablecido();
        }

        /// <summary>
        /// Editar nombre del ejercicio seleccionado al hacer doble click
        /// </summary>
        private void dgvTabla_DoubleClick(object sender, EventArgs e)
        {
            EditarNombre();
        }

        /// <summary>
        /// Filtrar ejercicios disponibles por patrón de búsqueda
        /// </summary>
        private void tbBuscar_TextChanged(object sender, EventArgs e)
        {
            FiltrarEjercicios();
        }

        /// <summary>
        /// Reestablecer los ejercicios de origen
        /// </summary>
        private void btnReestablecer_Click(object sender, EventArgs e)
        {
            Reestablecer();
        }

        /// <summary>
        /// Reproducir vídeo del ejercicio seleccionado
        /// </summary>
        private void btnVideo_Click(object sender, EventArgs e)
        {
            Video();
        }

        #endregion

        // ==============================================================
        // ===================== MÉTODOS PRIVADOS =======================
        // ==============================================================

        #region Métodos privados

        //Control de categoría actual

        /// <summary>
        /// Cambiar la categoría actual
        /// </summary>
        /// <param name="iNuevaCategoria"></param>
        private void SeleccionarCategoria(int iNuevaCategoria)
        {
            // The field must be set first because ActualizarCategoria reads it.
            iCategoria = iNuevaCategoria;
            ActualizarCategoria();
        }

        /// <summary>
        /// Cambiar la categoría, ajustando controles y cargando los ejercicios correspondientes
        /// </summary>
        private void ActualizarCategoria()
        {
            //Filtrar la categoría actual
            dvEjercicios.RowFilter = "IDCategoria = '" + sCategorias[iCategoria] + "'";
            // The combo is filled from this filtered view in view order. NuevoEjercicio reapplies
            // the same filter so the combo's SelectedIndex points at the same row.
            dvSubcategorias.RowFilter = "Categoria = '" + sCategorias[iCategoria] + "'";

            //Actualizar las subcategorias del combo al cambiar de categoría
            cbSubcategoriaNuevo.Items.Clear();

            // Only M and P pick a subcategory. T cannot receive new exercises, and C always uses
            // subcategory "000".
            if (iCategoria == 1 || iCategoria == 2) //M o P
            {
                //Añadir las subcategorías de la nueva categoría presentes en la consulta correspondiente
                for (int i = 0; i < dvSubcategorias.Count; i++)
                    cbSubcategoriaNuevo.Items.Add(dvSubcategorias[i][2]);

                //Habilitar selector
                cbSubcategoriaNuevo.Enabled = true;
                // This needs at least one subcategory row for the category; on an empty list,
                // setting index 0 throws.
                cbSubcategoriaNuevo.SelectedIndex = 0;
            }
            else
                cbSubcategoriaNuevo.Enabled = false;

            //Deshabilitar el control de distancia de la carrera
            lblDistancia.Visible = false;
            // The distance controls are hidden for every category here, and case 3 shows them
            // again.
            nudDistancia.Visible = false;

            lblDistanciaNuevo.Visible = false;
            nudDistanciaNuevo.Visible = false;

            //Elementos comunes para cualquier categoría
            switch (iCategoria)
            {
                //Técnico-Táctico
                case 0:
                    // PeachPuff marks the active category button and WhiteSmoke marks the others.
                    btnCatTT.BackColor = Color.PeachPuff;
                    btnCatM.BackColor = Color.WhiteSmoke;
                    btnCatP.BackColor = Color.WhiteSmoke;
                    btnCatC.BackColor = Color.WhiteSmoke;
                    // Category T never accepts new exercises, so typing a name cannot enable the
                    // add button.
                    tbNombreNuevo.Enabled = false;
                    btnNuevo.Enabled = false;
                    break;

                //Musculación
                case 1:
                    btnCatTT.BackColor = Color.WhiteSmoke;
                    btnCatM.BackColor = Color.PeachPuff;
                    btnCatP.BackColor = Color.WhiteSmoke;
                    btnCatC.BackColor = Color.WhiteSmoke;
                    tbNombreNuevo.Enabled = true;
                    // Any name typed earlier stays in the box, so the button state is re-evaluated
                    // on every category change.
                    ControlBotonNuevo();
                    break;

                //Pliométricos
                case 2:
                    btnCatTT.BackColor = Color.WhiteSmoke;
                    btnCatM.BackColor = Color.WhiteSmoke;
                    btnCatP.BackColor = Color.PeachPuff;
                    btnCatC.BackColor = Color.WhiteSmoke;
                    tbNombreNuevo.Enabled = true;
                    ControlBotonNuevo();
                    break;

                //Carrera
                case 3:
                    btnCatTT.BackColor = Color.WhiteSmoke;
                    btnCatM.BackColor = Color.WhiteSmoke;
                    btnCatP.BackColor = Color.WhiteSmoke;
                    btnCatC.BackColor = Color.PeachPuff;
                    lblDistancia.Visible = true;
                    nudDistancia.Visible = true;

                    lblDistanciaNuevo.Visible = true;
                    nudDistanciaNuevo.Visible = true;
                    
                    tbNombreNuevo.Enabled = true;
                    ControlBotonNuevo();
                    break;
            }

            //Resetear búsqueda
            tbBuscar.Text = "";
        }

        //Acceso a bases de datos

        /// <summary>
        /// Cargar DataSet y DataView de ejercicios y subcategorías contra servidor
        /// </summary>
        private void ObtenerDatosBD()
        {
            try
            {
                //Establecer conexión
                if (dbConexion != null)
                    dbConexion.Close();

                // The connection stays open for the life of the form. Every other query in this
                // class runs on it.
                dbConexion = new OleDbConnection(Global.sConexionBD);
                dbConexion.Open();

                //Subcategorías
                if (dbComandoSubcategorias == null)
                    dbComandoSubcategorias = new OleDbCommand("SELECT * FROM Subcategorias ORDER BY Orden", dbConexion);

                // The subcategory DataSet is filled on the first call only, and later calls keep
                // the same rows and view.
                if (dbAdaptadorSubcategorias == null)
                    dbAdaptadorSubcategorias = new OleDbDataAdapter(dbComandoSubcategorias);

                if (dsSubcategorias == null)
                {
                    dsSubcategorias = new DataSet();
                    dbAdaptadorSubcategorias.Fill(dsSubcategorias);
                    dvSubcategorias = dsSubcategorias.Tables[0].DefaultView;
                }

                //Ejercicios
                if (dbComandoEjercicios != null)
                    dbComandoEjercicios.Dispose();

                // ORDER BY Codigo fills the table in code order. The renumbering in
                // EliminarEjercicio sends updates in this row order.
                dbComandoEjercicios = new OleDbCommand("SELECT * FROM Ejercicios ORDER BY Codigo", dbConexion);

                if (dbAdaptadorEjercicios != null)
                    dbAdaptadorEjercicios.Dispose();

                dbAdaptadorEjercicios = new OleDbDataAdapter(dbComandoEjercicios);

                if (dbConstructorComandos != null)
                    dbConstructorComandos.Dispose();

                // The builder supplies the INSERT, UPDATE and DELETE commands that every
                // dbAdaptadorEjercicios.Update call in this class depends on.
                dbConstructorComandos = new OleDbCommandBuilder(dbAdaptadorEjercicios);

                if (dsEjercicios != null)
                    dsEjercicios.Dispose();

                dsEjercicios = new DataSet();
                dbAdaptadorEjercicios.Fill(dsEjercicios);
                // The category and search filters are applied to this DefaultView. It has no Sort,
                // so rows added later appear at its end.
                dvEjercicios = dsEjercicios.Tables[0].DefaultView;

                //Conectar datos con el control gráfico
                dgvTabla.DataSource = dvEjercicios;
            }
            catch (Exception ex)
            {
                ErrorDatos(ex.Message);
            }
        }

        /// <summary>
        /// Cerrar ventana y mostrar resultado de error al comunicarse con bases de datos
        /// </summary>
        private void ErrorDatos(string sMensaje)
        {
            // Callers continue running after this returns, because Close does not end the current
            // method.
            MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();
        }

        //Control de contenido

        /// <summary>
        /// Mostrar en los controles editables los datos del ejercicio seleccionado y cargar imagen correspondiente
        /// </summary>
        private void EjercicioSeleccionado()
        {
            string sCodigo;
            string sPathImagen;

            //Si no se ha seleccionado nada, o la fila seleccionada se está borrando, salir de la función
            if (dgvTabla.SelectedCells.Count == 0 || dgvTabla.SelectedCells[0].Value == null)
                return;

            //Cargar el nombre del ejercicio
            tbNombre.Text = dgvTabla.SelectedCells[1].Value.ToString();

            //Cargar la subcategoría del ejercicio
            tbSubcategoria.Text = "";
            if (iCategoria != 3)
            {
                // Characters 1 to 3 of the code are the subcategory. Example: "M002005" gives
                // "002". This narrows the shared subcategory view, and ActualizarCategoria
                // restores the filter to the category alone.
                dvSubcategorias.RowFilter = "Categoria = '" + sCategorias[iCategoria] + "' AND IDSubcategoria = '" + dgvTabla.SelectedCells[0].Value.ToString().Substring(1, 3) + "'";
                if (dvSubcategorias.Count > 0)
                    tbSubcategoria.Text = dvSubcategorias[0][2].ToString();
            }
            else
            {
                // Exercise C000004 has no editable distance. Its control stays hidden, so
                // ModificarEjercicio never writes column 5 for it.
                if (dgvTabla.SelectedCells[0].Value.ToString() != "C000004")
                {
                    lblDistancia.Visible = true;
                    nudDistancia.Visible = true;
                    // Column 5 holds text written by decimal.ToString, and the parsed value must
                    // lie within 10 to 9990 or setting Value throws.
                    nudDistancia.Value = Decimal.Parse(dgvTabla.SelectedCells[5].Value.ToString());
                }
                else
                {
                    lblDistancia.Visible = false;
                    nudDistancia.Visible = false;
                }
            }

            //Cargar la imagen del ejercicio
            sCodigo = dgvTabla.SelectedCells[0].Value.ToString();
            // Most images live directly under sPathEjercicios, named by the bare code. T codes use
            // one of two other folders, chosen by their second character.
            sPathImagen = Global.sPathEjercicios;

            if (sCodigo[0] == 'T')
            {
                if (sCodigo.Substring(0, 2) == "TT")
                    sPathImagen = Global.sPathEjerciciosFT + "g\\";
                else
                    sPathImagen = Global.sPathEjerciciosFTx;
            }

            try
            {
                sPathImagen += sCodigo;
                // Any load failure falls through to the catch and shows no picture instead of an
                // error.
                bmpImagen = (Bitmap)Utiles.CargarImagen(sPathImagen);
                pbImagen.Image = bmpImagen;
            }
            catch
            {
                pbImagen.Image = null;
            }

            //Decidir si el ejercicio se puede eliminar o no
            if ((bool)(dgvTabla.SelectedCells[4].Value))
                btnEliminar.Enabled = true;
            else
                btnEliminar.Enabled = false;
        }

        /// <summary>
        /// Habilitar el botón de añadir ejercicio si se ha escrito el nombre del ejercicio a añadir
        /// </summary>
        private void ControlBotonNuevo()
        {
            // Only a non-empty name enables adding. Whitespace-only text still counts as a name.
            if (tbNombreNuevo.Text != "")
                btnNuevo.Enabled = true;
            else
                btnNuevo.Enabled = false;
        }

        /// <summary>
        /// Cargar ejemplo o ejecución para asignarlo al ejercicio nuevo
        /// </summary>
        private void AddImagen()
        {
            try
            {
                if (dlgFoto.ShowDialog() == DialogResult.OK)
                {
                    fFoto fForm;
                    // Image.FromFile throws for files it cannot decode, which ends up in the
                    // warning below.
                    Image img = Image.FromFile(dlgFoto.FileName);

                    //Mostrar y cortar imagen 
                    fForm = new fFoto(img, 240, 192);
                    // The dialog is modal; getFoto is read only after it closes and stays null
                    // when nothing was accepted.
                    fForm.ShowDialog();

                    //Actualizar imagen si el usuario lo ha decidido
                    if (fForm.getFoto() != null)
                        pbImagenNuevo.Image = fForm.getFoto();
                }
            }
            catch
            {
                MessageBox.Show("El formato del fichero seleccionado no es compatible", "Insertar imagen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Eliminar el ejercicio seleccionado
        /// </summary>
        private void EliminarEjercicio()
        {
            int i, j, iFilaGrid, iPosicion;
            String sCodigo;
            String sPlanesAfectados = "";
            String sPlanesRepetidos = "";
            String sIDPlan;
            bool bPlanAfectadoEncontrado = false;

            //Solo continuar si se ha seleccionado un ejercicio para eliminar
            if (dgvTabla.SelectedCells.Count == 0)
                return;

            //Pedir confirmación
            if (MessageBox.Show("¿Está seguro de eliminar el ejercicio '" + dgvTabla.SelectedCells[1].Value.ToString() + "'?", "Eliminar ejercicio",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            //Poner el cursor de espera encima del botón mientras se comprueba si el ejercicio se puede eliminar
            btnEliminar.Cursor = Cursors.WaitCursor;

            //Obtener el índice del ejercicio en el grid
            iFilaGrid = dgvTabla.SelectedCells[0].OwningRow.Index;

            //Buscar la posición del ejercicio seleccionado en el DataSet de ejercicios
            sCodigo = dgvTabla.SelectedCells[0].Value.ToString();
            // The grid shows a filtered view, so the row index iFilaGrid cannot be used on the table. The
            // table position is looked up by code instead.
            i = 0;
            while (i < dsEjercicios.Tables[0].Rows.Count)
            {
                if (dsEjercicios.Tables[0].Rows[i][0].ToString() == sCodigo)
                    break;
                i++;
            }

            //Si no se ha encontrado, salir
            if (i == dsEjercicios.Tables[0].Rows.Count)
                return;

            //Comprobar si existen planes siendo utilizados que contengan el ejercicio
            try
            {
                //Consulta intermedia de planes y ejercicios
                OleDbCommand dbComando1 = new OleDbCommand("SELECT IDPlan, CodigoEjercicio FROM PlanesEjerciciosFisicoTecnicos WHERE CodigoEjercicio = ?", dbConexion);
                // OleDb parameters bind by position to the "?" placeholders, and the name here is
                // only a label.
                dbComando1.Parameters.AddWithValue("CodigoEjercicio", sCodigo);
                OleDbDataAdapter dbAdaptador1 = new OleDbDataAdapter(dbComando1);
                DataSet ds1 = new DataSet();
                DataView dv1;
                dbAdaptador1.Fill(ds1);
                dv1 = ds1.Tables[0].DefaultView;

                //Consulta de planes, plantillas de Personal Training incluidas
                OleDbCommand dbComando2 = new OleDbCommand("SELECT ID, Objetivo FROM Planes", dbConexion);
                OleDbDataAdapter dbAdaptador2 = new OleDbDataAdapter(dbComando2);
                DataSet ds2 = new DataSet();
                DataView dv2;
                dbAdaptador2.Fill(ds2);
                dv2 = ds2.Tables[0].DefaultView;

                sPlanesAfectados = "";
                sPlanesRepetidos = "";
                
                //Obtener lista de planes afectados
                for (j = 0; j < dv1.Count; j++)
                {
                    sIDPlan = dv1[j][0].ToString();
                    // The ID is compared as a number, without quotes.
                    dv2.RowFilter = "ID = " + sIDPlan;
                    // Asterisks delimit each ID so a short ID cannot match inside a longer one.
                    // Example: marker " *1*" is not found in " *12*".
                    if (!sPlanesRepetidos.Contains(" *" + sIDPlan + "*"))
                    {
                        sPlanesRepetidos += " *" + sIDPlan + "*";
                        sPlanesAfectados += "- '" + dv2[0][1].ToString() + "'\r\n"; //botar el objetivo de la planificación
                    }
                }

                //Recoger el resultado
                bPlanAfectadoEncontrado = (dv1.Count > 0);

                ds2.Dispose();
                dbAdaptador2.Dispose();
                dbComando2.Dispose();

                ds1.Dispose();
                dbAdaptador1.Dispose();
                dbComando1.Dispose();
            }
            catch (Exception ex)
            {
                // An exercise whose use could not be checked is not deleted.
                ErrorDatos(ex.Message);
                return;
            }

            // A single link row blocks the deletion, whichever plan it belongs to.
            if (bPlanAfectadoEncontrado)
            {
                MessageBox.Show("El ejercicio seleccionado no se puede eliminar porque está presente en las siguientes planificaciones:" + 
                    "\r\n\r\n" + sPlanesAfectados, "Eliminar ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                //Restaurar cursor
                btnEliminar.Cursor = Cursors.Arrow;
                return;
            }

            //Eliminar la imagen del ejercicio del disco
            pbImagen.Image = null;
            try { System.IO.File.Delete(Global.sPathEjercicios + sCodigo); }
            catch { } //Permitir borrar el ejercicio de la base de datos incluso aunque la imagen no se haya podido eliminar por algún error.

            try { System.IO.File.Delete(Global.sPathGifs + sCodigo); }
            catch { } //Permitir borrar el ejercicio de la base de datos incluso aunque la imagen no se haya podido eliminar por algún error.

            // Only P exercises have a copy under sPathEjerciciosInf, matching what NuevoEjercicio
            // saves.
            if (dgvTabla.SelectedCells[0].Value.ToString()[0] == 'P')
            {
                try { System.IO.File.Delete(Global.sPathEjerciciosInf + sCodigo); }
                catch { } //Permitir borrar el ejercicio de la base de datos incluso aunque la imagen no se haya podido eliminar por algún error.

            }

            //Eliminar el ejercicio del DataSet y actualizar contra la BD
            try
            {
                // The deletion is committed before any renumbering, so the freed code is gone from
                // the table before the next exercise is renamed into it.
                dsEjercicios.Tables[0].Rows[i].Delete();
                dbAdaptadorEjercicios.Update(dsEjercicios);

                //Actualizar el resto de ejercicios de la misma categoría
                String sCategoria = sCodigo.Substring(0, 4);
                int iNumero = int.Parse(sCodigo.Substring(4, 3));
                bool bNoActualizarPlanes = true;

                // A separate sorted view is needed because Find only works on the Sort column. The
                // grid's view stays untouched.
                DataView dwEjercicios = new DataView(dsEjercicios.Tables[0]);
                dwEjercicios.RowFilter = "IDCategoria = '" + sCategoria[0] + "' AND IDSubcategoria = '" + sCategoria.Substring(1, 3) + "'";
                dwEjercicios.Sort = "Codigo";

                //Cambiar el código de cada ejercicio a modificar si sigue habiendo uno posterior
                j = iNumero + 1;
                // Renumbering walks upward until the first missing number. Example: deleting
                // M002005 with 006 and 007 present turns 006 into 005 and 007 into 006.
                iPosicion = dwEjercicios.Find(sCategoria + j.ToString("000"));
                while (iPosicion > -1)
                {
                    bNoActualizarPlanes = false;

                    //Renombrar el ejercicio en el DataSet
                    dwEjercicios[iPosicion][0] = sCategoria + (j - 1).ToString("000");

                    //Renombrar su imagen
                    try 
                    { 
                        // Copy with overwrite followed by Delete acts as a move that replaces an
                        // existing target, which File.Move refuses to do.
                        System.IO.File.Copy(Global.sPathEjercicios + sCategoria + j.ToString("000"), Global.sPathEjercicios + sCategoria + (j - 1).ToString("000"), true);
                        System.IO.File.Delete(Global.sPathEjercicios + sCategoria + j.ToString("000"));
                    }
                    catch { }

                    try
                    {
                        System.IO.File.Copy(Global.sPathGifs + sCategoria + j.ToString("000"), Global.sPathGifs + sCategoria + (j - 1).ToString("000"), true);
                        System.IO.File.Delete(Global.sPathGifs + sCategoria + j.ToString("000"));
                    }
                    catch { }

                    if (dgvTabla.SelectedCells[0].Value.ToString()[0] == 'P')
                    {
                        try 
                        { 
                            System.IO.File.Copy(Global.sPathEjerciciosInf + sCategoria + j.ToString("000"), Global.sPathEjerciciosInf + sCategoria + (j - 1).ToString("000"), true);
                            System.IO.File.Delete(Global.sPathEjerciciosInf + sCategoria + j.ToString("000"));
                        }
                        catch { }
                    }

                    //Buscar el siguiente
                    j++;
                    iPosicion = dwEjercicios.Find(sCategoria + j.ToString("000"));
                }
                // All renames go out in one Update, in table row order, which follows the ORDER BY
                // Codigo load.
                dbAdaptadorEjercicios.Update(dsEjercicios);

                //Actualizar en DataSet de ejercicios en planificaciones
                if (!bNoActualizarPlanes)
                {
                    OleDbCommand dbComando1 = new OleDbCommand("SELECT * FROM PlanesEjerciciosFisicoTecnicos ORDER BY CodigoEjercicio", dbConexion);
                    OleDbDataAdapter dbAdaptador1 = new OleDbDataAdapter(dbComando1);
                    DataSet ds1 = new DataSet();
                    dbAdaptador1.Fill(ds1);
                    // The builder must exist before Update so the adapter gets generated UPDATE
                    // commands.
                    OleDbCommandBuilder dbConstructor1 = new OleDbCommandBuilder(dbAdaptador1);
                    DataView dw1 = ds1.Tables[0].DefaultView;

                    //Cambiar el código de cada ejercicio a modificar si sigue habiendo uno posterior
                    j = iNumero + 1;
                    dw1.RowFilter = "CodigoEjercicio = '" + sCategoria + j.ToString("000") + "'";
                    // The inner loop ends because each renamed row no longer matches the filter
                    // and leaves the view. This relies on column 3 being CodigoEjercicio.
                    while (dw1.Count > 0)
                    {
                        //Renombrar todas las apariciones del ejercicio en el DataSet
                        while (dw1.Count > 0)
                            dw1[0][3] = sCategoria + (j - 1).ToString("000");

                        //Buscar el siguiente
                        j++;
                        dw1.RowFilter = "CodigoEjercicio = '" + sCategoria + j.ToString("000") + "'";
                    }
                    dbAdaptador1.Update(ds1);

                    dw1.Dispose();
                    ds1.Dispose();
                    dbConstructor1.Dispose();
                    dbAdaptador1.Dispose();
                    dbComando1.Dispose();
                }

                //Actualizar DataSet en planificaciones de musculación
                // The test results of the deleted exercise are removed even when no later exercise
                // is renumbered.
                {
                    if (sCategoria[0] == 'M')
                    {
                        OleDbCommand dbComando1 = new OleDbCommand("SELECT * FROM PlanesCompetidorTestFuerza ORDER BY CodigoEjercicio", dbConexion);
                        OleDbDataAdapter dbAdaptador1 = new OleDbDataAdapter(dbComando1);
                        DataSet ds1 = new DataSet();
                        dbAdaptador1.Fill(ds1);
                        OleDbCommandBuilder dbConstructor1 = new OleDbCommandBuilder(dbAdaptador1);
                        DataView dw1 = ds1.Tables[0].DefaultView;

                        //Eliminar todas las apariciones del ejercicio eliminado
                        dw1.RowFilter = "CodigoEjercicio = '" + sCodigo + "'";
                        // Deleted rows drop out of the view, so Count shrinks on each pass.
                        while (dw1.Count > 0)
                        {
                            dw1[0].Delete();
                        }

                        //Cambiar el código de cada ejercicio a modificar si sigue habiendo uno posterior
                        j = iNumero + 1;
                        dw1.RowFilter = "CodigoEjercicio = '" + sCategoria + j.ToString("000") + "'";
                        // The inner loop ends because column 2, the filtered CodigoEjercicio,
                        // changes and the row leaves the view.
                        while (dw1.Count > 0)
                        {
                            //Renombrar todas las apariciones del ejercicio en el DataSet
                            while (dw1.Count > 0)
                                dw1[0][2] = sCategoria + (j - 1).ToString("000");

                            //Buscar el siguiente
                            j++;
                            dw1.RowFilter = "CodigoEjercicio = '" + sCategoria + j.ToString("000") + "'";
                        }
                        dbAdaptador1.Update(ds1);

                        dw1.Dispose();
                        ds1.Dispose();
                        dbConstructor1.Dispose();
                        dbAdaptador1.Dispose();
                        dbComando1.Dispose();
                    }
                    else if (sCategoria[0] == 'C')
                    {
                        OleDbCommand dbComando1 = new OleDbCommand("SELECT * FROM PlanesCompetidorTestVelocidad ORDER BY CodigoEjercicio", dbConexion);
                        OleDbDataAdapter dbAdaptador1 = new OleDbDataAdapter(dbComando1);
                        DataSet ds1 = new DataSet();
                        dbAdaptador1.Fill(ds1);
                        OleDbCommandBuilder dbConstructor1 = new OleDbCommandBuilder(dbAdaptador1);
                        DataView dw1 = ds1.Tables[0].DefaultView;

                        //Eliminar todas las apariciones del ejercicio eliminado
                        dw1.RowFilter = "CodigoEjercicio = '" + sCodigo + "'";
                        while (dw1.Count > 0)
                        {
                            dw1[0].Delete();
                        }

                        //Cambiar el código de cada ejercicio a modificar si sigue habiendo uno posterior
                        j = iNumero + 1;
                        dw1.RowFilter = "CodigoEjercicio = '" + sCategoria + j.ToString("000") + "'";
                        while (dw1.Count > 0)
                        {
                            //Renombrar todas las apariciones del ejercicio en el DataSet
                            while (dw1.Count > 0)
                                dw1[0][2] = sCategoria + (j - 1).ToString("000");

                            //Buscar el siguiente
                            j++;
                            dw1.RowFilter = "CodigoEjercicio = '" + sCategoria + j.ToString("000") + "'";
                        }
                        dbAdaptador1.Update(ds1);

                        dw1.Dispose();
                        ds1.Dispose();
                        dbConstructor1.Dispose();
                        dbAdaptador1.Dispose();
                        dbComando1.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorDatos(ex.Message);
            }

            //Reseleccionar el ejercicio en la posición adecuada
            if (dgvTabla.Rows.Count > 0)
                dgvTabla.CurrentCell = dgvTabla.Rows[Math.Max(0, iFilaGrid - 1)].Cells[1];

            //Restaurar cursor
            btnEliminar.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Modificar el nombre del ejercicio seleccionado
        /// </summary>
        private void ModificarEjercicio()
        {
            //Solo continuar si se ha seleccionado un ejercicio para modificar
            if (dgvTabla.SelectedCells.Count == 0)
                return;

            //Solo aceptar si el nombre no está vacío
            if (tbNombre.Text == "") 
            {
                MessageBox.Show("El ejercicio debe tener un nombre", "Modificar ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbNombre.Focus();
                return;
            }

            //Buscar posición de la fila a modificar
            int iFila = 0;
            while (iFila < dsEjercicios.Tables[0].Rows.Count)
            {
                if (dsEjercicios.Tables[0].Rows[iFila][0].ToString() == dgvTabla.SelectedCells[0].Value.ToString())
                    break;
                iFila++;
            }

            //Si no se ha encontrado, salir de la función
            if (iFila == dsEjercicios.Tables[0].Rows.Count)
                return;

            //Aplicar cambios en DataSet y BD
            dsEjercicios.Tables[0].Rows[iFila][1] = tbNombre.Text;
            // Distance is written only for category C while its control is visible, which excludes
            // C000004.
            if (iCategoria == 3)
                if (nudDistancia.Visible == true)
                    dsEjercicios.Tables[0].Rows[iFila][5] = nudDistancia.Value.ToString(); //Distancia

            // The builder-generated UPDATE sends the new name, and the distance for C rows.
            dbAdaptadorEjercicios.Update(dsEjercicios);
        }

        /// <summary>
        /// Seleccionar un ejercicio prestablecido en el constructor de la ventana, si es que hay alguno
        /// </summary>
        private void SeleccionarEjercicioPrestablecido()
        {
            //Salir si no hay un ejercicio prestablecido
            if (iPosicionEjercicio == -1)
                return;

            //Seleccionar el ejercicio y editar el nombre
            dgvTabla.Rows[iPosicionEjercicio].Selected = true;
            // Row selection fires SelectionChanged, which fills tbNombre before it gets focus.
            EditarNombre();
        }

        /// <summary>
        /// Seleccionar el TextBox del nombre y seleccionar todo su texto
        /// </summary>
        private void EditarNombre()
        {
            tbNombre.Focus();
            tbNombre.SelectAll();
        }

        /// <summary>
        /// Filtrar ejercicios disponibles por patrón de búsqueda
        /// </summary>
        private void FiltrarEjercicios()
        {
            // Single quotes are doubled to stay inside the filter literal. The asterisks make the
            // name match anywhere, and the category condition is kept.
            if (tbBuscar.Text != "")
                dvEjercicios.RowFilter = "IDCategoria = '" + sCategorias[iCategoria] + "' AND Nombre LIKE '*" + tbBuscar.Text.Replace("'", "''") + "*'";
            else
                dvEjercicios.RowFilter = "IDCategoria = '" + sCategorias[iCategoria] + "'";
        }

        /// <summary>
        /// Añadir el nuevo ejercicio a la categoría escogida
        /// </summary>
        private void NuevoEjercicio()
        {
            DataRow drNuevoEjercicio;
            // These locals shadow the fields of the same name, so the grid's view and the preset
            // code are left untouched.
            DataView dvEjercicios;
            string sSubcategoria, sCodigoEjercicio, sPathEjercicio, sPathGif, sPathInforme;
            int iUltimoNumero;

            //Obtener el número del nuevo ejercicio
            if (iCategoria != 3)
            {
                //Calcular número según la subcategoría
                dvSubcategorias.RowFilter = "Categoria = '" + sCategorias[iCategoria] + "'";
                // Column 3 of the subcategory row is the three-character code placed inside the
                // exercise code.
                sSubcategoria = dvSubcategorias[cbSubcategoriaNuevo.SelectedIndex][3].ToString();
            }
            else
                sSubcategoria = "000";

            //Buscar el último ejercicio en esa subcategoría
            try
            {
                dvEjercicios = new DataView(dsEjercicios.Tables[0]);
                dvEjercicios.RowFilter = "IDCategoria = '" + sCategorias[iCategoria] + "' AND IDSubcategoria = '" + sSubcategoria + "'";
                dvEjercicios.Sort = "Codigo";
                // The view is sorted by code, so the last row has the highest number. A
                // subcategory with no exercises makes the index -1, which throws and ends in the
                // error message.
                iUltimoNumero = int.Parse(dvEjercicios[dvEjercicios.Count - 1][0].ToString().Substring(4, 3));
            }
            catch
            {
                MessageBox.Show("Ha ocurrido un error al calcular el código del nuevo ejercicio", "Nuevo ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Si se ha llegado al límite de ejercicios en una subcategoría
            if (iUltimoNumero == 999)
            {
                // Numbers have three digits, so 999 is the last one that keeps the code at seven
                // characters.
                MessageBox.Show("Se ha llegado al límite de ejercicios para esta subcategoría", "Nuevo ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Example: last code M002007 gives M002008. Category C always produces "C000" followed
            // by the number.
            sCodigoEjercicio = sCategorias[iCategoria] + sSubcategoria + (iUltimoNumero + 1).ToString("000");
            dvEjercicios.Dispose();

            //Añadir el nuevo ejercicio al DataSet y a la BD
            drNuevoEjercicio = dsEjercicios.Tables[0].NewRow();
            drNuevoEjercicio[0] = sCodigoEjercicio;                                 //Código
            drNuevoEjercicio[1] = tbNombreNuevo.Text;                               //Nombre
            drNuevoEjercicio[2] = sCategorias[iCategoria];                          //Categoría
            drNuevoEjercicio[3] = sSubcategoria;                                    //Subcategoría
            // New exercises are always marked deletable.
            drNuevoEjercicio[4] = true;                                             //Modificable
            if (iCategoria == 3)
                drNuevoEjercicio[5] = nudDistanciaNuevo.Value.ToString();           //Distancia (si es de carrera)

            dsEjercicios.Tables[0].Rows.Add(drNuevoEjercicio);
            // The row is stored before any image is saved, so an image failure still leaves the
            // exercise in the database.
            dbAdaptadorEjercicios.Update(dsEjercicios);


            //Guardar ejemplo en disco, si hay alguno
            if (pbImagenNuevo.Image != null)
            {
                sPathEjercicio = Global.sPathEjercicios + sCodigoEjercicio;
                sPathGif = Global.sPathGifs + sCodigoEjercicio;
                sPathInforme = Global.sPathEjerciciosInf + sCodigoEjercicio;

                try
                {
                    Bitmap bmpImagen = (Bitmap)pbImagenNuevo.Image;
                    Utiles.GuardarImagen(bmpImagen, sPathEjercicio);
                    Utiles.GuardarImagen(bmpImagen, sPathGif);
                    // P exercises also get a copy under sPathEjerciciosInf, which
                    // EliminarEjercicio removes and renumbers.
                    if (sCodigoEjercicio[0] == 'P')
                        Utiles.GuardarImagen(bmpImagen, sPathInforme);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("La imagen no ha podido ser guardada: " + ex.Message, "Nuevo ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //Limpiar controles para añadir nuevo
            tbNombreNuevo.Text = "";
            pbImagenNuevo.Image = null;
            // The appended row sits at the end of the unsorted view, so it becomes the last grid
            // row and is selected.
            dgvTabla.CurrentCell = dgvTabla.Rows[dgvTabla.Rows.Count - 1].Cells[1];
        }

        /// <summary>
        /// Reestablecer los ejercicios de la herramienta que se cargan desde fuera del servidor
        /// </summary>
        private void Reestablecer()
        {
            //Pedir confirmación
            if (MessageBox.Show("Todos los ejercicios que hayan sido añadidos por usuarios se perderán. ¿Está seguro?", 
                "Reestablecer ejercicios de origen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            try
            {
                //Mostrar ventana de progreso
                int i;
                DataRow drEjercicio;
                // The progress maximum starts at the current row count and is reset to the origin
                // count before the add loop.
                fProgreso fVentana = new fProgreso("Reestableciendo ejercicios...", dsEjercicios.Tables[0].Rows.Count);
                fVentana.Show();

                //Eliminar todos los ejercicios actuales
                for (i = 0; i < dsEjercicios.Tables[0].Rows.Count; i++)
                {
                    // Delete only marks rows loaded from the database, so Rows.Count stays fixed
                    // during this loop. The rows leave the table once Update accepts the
                    // deletions.
                    dsEjercicios.Tables[0].Rows[i].Delete();
                    fVentana.setEstado(i);
                }
                // Deletions are committed before any origin row is added, so origin rows cannot
                // meet old rows with the same code.
                dbAdaptadorEjercicios.Update(dsEjercicios);
            
                //Obtener los ejercicios de origen
                OleDbCommand dbComando1 = new OleDbCommand("SELECT * FROM EjerciciosOrigen", dbConexion);
                OleDbDataAdapter dbAdaptador1 = new OleDbDataAdapter(dbComando1);
                OleDbCommandBuilder dbConstructor1 = new OleDbCommandBuilder(dbAdaptador1);
                DataSet ds1 = new DataSet();
                dbAdaptador1.Fill(ds1);
                DataView dv1 = ds1.Tables[0].DefaultView;

                //Añadir cada ejercicio de origen en el DataSet de la herramienta
                fVentana.setMaximo(dv1.Count);
                // Columns are copied by position, so EjerciciosOrigen must have its first six
                // columns in the same order as Ejercicios.
                for (i = 0; i < dv1.Count; i++)
                {
                    drEjercicio = dsEjercicios.Tables[0].NewRow();
                    drEjercicio[0] = dv1[i][0];
                    drEjercicio[1] = dv1[i][1];
                    drEjercicio[2] = dv1[i][2];
                    drEjercicio[3] = dv1[i][3];
                    drEjercicio[4] = dv1[i][4];
                    drEjercicio[5] = dv1[i][5];
                    dsEjercicios.Tables[0].Rows.Add(drEjercicio);
                    // Each origin row is committed as soon as it is added, so rows stored before a
                    // failure remain in the database.
                    dbAdaptadorEjercicios.Update(dsEjercicios);
                    fVentana.setEstado(i);
                }

                ds1.Dispose();
                dbConstructor1.Dispose();
                dbAdaptador1.Dispose();
                dbComando1.Dispose();

                //Cerrar la ventana de progreso
                fVentana.Close();
                fVentana.Dispose();

                MessageBox.Show("Los ejercicios de origen han sido reestablecidos correctamente", "Reestablecer ejercicios de origen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ErrorDatos(ex.Message);
            }
        }

        /// <summary>
        /// Reproducir el vídeo de ejecución del ejercicio seleccionado, si es que tiene
        /// </summary>
        private void Video()
        {
            if (dgvTabla.SelectedCells.Count == 0)
                return;

            // Video files are named by the bare exercise code, with no extension.
            string sPath = Global.sPathVideos + dgvTabla.SelectedCells[0].Value.ToString();
            fVideoDX fVideo;

            //Avisar y salir si el ejercicio no tiene ningún vídeo asociado
            if (!File.Exists(sPath))
            {
                MessageBox.Show("El vídeo de ejecución del ejercicio seleccionado no está disponible", "Visualizar ejecución", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                //Crear nueva instancia del reproductor
                fVideo = new fVideoDX(sPath);
                // The player window is titled with the exercise name.
                fVideo.Text = dgvTabla.SelectedCells[1].Value.ToString();
                fVideo.ShowDialog();
                fVideo.Dispose();
            }
            catch(Exception ex)
            {
                MessageBox.Show("No se ha podido inicializar el reproductor de vídeos: " + ex.Message, "Visualizar ejecución", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
