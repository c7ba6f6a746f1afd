/*
 * Imports CreateRoundRectRgn: the first four arguments bound the region, the last two give the
 * corner ellipse's width and height, and the region handle comes back as int, or 0 on failure.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class gdi32
	{
		[DllImport("gdi32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "CreateRoundRectRgn", SetLastError = true)]
		public static extern int CreateRoundRectRgn(int X1, int Y1, int X2, int Y2, int X3, int Y3);
	}
}
