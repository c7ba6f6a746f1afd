/*
 * Chooses between downloading AllFiles (0) and EOLFiles (1), with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("7B5CE4E1-C6A5-4590-A788-FD5C56644473")]
	public enum DownloadSetting
	{
		UnSupport = 250,
		AllFiles = 0,
		EOLFiles = 1
	}
}
