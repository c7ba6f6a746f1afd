namespace Drabetia.Dictation.Core.Services.Virtualization
{
  /// <summary>
  /// Configuration settings for the virtualisaton
  /// </summary>
  public static class VirtualizationConfig
  {
    /// <summary>
    /// The default name of the virtual channel used for hardware communication.
    /// </summary>
    public static string HardwareVirtualChannelName = "WSDEVIC";

    /// <summary>
    /// The default name of the virtual channel, max 7 chars.
    /// </summary>
    public static string DefaultVirtualChannelName = "WSTSC";
  }
}
