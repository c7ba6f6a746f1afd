namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    /// The window message the device's driver posted on the client, passed on as it came (4 bytes
    /// in the message); each hardware event handler knows the numbers of its device.
    /// </summary>
    public enum WindowMessage : uint
    {
    }
}
