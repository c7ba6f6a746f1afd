/*
 * Chooses the storage media: Internal and MicroSDCard are both 0, and Removal and SDCard are both
 * 1.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("D4E356BB-4C0B-4283-AE94-ACE1E76606F3")]
	public enum MediaSetting
	{
		UnSupport = 250,
		Internal = 0,
		MicroSDCard = 0,
		Removal = 1,
		SDCard = 1
	}
}
