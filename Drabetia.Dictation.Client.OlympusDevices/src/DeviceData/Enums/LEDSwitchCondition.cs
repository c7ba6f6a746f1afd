/*
 * Sets when the LED switches on, Off, Rec or Play as 0 to 2, with UnSupport at 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("AFC2F4E6-DA76-4219-B24E-43981C9AE8F7")]
    public enum LEDSwitchCondition
    {
        UnSupport = 250,
        Off = 0,
        Rec = 1,
        Play = 2
    }
}
