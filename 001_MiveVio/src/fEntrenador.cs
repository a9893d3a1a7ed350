// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fEntrenador : Form
	{
		public fEntrenador() { }
		public fEntrenador(string sID) { }
		public bool getCreado() { return false; }
		public int getID() { return -1; }
	}
}
