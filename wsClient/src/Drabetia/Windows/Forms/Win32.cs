/*
 * P/Invoke declarations for drawing a layered window. The structs mirror POINT, SIZE and
 * BLENDFUNCTION field by field, and the functions get and free device contexts, select a bitmap
 * into one, and push it to the window with UpdateLayeredWindow.
 */
using System;
using System.Runtime.InteropServices;

namespace DrabeTia.Windows.Forms
{
    /// <summary>
    /// The Windows GDI and user32 functions the overlay form draws its translucent layer with.
    /// </summary>
    internal static class Win32
    {
        public const byte AC_SRC_OVER = 0x00;
        /// <summary>
        /// AC_SRC_ALPHA says the source bitmap carries per-pixel alpha; ULW_ALPHA makes
        /// UpdateLayeredWindow use the BLENDFUNCTION passed.
        /// </summary>
        public const byte AC_SRC_ALPHA = 0x01;
        public const int ULW_ALPHA = 0x02;

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int X;
            public int Y;

            public Point(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int Width;
            public int Height;

            public Size(int width, int height)
            {
                Width = width;
                Height = height;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes in native order with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// SetLastError = true lets a caller read the failure code with Marshal.GetLastWin32Error
        /// after a false return.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// Returns the object it replaced, which goes back into the DC before DeleteDC; each GetDC
        /// needs its ReleaseDC.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
