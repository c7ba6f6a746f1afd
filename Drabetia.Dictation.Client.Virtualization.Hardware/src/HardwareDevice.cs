namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    /// The client-side device a hardware event message comes from (4 bytes in the message).
    /// </summary>
    public enum HardwareDevice : uint
    {
        OlympusRS28 = 1,
        OlympusRS23RS24 = 2
    }
}
