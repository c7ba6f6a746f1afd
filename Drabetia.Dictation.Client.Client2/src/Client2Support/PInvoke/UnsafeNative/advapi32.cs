/*
 * Event Log imports. RegisterEventSource opens a handle, or returns 0 on failure, ReportEvent
 * writes entries through that handle, and DeregisterEventSource closes it. SetLastError keeps the
 * Win32 error for Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class advapi32
	{
		[DllImport("advapi32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int DeregisterEventSource(int hEventLog);

		[DllImport("advapi32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "RegisterEventSourceA", SetLastError = true)]
		public static extern int RegisterEventSource([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpUNCServerName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpSourceName);

		/// <summary>
		/// plpStrings passes the address of one int, which Windows reads as an array of wNumStrings
		/// string pointers, so with wNumStrings 1 that int holds one string's address.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "ReportEventA", SetLastError = true)]
		public static extern bool ReportEvent(int hEventLog, short wType, short wCategory, int dwEventID, IntPtr lpUserSid, short wNumStrings, int dwDataSize, ref int plpStrings, IntPtr lpRawData);
	}
}
