/*
 * Chooses the scan input, Keybord (0) or Barcode (1), with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("71AD14C9-50DA-4722-B2CC-3D15F65A5AC1")]
	public enum ScanModeSetting
	{
		UnSupport = 250,
		Keybord = 0,
		Barcode = 1
	}
}
