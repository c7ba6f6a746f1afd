using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; keep the member order. numOfFunctionButton is a byte (0 to
    /// 255) held apart from the array lengths. There is one FunctionID array per device mode.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("B1617B94-C4D6-4DB2-9270-7814A69C5224")]
    public interface IFunctionButtonSetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// SLIDE button type
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        SliderType slideButtonTypeSetting { get; set; }

        /// <summary>
        /// Lock status of SLIDE button type
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting slideButtonTypeLockSetting { get; set; }

        /// <summary>
        /// Number of function button setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte numOfFunctionButton { get; set; }

        /// <summary>
        /// Function button setting lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting functionButtonListLockSetting { get; set; }

        /// <summary>
        /// Button ID
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        ButtonID[] buttonIDList { get; set; }

        /// <summary>
        /// Operation in new mode
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID[] functionAtNewModeList { get; set; }

        /// <summary>
        /// Operation in stop mode
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID[] functionAtStopModeList{ get; set; }

        /// <summary>
        /// Operation in recording mode
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID[] functionAtRecModeList { get; set; }

        /// <summary>
        /// Operation in playback mode 
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        FunctionID[] functionAtPlayModeList { get; set; }     
    }
}
