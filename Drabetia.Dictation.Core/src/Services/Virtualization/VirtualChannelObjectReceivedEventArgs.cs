namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;

  /// <summary>
  /// Event data when the virtual channel received an object.
  /// </summary>
  public class VirtualChannelObjectReceivedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelObjectReceivedEventArgs"/> class.
    /// </summary>
    /// <param name="value">The <param name="value"></param>.</param>
    /// <param name="virtualChannel">The virtual channel.</param>
    public VirtualChannelObjectReceivedEventArgs(object value, IVirtualChannel virtualChannel)
    {
      // When raised from VirtualChannelBase.OnDataReceived, Value is never null.
      Value = value;
      // This is the channel that received the value, so a handler can answer on the same channel.
      VirtualChannel = virtualChannel;
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    public object Value { get; set; }

    /// <summary>
    /// Gets or sets the virtual channel.
    /// </summary>
    /// <value>The virtual channel.</value>
    public IVirtualChannel VirtualChannel { get; set; }
  }
}
