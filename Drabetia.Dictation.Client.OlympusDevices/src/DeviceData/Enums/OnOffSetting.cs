namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Enabling configuration
	/// </summary>
	[ComVisible(true)]
	[Guid("EA5ED851-D8C8-4B98-B616-44BA702BFA7B")]
	public enum OnOffSetting : int
	{
		/// <summary>
		/// 250 is outside the 0-1 range, so a check of value != Off treats unsupported as On.
		/// </summary>
		UnSupport = 250,

		/// <summary>
		/// Disable
		/// </summary>
		Off = 0,

		/// <summary>
		/// Enable
		/// </summary>
		On = 1
	}
}
