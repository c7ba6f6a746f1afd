/*
 * Picks ClassicDss (0) or DssPro (1), with UnSupport at 250, apart from both.
 */
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("62E0DCD9-B40B-4FF0-96C5-75D0CE275D42")]
	public enum DSSMode
	{
		UnSupport = 250,
		ClassicDss = 0,
		DssPro = 1
	}
}
