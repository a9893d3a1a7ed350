// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fSeleccionarEntrenadores : Form
	{
		public fSeleccionarEntrenadores() { }
		public void setMensaje(string sMensaje) { }
		public int getNumEntrenadores() { return 0; }
		public string getNombreEntrenador(int i) { return ""; }
		public string getListaEntrenadores() { return ""; }
	}
}
