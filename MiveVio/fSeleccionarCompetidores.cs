namespace MiveVio
{
    /// <summary>
    /// Selección de los competidores adscritos a una planificación.
    /// </summary>
    public class fSeleccionarCompetidores : fSeleccionarLista
    {
        public fSeleccionarCompetidores() : base("Competidores", "Seleccionar competidores")
        {
        }

        /// <summary>
        /// Empieza con ese competidor ya marcado (se puede desmarcar)
        /// </summary>
        public fSeleccionarCompetidores(string sIDCompetidor) : this()
        {
            Seleccionar(sIDCompetidor);
        }

        /// <summary>
        /// IDs de los competidores elegidos: "001,002"
        /// </summary>
        public string getListaCompetidores()
        {
            return sLista;
        }
    }
}
