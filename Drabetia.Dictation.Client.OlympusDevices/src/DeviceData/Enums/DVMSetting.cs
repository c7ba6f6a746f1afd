/*
 * Sets a three-level value, Off, Low or High, as 0 to 2, exposed to COM.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("B5581E46-09DC-4725-B441-1067CD5095DA")]
	public enum DVMSetting
	{
		Off = 0,
		Low = 1,
		High = 2
	}
}
