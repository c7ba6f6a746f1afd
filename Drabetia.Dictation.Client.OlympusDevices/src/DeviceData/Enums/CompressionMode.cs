/*
 * Lists the compression modes on a uint base, numbered 1 to 4, with Unknown at 0, which is also
 * the default value.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("62561B03-0F11-4697-9F10-FE3659F8AFE6")]
    public enum CompressionMode : uint
    {
        Unknown = 0,
        LP = 1,
        mLP = 2,
        SP = 3,
        QP = 4
    }
}
