/*
 * Client end of an RDP virtual channel, driven by entry points that the host supplies for init,
 * open, close and write. Initialize registers the channel by name with the init callback. When the
 * host raises Connected on that callback, it opens the channel, stores the open handle and server
 * name, and raises OnConnected. Incoming data arrives only through the open callback, which
 * reassembles chunked messages in readBuffer before raising OnDataReceived; Read always throws.
 * Write and CloseChannel use the open handle, so they depend on the Connected event having opened
 * the channel first.
 */
using System;
using System.Text;
using Drabetia.Dictation.Core.ExtensionMethods;

namespace Drabetia.Dictation.Core.Services.Virtualization.TerminalServices
{
    public class TerminalServicesClient : VirtualChannelBase
    {
        // Delegates, need to keep reference to entry points so they do not get GC'd
        private ChannelInitEventDelegate channelInitEventDelegate;
        private ChannelOpenEventDelegate channelOpenEventDelegate;

        /// <summary>
        /// Filled by VirtualChannelInit through ref and later passed to VirtualChannelOpen; it is
        /// exposed through Handle.
        /// </summary>
        private IntPtr handle;
        /// <summary>
        /// Set by VirtualChannelOpen in the Connected event; Write and CloseChannel use it, and the
        /// open callback compares its incoming handle against it.
        /// </summary>
        private int openHandle;

        /// <summary>
        /// Holds a partial message sized to the totalLength announced by its first chunk;
        /// readBufferOffset is where the next chunk is written.
        /// </summary>
        private byte[] readBuffer;
        private int readBufferOffset;

        public ChannelInitEventDelegate ChannelInitEventDelegate
        {
            get
            {
                return channelInitEventDelegate;
            }
        }

        public ChannelOpenEventDelegate ChannelOpenEventDelegate
        {
            get
            {
                return channelOpenEventDelegate;
            }
        }

        public TerminalServicesClient(string name, ChannelEntryPoints entryPoints)
            : base(name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name.Trim().Length == 0)
            {
                throw new ArgumentException("Please specify a channel name", name);
            }

            // Only these four entry points are checked because they are the only ones this class
            // calls.
            if (entryPoints.VirtualChannelInit == null)
            {
                throw new ArgumentException("The VirtualChannelInit delegate is null!", "entryPoints");
            }

            if (entryPoints.VirtualChannelOpen == null)
            {
                throw new ArgumentException("The VirtualChannelOpen delegate is null!", "entryPoints");
            }

            if (entryPoints.VirtualChannelClose == null)
            {
                throw new ArgumentException("The VirtualChannelClose delegate is null!", "entryPoints");
            }

            if (entryPoints.VirtualChannelWrite == null)
            {
                throw new ArgumentException("The VirtualChannelWrite delegate is null!", "entryPoints");
            }

            // Assigned once here, so Initialize and the Connected handler pass these same
            // instances to the entry points.
            channelOpenEventDelegate = OnVirtualChannelOpenedEvent;
            channelInitEventDelegate = OnVirtualChannelInitEvent;
            EntryPoints = entryPoints;
        }

        public override IntPtr Handle
        {
            get
            {
                return handle;
            }

            set
            {
                handle = value;
            }
        }

        public ChannelEntryPoints EntryPoints { get; set; }

