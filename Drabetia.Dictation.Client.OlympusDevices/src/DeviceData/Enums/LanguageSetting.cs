/*
 * Sets the device language as 0 to 6, Japanese first and Russian last, with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("973F89E2-E86D-48EC-AA5E-8020DF1FAB07")]
	public enum LanguageSetting
	{
		UnSupport = 250,
		Japanese = 0,
		English = 1,
		French = 2,
		German = 3,
		Italian = 4,
		Spanish = 5,
		Russian = 6
	}
}
