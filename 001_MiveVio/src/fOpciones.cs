// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fOpciones : Form
	{
		public fOpciones() { }
		
	}
}
