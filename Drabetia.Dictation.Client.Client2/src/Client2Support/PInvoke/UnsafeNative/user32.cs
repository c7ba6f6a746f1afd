/*
 * User32 imports for finding windows, reading their class and title, placing and sizing them,
 * clipping them to a region and finding which monitor shows them. Window and monitor handles are
 * passed as int, and string arguments as writable VBByRefStr buffers.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class user32
	{
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "FindWindowA", SetLastError = true)]
		public static extern int FindWindow([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpClassName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpWindowName);

		/// <summary>
		/// Returns the characters copied without the NUL; nMaxCount counts the NUL, so a 256 buffer
		/// yields at most 255.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetClassNameA", SetLastError = true)]
		public static extern int GetClassName(int hWnd, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpClassName, int nMaxCount);

		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetDesktopWindow", SetLastError = true)]
		public static extern int GetDesktopWindow();

		/// <summary>
		/// Windows reads lpmi.cbSize to choose what to fill, so it needs 40 (4 + 16 + 16 + 4)
		/// before the call; rcWork leaves out the taskbar, and a dwFlags value of 1 marks the
		/// primary monitor.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetMonitorInfoA", SetLastError = true)]
		public static extern int GetMonitorInfo(int hMonitor, ref Structures.MONITORINFO lpmi);

		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetSystemMetrics", SetLastError = true)]
		public static extern int GetSystemMetrics(int nIndex);

		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetWindow", SetLastError = true)]
		public static extern int GetWindow(int hWnd, int wCmd);

		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetWindowTextA", SetLastError = true)]
		public static extern int GetWindowText(int hWnd, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString, int cch);

		/// <summary>
		/// Fills lpRect with the window's outer bounds in screen coordinates.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetWindowRect", SetLastError = true)]
		public static extern int GetWindowRect(int hWnd, ref Structures.RECT lpRect);

		/// <summary>
		/// dwFlags picks the result for a window on no monitor: 0 returns 0, 1 the primary monitor,
		/// 2 the nearest.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "MonitorFromWindow", SetLastError = true)]
		public static extern int MonitorFromWindow(int hWnd, int dwFlags);

		/// <summary>
		/// hWndInsertAfter -1 keeps the window above non-topmost windows and -2 removes that;
		/// wFlags bits 1 and 2 keep the current size and position.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "SetWindowPos", SetLastError = true)]
		public static extern int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int wFlags);

		/// <summary>
		/// After a nonzero return Windows owns hRgn, so the caller does not delete it; region
		/// coordinates are relative to the window's top-left corner.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "SetWindowRgn", SetLastError = true)]
		public static extern int SetWindowRgn(int hWnd, int hRgn, int bRedraw);
	}
}
