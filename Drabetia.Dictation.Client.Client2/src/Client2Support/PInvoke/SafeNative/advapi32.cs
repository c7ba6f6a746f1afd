/*
 * Wraps the event-log calls of UnsafeNative.advapi32 for callers that hold handles and pointers as
 * int. The handle that RegisterEventSource returns is the one ReportEvent and
 * DeregisterEventSource take. Registering and deregistering pass straight through, while
 * ReportEvent pins two of its arguments around the native call.
 */
using System;
using System.Runtime.InteropServices;
using UnsafeNative = Client2Support.PInvoke.UnsafeNative;

namespace Client2Support.PInvoke.SafeNative
{
	public static class advapi32
	{

		public static int DeregisterEventSource(int hEventLog)
		{
			return UnsafeNative.advapi32.DeregisterEventSource(hEventLog);
		}

		public static int RegisterEventSource(ref string lpUNCServerName, ref string lpSourceName)
		{
			return UnsafeNative.advapi32.RegisterEventSource(ref lpUNCServerName, ref lpSourceName);
		}

		/// <summary>
		/// Returns the native result. Both pinned handles are freed in the finally block even if
		/// the native call throws, so nothing stays pinned after the call.
		/// </summary>
		public static bool ReportEvent(int hEventLog, short wType, short wCategory, int dwEventID, int lpUserSid, short wNumStrings, int dwDataSize, ref int plpStrings, int lpRawData)
		{
			bool result = false;
			GCHandle gcHandlelpUserSid = GCHandle.Alloc(lpUserSid, GCHandleType.Pinned);
			GCHandle gcHandlelpRawData = GCHandle.Alloc(lpRawData, GCHandleType.Pinned);
			try
			{
				IntPtr lpRawData_Ptr = gcHandlelpRawData.AddrOfPinnedObject();
				IntPtr lpUserSid_Ptr = gcHandlelpUserSid.AddrOfPinnedObject();
				result = UnsafeNative.advapi32.ReportEvent(hEventLog, wType, wCategory, dwEventID, new IntPtr(lpUserSid), wNumStrings, dwDataSize, ref plpStrings, new IntPtr(lpRawData));
				lpRawData = Marshal.ReadInt32(lpRawData_Ptr);
				lpUserSid = Marshal.ReadInt16(lpUserSid_Ptr);
			}
			finally
			{
				gcHandlelpUserSid.Free();
				gcHandlelpRawData.Free();
			}

			return result;
		}

	}
}
