namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// A WOW sound effect level of the music player, as the device reports it; 250 is the unsupported marker.
	/// </summary>
	public enum WowParameter
	{
		UnSupport = 250
	}
}
