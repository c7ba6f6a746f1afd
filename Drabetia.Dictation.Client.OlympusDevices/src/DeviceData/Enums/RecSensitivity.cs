/*
 * Sets the recording sensitivity as 0 to 2, from Dictation to Lecture, with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("B0528FE8-C658-4C48-9A02-25566DF4537B")]
	public enum RecSensitivity
	{
		UnSupport = 250,
		Dictation = 0,
		Conference = 1,
		Lecture = 2
	}
}
