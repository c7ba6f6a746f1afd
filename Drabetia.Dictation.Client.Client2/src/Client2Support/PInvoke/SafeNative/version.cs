using System;
using System.Runtime.InteropServices;

using UnsafeNative = Client2Support.PInvoke.UnsafeNative;

namespace Client2Support.PInvoke.SafeNative
{
	/// <summary>
	/// Static wrappers over version-resource imports. Buffers are pinned for the duration of each
	/// native call.
	/// </summary>
	public static class version
	{

		/// <summary>
		/// Pins a buffer of dwLen bytes and passes its address; lpData gets the filled buffer. dwLen
		/// is forwarded unchanged as the buffer length.
		/// </summary>
		public static int GetFileVersionInfo(ref string lptstrFilename, int dwHandle, int dwLen, ref byte[] lpData)
		{
			int result = 0;
			byte[] lpDataBuffer = new byte[Math.Max(dwLen, 1)];
			GCHandle gcHandlelpData = GCHandle.Alloc(lpDataBuffer, GCHandleType.Pinned);
			try
			{
				IntPtr lpData_Ptr = gcHandlelpData.AddrOfPinnedObject();
				result = UnsafeNative.version.GetFileVersionInfo(ref lptstrFilename, dwHandle, dwLen, lpData_Ptr);
				// Hands the filled buffer back to the caller.
				lpData = lpDataBuffer;
			}
			finally
			{
				gcHandlelpData.Free();
			}
			return result;
		}

		public static int GetFileVersionInfoSize(ref string lptstrFilename, ref int lpdwHandle)
		{
			return UnsafeNative.version.GetFileVersionInfoSize(ref lptstrFilename, ref lpdwHandle);
		}

		/// <summary>
		/// Pins the block and the out-pointer slot so VerQueryValue can write through
		/// lplpBuffer_Ptr. lplpBuffer gets an address inside pBlock, valid while the caller keeps
		/// pBlock pinned.
		/// </summary>
		public static int VerQueryValue(byte[] pBlock, ref string lpSubBlock, ref int lplpBuffer, ref int nVerSize)
		{
			int result = 0;
			GCHandle gcHandlepBlock = GCHandle.Alloc(pBlock, GCHandleType.Pinned);
			GCHandle gcHandlelplpBuffer = GCHandle.Alloc(lplpBuffer, GCHandleType.Pinned);
			try
			{
				IntPtr lplpBuffer_Ptr = gcHandlelplpBuffer.AddrOfPinnedObject();
				IntPtr pBlock_Ptr = gcHandlepBlock.AddrOfPinnedObject();
				result = UnsafeNative.version.VerQueryValue(pBlock_Ptr, ref lpSubBlock, lplpBuffer_Ptr, ref nVerSize);
				// Reads the written 32-bit pointer value before the handles are released.
				lplpBuffer = Marshal.ReadInt32(lplpBuffer_Ptr);
			}
			finally
			{
				// Both pins are freed on every exit path, including when the native call throws.
				gcHandlepBlock.Free();
				gcHandlelplpBuffer.Free();
			}
			return result;
		}

	}
}
