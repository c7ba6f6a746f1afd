namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// A button of a DirectRec recorder that can be customized: the button IDs of ButtonID and the newer devices' own, passed through as the device reports them.
	/// </summary>
	public enum DirectrecButtonIDExtended
	{
		UnSupport = 250
	}
}
