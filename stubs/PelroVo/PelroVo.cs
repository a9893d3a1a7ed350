// Stand-in for the licence manager PelroVo.exe that MiveVio's Main offers to start when there is
// no licence file (it cannot be had here). It activates nothing: it says so and ends.
using System;
using System.Windows.Forms;

namespace PelroVo
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			MessageBox.Show("No es posible activar el software en este equipo.", "Administrador de licencias", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
