/*
 * Sets how a recording ends, Finish (0) or FinishAndLock (1), with UnSupport at 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("0DC22AA1-A414-4820-9658-59A5E04219F5")]
    public enum EndMode
    {
        UnSupport = 250,
        Finish = 0,
        FinishAndLock = 1
    }
}
