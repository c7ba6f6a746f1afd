/*
 * Chooses what a display area shows, numbered 0 to 4, with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("F2A30939-F423-4432-9033-42E99B51E9EE")]
	public enum DisplayAreaSetting
	{
		UnSupport = 250,
		FileName = 0,
		AuthorID = 1,
		WorkType = 2,
		LevelMeter = 3,
		RecordingTime = 4
	}
}
