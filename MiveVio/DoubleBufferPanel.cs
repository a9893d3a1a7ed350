using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Panel que se pinta con doble buffer, para que los diagramas no parpadeen.
	/// </summary>
	public class DoubleBufferPanel : Panel
	{
		public DoubleBufferPanel()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}
	}
}
