using System;
using Drabetia.Dictation.Core.Services.Virtualization;
using Logger = DrabeTia.Libraries.Diagnostics.Logger;

namespace DrabeTia.Client.Virtualization.Hardware.Server.FileTransfer
{
    /// <summary>
    /// Writes each file transfer message arriving on the channel through the serializer; other
    /// messages are left to the channel's other listeners.
    /// </summary>
    public class VirtualChannelFileTransferService : IVirtualChannelFileTransferService
    {
        private readonly IVirtualChannel channel;
        private readonly FileTransferSerializer serializer;

        public VirtualChannelFileTransferService(IVirtualChannel channel, FileTransferSerializer serializer)
        {
            this.channel = channel;
            this.serializer = serializer;
        }

        public void Initialize()
        {
            channel.DataReceived += ChannelOnDataReceived;
        }

        private void ChannelOnDataReceived(object sender, VirtualChannelDataReceivedEventArgs args)
        {
            try
            {
                string path = serializer.Deserialize(args.Data) as string;
                if (path != null)
                {
                    Logger.Debug("File data received over the virtual channel: {0}", path);
                }
            }
            catch (Exception e)
            {
                Logger.Warning("Failed writing a file received over the virtual channel", e);
            }
        }
    }
}
