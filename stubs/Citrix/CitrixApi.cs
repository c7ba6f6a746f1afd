// Stand-in for the Citrix WFAPI (wfapi.dll) server-side virtual channel functions that
// CitrixServerProvider calls. Like the real declarations it calls into wfapi.dll, which is only
// there on a Citrix server; elsewhere each call throws DllNotFoundException.
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix
{
    using System;
    using System.Runtime.InteropServices;

    public static class CitrixApi
    {
        private const string WfApiDllName = "wfapi.dll";

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelOpen", SetLastError = true)]
        public static extern IntPtr WFVirtualChannelOpen(IntPtr server, int sessionId, [MarshalAs(UnmanagedType.LPStr)] string virtualName);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelClose")]
        public static extern bool WFVirtualChannelClose(IntPtr channelHandle);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelRead", SetLastError = true)]
        public static extern bool WFVirtualChannelRead(IntPtr channelHandle, uint timeout, byte[] data, int length, ref int bytesRead);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelWrite", SetLastError = true)]
        public static extern bool WFVirtualChannelWrite(IntPtr channelHandle, byte[] data, int length, ref int bytesWritten);

        [DllImport(WfApiDllName, EntryPoint = "WFQuerySessionInformation", SetLastError = true)]
        public static extern bool WFQuerySessionInformation(IntPtr server, int sessionId, CitrixSessionInfo infoClass, ref IntPtr buffer, ref int bytesReturned);
    }

    /// <summary>
    /// Stand-in for the WFAPI session information classes; only the one asked for is named.
    /// </summary>
    public enum CitrixSessionInfo
    {
        WFSessionId = 4
    }
}
