using System;
using System.Runtime.InteropServices;

namespace Drabetia.Dictation.Core.Windows
{
    /// <summary>
    /// Declarations of the Windows API functions this library calls.
    /// </summary>
    internal static class Win32Api
    {
        internal static class IO
        {
            [DllImport("kernel32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool FindClose(IntPtr hFindFile);
        }
    }
}
