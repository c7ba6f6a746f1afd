/*
 * Sets the play speed as Nomal (0), Slow (1) or Fast (2), with UnSupport at 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("721319A0-6ADF-4465-87D5-78AAC73CA6AC")]
    public enum PlaySpeedMode
    {
        UnSupport = 250,
        Nomal = 0,
        Slow = 1,
        Fast = 2
    }
}
