namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Voice guidance volume level, as the device reports it; 250 is the unsupported marker.
	/// </summary>
	public enum VoiceGuidVolume
	{
		UnSupport = 250
	}
}
