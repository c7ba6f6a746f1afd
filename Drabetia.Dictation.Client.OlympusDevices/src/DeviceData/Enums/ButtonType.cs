using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// button type
	/// </summary>
	[ComVisible(true)]
	[Guid("93777167-2DDC-47BD-BA26-DF87C3128F15")]
	public enum ButtonType
	{
		/// <summary>
		/// UnKnown (250) sits outside the 0-1 range. The member ButtonType has the same name as the
		/// enum, so it must always be written with the enum prefix.
		/// </summary>
		UnKnown = 250,

		/// <summary>
		/// button type
		/// </summary>
		ButtonType = 0,

		/// <summary>
		/// slider type
		/// </summary>
		SliderType = 1
	}
}
