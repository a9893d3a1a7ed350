// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fCompetidor : Form
	{
		public fCompetidor() { }
		public fCompetidor(string sID) { }
		public bool getCreado() { return false; }
		public int getiID() { return -1; }
	}
}
