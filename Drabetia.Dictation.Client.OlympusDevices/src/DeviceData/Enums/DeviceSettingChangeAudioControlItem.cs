namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// DeviceSettingChangeAudioControlItem enumerator
	/// </summary>
	[ComVisible(true)]
	[Guid("F1709B94-D2D4-45F9-822E-3D0FF04E0585")]
	public enum DeviceSettingChangeAudioControlItem : ushort
	{
		/// <summary>
		/// LEDMode changed.
		/// </summary>
		LedMode = 0x0001,

		/// <summary>
		/// LEDStatus changed.
		/// </summary>
		LedStatus = 0x0002,

		/// <summary>
		/// MicSense changed.
		/// </summary>
		MicSense = 0x000D
	}
}
