/*
 * Stores the skip step as a position: FileSkip is 0, Sec10 is 1, and so on up to Min10 at 5.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("E1334722-84CD-47DD-96BE-6D01E6C7CFE7")]
	public enum SkipInterval
	{
		UnSupport = 250,
		FileSkip = 0,
		Sec10 = 1,
		Sec30 = 2,
		Min1 = 3,
		Min5 = 4,
		Min10 = 5
	}
}
