/*
 * Forwards each user32 call to UnsafeNative.user32 with the same arguments and returns its result,
 * with window and monitor handles held as int.
 */
using UnsafeNative = Client2Support.PInvoke.UnsafeNative;
using Structures = Client2Support.PInvoke.UnsafeNative.Structures;

namespace Client2Support.PInvoke.SafeNative
{
	public static class user32
	{

		/// <summary>
		/// nMaxCount, like cch in GetWindowText, is forwarded as the buffer capacity. Per Win32,
		/// the return value is the number of characters copied, or zero on failure.
		/// </summary>
		public static int GetClassName(int hWnd, ref string lpClassName, int nMaxCount)
		{
			return UnsafeNative.user32.GetClassName(hWnd, ref lpClassName, nMaxCount);
		}

		public static int GetDesktopWindow()
		{
			return UnsafeNative.user32.GetDesktopWindow();
		}

		public static int GetMonitorInfo(int hMonitor, ref Structures.MONITORINFO lpmi)
		{
			return UnsafeNative.user32.GetMonitorInfo(hMonitor, ref lpmi);
		}

		public static int GetWindow(int hWnd, int wCmd)
		{
			return UnsafeNative.user32.GetWindow(hWnd, wCmd);
		}

		public static int GetWindowRect(int hWnd, ref Structures.RECT lpRect)
		{
			return UnsafeNative.user32.GetWindowRect(hWnd, ref lpRect);
		}

		public static int GetWindowText(int hWnd, ref string lpString, int cch)
		{
			return UnsafeNative.user32.GetWindowText(hWnd, ref lpString, cch);
		}

		/// <summary>
		/// The handle returned here is the one GetMonitorInfo takes. Per Win32, the size field of
		/// lpmi must be set before that call.
		/// </summary>
		public static int MonitorFromWindow(int hWnd, int dwFlags)
		{
			return UnsafeNative.user32.MonitorFromWindow(hWnd, dwFlags);
		}

		public static int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int wFlags)
		{
			return UnsafeNative.user32.SetWindowPos(hWnd, hWndInsertAfter, X, Y, cx, cy, wFlags);
		}

	}
}
