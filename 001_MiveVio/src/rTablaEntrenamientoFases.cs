// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;

namespace MiveVio
{
	public class rTablaEntrenamientoFases
	{
		public rTablaEntrenamientoFases(int IDPlan, string Objetivo) { }
		public void Previsualizar() { }
	}
}
