/*
 * Sets the noise cancel level, Off, Low or High as 0 to 2, with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("43C46CA3-6366-429F-A5C6-3A662B3601D2")]
	public enum NoiseCancelMode
	{
		UnSupport = 250,
		Off = 0,
		Low = 1,
		High = 2
	}
}
