/*
 * Turns raw bytes received on a virtual channel into a boxed HardwareEventMessage by pinning the
 * array and reading it with the fixed 24-byte struct layout. Serialize always throws
 * NotSupportedException, so this serializer only reads.
 */
#region Imports

using System;
using System.Runtime.InteropServices;
using Drabetia.Dictation.Core.Services.Virtualization;
using DrabeTia.Client.Virtualization.Hardware.Server;

#endregion

namespace DrabeTia.Client.TerminalServices.Hardware.Server
{
    public class HardwareEventSerializer : IVirtualChannelSerializer
    {
        public object Deserialize(byte[] data)
        {
            // Input under 24 bytes yields null, and any bytes past the first 24 are ignored.
            if (data == null || data.Length < Marshal.SizeOf(typeof(HardwareEventMessage)))
            {
                return null;
            }

            GCHandle handle = new GCHandle();
            try
            {
                handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(),
                    typeof(HardwareEventMessage));
            }
            finally
            {
                handle.Free();
            }
        }

        public byte[] Serialize(object value)
        {
            throw new NotSupportedException();
        }
    }
}
