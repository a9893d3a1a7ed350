// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fFoto : Form
	{
		public fFoto(Image img, int iAncho, int iAlto) { }
		public Image getFoto() { return null; }
	}
}
