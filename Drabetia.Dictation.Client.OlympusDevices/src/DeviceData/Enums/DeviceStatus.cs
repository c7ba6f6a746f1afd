namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// DeviceStatus enumerator
	/// </summary>
	[ComVisible(true)]
	[Guid("3D19B1FD-A744-4EBF-AE8A-031CAF36247D")]
	public enum DeviceStatus
	{
		/// <summary>
		/// The device status is neutral. 
		/// </summary>
		Ready = 0,

		/// <summary>
		/// The device is playing or recording. 
		/// </summary>
		Busy = 1,

		/// <summary>
		/// The device is not connected. 
		/// </summary>
		NoConnect = 2
	}
}
