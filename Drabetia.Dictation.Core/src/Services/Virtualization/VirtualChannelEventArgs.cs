namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;

  /// <summary>
  /// Base virtual channel event argument class that all other event arguments are inherited of.
  /// </summary>
  public class VirtualChannelEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelEventArgs"/> class.
    /// </summary>
    /// <param name="channelInfo">The channel information.</param>
    public VirtualChannelEventArgs(IVirtualChannelInfo channelInfo)
    {
      // The info is held in a private property, so handlers and derived classes cannot read it
      // back from these args.
      ChannelInfo = channelInfo;
    }

    /// <summary>
    /// Gets or sets the channel information.
    /// </summary>
    /// <value>The channel information</value>
    private IVirtualChannelInfo ChannelInfo { get; set; }
  }
}
