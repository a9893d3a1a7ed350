// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Windows.Forms;

namespace MiveVio
{
	public partial class fSesion : Form
	{
		public fSesion(Planificacion pPlan, int[] iSeleccionados, int iDiaEjercicios) { }
		public bool getConfirmacion() { return false; }
		public string getListaEjercicios() { return ""; }
		public string getListaEjerciciosSesion() { return ""; }
	}
}
