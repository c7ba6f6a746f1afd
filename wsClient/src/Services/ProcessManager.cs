/*
 * Declares managed layouts of the Win32 SECURITY_ATTRIBUTES, STARTUPINFO and PROCESS_INFORMATION
 * records and the CreateProcess import that takes them. They are classes with sequential layout,
 * so they are passed by reference as the pointers CreateProcess expects, and a null
 * SecurityAttributes passes a null pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Drabetia.Dictation.Core.Windows
{
    [StructLayout(LayoutKind.Sequential)]
    public class SecurityAttributes
    {
        public int nLength;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class StartupInfo
    {
        /// <summary>
        /// CreateProcess requires cb to hold the structure's size, so it is filled in here from the
        /// marshaled layout.
        /// </summary>
        public int cb = Marshal.SizeOf(typeof(StartupInfo));
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public int dwX;
        public int dwY;
        public int dwXSize;
        public int dwYSize;
        public int dwXCountChars;
        public int dwYCountChars;
        public int dwFillAttribute;
        public int dwFlags;
        public short wShowWindow;
        public short cbReserved2;
        public IntPtr lpReserved2;
        public IntPtr hStdInput;
        public IntPtr hStdOutput;
        public IntPtr hStdError;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class ProcessInformation
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public int dwProcessId;
        public int dwThreadId;
    }

    /// <summary>
    /// Starts a process through the Windows API (kernel32 CreateProcess).
    /// </summary>
    public static class ProcessManager
    {
        /// <summary>
        /// The command line is a StringBuilder because CreateProcessW may write into that buffer.
        /// With SetLastError set, Marshal.GetLastWin32Error gives the cause when the call returns
        /// false. On success, the process and thread handles in ProcessInformation are the caller's
        /// to close.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CreateProcess(string lpApplicationName, StringBuilder lpCommandLine,
            SecurityAttributes lpProcessAttributes, SecurityAttributes lpThreadAttributes, bool bInheritHandles,
            int dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory,
            [In] StartupInfo lpStartupInfo, [Out] ProcessInformation lpProcessInformation);
    }
}
