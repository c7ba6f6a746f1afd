/*
 * Numbers its two modes from 1, so the default value 0 names neither member.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("4D61634E-7477-4F82-855B-4F30D2AC3DB4")]
    public enum HardwareCompatibilityMode
    {
        StorageMode = 1,
        HumanInterface = 2
    }
}
