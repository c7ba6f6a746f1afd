/*
 * Selects the recording sensitivity as 0 to 2, with UnSupport at 250, outside that range.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("77759E6D-4134-403E-AAE9-408A9F44B5E6")]
	public enum AudioRecSense
	{
		UnSupport = 250,
		Dictation = 0,
		Conference = 1,
		Variable = 2
	}
}
