/*
 * Sets edit permission, where Allowed is 0 and Denied is 1, so a default value means Allowed;
 * UnSupport is 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("6AE84286-4367-4496-889E-E1A1100F64ED")]
	public enum EditFlag
	{
		UnSupport = 250,
		Allowed = 0,
		Denied = 1
	}
}
