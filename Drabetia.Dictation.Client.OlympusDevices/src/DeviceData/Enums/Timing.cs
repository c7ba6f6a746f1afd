namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// When the recorder asks for the PIN, as the device reports it; 250 is the unsupported marker.
	/// </summary>
	public enum Timing
	{
		UnSupport = 250
	}
}
