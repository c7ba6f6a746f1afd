namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Runtime.InteropServices;
  using System.Threading;

  /// <summary>
  /// Default implementation of <see cref="IVirtualChannelServerProvider"/>.
  /// </summary>
  public abstract class VirtualChannelServerProvider : IVirtualChannelServerProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelServerProvider"/> class.
    /// </summary>
    /// <param name="timeout">The timeout.</param>
    protected VirtualChannelServerProvider(uint timeout)
    {
      Timeout = timeout;
    }

    /// <summary>
    /// Gets or sets the timeout.
    /// </summary>
    /// <value>The timeout.</value>
    public virtual uint Timeout { get; set; }

    /// <summary>
    /// Closes the channel.
    /// </summary>
    /// <param name="handle">The VC instance handle.</param>
    public abstract void CloseChannel(IntPtr handle);

    /// <summary>
    /// Writes the specified data to the client.
    /// </summary>
    /// <param name="handle">The handle.</param>
    /// <param name="data">The data.</param>
    /// <returns></returns>
    public abstract int Write(IntPtr handle, byte[] data);

    /// <summary>
    /// Read data from the channel.
    /// </summary>
    /// <param name="handle">The VC instance handle.</param>
    /// <param name="data">Byte buffer for read data.</param>
    /// <param name="length">Length of byte buffer for read data.</param>
    /// <returns>
    /// The amount of bytes read
    /// </returns>
    public int Read(IntPtr handle, byte[] data, int length)
    {
      int bytesRead = 0;
      // Passes the Timeout property. With the default uint.MaxValue the read waits until data
      // arrives.
      bool success = VirtualChannelRead(handle, Timeout, data, length, ref bytesRead);
      if (!success)
      {
        // Must be read straight after the failed call. It relies on the import keeping the last
        // error (SetLastError), and another native call in between could overwrite it.
        int errorCode = Marshal.GetLastWin32Error();
        switch (errorCode)
        {
          // A timeout or a cancelled read is not treated as an error; 0 tells the caller nothing
          // arrived.
          case 258: // WAIT_TIMEOUT
          case 995: // ERROR_OPERATION_ABORTED
            return 0;
          case 6: // ERROR_INVALID_HANDLE
            // If the client unexpectedly goes away then the virtual channel will be invalid yet reads will be performed
            // we should treat that as a client disconnect, so sleep for a moment and return zero back to the caller.
            // this will cause the shutdown sequence.
            Thread.Sleep(100);
            return 0;
          // Treated like an invalid handle: a short pause, then 0, so a polling loop does not spin
          // at full speed.
          case 87: // ERROR_INVALID_PARAMETER
            Thread.Sleep(100);
            return 0;
          default:
            // Any other code is thrown, with the .NET exception for that Win32 error kept as the
            // inner exception.
            Exception exception = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
            throw new VirtualChannelException(exception, "Failed reading from the channel {0} errorcode {1}.", handle, errorCode);
        }
      }

      // This can be fewer than length bytes, and a zero here cannot be told apart from the timeout
      // cases above.
      return bytesRead;
    }

    /// <summary>
    /// Route to our "borrowed" service from a virtual channel handle.
    /// </summary>
    /// <param name="name">The name of the virtual channel, this varies per implementation.</param>
    /// <returns>The handle of the service.</returns>
    public abstract IntPtr Initialize(string name);

    /// <summary>
    /// Determines whether the current process is in the same terminal services session as the process that holds a virtual channel client.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if this instance is app in same terminal virtualization environment; otherwise, <c>false</c>.
    /// </returns>
    public abstract bool IsAppInThisVirtualizationEnvironment();

    /// <summary>
    /// When overridden in a derived class Channel the virtual read.
    /// </summary>
    /// <param name="channelHandle">The channel handle.</param>
    /// <param name="timeout">The timeout.</param>
    /// <param name="data">The data.</param>
    /// <param name="length">The length.</param>
    /// <param name="bytesRead">The bytes read.</param>
    /// <returns>
    /// True or false as response.
    /// </returns>
    protected abstract bool VirtualChannelRead(IntPtr channelHandle, uint timeout, byte[] data, int length, ref int bytesRead);
  }
}
