/*
 * Uses the same value positions as PowerSaveTimer: Off is 0, Min5 is 1, and so on up to Hour2 at
 * 6, with UnSupport at 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
    [Guid("C4173763-40B9-4C17-8712-4E7857133863")]
    public enum SleepMode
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
