namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Power mode of a DirectRec recorder; 250 is the unsupported marker.
	/// </summary>
	public enum PowerMode
	{
		UnSupport = 250
	}
}
