namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// PageID
	/// </summary>
	[ComVisible(true)]
	[Guid("2CAA1A88-15C6-4ECB-8B70-90898E447957")]
	public enum PAGEID : int
	{
		/// <summary>
		/// Page ID 1 
		/// </summary>
		PageId1 = 0x0001,

		/// <summary>
		/// Page ID 2 
		/// </summary>
		PageId2 = 0x0002,

		/// <summary>
		/// Page ID 3
		/// </summary>
		PageId3 = 0x0003,

		/// <summary>
		/// Page ID 4
		/// </summary>
		PageId4 = 0x0004,

		/// <summary>
		/// Page ID 5
		/// </summary>
		PageId5 = 0x0005,

		/// <summary>
		/// Page ID 6
		/// </summary>
		PageId6 = 0x0006,

		/// <summary>
		/// Page ID 7
		/// </summary>
		PageId7 = 0x0007,

		/// <summary>
		/// Page ID 8
		/// </summary>
		PageId8 = 0x0008,

		/// <summary>
		/// Page ID 9
		/// </summary>
		PageId9 = 0x0009,

		/// <summary>
		/// Page ID 10
		/// </summary>
		PageId10 = 0x000A,

		/// <summary>
		/// Page ID 11
		/// </summary>
		PageId11 = 0x000B,

		/// <summary>
		/// Page ID 12
		/// </summary>
		PageId12 = 0x000C,

		/// <summary>
		/// Page ID 13
		/// </summary>
		PageId13 = 0x000D,

		/// <summary>
		/// Page ID 14
		/// </summary>
		PageId14 = 0x000E,

		/// <summary>
		/// Page ID 15
		/// </summary>
		PageId15 = 0x000F,

		/// <summary>
		/// Page ID 16
		/// </summary>
		PageId16 = 0x0010,

		/// <summary>
		/// The number of PageID
		/// </summary>
		NUMBER_PAGE_ID = 0x0011
	}
}
