// Stand-in for Managed DirectX's Microsoft.DirectX.AudioVideoPlayback (a video renderer that
// cannot be had here). It holds only what the program calls and plays nothing.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.AudioVideoPlayback
{
	/// <summary>
	/// Video: abre el fichero como el original (falla si no se puede leer) y lo "reproduce" en el
	/// control Owner; aquí no hay motor que lo pinte.
	/// </summary>
	internal sealed class Video : IDisposable
	{
		public Video(string fileName)
		{
			File.OpenRead(fileName).Dispose();
		}

		public Control Owner { get; set; }

		public void Play() { }

		public void Stop() { }

		public void Dispose() { }
	}
}
