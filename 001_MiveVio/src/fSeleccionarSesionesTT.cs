// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fSeleccionarSesionesTT : Form
	{
		public fSeleccionarSesionesTT(string sListaSesiones) { }
		public void setMensaje(string sMensaje) { }
		public string getListaSesiones() { return ""; }
	}
}
