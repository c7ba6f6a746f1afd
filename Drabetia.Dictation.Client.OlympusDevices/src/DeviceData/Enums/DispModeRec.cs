/*
 * Lists the recording display modes, numbered 0 to 3, with UnSupport at 250, outside that range.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("26A7C30D-84A3-4E32-BC61-641EECCFDEEB")]
    public enum DispModeRec
    {
        UnSupport = 250,
        LevelMeter = 0,
        MemoryBar = 1,
        RecordingTime = 2,
        RemainingRecordingTime = 3,
    }
}
