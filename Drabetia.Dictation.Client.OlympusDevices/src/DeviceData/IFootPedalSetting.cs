using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; member order is fixed for COM clients. One FunctionID is held
    /// for each pedal: fast forward, listen and rewind.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("C1DE70A6-24C6-4906-A8FE-125D04D7CEAC")]
    public interface IFootPedalSetting
    {
        /// <summary>
        /// Version infomation
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Setting of foot pedal functions activation
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID footPedalModeSetting { get; set; }

        /// <summary>
        /// Lock statuts of setting of foot pedal functions activation
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting footPedalModeLockSetting { get; set; }

        /// <summary>
        /// Function activated by the fast forward foot pedal
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID functionAtFF { get; set; }

        /// <summary>
        /// Function activated by the listen foot pedal
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID functionAtListen{ get; set; }

        /// <summary>
        /// Rewind activated by stepping on the foot pedal
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID functionAtREW{ get; set; }
    }
}
