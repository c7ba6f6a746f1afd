namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;

	/// <summary>
	/// Music formats the recorder's storage takes; several can be set at once.
	/// </summary>
	[Flags]
	public enum SupportStorageFormat
	{
		MP3 = 0x0001,
		WMA = 0x0002,
		AAC = 0x0004,
		RealG2 = 0x0008
	}
}
