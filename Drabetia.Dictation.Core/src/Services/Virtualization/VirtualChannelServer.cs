/*
 * Server end of a channel that hands init, read, write and close to an
 * IVirtualChannelServerProvider, by default a TerminalServicesServerProvider. Initialize gets a
 * handle from the provider, marks the channel open and starts ListenForData on a thread-pool
 * thread. That loop reads into an 8000-byte buffer and raises OnDataReceived with an exact-size
 * copy of each non-empty read. It runs until CloseChannel sets IsClosing. Read turns a
 * VirtualChannelException into a 100 ms pause and a zero return, so the listening loop keeps
 * polling instead of ending.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Drabetia.Dictation.Core.Services.Virtualization.TerminalServices;

namespace Drabetia.Dictation.Core.Services.Virtualization
{
    public class VirtualChannelServer : VirtualChannelBase
    {
        private IVirtualChannelServerProvider provider;

        private const int bufferSize = 8000;

        public VirtualChannelServer(string name)
            : this(name, new TerminalServicesServerProvider(uint.MaxValue))
        {
        }

        public VirtualChannelServer()
            : this(DefaultChannelName)
        {
        }

        public VirtualChannelServer(string name, IVirtualChannelServerProvider serverProvider)
            : base(name)
        {
            if (serverProvider == null)
            {
                throw new ArgumentNullException("serverProvider");
            }

            provider = serverProvider;
        }

        public VirtualChannelServer(string channelName,
            IVirtualChannelSerializer serializer,
            IVirtualChannelServerProvider serverProvider)
            : this(channelName, serverProvider)
        {
            Serializer = serializer;
        }

        public override IVirtualChannel Initialize()
        {
            Handle = provider.Initialize(Name);
            if(Handle==IntPtr.Zero)
            {
                // A zero handle counts as failure, and the last Win32 error is turned into the
                // inner exception.
                Exception e = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
                throw new VirtualChannelException(e,
                    "Failed to initialize the channel {0}.", Handle);
            }
           
            IsOpen = true;
            ThreadPool.QueueUserWorkItem(ListenForData);

            return this;
        }

        public override int Write(byte[] data)
        {
            return provider.Write(Handle, data);
        }

        public override int Read(byte[] data, int length)
        {
            try
            {
                return provider.Read(Handle, data, length);
            }
            catch (VirtualChannelException ex)
            {
                // RDP server channel likely not ready yet, wait and try again.
                Logger.Warning("VirtualChannelServer.Read error=" + ex.ToString());
                Thread.Sleep(100);
                return 0;
            }
        }

        protected virtual void ListenForData(object state)
        {
            byte[] inBuffer = new byte[bufferSize];

            while (!IsClosing)
            {
                int bytesRead = Read(inBuffer);
                // Zero-byte reads, including the pause-and-retry path of Read, raise no event.
                if (bytesRead > 0)
                {
                    byte[] inData = new byte[bytesRead];
                    Buffer.BlockCopy(inBuffer, 0, inData, 0, bytesRead);
                    OnDataReceived(inData);
                }
            }
        }

        public override void CloseChannel()
        {
            // IsClosing is set before the provider closes the handle, so the listening loop stops
            // at its next check.
            IsClosing = true;
            provider.CloseChannel(Handle);
        }
    }
}
