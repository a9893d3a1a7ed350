// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiveVio
{
	public class fSeleccionarDia : Form
	{
		public fSeleccionarDia(string sObjetivo, DateTime dtFechaInicio, int iNumDias, int iDiaInicioFaseA, int iDiaFinFaseA, int iDiaInicioFaseT, int iDiaFinFaseT, int iDiaInicioFaseR, int iDiaFinFaseR, int iDiaMinimo, int iDiaMaximo, DateTime dtSeleccionado) { }
		public int getDiaSeleccionado() { return 0; }
	}
}
