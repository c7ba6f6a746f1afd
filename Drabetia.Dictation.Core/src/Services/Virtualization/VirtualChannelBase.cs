namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Text;

  /// <summary>
  /// Represents a virtual channel within a ICA or RDP based terminal services session.
  /// </summary>
  public abstract class VirtualChannelBase : IVirtualChannel
  {

    /// <summary>
    /// The server to use for the session identifier
    /// </summary>
    public static IntPtr CurrentServer = IntPtr.Zero;

    /// <summary>
    /// The sessionid to use for the session identifier
    /// </summary>
    public const int CurrentSession = -1;

    /// <summary>
    /// The default name of the virtual channel.
    /// </summary>
    public static string DefaultChannelName = VirtualizationConfig.DefaultVirtualChannelName;

    /// <summary>
    /// The default amount of milliseconds to wait for data to be written or read from the virtual channel.
    /// </summary>
    public const uint DefaultTimeout = uint.MaxValue;

    /// <summary>
    /// The setting to use, when a wait forever is wanted on a virtual channel.
    /// </summary>
    public const uint InfiniteTimeout = uint.MaxValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelBase"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    protected VirtualChannelBase(string name)
      :
      this()
    {
      // Runs after the parameterless constructor through this(), so Timeout and Serializer are
      // already set when Name is assigned.
      Name = name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelBase"/> class.
    /// </summary>
    protected VirtualChannelBase()
    {
      // DefaultTimeout equals InfiniteTimeout (uint.MaxValue), so by default a channel waits with
      // no time limit.
      Timeout = DefaultTimeout;
      // Serialize and OnDataReceived call this serializer directly, so replacing it with null
      // makes them throw NullReferenceException.
      Serializer = new VirtualChannelSerializer();
    }

    /// <summary>
    /// Gets or sets the handle.
    /// </summary>
    /// <value>The handle.</value>
    public virtual IntPtr Handle { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the timeout.
    /// </summary>
    /// <value>The timeout.</value>
    public uint Timeout { get; set; }

    /// <summary>
    /// Abstract method for the Write operation to the virtual channel.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <returns></returns>
    public abstract int Write(byte[] data);

    /// <summary>
    /// Abstract method for the Read operation to the virtual channel.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="length">The length.</param>
    /// <returns></returns>
    public abstract int Read(byte[] data, int length);

    /// <summary>
    /// Abstract method for the Initialize operation to the virtual channel.
    /// </summary>
    /// <returns></returns>
    public abstract IVirtualChannel Initialize();

    /// <summary>
    /// Abstract method for the CloseChannel operation to the virtual channel.
    /// </summary>
    public abstract void CloseChannel();

    /// <summary>
    /// Gets a value indicating whether this instance is open.
    /// </summary>
    /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
    public bool IsOpen { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is closing.
    /// </summary>
    /// <value><c>true</c> if this instance is closing; otherwise, <c>false</c>.</value>
    public bool IsClosing { get; set; }

    #region IDisposable Members

    /// <summary>
    /// Cleans up.
    /// </summary>
    public virtual void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Cleans up.
    /// </summary>
    /// <param name="disposing">if set to <c>true</c> [disposing].</param>
    protected virtual void Dispose(bool disposing)
    {
      // The channel is closed only on the explicit Dispose path; a false argument releases
      // nothing.
      if (!disposing)
      {
        return;
      }

      CloseChannel();
    }

    #endregion

    #region IVirtualChannel Members

    /// <summary>
    /// Writes the specified string.
    /// </summary>
    /// <param name="data">The string.</param>
    public virtual void Write(string data)
    {
      // UTF-16 little-endian, the same default GetString on the receiving event args uses. For
      // example, "AB" goes out as 4 bytes.
      Write(data, Encoding.Unicode);
    }

    /// <summary>
    /// Writes the specified string <param name="data"></param> applying a specific <param name="encoding"></param> encoding.
    /// </summary>
    /// <param name="data">The string.</param>
    /// <param name="encoding">The encoding to use.</param>
    public virtual void Write(string data, Encoding encoding)
    {
      Write(encoding.GetBytes(data));
    }

    /// <summary>
    /// Reads the buffer of data asynchronously.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <returns></returns>
    public virtual int Read(byte[] data)
    {
      // Asks for as many bytes as the buffer holds. A null buffer throws here before the channel
      // is touched.
      return Read(data, data.Length);
    }

    #region Events

    /// <summary>
    /// Occurs when data was received on the virtual channel.
    /// </summary>
    public event EventHandler<VirtualChannelDataReceivedEventArgs> DataReceived;

    /// <summary>
    /// Occurs when data was received and is of an object type that was serialized.
    /// </summary>
    public event EventHandler<VirtualChannelObjectReceivedEventArgs> ObjectReceived;

    #endregion

    #region Serialize

    /// <summary>
    /// Serializes the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    public virtual void Serialize(object value)
    {
      // The serializer output goes out in a single Write call, and no length or framing is added
      // here.
      Write(Serializer.Serialize(value));
    }

    /// <summary>
    /// Gets or sets the serializer to use between both processes.
    /// </summary>
    /// <value>The serializer.</value>
    public IVirtualChannelSerializer Serializer { get; set; }

    /// <summary>
    /// Gets or sets the channelinfo.
    /// </summary>
    /// <value>The channelinfo.</value>
    public IVirtualChannelInfo ChannelInfo { get; set; }

    #endregion

    /// <summary>
    /// Called when data is received.
    /// </summary>
    /// <param name="data">The data.</param>
    public virtual void OnDataReceived(byte[] data)
    {
      // Raw-byte subscribers always run first, before any deserialization is attempted.
      if (DataReceived != null)
      {
        DataReceived(this, new VirtualChannelDataReceivedEventArgs(ChannelInfo, data));
      }

      // With no ObjectReceived subscribers the payload is never deserialized.
      if (ObjectReceived == null)
      {
        return;
      }

      // Attempt to deserialize the byte stream to an object, if this fails we assume
      // there is nothing to do.
      try
      {
        // The received buffer is deserialized exactly as it arrived. A DeserializationException is
        // swallowed, so only DataReceived sees that payload, while any other exception reaches the
        // caller.
        object value = Serializer.Deserialize(data);
        // A null result raises no ObjectReceived.
        if (value != null)
        {
          OnObjectReceived(value);
        }
      }
      catch (DeserializationException)
      {
      }
    }

    /// <summary>
    /// Called when an object is received.
    /// </summary>
    /// <param name="value">The <param name="value"></param>.</param>
    protected void OnObjectReceived(object value)
    {
      if (ObjectReceived != null)
      {
        // The args carry the channel as well, so a handler can reply through args.VirtualChannel.
        ObjectReceived(this, new VirtualChannelObjectReceivedEventArgs(value, this));
      }
    }

    #endregion

    /// <summary>
    /// Called when connected.
    /// </summary>
    public event EventHandler<EventArgs> Connected;

    ///<summary>
    /// Called when connected.
    ///</summary>
    public virtual void OnConnected()
    {
      if (Connected != null)
      {
        Connected(this, EventArgs.Empty);
      }
    }
  }
}
