namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Beep of a DirectRec recorder; 250 is the unsupported marker.
	/// </summary>
	public enum BeepSound
	{
		UnSupport = 250,
		Off = 0,
		On = 1
	}
}
