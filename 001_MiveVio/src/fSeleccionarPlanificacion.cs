// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fSeleccionarPlanificacion : Form
	{
		public fSeleccionarPlanificacion() { }
		public void setMensaje(string sMensaje) { }
		public int getIDPlanificacion() { return -1; }
	}
}
