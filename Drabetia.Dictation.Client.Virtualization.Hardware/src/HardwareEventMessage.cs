/*
 * Fixed 24-byte wire layout of one hardware event message: an 8-byte Header at offset 0, followed
 * by the HardwareEvent, whose last field lParam ends at 8 + 12 + 4 = 24. The explicit offsets, not
 * the field order, set the layout.
 */
using System.Runtime.InteropServices;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    [StructLayout(LayoutKind.Explicit, Size = HardwareEventMessageSize)]
    public struct HardwareEventMessage
    {
        public const int HardwareEventMessageSize = 24;

        [FieldOffset(8)] public HardwareEvent HardwareEvent;

        [FieldOffset(0)] public Header Header;

        public HardwareEventMessage(HardwareDevice device, WindowMessage windowMessage, uint wParam, int lParam)
        {
            HardwareEvent = new HardwareEvent
            {
                Device = device,
                lParam = lParam,
                WindowMessage = windowMessage,
                wParam = wParam
            };

            // HeaderLength is set to the full 24-byte message size.
            Header = new Header
            {
                HeaderLength = HardwareEventMessageSize,
                MessageType = MessageType.HardwareEvent,
            };
        }

        public override string ToString()
        {
            return string.Format("{{HardwareEvent: {0}, Header: {1}}}", HardwareEvent, Header);
        }
    }
}
