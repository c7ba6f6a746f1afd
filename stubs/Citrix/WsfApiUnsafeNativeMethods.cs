// Stand-in for the Citrix WFAPI (wfapi.dll) virtual channel functions in the pointer form that
// Citrix.VirtualChannel calls. Like the real declarations it calls into wfapi.dll, which is only
// there on a Citrix server; elsewhere each call throws DllNotFoundException.
namespace Drabetia.Dictation.Core.Services.Virtualization.Citrix
{
    using System;
    using System.Runtime.InteropServices;

    public static class WsfApiUnsafeNativeMethods
    {
        private const string WfApiDllName = "wfapi.dll";

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelOpen", SetLastError = true)]
        public static extern IntPtr WFVirtualChannelOpen(IntPtr server, int sessionId, IntPtr virtualName);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelClose", SetLastError = true)]
        public static extern int WFVirtualChannelClose(IntPtr channelHandle);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelQuery", SetLastError = true)]
        public static extern int WFVirtualChannelQuery(IntPtr channelHandle, int infoClass, IntPtr buffer, IntPtr bytesReturned);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelRead", SetLastError = true)]
        public static extern int WFVirtualChannelRead(IntPtr channelHandle, int timeout, IntPtr buffer, int bufferSize, IntPtr bytesRead);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelWrite", SetLastError = true)]
        public static extern int WFVirtualChannelWrite(IntPtr channelHandle, IntPtr buffer, int length, IntPtr bytesWritten);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelPurgeInput", SetLastError = true)]
        public static extern int WFVirtualChannelPurgeInput(IntPtr channelHandle);

        [DllImport(WfApiDllName, EntryPoint = "WFVirtualChannelPurgeOutput", SetLastError = true)]
        public static extern int WFVirtualChannelPurgeOutput(IntPtr channelHandle);
    }
}
