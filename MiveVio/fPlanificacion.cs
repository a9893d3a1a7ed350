namespace MiveVio
{
	/// <summary>
	/// Ver/modificar una planificación guardada: el calendario cargando el plan de la base de datos.
	/// </summary>
	public class fPlanificacion : fCalendario
	{
		public fPlanificacion(int iIDPlan) : base(new Planificacion(), iIDPlan)
		{
		}
	}
}
