namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    /// What a message on the hardware virtual channel carries (the first 4 bytes of its header).
    /// </summary>
    public enum MessageType : uint
    {
        HardwareEvent = 1,
        FileTransfer = 2
    }
}
