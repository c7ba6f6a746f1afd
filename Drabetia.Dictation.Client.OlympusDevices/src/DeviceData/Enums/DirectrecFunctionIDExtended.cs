namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// A function of a DirectRec recorder: the IDs of DirectrecFunctionID and the newer devices' own, passed through as the device reports them.
	/// </summary>
	public enum DirectrecFunctionIDExtended
	{
		UnSupport = 250
	}
}
