// PENDIENTE: esqueleto para compilar; se completa en su issue.
using System.Drawing.Printing;

namespace MiveVio
{
	partial class rTablaEntrenamientoMicrociclo
	{
		private void ImpresionPagina(PrintPageEventArgs e) { e.HasMorePages = false; }
	}
}
