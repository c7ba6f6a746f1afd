using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Olympus recorder attribute setting changed event
	/// </summary>
	[ComVisible(true)]
	[Guid("B6073869-2510-4E1A-ABE3-880DA3383312")]
	public enum DeviceSettingChangeLargeItem : ushort
	{
		/// <summary>
		/// Device other setting changed.
		/// </summary>
		ChangeOther = 0x0000,

		/// <summary>
		/// Recorder attribute setting changed.
		/// </summary>
		ChangeDVR = 0x0001,

		/// <summary>
		/// Storage attribute settings changed.
		/// </summary>
		ChangeStorage = 0x0002,

		/// <summary>
		/// HID attribute setting changed.
		/// </summary>
		ChangeHID = 0x0003,

		/// <summary>
		/// Directrec attribute setting changed.
		/// </summary>
		ChangeDirectrec = 0x0004,

		/// <summary>
		/// Audio control attribute setting changed.
		/// </summary>
		ChangeAudioControl = 0x0005
	}
}
