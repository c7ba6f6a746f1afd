/*
 * Exposes kernel32 functions to callers that hold handles and addresses as int. Most methods pass
 * their arguments unchanged to UnsafeNative.kernel32 and return its result. The CopyMemory
 * overloads instead stage their operands in pinned or unmanaged memory, call the native copy and
 * read the results back. They release every handle and allocation in a finally block, so nothing
 * stays pinned or allocated if the copy throws.
 */
using System;
using System.Runtime.InteropServices;

using UnsafeNative = Client2Support.PInvoke.UnsafeNative;
using Structures = Client2Support.PInvoke.UnsafeNative.Structures;

namespace Client2Support.PInvoke.SafeNative
{
	public static class kernel32
	{

        /// <summary>
        /// The source string is copied to unmanaged ANSI memory and the destination is pinned.
        /// cbCopy bytes are copied from the ANSI memory to the address held in hpvDest.
        /// </summary>
        public static void CopyMemory(int hpvDest, string hpvSource, int cbCopy)
		{
			GCHandle gcHandlehpvDest = GCHandle.Alloc(hpvDest, GCHandleType.Pinned);
			IntPtr hpvSource_Ptr = Marshal.StringToHGlobalAnsi(hpvSource);
			try
			{
				IntPtr hpvDest_Ptr = new IntPtr(hpvDest);
				UnsafeNative.kernel32.CopyMemory(hpvDest_Ptr, hpvSource_Ptr, cbCopy);
				hpvSource = Marshal.PtrToStringAnsi(hpvSource_Ptr);
				hpvDest = Marshal.ReadInt32(hpvDest_Ptr);
			}
			finally
			{
				gcHandlehpvDest.Free();
				// StringToHGlobalAnsi allocates through AllocHGlobal, so FreeHGlobal is its
				// matching release.
				Marshal.FreeHGlobal(hpvSource_Ptr);
			}
		}

		public static void DebugBreak()
		{
			UnsafeNative.kernel32.DebugBreak();
		}

		public static int GetCurrentThreadId()
		{
			return UnsafeNative.kernel32.GetCurrentThreadId();
		}

		public static int GetModuleFileName(int hModule, ref string lpFileName, int nSize)
		{
			return UnsafeNative.kernel32.GetModuleFileName(hModule, ref lpFileName, nSize);
		}

		public static int GetModuleHandle(ref string lpModuleName)
		{
			return UnsafeNative.kernel32.GetModuleHandle(ref lpModuleName);
		}

		public static int GlobalAlloc(int wFlags, int dwBytes)
		{
			return UnsafeNative.kernel32.GlobalAlloc(wFlags, dwBytes);
		}

		/// <summary>
		/// Marshals Destination into a buffer of Marshal.SizeOf(Destination) bytes, copies Length
		/// bytes into it and marshals the buffer back into Destination. Length must therefore not
		/// exceed the struct's marshaled size.
		/// </summary>
		public static void CopyMemory<T>(ref T Destination, int Source, int Length) where T : struct
		{
			GCHandle gcHandleSource = GCHandle.Alloc(Source, GCHandleType.Pinned);
			// Starts as IntPtr.Zero so that the finally block frees the buffer only when
			// AllocHGlobal has actually run.
			IntPtr Destination_Ptr = IntPtr.Zero;
			try
			{
				IntPtr Source_Ptr = gcHandleSource.AddrOfPinnedObject();
				Destination_Ptr = Marshal.AllocHGlobal(Marshal.SizeOf(Destination));
				Marshal.StructureToPtr(Destination, Destination_Ptr, true);
				UnsafeNative.kernel32.CopyMemory(Destination_Ptr, Source_Ptr, Length);
				Source = Marshal.ReadInt32(Source_Ptr);
				Destination = (T)Marshal.PtrToStructure(Destination_Ptr, Destination.GetType());
			}
			finally
			{
				gcHandleSource.Free();
				if (Destination_Ptr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(Destination_Ptr);
				}
			}
		}

		/// <summary>
		/// Pins Source and a buffer of Length bytes that starts with Destination, copies Length
		/// bytes from the Source address into the buffer and hands its first byte back in
		/// Destination.
		/// </summary>
		public static void CopyMemory(ref byte Destination, int Source, int Length)
		{
			// Math.Max keeps index 0 valid when Length is 0. In that case a one-byte buffer holds
			// Destination, CopyMemory copies nothing, and Destination comes back unchanged.
			byte[] DestinationBuffer = new byte[Math.Max(Length, 1)];
			DestinationBuffer[0] = Destination;
			GCHandle gcHandleDestination = GCHandle.Alloc(DestinationBuffer, GCHandleType.Pinned);
			GCHandle gcHandleSource = GCHandle.Alloc(Source, GCHandleType.Pinned);
			try
			{
				IntPtr Source_Ptr = gcHandleSource.AddrOfPinnedObject();
				IntPtr Destination_Ptr = gcHandleDestination.AddrOfPinnedObject();
				UnsafeNative.kernel32.CopyMemory(Destination_Ptr, Source_Ptr, Length);
				Source = Marshal.ReadInt32(Source_Ptr);
				Destination = Marshal.ReadByte(Destination_Ptr);
			}
			finally
			{
				gcHandleDestination.Free();
				gcHandleSource.Free();
			}
		}

		/// <summary>
		/// Per Win32, a return value larger than nSize means lpDst was too small and gives the size
		/// needed.
		/// </summary>
		public static int ExpandEnvironmentStrings(ref string lpSrc, ref string lpDst, int nSize)
		{
			return UnsafeNative.kernel32.ExpandEnvironmentStrings(ref lpSrc, ref lpDst, nSize);
		}

		public static int GetCurrentProcessId()
		{
			return UnsafeNative.kernel32.GetCurrentProcessId();
		}

		public static int GetPrivateProfileSection(ref string lpAppName, ref string lpReturnedString, int nSize, ref string lpName)
		{
			return UnsafeNative.kernel32.GetPrivateProfileSection(ref lpAppName, ref lpReturnedString, nSize, ref lpName);
		}

		public static int GetVersionEx(ref Structures.OSVERSIONINFO lpVersionInformation)
		{
			return UnsafeNative.kernel32.GetVersionEx(ref lpVersionInformation);
		}

		public static int GetWindowsDirectory(ref string lpBuffer, int nSize)
		{
			return UnsafeNative.kernel32.GetWindowsDirectory(ref lpBuffer, nSize);
		}

		/// <summary>
		/// Per Win32, GlobalFree returns zero on success and returns the handle itself on failure.
		/// </summary>
		public static int GlobalFree(int hMem)
		{
			return UnsafeNative.kernel32.GlobalFree(hMem);
		}

		/// <summary>
		/// lpString2 is passed as an int address, so the native call reads the source string from
		/// that memory.
		/// </summary>
		public static int lstrcpy(ref string lpString1, int lpString2)
		{
			return UnsafeNative.kernel32.lstrcpy(ref lpString1, lpString2);
		}

		public static void OutputDebugString(ref string lpOutputString)
		{
			UnsafeNative.kernel32.OutputDebugString(ref lpOutputString);
		}

		public static void Sleep(int dwMilliseconds)
		{
			// Blocks the calling thread for dwMilliseconds; a value of zero only gives up the rest
			// of its time slice.
			UnsafeNative.kernel32.Sleep(dwMilliseconds);
		}

	}
}
