using System;
using System.Windows.Forms;

namespace MiveVio
{
    public partial class fNuevaPlanificacion : Form
    {
        #region VARIABLES DEL FORMULARIO
        /// <summary>
        /// Holds the coach IDs returned by the selector. It stays null until a selection is
        /// accepted, and keeps the last accepted value when a later selection is cancelled.
        /// </summary>
        private string sIDEntrenadores;
        private bool bCreada;
        #endregion

        #region CONSTRUCTOR
        public fNuevaPlanificacion()
        {
            bCreada = false;
            InitializeComponent();
        }
        #endregion

        #region EVENTOS DEL USUARIO
        /// <summary>
        /// Sucede cuando cambia el texto del cuadro de texto objetivo
        /// </summary>
        private void tbObjetivo_TextChanged(object sender, EventArgs e)
        {
            CambioTexto();
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón de creación de planificación
        /// </summary>
        private void btnCrear_Click(object sender, EventArgs e)
        {
            CrearObjetivo();
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón cancelar (se sale del formulario)
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sucede cuando se pide buscar un entrenador
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            BuscarEntrenador();
        }
        #endregion

        #region METODOS PRIVADOS
        /// <summary>
        /// Sucede cuando se modifica el texto en el cuadro de texto asociado al objetivo
        /// </summary>
        private void CambioTexto()
        {
            // Creating is allowed only with a non-empty objective and at least one coach in the
            // list. BuscarEntrenador applies the same rule, so both places must change together.
            if ((tbObjetivo.Text != "") && (lbEntrenadores.Items.Count > 0))
            {
                btnCrear.Enabled = true;
            }
            else
            {
                btnCrear.Enabled = false;
            }
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón de búsqueda de entrenador
        /// </summary>
        private void BuscarEntrenador()
        {
            fSeleccionarEntrenadores fEntrenadores;
            int i;

            fEntrenadores = new fSeleccionarEntrenadores();
            fEntrenadores.setMensaje("Entrenadores responsables de la nueva planificación");
            // Any result other than Cancel counts as acceptance. Only then are the list and the
            // IDs replaced, so cancelling keeps the earlier choice.
            if (fEntrenadores.ShowDialog() != DialogResult.Cancel)
            {
                lbEntrenadores.Items.Clear();
                for (i = 0; i < fEntrenadores.getNumEntrenadores(); i++)
                {
                    lbEntrenadores.Items.Add(fEntrenadores.getNombreEntrenador(i));
                }
                sIDEntrenadores = fEntrenadores.getListaEntrenadores();
            }
            if ((lbEntrenadores.Items.Count > 0) && (tbObjetivo.Text != ""))
            {
                btnCrear.Enabled = true;
            }
            else
            {
                btnCrear.Enabled = false;
            }
            // Disposed only after its names and IDs have been read.
            fEntrenadores.Dispose();
        }

        
        /// <summary>
        /// Sucede cuando se indica que se va a crear un objetivo nuevo
        /// </summary>
        private void CrearObjetivo()
        {
            fCalendario fCalendario;
            Planificacion oPlanificacion;

            btnCrear.Cursor = Cursors.WaitCursor;

            oPlanificacion = new Planificacion();
            oPlanificacion.sObjetivo = tbObjetivo.Text;
            oPlanificacion.sEntrenadores = sIDEntrenadores;
            oPlanificacion.dtFechaInicio = dtpFechaInicio.Value;

            Hide();
            fCalendario = new fCalendario(oPlanificacion, -1);
            fCalendario.ShowDialog();
            // The caller sees a created plan through getCreada only when the calendar reports it
            // finished. Otherwise bCreada stays false after the calendar closes.
            if (fCalendario.getFinalizado())
            {
                bCreada = true;
            }
            fCalendario.Dispose();
            Close();
        }

        /// <summary>
        /// Especifica si se ha creado un objetivo
        /// </summary>
        public bool getCreada()
        {
            return bCreada;
        }
        #endregion
    }
}
