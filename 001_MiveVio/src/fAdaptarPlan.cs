// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fAdaptarPlan : Form
	{
		public fAdaptarPlan(Planificacion Plan) { }
		public string getObjetivo() { return ""; }
		public string getEntrenadores() { return ""; }
		public DateTime getFechaInicio() { return DateTime.Today; }
		public DateTime getFechaObjetivo() { return DateTime.Today; }
	}
}
