using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    /// <summary>
    /// Rew mode
    /// </summary>
    [ComVisible(true)]
	[Guid("74483A4A-9146-449D-9CAB-8FA5C465FFB0")]
    public enum RewMode
    {
        /// <summary>
        /// 250 means unsupported; the value of each Rew member equals its rewind in seconds, and 0
        /// (Nomal) returns to the head.
        /// </summary>
        UnSupport = 250,
        /// <summary>
        /// go back to the head
        /// </summary>
        Nomal = 0,

        /// <summary>
        /// Rewind for 1 second
        /// </summary>
        Rew1s = 1,

        /// <summary>
        /// Rewind for 2 seconds
        /// </summary>
        Rew2s = 2
    }
}
