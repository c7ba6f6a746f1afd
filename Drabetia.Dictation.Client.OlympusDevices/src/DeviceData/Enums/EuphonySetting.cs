/*
 * Sets the euphony level from Off (0) to Power (3), exposed to COM under a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("3F6DEC38-56A9-4CC6-BFD3-ED9C6B6C796F")]
    public enum EuphonySetting
    {
        Off = 0,
        Natural = 1,
        Wide = 2,
        Power = 3
    }
}
