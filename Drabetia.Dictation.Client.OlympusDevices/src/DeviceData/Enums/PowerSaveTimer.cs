/*
 * Stores the power save delay as a position, not as minutes: Min30 is 4 and Hour2 is 6, with
 * UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("59052637-A3E0-4121-AF5D-75AFB796AA4E")]
    public enum PowerSaveTimer
    {
        UnSupport = 250,
        Off = 0,
        Min5 = 1,
        Min10 = 2,
        Min20 = 3,
        Min30 = 4,
        Hour1 = 5,
        Hour2 = 6
    }
}
