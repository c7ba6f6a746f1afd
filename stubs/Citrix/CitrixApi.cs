// Stand-in for the Citrix WFAPI (wfapi.dll) server-side virtual channel functions that
// CitrixServerProvider calls. Like the real declarations it calls into wfapi.dll, which is only
// there on a Citrix server; elsewhere each call throws DllNotFoundException. When the
// CITRIX_SESSION_ID environment variable names a session id, the process is in that stand-in
// Citrix session instead: its virtual channels live in this process, and CitrixStandIn.Send
// plays the client side, sending data to the channel of that name.
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public static class CitrixApi
    {
        private const string WfApiDllName = "wfapi.dll";

        public static IntPtr WFVirtualChannelOpen(IntPtr server, int sessionId, string virtualName)
        {
            return CitrixStandIn.InSession ? CitrixStandIn.Open(virtualName) : NativeOpen(server, sessionId, virtualName);
        }

        public static bool WFVirtualChannelClose(IntPtr channelHandle)
        {
            return CitrixStandIn.InSession ? CitrixStandIn.Close(channelHandle) : NativeClose(channelHandle);
        }

        public static bool WFVirtualChannelRead(IntPtr channelHandle, uint timeout, byte[] data, int length, ref int bytesRead)
        {
            return CitrixStandIn.InSession ? CitrixStandIn.Read(channelHandle, timeout, data, length, ref bytesRead) : NativeRead(channelHandle, timeout, data, length, ref bytesRead);
        }

        public static bool WFVirtualChannelWrite(IntPtr channelHandle, byte[] data, int length, ref int bytesWritten)
        {
            if (!CitrixStandIn.InSession)
            {
                return NativeWrite(channelHandle, data, length, ref bytesWritten);
            }
            bytesWritten = length;
            return true;
        }

        public static bool WFQuerySessionInformation(IntPtr server, int sessionId, CitrixSessionInfo infoClass, ref IntPtr buffer, ref int bytesReturned)
        {
            if (!CitrixStandIn.InSession)
            {
                return NativeQuerySessionInformation(server, sessionId, infoClass, ref buffer, ref bytesReturned);
            }
            Marshal.WriteInt32(buffer, CitrixStandIn.SessionId);
            bytesReturned = 4;
            return true;
        }

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelOpen", SetLastError = true)]
        private static extern IntPtr NativeOpen(IntPtr server, int sessionId, [MarshalAs(UnmanagedType.LPStr)] string virtualName);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelClose")]
        private static extern bool NativeClose(IntPtr channelHandle);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelRead", SetLastError = true)]
        private static extern bool NativeRead(IntPtr channelHandle, uint timeout, byte[] data, int length, ref int bytesRead);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelWrite", SetLastError = true)]
        private static extern bool NativeWrite(IntPtr channelHandle, byte[] data, int length, ref int bytesWritten);

        [DllImport(WfApiDllName, EntryPoint = "WFQuerySessionInformation", SetLastError = true)]
        private static extern bool NativeQuerySessionInformation(IntPtr server, int sessionId, CitrixSessionInfo infoClass, ref IntPtr buffer, ref int bytesReturned);
    }

    /// <summary>
    /// Stand-in for the WFAPI session information classes; only the one asked for is named.
    /// </summary>
    public enum CitrixSessionInfo
    {
        WFSessionId = 4
    }

    /// <summary>
    /// The stand-in Citrix session: the open channels, each a queue of what the client sent.
    /// </summary>
    public static class CitrixStandIn
    {
        public const string SessionVariable = "CITRIX_SESSION_ID";

        private static readonly Dictionary<IntPtr, KeyValuePair<string, BlockingCollection<byte[]>>> channels = new Dictionary<IntPtr, KeyValuePair<string, BlockingCollection<byte[]>>>();
        private static int lastHandle;

        private const int ErrorInvalidHandle = 6;
        private const int WaitTimeout = 258;

        internal static bool InSession
        {
            get { return SessionId != 0; }
        }

        internal static int SessionId
        {
            get
            {
                int id;
                return int.TryParse(Environment.GetEnvironmentVariable(SessionVariable), out id) ? id : 0;
            }
        }

        /// <summary>
        /// The client side sends data on the channel of that name; false when no such channel is
        /// open on the server side.
        /// </summary>
        public static bool Send(string channelName, byte[] data)
        {
            lock (channels)
            {
                foreach (var channel in channels.Values)
                {
                    if (channel.Key == channelName)
                    {
                        channel.Value.Add(data);
                        return true;
                    }
                }
            }
            return false;
        }

        internal static IntPtr Open(string name)
        {
            lock (channels)
            {
                var handle = new IntPtr(++lastHandle);
                channels[handle] = new KeyValuePair<string, BlockingCollection<byte[]>>(name, new BlockingCollection<byte[]>());
                return handle;
            }
        }

        internal static bool Close(IntPtr handle)
        {
            lock (channels)
            {
                KeyValuePair<string, BlockingCollection<byte[]>> channel;
                if (!channels.TryGetValue(handle, out channel))
                {
                    return false;
                }
                channels.Remove(handle);
                channel.Value.CompleteAdding();
                return true;
            }
        }

        /// <summary>
        /// Waits up to the timeout (uint.MaxValue: for ever) for the next data the client sent.
        /// Fails as the real function does: last error WAIT_TIMEOUT on a timeout,
        /// ERROR_INVALID_HANDLE on a closed channel.
        /// </summary>
        internal static bool Read(IntPtr handle, uint timeout, byte[] data, int length, ref int bytesRead)
        {
            KeyValuePair<string, BlockingCollection<byte[]>> channel;
            lock (channels)
            {
                if (!channels.TryGetValue(handle, out channel))
                {
                    return Fail(ErrorInvalidHandle);
                }
            }
            byte[] received;
            try
            {
                if (!channel.Value.TryTake(out received, timeout == uint.MaxValue ? -1 : (int)Math.Min(timeout, int.MaxValue)))
                {
                    return Fail(channel.Value.IsAddingCompleted ? ErrorInvalidHandle : WaitTimeout);
                }
            }
            catch (InvalidOperationException)
            {
                return Fail(ErrorInvalidHandle);
            }
            bytesRead = Math.Min(length, received.Length);
            Array.Copy(received, data, bytesRead);
            return true;
        }

        /// <summary>
        /// Sets the calling thread's last Win32 error, which the caller reads through
        /// Marshal.GetLastWin32Error, and fails.
        /// </summary>
        private static bool Fail(int error)
        {
            typeof(Marshal).GetMethod("SetLastWin32Error", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { error });
            return false;
        }
    }
}
