/*
 * Chooses whether the LED is driven by Device (0) or by Command (1), on a uint base, with
 * UnSupport at 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("A42CDAFC-5289-42D5-838D-33A443DEE387")]
    public enum LEDControlMode : uint
    {
        UnSupport = 250,
        Device = 0,
        Command = 1
    }
}
