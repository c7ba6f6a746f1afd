namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Provides an instance for producing a server side virtual channel based on the Citrix Terminal Services API.
  /// </summary>
  public class CitrixServerProvider : VirtualChannelServerProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CitrixServerProvider"/> class.
    /// </summary>
    /// <param name="timeout">The timeout.</param>
    public CitrixServerProvider(uint timeout)
      :
      base(timeout)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CitrixServerProvider"/> class.
    /// </summary>
    public CitrixServerProvider()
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

      CitrixApi.WFVirtualChannelClose(handle);
    }

    /// <summary>
    /// Writes the specified data to the client.
    /// </summary>
    /// <param name="handle">The handle.</param>
    /// <param name="data">The data.</param>
    /// <returns>The <see cref="int"/>.</returns>
    public override int Write(IntPtr handle, byte[] data)
    {
      int bytesWritten = 0;
      // Null data throws here before the native call.
      int dataLength = data.Length;
      bool success = CitrixApi.WFVirtualChannelWrite(handle, data, dataLength, ref bytesWritten);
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
      // Uses the same current-server and current-session values as the Terminal Services provider.
      return CitrixApi.WFVirtualChannelOpen(VirtualChannelBase.CurrentServer, VirtualChannelBase.CurrentSession, name);
    }

    /// <summary>
    /// Determines whether the current process is in the same terminal services session as the process that hold a virtual channel client.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if this instance is app in virtualization environment; otherwise, <c>false</c>.
    /// </returns>
    public override bool IsAppInThisVirtualizationEnvironment()
    {
      IntPtr ptr = Marshal.AllocHGlobal(4);
      int bytesAllocated = 0;
      try
      {
        bool success = CitrixApi.WFQuerySessionInformation(VirtualChannelBase.CurrentServer, VirtualChannelBase.CurrentSession, CitrixSessionInfo.WFSessionId, ref ptr, ref bytesAllocated);
        if (!success)
        {
          // A failed query reports no Citrix session, so GetDefault moves on to the next provider.
          return false;
        }

        var sessionId = (uint)Marshal.ReadInt32(ptr);
        // The id is read as a 32-bit value; 0 is treated as not running in a Citrix session.
        return sessionId != 0;
      }
      catch (DllNotFoundException)
      {
        // Without the Citrix library the first native call throws DllNotFoundException. Returning
        // false here keeps GetDefault from aborting detection for every provider.
        return false;
      }
      finally
      {
        Marshal.FreeHGlobal(ptr);
      }
    }

    /// <summary>
    /// Virtual channel read.
    /// </summary>
    /// <param name="channelHandle">The channel handle.</param>
    /// <param name="timeout">The timeout.</param>
    /// <param name="data">The data.</param>
    /// <param name="length">The length.</param>
    /// <param name="bytesRead">The bytes read.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    protected override bool VirtualChannelRead(IntPtr channelHandle, uint timeout, byte[] data, int length, ref int bytesRead)
    {
      return CitrixApi.WFVirtualChannelRead(channelHandle, timeout, data, length, ref bytesRead);
    }
  }
}
