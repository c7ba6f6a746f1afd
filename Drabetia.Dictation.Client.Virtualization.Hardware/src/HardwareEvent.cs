using System.Runtime.InteropServices;

namespace DrabeTia.Client.Virtualization.Hardware.Server
{
    /// <summary>
    ///   Encapsulates a hardware event, after the header has been
    ///   accounted for.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct HardwareEvent
    {
        /// <summary>
        ///   The target hardware device to which the event should be
        ///   directed.
        /// </summary>
        [FieldOffset(0)]
        public HardwareDevice Device;

        /// <summary>
        ///   The emulated window message representing the type of event.
        /// </summary>
        [FieldOffset(4)]
        public WindowMessage WindowMessage;

        /// <summary>
        ///   A 32-bit unsigned integer parameter.
        /// </summary>
        [FieldOffset(8)]
        public uint wParam;

        /// <summary>
        ///   A 32-bit signed integer parameter.
        /// </summary>
        [FieldOffset(12)]
        public int lParam;

        /// <summary>
        /// Fields sit at 4-byte steps, 16 bytes in all, and HardwareEventMessage places them at
        /// offset 8. Device and WindowMessage must stay 4-byte values for this layout to hold.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{{Device: {0}, WindowMessage: {1}, WParam: {2}, LParam: {3}}}", Device,
                this.WindowMessage, wParam, lParam);
        }
    }
}
