using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// DeviceSettingChangeDirectrecItem enumerator
	/// Olympus Directrec item chaged event 
	/// </summary>
	[ComVisible(true)]
	[Guid("D4A9A6AB-F0E1-4F5D-A5A2-CCFA3B46C66A")]
	public enum DeviceSettingChangeDirectrecItem : ushort
	{
		/// <summary>
		/// ModelName changed.
		/// </summary>
		ModelName = 0x0000,

		/// <summary>
		/// ProductName changed.
		/// </summary>
		ProductName = 0x0001,

		/// <summary>
		/// FirmwareVersion changed.
		/// </summary>
		FirmwareVersion = 0x0002,

		/// <summary>
		/// UserID changed.
		/// </summary>
		UserID = 0x0005,

		/// <summary>
		/// SerialID changed.
		/// </summary>
		SerialID = 0x0006,

		/// <summary>
		/// SwitchStatus changed.
		/// </summary>
		SwitchStatus = 0x000A,

		/// <summary>
		/// SwitchForm changed.
		/// </summary>
		SwitchForm = 0x000C,

		/// <summary>
		/// BeepSoundVolume changed.
		/// </summary>
		BeepSound = 0x000E,

		/// <summary>
		/// ButtonCustomize changed.
		/// </summary>
		ButtonCustomize = 0x000F,

		/// <summary>
		/// ButtonClickSuppression changed.
		/// </summary>
		ButtonClickSuppression = 0x0010
	}
}
