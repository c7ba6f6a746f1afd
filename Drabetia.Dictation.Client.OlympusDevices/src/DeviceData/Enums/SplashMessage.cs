namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Whether the recorder shows the user message at start, as the device reports it; 250 is the unsupported marker.
	/// </summary>
	public enum SplashMessage
	{
		UnSupport = 250,
		Off = 0,
		On = 1
	}
}
