namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System.Diagnostics.CodeAnalysis;
  using System.Text;

  /// <summary>
  /// The event data upon receiving data on the virtual channel.
  /// </summary>
  public class VirtualChannelDataReceivedEventArgs : VirtualChannelEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelDataReceivedEventArgs"/> class.
    /// </summary>
    /// <param name="info">The channel information.</param>
    /// <param name="data">The received data.</param>
    public VirtualChannelDataReceivedEventArgs(IVirtualChannelInfo info, byte[] data)
      :
      base(info)
    {
      // Keeps the same array reference that was passed in; no copy is made.
      Data = data;
    }

    /// <summary>
    /// Gets or sets the data.
    /// </summary>
    /// <value>The data.</value>
    public byte[] Data { get; set; }

    /// <summary>
    /// Gets the string, assumes <see cref="System.Text.Encoding.Unicode"/> encoding.
    /// </summary>
    /// <returns>The <see cref="string"/>.</returns>
    public string GetString()
    {
      // Matches the UTF-16 default of VirtualChannelBase.Write(string). Text sent in another
      // encoding needs the overload.
      return GetString(Encoding.Unicode);
    }

    /// <summary>
    /// Gets the string.
    /// </summary>
    /// <param name="encoding">The encoding.</param>
    /// <returns>The <see cref="string"/>.</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "No preconditions needed.")]
    public string GetString(Encoding encoding)
    {
      // A null encoding or null Data throws here, and an empty array yields an empty string.
      return encoding.GetString(Data);
    }
  }
}
