using System;
using System.Runtime.InteropServices;

using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// A COM-visible interface with a fixed GUID. COM clients bind to the members in declaration
    /// order, so reordering or inserting members changes the layout that existing clients expect.
    /// Each area setting has its own lock status.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("41A6198A-7AFD-407C-A2BA-0D41A559DF7A")]
    public interface IAdvancedDisplaySetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        uint version { get; set; }

        /// <summary>
        /// Data content of upper area
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DisplayAreaSetting upperAreaSetting { get; set; }

        /// <summary>
        /// Upper area of LCD display setting lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting upperAreaLockSetting { get; set; }

        /// <summary>
        /// Data content of lower area
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DisplayAreaSetting lowerAreaSetting { get; set; }

        /// <summary>
        /// Lower area of LCD display setting lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting lowerAreaLockSetting { get; set; }
    }
}
