/*
 * Lists the schedule choices: 0 is Everyday, 1 to 7 are Monday to Sunday, 8 and 9 are day ranges,
 * and Date and Once follow at 10 and 11.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("80733675-0AC1-49FE-A984-B6327318C068")]
	public enum Schedule
	{
		UnSupport = 250,
		Everyday = 0,
		Monday = 1,
		Tuesday  = 2,
		Wednesday = 3,
		Thursday = 4,
		Friday = 5,
		Saturday = 6,
		Sunday = 7,
		MonToFri = 8,
		MonToSat = 9,
		Date = 10,
		Once= 11
	}
}
