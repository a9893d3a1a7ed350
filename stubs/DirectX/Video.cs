// Stand-in for Managed DirectX's Microsoft.DirectX.AudioVideoPlayback (a video renderer that
// cannot be had here). It holds only what the program calls and plays nothing.
namespace Microsoft.DirectX.AudioVideoPlayback
{
}
