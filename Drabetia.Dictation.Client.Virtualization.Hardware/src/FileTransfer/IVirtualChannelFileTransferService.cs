namespace DrabeTia.Client.Virtualization.Hardware.Server.FileTransfer
{
    /// <summary>
    /// Receives the files the client side sends over the hardware virtual channel.
    /// </summary>
    public interface IVirtualChannelFileTransferService
    {
        /// <summary>
        /// Starts taking the file transfer messages that arrive on the channel.
        /// </summary>
        void Initialize();
    }
}
