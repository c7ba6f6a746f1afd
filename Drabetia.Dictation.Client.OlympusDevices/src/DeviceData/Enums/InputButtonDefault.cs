/*
 * Chooses the default input among Default, Blank and Prev (0 to 2), with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("2947DF21-3C23-4DFA-B4BB-C5686516EF71")]
	public enum InputButtonDefault
	{
		UnSupport = 250,
		Default = 0,
		Blank = 1,
		Prev = 2
	}
}
