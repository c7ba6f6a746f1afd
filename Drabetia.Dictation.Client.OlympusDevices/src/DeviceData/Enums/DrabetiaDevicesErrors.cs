namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// Error numbers the device manager's OnError event passes.
	/// </summary>
	public enum DrabetiaDevicesErrors
	{
		OLYMPUSDEVICE_INITIALIZATION_ERROR = 1,
		OLYMPUSDEVICE_CONNECT_ERROR = 2
	}
}
