namespace Drabetia.Dictation.Core.Services.Virtualization.TerminalServices
{
  using System;
  using System.Runtime.InteropServices;

  // Declarations of the Remote Desktop client virtual channel API (Windows SDK, cchannel.h):
  // the entry points the client hands to VirtualChannelEntry, and their events, flags and codes.

  [StructLayout(LayoutKind.Sequential)]
  public struct ChannelEntryPoints
  {
    public int Size;
    public int ProtocolVersion;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public VirtualChannelInitDelegate VirtualChannelInit;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public VirtualChannelOpenDelegate VirtualChannelOpen;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public VirtualChannelCloseDelegate VirtualChannelClose;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public VirtualChannelWriteDelegate VirtualChannelWrite;
  }

  /// <summary>
  /// CHANNEL_DEF: a channel name of at most 7 characters and its options.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  public struct ChannelDefinition
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    public string Name;
    public int Options;
  }

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  public delegate ChannelReturnCodes VirtualChannelInitDelegate(ref IntPtr initHandle, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] ChannelDefinition[] channels, int channelCount, int versionRequested, [MarshalAs(UnmanagedType.FunctionPtr)] ChannelInitEventDelegate channelInitEventProc);

  [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
  public delegate ChannelReturnCodes VirtualChannelOpenDelegate(IntPtr initHandle, ref int openHandle, string channelName, [MarshalAs(UnmanagedType.FunctionPtr)] ChannelOpenEventDelegate channelOpenEventProc);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  public delegate ChannelReturnCodes VirtualChannelCloseDelegate(int openHandle);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  public delegate ChannelReturnCodes VirtualChannelWriteDelegate(int openHandle, byte[] data, uint length, byte[] userData);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  public delegate void ChannelInitEventDelegate(IntPtr initHandle, ChannelEvents channelEvent, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] data, int dataLength);

  [UnmanagedFunctionPointer(CallingConvention.StdCall)]
  public delegate void ChannelOpenEventDelegate(int openHandle, ChannelEvents channelEvent, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] data, int dataLength, uint totalLength, ChannelFlags flags);

  public enum ChannelEvents
  {
    Initialized = 0,
    Connected = 1,
    V1Connected = 2,
    Disconnected = 3,
    Terminated = 4,
    DataReceived = 10,
    WriteComplete = 11,
    WriteCancelled = 12
  }

  /// <summary>
  /// Where a received piece stands in a message split over several events.
  /// </summary>
  [Flags]
  public enum ChannelFlags
  {
    Middle = 0,
    First = 1,
    Last = 2,
    Only = First | Last
  }

  public enum ChannelReturnCodes
  {
    Ok = 0
  }

  /// <summary>
  /// WTS_INFO_CLASS: what WTSQuerySessionInformation is asked for.
  /// </summary>
  public enum TerminalServicesInfo
  {
    InitialProgram = 0,
    ApplicationName = 1,
    WorkingDirectory = 2,
    OemId = 3,
    SessionId = 4,
    UserName = 5,
    WinStationName = 6,
    DomainName = 7,
    ConnectState = 8,
    ClientBuildNumber = 9,
    ClientName = 10,
    ClientDirectory = 11,
    ClientProductId = 12,
    ClientHardwareId = 13,
    ClientAddress = 14,
    ClientDisplay = 15,
    ClientProtocolType = 16
  }
}
