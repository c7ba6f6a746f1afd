/*
 * File version imports, called in order: GetFileVersionInfoSize gives the block size, or 0 on
 * failure, GetFileVersionInfo fills a block of that size, and VerQueryValue finds an entry inside
 * it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class version
	{
		[DllImport("version.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetFileVersionInfoA", SetLastError = true)]
		public static extern int GetFileVersionInfo([MarshalAs(UnmanagedType.VBByRefStr)] ref string lptstrFilename, int dwHandle, int dwLen, IntPtr lpData);

		[DllImport("version.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "GetFileVersionInfoSizeA", SetLastError = true)]
		public static extern int GetFileVersionInfoSize([MarshalAs(UnmanagedType.VBByRefStr)] ref string lptstrFilename, ref int lpdwHandle);

		/// <summary>
		/// lplpBuffer is the address of a pointer-sized slot that receives a pointer into pBlock,
		/// valid only while that block lives; nVerSize receives the entry's length.
		/// </summary>
		[DllImport("version.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "VerQueryValueA", SetLastError = true)]
		public static extern int VerQueryValue(IntPtr pBlock, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpSubBlock, IntPtr lplpBuffer, ref int nVerSize);
	}
}
