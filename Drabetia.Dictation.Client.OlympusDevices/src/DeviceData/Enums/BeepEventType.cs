namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Event type of device beep sound
	/// </summary>
	[ComVisible(true)]
	[Guid("05D3DFC6-EFA8-4A34-9A4D-D7C21EB5DF75")]
	public enum BeepEventType
	{
		/// <summary>
		/// The values other than 250 are single bits, so several beep events can be combined, e.g.
		/// Error | PreEnd = 3.
		/// </summary>
		UnSupport = 250,
		Error = 1,
		PreEnd = 2,
		ButtonOperation = 4,
		TimeNotification = 8,
		Notification = 16

	}
}
