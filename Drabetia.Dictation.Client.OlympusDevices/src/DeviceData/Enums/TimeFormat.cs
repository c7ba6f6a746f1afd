namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Clock display of the recorder, as the device reports it; 250 is the unsupported marker.
	/// </summary>
	public enum TimeFormat
	{
		UnSupport = 250,
		Hour12 = 0,
		Hour24 = 1
	}
}
