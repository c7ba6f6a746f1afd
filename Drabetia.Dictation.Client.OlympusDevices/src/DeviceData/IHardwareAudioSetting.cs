/*
 * Three read-write COM-visible properties typed by DeviceData.Enums enums. Unlike most sibling
 * interfaces, it has no version property and no lock-status fields.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;


namespace Drabetia.Hardware.Olympus.DeviceData
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("EA2F3678-3C75-43F4-99AD-2D50EB2B51B2")]
    public interface IHardwareAudioSetting
    {
        [System.Runtime.InteropServices.ComVisible(true)]
        AudioRecSense MicSense { get; set; }

        [System.Runtime.InteropServices.ComVisible(true)]
        LEDControlMode LedMode { get; set; }

        [System.Runtime.InteropServices.ComVisible(true)]
        LEDSwitchCondition LedSwitch { get; set; }
    }
}
