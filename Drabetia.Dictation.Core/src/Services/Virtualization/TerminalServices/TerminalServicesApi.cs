namespace Drabetia.Dictation.Core.Services.Virtualization.TerminalServices
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Pinvoke for native call on Microsoft Terminal Services API.
  /// </summary>
  public class TerminalServicesApi
  {
    /// <summary>
    /// The Dll name for Terminal Services.
    /// </summary>
    public const string WtsApiDllName = "Wtsapi32.dll";

    /// <summary>
    /// The dll name for kernel32.dll
    /// </summary>
    public const string Kernel32DllName = "kernel32.dll";

    /// <summary>
    /// Open a handle to the specified virtual channel.
    /// </summary>
    /// <param name="server">Server handle.</param>
    /// <param name="sessionId">Session identifier.</param>
    /// <param name="virtualName">Name of the virtual channel defined in requested Terminal Services clients.</param>
    /// <returns>A Virtual Channel instance identifier.</returns>
    [DllImport(WtsApiDllName, EntryPoint = "WTSVirtualChannelOpen")]
    public static extern IntPtr WTSVirtualChannelOpen(IntPtr server, int sessionId, [MarshalAs(UnmanagedType.LPStr)] string virtualName);

    /// <summary>
    /// Write data to a virtual channel.
    /// </summary>
    /// <param name="channelHandle">Virtual Channel instance identifier provided by a previous call to <see cref="WTSVirtualChannelOpen"/> method.</param>
    /// <param name="data">Data to be written to the virtual channel.</param>
    /// <param name="length">Length of buffer to write.</param>
    /// <param name="bytesWritten">Reference to integer for amount of bytes actually written.</param>
    /// <returns><b>true</b> if successfull otherwise <b>false</b></returns>
    [DllImport(WtsApiDllName, EntryPoint = "WTSVirtualChannelWrite", SetLastError = true)]
    public static extern bool WTSVirtualChannelWrite(IntPtr channelHandle, byte[] data, int length, ref int bytesWritten);

    /// <summary>
    /// Read data from a virtual channel.
    /// </summary>
    /// <param name="channelHandle">Virtual Channel instance identifier provided by a previous call to <see cref="WTSVirtualChannelOpen"/> method.</param>
    /// <param name="timeOut">Time-out interval, in milliseconds. If <i>TimeOut</i> is zero, the method reads only the data immediately available in the channel; it then returns regardless of whether all requested data is read. If <i>TimeOut</i> is INFINITE, the method does not return until all requested data is read.</param>
    /// <param name="data">A pointer to a buffer for the read data.</param>
    /// <param name="length">Length, in bytes, of the buffer pointed to by <i>Buffer</i>.</param>
    /// <param name="bytesRead">Pointer to a ULONG to receive the number of bytes read. If the function is unsuccessful it sets *<i>BytesRead</i> to -1, to indicate an unknown number of bytes, or the value of <i>TimeOut</i>.</param>
    /// <returns><c>true</c> if successfull otherwise <c>false</c></returns>
    [DllImport(WtsApiDllName, EntryPoint = "WTSVirtualChannelRead", SetLastError = true)]
    public static extern bool WTSVirtualChannelRead(IntPtr channelHandle, uint timeOut, byte[] data, int length, ref int bytesRead);

    /// <summary>
    /// Close a channel.
    /// </summary>
    /// <param name="channelHandle">Virtual Channel instance identifier provided by a previous call to <see cref="WTSVirtualChannelOpen"/> method.</param>
    /// <returns><c>true</c> if successfull otherwise <c>false</c></returns>
    [DllImport(WtsApiDllName, EntryPoint = "WTSVirtualChannelClose")]
    public static extern bool WTSVirtualChannelClose(IntPtr channelHandle);

    /// <summary>
    /// Indicate if a user is logged on to the server.
    /// </summary>
    /// <param name="server">Server handle.</param>
    /// <param name="sessionId">Session identifier.</param>
    /// <param name="channelInfo">Session Information identifier requested.</param>
    /// <param name="buffer">A pointer to a buffer that receives the requested information.</param>
    /// <param name="bytesReturned">A pointer to a variable that receives the size, in bytes, of the data returned in the <i>ppBuffer</i>. If <i>WTSInfoClass</i> is WInStationInformation, the size is not returned.</param>
    /// <returns><c>true</c> if successfull otherwise <c>false</c></returns>
    [DllImport(WtsApiDllName, EntryPoint = "WTSQuerySessionInformation", SetLastError = true)]
    public static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, TerminalServicesInfo channelInfo, ref IntPtr buffer, ref int bytesReturned);

    /// <summary>
    /// Frees memory allocated by a Terminal Services function.
    /// </summary>
    /// <param name="memory">A pointer to the memory to free.</param>
    [DllImport(WtsApiDllName, EntryPoint = "WTSFreeMemory")]
    public static extern void WTSFreeMemory(IntPtr memory);

    /// <summary>
    /// Retrieves the current console session ID.
    /// </summary>
    /// <returns>The <see cref="int"/> console session id</returns>
    [DllImport(Kernel32DllName, EntryPoint = "WTSGetActiveConsoleSessionId")]
    public static extern int WTSGetActiveConsoleSessionId();
  }
}
