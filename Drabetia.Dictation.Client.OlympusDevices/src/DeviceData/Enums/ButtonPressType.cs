/*
 * Gives the button press codes for COM callers. Several names share a value: PushButton and
 * StartNotify are both 1, and None, EndNotify and NoChange are all 0.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("58DBBCE6-38D8-4D91-86B1-D4002F55ECDD")]
    public enum ButtonPressType
    {
        None = 0,
        PushButton = 1,
        ReleaseButton = 2,

        StartNotify = 1,
        EndNotify = 0,

        NoChange = 0,
        Single = 3,
    }
}
