// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fSeleccionarCompetidores : Form
	{
		public fSeleccionarCompetidores() { }
		public fSeleccionarCompetidores(string sIDCompetidor) { }
		public void setMensaje(string sMensaje) { }
		public string getListaCompetidores() { return ""; }
	}
}
