/*
 * Kernel32 and psapi imports for environment lookups, module names, INI reads, version data,
 * global memory, debug output and sleeping. ExactSpelling stops the runtime from adding an A or W
 * suffix, so each EntryPoint names the ANSI export itself. VBByRefStr passes the string as a
 * writable ANSI buffer whose contents are copied back to the caller's variable, so callers size
 * the string to at least nSize characters first. Handles and addresses are declared as int, which
 * matches pointer width in a 32-bit process.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class kernel32
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern void DebugBreak();

		/// <summary>
		/// A result above nSize means the expanded text did not fit and gives the size needed, NUL
		/// included, for a retry with a larger buffer.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "ExpandEnvironmentStringsA", SetLastError = true)]
		public static extern int ExpandEnvironmentStrings([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpSrc, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDst, int nSize);

		/// <summary>
		/// Returns 0 when the variable is not set; otherwise the characters copied without the NUL,
		/// or the size needed with it when nSize is too small.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetEnvironmentVariableA", SetLastError = true)]
		public static extern int GetEnvironmentVariable([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpBuffer, int nSize);

		/// <summary>
		/// Copies Length bytes and handles source and destination ranges that overlap.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "RtlMoveMemory", SetLastError = true)]
		public static extern void CopyMemory(IntPtr Destination, IntPtr Source, int Length);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetCurrentProcessId", SetLastError = true)]
		public static extern int GetCurrentProcessId();

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetCurrentThreadId", SetLastError = true)]
		public static extern short GetCurrentThreadId();

		/// <summary>
		/// hModule 0 names the current executable; a result equal to nSize means the path was cut
		/// off.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetModuleFileNameA", SetLastError = true)]
		public static extern int GetModuleFileName(int hModule, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName, int nSize);

		/// <summary>
		/// Exported by psapi.dll; hProcess needs query and read access to the target process.
		/// </summary>
		[DllImport("psapi.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetModuleFileNameExA", SetLastError = true)]
		public static extern int GetModuleFileNameEx(int hProcess, int hModule, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName, int nSize);

		/// <summary>
		/// Returns 0 when the module is not loaded; the handle adds no reference, so nothing frees
		/// it.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetModuleHandleA", SetLastError = true)]
		public static extern int GetModuleHandle([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpModuleName);

		/// <summary>
		/// Fills the buffer with key=value pairs separated by NULs and ended by a second NUL; the
		/// last argument reaches the API's file-name parameter.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetPrivateProfileSectionA", SetLastError = true)]
		public static extern int GetPrivateProfileSection([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpName);

		/// <summary>
		/// IntPtr.Zero as lpKeyName returns every key name in the section instead of one value,
		/// NUL-separated and ended by a double NUL.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetPrivateProfileStringA", SetLastError = true)]
		public static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, IntPtr lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

		/// <summary>
		/// Windows fails the call, returning 0, unless dwOSVersionInfoSize holds the structure size
		/// first: five ints plus 128 characters, 20 + 128 = 148 bytes.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetVersionExA", SetLastError = true)]
		public static extern int GetVersionEx(ref Structures.OSVERSIONINFO lpVersionInformation);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetWindowsDirectoryA", SetLastError = true)]
		public static extern int GetWindowsDirectory([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpBuffer, int nSize);

		/// <summary>
		/// With the fixed-memory flag the returned handle is the block's address; 0 means the
		/// allocation failed.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GlobalAlloc", SetLastError = true)]
		public static extern int GlobalAlloc(int wFlags, int dwBytes);

		/// <summary>
		/// Returns 0 on success and the same handle on failure.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GlobalFree", SetLastError = true)]
		public static extern int GlobalFree(int hMem);

		/// <summary>
		/// Copies the NUL-terminated text at address lpString2 into the string buffer, which must
		/// already be long enough to hold it.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "lstrcpyA", SetLastError = true)]
		public static extern int lstrcpy([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString1, int lpString2);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "OutputDebugStringA", SetLastError = true)]
		public static extern void OutputDebugString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpOutputString);

		/// <summary>
		/// Blocks the calling thread, so a UI thread handles no messages until it returns.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "Sleep", SetLastError = true)]
		public static extern void Sleep(int dwMilliseconds);
	}
}
