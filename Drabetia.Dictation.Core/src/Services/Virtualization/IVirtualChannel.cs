namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Text;

  /// <summary>
  /// A virtual channel between the two ends of an ICA or RDP session.
  /// </summary>
  public interface IVirtualChannel : IDisposable
  {
    string Name { get; set; }

    IntPtr Handle { get; set; }

    bool IsOpen { get; set; }

    IVirtualChannelSerializer Serializer { get; set; }

    IVirtualChannelInfo ChannelInfo { get; set; }

    /// <summary>
    /// Opens the channel; data then arrives through DataReceived and ObjectReceived.
    /// </summary>
    IVirtualChannel Initialize();

    void CloseChannel();

    int Write(byte[] data);

    void Write(string data);

    void Write(string data, Encoding encoding);

    int Read(byte[] data);

    int Read(byte[] data, int length);

    /// <summary>
    /// Writes the value as the Serializer turns it into bytes.
    /// </summary>
    void Serialize(object value);

    event EventHandler<VirtualChannelDataReceivedEventArgs> DataReceived;

    event EventHandler<VirtualChannelObjectReceivedEventArgs> ObjectReceived;

    event EventHandler<EventArgs> Connected;
  }

  /// <summary>
  /// Information about the channel data arrived on.
  /// </summary>
  public interface IVirtualChannelInfo
  {
  }

  /// <summary>
  /// Turns the objects sent over a virtual channel into bytes and back.
  /// </summary>
  public interface IVirtualChannelSerializer
  {
    byte[] Serialize(object value);

    /// <summary>
    /// Returns the object the bytes stand for, or null when they stand for none.
    /// </summary>
    object Deserialize(byte[] data);
  }

  /// <summary>
  /// The server side of one kind of virtual channel (Terminal Services, Citrix).
  /// </summary>
  public interface IVirtualChannelServerProvider
  {
    /// <summary>
    /// Opens the channel of that name and returns its handle, zero when it failed.
    /// </summary>
    IntPtr Initialize(string name);

    int Read(IntPtr handle, byte[] data, int length);

    int Write(IntPtr handle, byte[] data);

    void CloseChannel(IntPtr handle);

    /// <summary>
    /// Whether this process runs in a session of this provider's kind.
    /// </summary>
    bool IsAppInThisVirtualizationEnvironment();
  }
}
