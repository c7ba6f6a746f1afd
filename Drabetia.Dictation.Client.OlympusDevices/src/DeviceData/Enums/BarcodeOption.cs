/*
 * Chooses the barcode option as All (0) or Individual (1), with UnSupport at 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("27B120B1-E929-41DC-B4C5-8A9C11A44753")]
	public enum BarcodeOption
	{
		UnSupport = 250,
		All = 0,
		Individual = 1
	}
}
