/*
 * Chooses the recording function, OverWrite, Append or Insert as 0 to 2, with UnSupport at 250.
 */
using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
    [ComVisible(true)]
	[Guid("C0207451-47CE-445A-84F1-8A8C0D2540D3")]
    public enum RecFunction
    {
        UnSupport = 250,
        OverWrite = 0,
        Append = 1,
        Insert = 2
    }
}
