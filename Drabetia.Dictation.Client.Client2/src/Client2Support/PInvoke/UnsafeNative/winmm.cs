/*
 * Sound and wave-input imports. Recording keeps a fixed order: waveInOpen gives a handle, each
 * WAVEHDR is prepared and queued with waveInAddBuffer, and waveInStart begins filling the queue.
 * Shutdown runs waveInStop or waveInReset, which hands back every queued buffer, then
 * waveInUnprepareHeader for each buffer, and waveInClose last. Each call returns 0 on success and
 * an error code otherwise.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class winmm
	{
		/// <summary>
		/// hModule stays 0 unless lpszName names a resource; dwFlags picks file, alias or resource
		/// and synchronous or asynchronous play.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "PlaySoundA", SetLastError = true)]
		public static extern int PlaySound([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpszName, int hModule, int dwFlags);

		/// <summary>
		/// uSize is the header size, eight ints or 32 bytes, and the header must already be
		/// prepared.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInAddBuffer", SetLastError = true)]
		public static extern int waveInAddBuffer(int hWaveIn, ref Structures.WAVEHDR lpWaveInHdr, int uSize);

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInClose", SetLastError = true)]
		public static extern int waveInClose(int hWaveIn);

		/// <summary>
		/// uDeviceID -1 lets the wave mapper choose a device; dwFlags says whether dwCallback is a
		/// window, thread, function or event.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInOpen", SetLastError = true)]
		public static extern int waveInOpen(ref int lphWaveIn, int uDeviceID, ref Structures.WAVEFORMAT lpFormat, int dwCallback, int dwInstance, int dwFlags);

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInPrepareHeader", SetLastError = true)]
		public static extern int waveInPrepareHeader(int hWaveIn, ref Structures.WAVEHDR lpWaveInHdr, int uSize);

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInReset", SetLastError = true)]
		public static extern int waveInReset(int hWaveIn);

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInStart", SetLastError = true)]
		public static extern int waveInStart(int hWaveIn);

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInStop", SetLastError = true)]
		public static extern int waveInStop(int hWaveIn);

		[DllImport("winmm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "waveInUnprepareHeader", SetLastError = true)]
		public static extern int waveInUnprepareHeader(int hWaveIn, ref Structures.WAVEHDR lpWaveInHdr, int uSize);
	}
}
