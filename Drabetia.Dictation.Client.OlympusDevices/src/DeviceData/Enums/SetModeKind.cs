using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// This uses sequential codes 1 to 4, not the bit values of ModeKind, so HID is 3 here but 4 in
    /// ModeKind.
    /// </summary>
    [ComVisible(true)]
	[Guid("CF78DEF6-3FF7-464E-AC13-F0A36A905A93")]
    public enum SetModeKind
    {
        /// <summary>
        /// Storage.
        /// </summary>
        Storage = 1,

        /// <summary>
        /// HID and Audio.
        /// </summary>
        HIDAudio = 2,

        /// <summary>
        /// HID.
        /// </summary>
        HID = 3,

        /// <summary>
        /// Composite.
        /// </summary>
        Composite = 4,

        USBMassStorage = 5
    }
}
