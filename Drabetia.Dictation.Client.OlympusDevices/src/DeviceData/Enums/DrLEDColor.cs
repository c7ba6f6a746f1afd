/*
 * Lists the LED colours on a uint base as 0 to 2, with UnSupport at 250, under a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	[Guid("F67A9A8F-C650-450B-A85E-D623D8FFF178")]
    public enum DrLEDColor : uint
    {
        UnSupport = 250,
        Red = 0,
        Green = 1,
        Blue = 2
    }
}
