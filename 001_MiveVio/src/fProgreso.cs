// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fProgreso : Form
	{
		public fProgreso(string sMensaje, int iMaximo) { }
		public void setEstado(int iEstado) { }
		public void setMaximo(int iMaximo) { }
	}
}
