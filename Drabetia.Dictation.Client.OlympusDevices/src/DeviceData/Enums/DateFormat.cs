/*
 * Sets the date order as ymd, mdy or dmy (0 to 2), with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("2735299E-D5F2-4E84-9E82-F4258BFA013F")]
	public enum DateFormat
	{
        UnSupport = 250,
		ymd = 0,
		mdy = 1,
		dmy = 2
	}
}
