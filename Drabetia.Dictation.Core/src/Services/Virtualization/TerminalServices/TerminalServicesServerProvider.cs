namespace Drabetia.Dictation.Core.Services.Virtualization.TerminalServices
{
  using System;
  using System.Diagnostics;

  /// <summary>
  /// Provides an instance for producing a server side virtual channel based on the Microsoft Terminal Services API.
  /// </summary>
  public class TerminalServicesServerProvider : VirtualChannelServerProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TerminalServicesServerProvider"/> class.
    /// </summary>
    /// <param name="timeout">The timeout.</param>
    public TerminalServicesServerProvider(uint timeout)
      :
      base(timeout)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TerminalServicesServerProvider"/> class.
    /// </summary>
    public TerminalServicesServerProvider()
      :
      this(VirtualChannelBase.DefaultTimeout)
    {
    }
    
    /// <summary>
    /// Closes the channel.
    /// </summary>
    /// <param name="handle">The VC instance handle.</param>
    public override void CloseChannel(IntPtr handle)
    {
      // Zero means no channel was opened, so closing a never-opened channel does nothing.
      if (handle == IntPtr.Zero)
      {
        return;
      }

      TerminalServicesApi.WTSVirtualChannelClose(handle);
    }

    /// <summary>
    /// Writes the specified data to the client.
    /// </summary>
    /// <param name="handle">The handle.</param>
    /// <param name="data">The data.</param>
    /// <returns></returns>
    public override int Write(IntPtr handle, byte[] data)
    {
      int bytesWritten = 0;
      int dataLength = data.Length;
      // Null data throws at data.Length before the native call.
      bool success = TerminalServicesApi.WTSVirtualChannelWrite(handle, data, dataLength, ref bytesWritten);
      // A short write counts as failure; for example, 100 bytes with 60 written throws. Empty data
      // passes whenever the call itself succeeds.
      if (!success || (dataLength > 0 && bytesWritten < dataLength))
      {
        throw new VirtualChannelException("Failed writing to the channel with handle [{0}]", handle);
      }

      return bytesWritten;
    }

    /// <summary>
    /// Route to our "borrowed" service from a virtual channel handle.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>The <see cref="int"/>.</returns>
    public override IntPtr Initialize(string name)
    {
      // The zero server handle and session -1 address the local server and the session this
      // process runs in. The name is marshalled as ANSI, and virtual channel names are limited to
      // 7 characters.
      return TerminalServicesApi.WTSVirtualChannelOpen(VirtualChannelBase.CurrentServer, VirtualChannelBase.CurrentSession, name);
    }

    /// <summary>
    /// Determines whether the current process is in the same terminal services session as the process that hold a virtual channel client.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if this instance is app in virtualization environment; otherwise, <c>false</c>.
    /// </returns>
    public override bool IsAppInThisVirtualizationEnvironment()
    {
      // Any session other than the active console session counts as remote. For example, a process
      // in session 2 with the console in session 1 returns true.
      int sessionId = Process.GetCurrentProcess().SessionId;
      int activeConsoleSessionId;
      try
      {
        activeConsoleSessionId = TerminalServicesApi.WTSGetActiveConsoleSessionId();
      }
      catch (EntryPointNotFoundException)
      {
        // Without the Terminal Services entry point there is no remote session to be in.
        return false;
      }
      Logger.Debug("Terminal Services Session Identifier = {0}", sessionId);
      return sessionId != activeConsoleSessionId;
    }

    /// <summary>
    /// Channel the virtual read.
    /// </summary>
    /// <param name="channelHandle">The channel handle.</param>
    /// <param name="timeout">The timeout.</param>
    /// <param name="data">The data.</param>
    /// <param name="length">The length.</param>
    /// <param name="bytesRead">The bytes read.</param>
    /// <returns></returns>
    protected override bool VirtualChannelRead(IntPtr channelHandle, uint timeout, byte[] data, int length, ref int bytesRead)
    {
      return TerminalServicesApi.WTSVirtualChannelRead(channelHandle, timeout, data, length, ref bytesRead);
    }
  }
}
