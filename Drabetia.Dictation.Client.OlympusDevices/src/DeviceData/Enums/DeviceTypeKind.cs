using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// OlympusODI skips 3, so this is not a contiguous range.
    /// </summary>
    [ComVisible(true)]
	[Guid("0A31124C-2DCC-45D7-BAAE-419A1AD635CA")]
    public enum DeviceTypeKind
    {
        /// <summary>
        /// Olympus recorder.
        /// </summary>
        Undefined = -1,

        OlympusDVR = 0,

        /// <summary>
        /// Directrec.
        /// </summary>
        OlympusDirectrec = 1,

        /// <summary>
        /// FootSwitch
        /// </summary>
        OlympusFootSwitch = 2,

        /// <summary>
        /// Values at 0x0100 and above cover devices from other makers.
        /// </summary>
        OlympusODI = 4,

        /// <summary>
        /// NotOlympus and OtherRecorder share 0x0100, so a test of value &gt;= NotOlympus catches
        /// every non-Olympus kind.
        /// </summary>
        NotOlympus = 0x0100,

        /// <summary>
        /// not product of Olympus
        /// </summary>
        OtherRecorder = 0x0100,

        /// <summary>
        /// Including the case of other manufacture
        /// </summary>
        OtherAudio = 0x0101,

        /// <summary>
        /// Including the case of other manufacture
        /// </summary>
        OtherFootPedal = 0x0102
    }
}
