namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Single-bit values so a mode word can hold several, e.g. Storage | HID = 5. ModeChanging is
	/// 0x10.
	/// </summary>
	[ComVisible(true)]
	[Guid("8DE970BB-9174-4C04-9D3C-1B958AC52F08")]
	public enum ModeKind
	{
		/// <summary>
		/// Storage mode.
		/// </summary>
		Storage = 1,

		/// <summary>
		/// Audio mode.
		/// </summary>
		Audio = 2,

		/// <summary>
		/// HID mode.
		/// </summary>
		HID = 4,

		/// <summary>
		/// Composite mode.
		/// </summary>
		Composite = 8,

		/// <summary>
		/// Mode is changing.
		/// </summary>
		ModeChanging = 0x0010
	}
}
