/*
 * Holds card state bits: IsCard is bit 0x1 and IsProtect is bit 0x2, so a value of 3 means both.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("60D1149E-7041-4DFC-A248-331A3B40395C")]
	public enum CardStatus
	{
		IsCard = 0x0001,
		IsProtect = 0x0002
	}
}
