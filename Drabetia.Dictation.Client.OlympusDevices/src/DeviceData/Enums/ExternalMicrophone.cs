/*
 * Sets the external microphone mode, Auto (0) or Stereo (1), with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("CEA6323C-23EF-44DD-B2FC-F19C972977E0")]
	public enum ExternalMicrophone
	{
		UnSupport = 250,
		Auto = 0,
		Stereo = 1
	}
}
