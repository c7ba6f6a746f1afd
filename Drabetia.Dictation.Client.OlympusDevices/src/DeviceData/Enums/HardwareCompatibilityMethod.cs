/*
 * Chooses which devices a compatibility change applies to, as 0 to 2; 0 updates all current
 * devices and is the default.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("D157A23C-78AF-4A29-8CE3-836798BCF906")]
    public enum HardwareCompatibilityMethod
    {
        UpdateAllCurrentDevices = 0,
        UpdateNewDeivcesOnly = 1,
        UpdateCurrentDevicesOnly = 2
    }
}
