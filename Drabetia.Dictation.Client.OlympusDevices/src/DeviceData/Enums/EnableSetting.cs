/*
 * Enable is 0 and Disable is 1, so an unset value reads as Enable; UnSupport is 250.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("3C4F8CA1-6D94-49D1-BAB6-C4DEEB2AACE0")]
	public enum EnableSetting
	{
		UnSupport = 250,
		Enable = 0,
		Disable = 1
	}
}