        public string ServerName { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override int Write(byte[] data)
        {
            // data must be non-null; the whole array goes out in one call with no user data, and
            // data.Length is returned on Ok rather than a host-reported count.
            int length = data.Length;
            ChannelReturnCodes result = EntryPoints.VirtualChannelWrite(openHandle, data, (uint)length, null);
            if (result != ChannelReturnCodes.Ok)
            {
                throw new VirtualChannelException(
                    "Couldn't write data to the channel {0}. Result={1}", this, result);
            }

            return length;
        }

        public override int Read(byte[] data, int length)
        {
            // Incoming bytes are pushed through OnDataReceived from the open callback, so there is
            // nothing to pull here.
            throw new InvalidOperationException("You cannot directly read from the client channel. You must subscribe to the DataReceived event instead to handle incoming data.");
        }

        public override string ToString()
        {
            return string.Format("TerminalServicesClient{{Name: {0}, ServerName: {1}, Handle: {2}}}", Name, ServerName, Handle);
        }

        public override IVirtualChannel Initialize()
        {
            // A single definition with only Name set; the count argument of 1 matches this
            // one-element array.
            ChannelDefinition[] definition = { new ChannelDefinition { Name = Name } };
            // handle is passed by ref so the host fills the field directly, and the init callback
            // registered here later receives the Connected event.
            ChannelReturnCodes result = EntryPoints.VirtualChannelInit(ref handle, definition, 1, 1, channelInitEventDelegate);
            if (result != ChannelReturnCodes.Ok)
            {
                throw new VirtualChannelException("RDP Virtual channel Init Failed: {0}", result );
            }

            // IsOpen becomes true once init succeeds, although the channel is only opened later,
            // when Connected arrives.
            IsOpen = true;
            return this;
        }

        // This event is called by the client RDP process when a new channel is opened
        // The next step is to open the channel
        private void OnVirtualChannelInitEvent(IntPtr initHandle, ChannelEvents channelEvent, byte[] data, int dataLength)
        {
            switch (channelEvent)
            {
                case ChannelEvents.Initialized:
                    // Just ignore this, the next event we will see
                    // is the actual open event
                    break;

                case ChannelEvents.Connected:
                    // Uses the init handle from Initialize and fills openHandle through ref, with
                    // the open callback registered for data events.
                    ChannelReturnCodes result = EntryPoints.VirtualChannelOpen(handle, ref openHandle, Name, channelOpenEventDelegate);
                    if (result == ChannelReturnCodes.Ok)
                    {
                        // The event data is decoded as UTF-16 and passed through
                        // ParseNullTerminatedString; OnConnected is raised only after openHandle
                        // and ServerName are set.
                        ServerName = Encoding.Unicode.GetString(data).ParseNullTerminatedString();
                        OnConnected();
                    }
                    else
                    {
                        throw new VirtualChannelException("Error opening Virtual Channel. Result={0}", result);
                    }

                    break;

                case ChannelEvents.V1Connected:
                    break;

                case ChannelEvents.Disconnected:
                    break;

                case ChannelEvents.Terminated:
                    break;

                case ChannelEvents.DataReceived:
                    break;

                case ChannelEvents.WriteComplete:
                    break;

                case ChannelEvents.WriteCancelled:
                    break;

                // Any event value outside the listed cases throws from inside the host callback.
                default:
                    throw new ArgumentOutOfRangeException("channelEvent");
            }
        }

        private void OnVirtualChannelOpenedEvent(int channelOpenHandle, ChannelEvents channelEvent, byte[] bytes, int dataLength, uint totalLength, ChannelFlags flags)
        {
            // A mismatch is only logged; the event is still processed with the handle that was
            // passed in.
            if (channelOpenHandle != openHandle)
            {
                Logger.Warning("TerminalServicesClient.OnVirtualChannelOpenedEvent the open channel handle differs: The class variable is set to {0} but the one passed to the callback is {1}",
                    openHandle, channelOpenHandle);
            }

            switch (channelEvent)
            {
                case ChannelEvents.Initialized:
                    break;

                case ChannelEvents.DataReceived:
                    // Masking with ChannelFlags.Only drops other flag bits, so extra flags set
                    // alongside the chunk position don't change which case matches.
                    switch (flags & ChannelFlags.Only)
                    {
                        case ChannelFlags.Only:
                            // A single-chunk message is copied into an exact-size array of
                            // dataLength bytes.
                            var data = new byte[dataLength];
                            Buffer.BlockCopy(bytes, 0, data, 0, dataLength);
                            OnDataReceived(data);
                            break;

                        case ChannelFlags.First:
                            // For example, a totalLength of 3000 sent as chunks of 1600 and 1400:
                            // First allocates 3000 bytes, copies 1600 and sets the offset to 1600.
                            readBuffer = new byte[totalLength];
                            Buffer.BlockCopy(bytes, 0, readBuffer, 0, dataLength);
                            readBufferOffset = dataLength;
                            break;

                        case ChannelFlags.Middle:
                            // A Middle chunk needs a preceding First, because it appends at the
                            // current offset of readBuffer.
                            Buffer.BlockCopy(bytes, 0, readBuffer, readBufferOffset, dataLength);
                            readBufferOffset += dataLength;
                            break;

                        case ChannelFlags.Last:
                            // In the example, the last 1400 bytes land at offset 1600 and fill the
                            // buffer to 3000; the copy lets the next First replace readBuffer.
                            Buffer.BlockCopy(bytes, 0, readBuffer, readBufferOffset, dataLength);
                            var received = new byte[totalLength];
                            Buffer.BlockCopy(readBuffer, 0, received, 0, readBuffer.Length);
                            OnDataReceived(received);
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("flags");
                    }

                    break;

                case ChannelEvents.Connected:
                    break;

                case ChannelEvents.V1Connected:
                    break;

                case ChannelEvents.Disconnected:
                    break;

                case ChannelEvents.Terminated:
                    // Keeps both callbacks and the entry points reachable up to this point, then
                    // forces a collection and waits for pending finalizers.
                    GC.KeepAlive(channelInitEventDelegate);
                    GC.KeepAlive(channelOpenEventDelegate);
                    GC.KeepAlive(EntryPoints);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    break;

                case ChannelEvents.WriteComplete:
                    break;

                case ChannelEvents.WriteCancelled:
                    break;

                default:
                    throw new ArgumentOutOfRangeException("channelEvent");
            }
        }

        public override void CloseChannel()
        {
            // Closes by the open handle, not the init handle; any result other than Ok throws.
            ChannelReturnCodes result = EntryPoints.VirtualChannelClose(openHandle);
            if (result != ChannelReturnCodes.Ok)
            {
                throw new VirtualChannelException("Couldn't close channel {0}. Error={1}", this, result);
            }
        }
    }
}
