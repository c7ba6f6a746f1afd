namespace Drabetia.Hardware.Olympus.DeviceData
{
	using System;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// IStorageOperation Interface
	/// </summary>
	[ComVisible(true)]
	[Guid("78816AAC-5689-46B7-ACFD-BF41C7EA43FD")]
    public interface IStorageOperation
	{
		/// <summary>
		/// Maximum storage capacity[MB].
		/// </summary>
		[ComVisible(true)]
		uint maxVolume
		{ get; set; }

		/// <summary>
		/// Names of the storage volumes; set alongside maxVolume, which is given in megabytes.
		/// </summary>
		[ComVisible(true)]
		string[] volumeNameList
		{ get; set; }

		/// <summary>
		/// Format support level
		/// </summary>
		[ComVisible(true)]
		uint supportFormat
		{ get; set; }

		/// <summary>
		/// File stat bit of SD card
		/// </summary>
		[ComVisible(true)]
		uint cardStat
		{ get; set; }
	}
}
