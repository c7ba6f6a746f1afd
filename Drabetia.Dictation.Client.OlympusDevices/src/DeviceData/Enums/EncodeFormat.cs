/*
 * Numbers LP, SP and QP from 0, unlike CompressionMode, so casting CompressionMode.LP (1) to this
 * enum gives SP.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("162B411F-79C5-463A-89B6-68B271D91EF7")]
    public enum EncodeFormat
    {
        LP = 0,
        SP = 1,
        QP = 2
    }
}
