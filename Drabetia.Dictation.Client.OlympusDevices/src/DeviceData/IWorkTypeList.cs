namespace Drabetia.Hardware.Olympus.DeviceData
{
	using System;
	using System.Runtime.InteropServices;
    using Drabetia.Hardware.Olympus.DeviceData.Enums;

	/// <summary>
	/// IWorkTypeList Interface
	/// </summary>
	[ComVisible(true)]
	[Guid("5F626D28-1277-48CB-A137-60B1ADF0DC3C")]
	public interface IWorkTypeList
	{
		/// <summary>
		/// Read version
		/// </summary>
		[ComVisible(true)]
		uint version
		{ get; set; }

		/// <summary>
		/// prompt setting
		/// </summary>
		[ComVisible(true)]
		OnOffSetting promptSetting
		{ get; set; }

		/// <summary>
		/// prompt lock setting
		/// </summary>
		[ComVisible(true)]
		LockSetting promptLockSetting
		{ get; set; }

		/// <summary>
		/// Number of maximum lists
		/// </summary>
		[ComVisible(true)]
		ushort maxWorkTypeList
		{ get; set; }

		/// <summary>
		/// Number of Worktype list
		/// </summary>
		[ComVisible(true)]
		ushort workTypeListEntry
		{ get; set; }

		/// <summary>
		/// number of active worktype lists 
		/// </summary>
		[ComVisible(true)]
		ushort activeWorkTypeList
		{ get; set; }

		/// <summary>
		/// lock setting
		/// </summary>
		[ComVisible(true)]
		LockSetting workTypeLockSetting
		{ get; set; }

		/// <summary>
		/// Worktype list name
		/// </summary>
		[ComVisible(true)]
		string[] workTypeNameList
		{ get; set; }

		/// <summary>
		/// Barcode option
		/// </summary>
		[ComVisible(true)]
		BarcodeOption[] barcodeOptionList
		{ get; set; }

		/// <summary>
		/// List of Option item
		/// </summary>
		[ComVisible(true)]
		OptionItemData[] optionItemDataList
		{ get; set; }
	}
}
