using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// slider type
	/// </summary>
	[ComVisible(true)]
	[Guid("77D403BB-8751-4A34-8DFA-64F869E3DF4F")]
	public enum SliderType
	{
		/// <summary>
		/// 250 means unsupported; the types A to C are 0 to 2.
		/// </summary>
		UnSupport = 250,

		/// <summary>
		/// type-A
		/// </summary>
		TypeA = 0,

		/// <summary>
		/// type-B
		/// </summary>
		TypeB = 1,

		/// <summary>
		/// type-C
		/// </summary>
		TypeC = 2
	}
}
