namespace MiveVio
{
    /// <summary>
    /// Selección de los entrenadores responsables de una planificación.
    /// </summary>
    public class fSeleccionarEntrenadores : fSeleccionarLista
    {
        public fSeleccionarEntrenadores() : base("Entrenadores", "Seleccionar entrenadores")
        {
        }

        public int getNumEntrenadores()
        {
            return sNombres.Length;
        }

        public string getNombreEntrenador(int i)
        {
            return sNombres[i];
        }

        /// <summary>
        /// IDs de los entrenadores elegidos: "001,004"
        /// </summary>
        public string getListaEntrenadores()
        {
            return sLista;
        }
    }
}
