/*
 * Gives the LED switch states on a uint base: Off is 0, then two blink rates, On is 3 and
 * UnSupport is 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	[Guid("C2DA41F2-25BC-45D0-AAAB-9CE5DD81C9D2")]
    public enum DrLEDSwitchStatus : uint
    {
        UnSupport = 250,
        Off = 0,
        BlinkSlow = 1,
        BlinkQuick = 2,
        On = 3
    }
}
