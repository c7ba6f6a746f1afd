/*
 * Unlock is 0 and Lock is 1, so the default is Unlock; UnSupport is 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("D1504B2F-AB0D-402A-88AF-3A660ACC1292")]
	public enum LockSetting
	{
		UnSupport = 250,
		Unlock = 0,
		Lock = 1
	}
}
