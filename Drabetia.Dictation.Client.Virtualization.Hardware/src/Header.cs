/*
 * Eight-byte message header: a MessageType at offset 0 and an unsigned HeaderLength at offset 4,
 * at the start of every HardwareEventMessage.
 */
using System.Runtime.InteropServices;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    [StructLayout(LayoutKind.Explicit, Size = HeaderStructureSize)]
    public struct Header
    {
        public const int HeaderStructureSize = 8;

        [FieldOffset(0)] public MessageType MessageType;

        [FieldOffset(4)] public uint HeaderLength;

        public override string ToString()
        {
            return string.Format("{{MessageType: {0}, HeaderLength: {1}}}", MessageType, HeaderLength);
        }
    }
}
