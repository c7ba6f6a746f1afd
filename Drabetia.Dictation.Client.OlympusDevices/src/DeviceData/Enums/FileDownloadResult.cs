namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This is a uint enum so it can hold HRESULT-shaped values with the high bit set. Success is
	/// 0. FD_E_FAIL is 1, which has no failure bit, so checking only the sign bit misses it. Codes
	/// 0x80040300 to 0x80040313 run in order; 0x80004002 and 0x80070057 are the standard
	/// E_NOINTERFACE and E_INVALIDARG. Casting to int makes these values negative.
	/// </summary>
	[ComVisible(true)]
	[Guid("E71EDB4A-3404-4BC3-B2DF-2DAD87046850")]
	public enum FileDownloadResult : uint
	{
		/// <summary>
		/// SUCCESS
		/// </summary>
		FD_S_OK = 0,

		OK = FD_S_OK,

		/// <summary>
		/// FAIL (old HRESULT MACRO "FAILE")
		/// </summary>
		FD_E_FAIL = 1,

		/// <summary>
		/// E_NOINTERFACE (old HRESULT MACRO "E_NOINTERFACE")
		/// </summary>
		FD_E_NO_INTERFACE = 0x80004002,

		/// <summary>
		/// not initialilzed
		/// </summary>
		FD_E_NOT_INITIALILZED = 0x80040300,

		/// <summary>
		/// no file selected
		/// </summary>
		FD_E_NOT_FILE_SELECTED = 0x80040301,

		/// <summary>
		/// not device folder
		/// </summary>
		FD_E_NOT_DEVICE_FOLDER = 0x80040302,

		/// <summary>
		/// file not found
		/// </summary>
		FD_E_FILE_NOT_FOUND = 0x80040303,

		/// <summary>
		/// file open error
		/// </summary>
		FD_E_FILE_OPEN_ERROR = 0x80040304,

		/// <summary>
		/// file invalid format
		/// </summary>
		FD_E_FILE_INVALID_FORMAT = 0x80040305,

		/// <summary>
		/// file invalid handle
		/// </summary>
		FD_E_FILE_INVALID_HANDLE = 0x80040306,

		/// <summary>
		/// file already exist
		/// </summary>
		FD_E_FILE_ALREADY_EXISTS = 0x80040307,

		/// <summary>
		/// file read error
		/// </summary>
		FD_E_FILE_READ_ERROR = 0x80040308,

		/// <summary>
		/// file write error
		/// </summary>
		FD_E_FILE_WRITE_ERROR = 0x80040309,

		/// <summary>
		/// DSS file noheader
		/// </summary>
		FD_E_DSS_NO_HEADER = 0x8004030A,

		/// <summary>
		/// DSS file exopt
		/// </summary>
		FD_E_DSS_NO_OPTIONAL_HEADER = 0x8004030B,

		/// <summary>
		/// DSS file invalid file
		/// </summary>
		FD_E_DSS_HEADER_PARAM = 0x8004030C,

		/// <summary>
		/// path access error
		/// </summary>
		FD_E_PATH_ACCESS = 0x8004030D,

		/// <summary>
		/// password error
		/// </summary>
		FD_E_PASSWORD_ERROR = 0x8004030E,

		/// <summary>
		/// conversion failed
		/// </summary>
		FD_E_CONVERSION_FAILED = 0x8004030F,

		/// <summary>
		/// out of disk space
		/// </summary>
		FD_E_OUT_OF_DISK_SPACE = 0x80040310,

		/// <summary>
		/// wrong license id
		/// </summary>
		FD_E_WORNG_LICENSE_ID = 0x80040311,

		/// <summary>
		/// operation was canceled
		/// </summary>
		FD_E_OPERATION_CANCELED = 0x80040312,

		/// <summary>
		/// system exception
		/// </summary>
		FD_E_SYSTEM_EXCEPTION = 0x80040313,

		/// <summary>
		/// no Olympus device connect
		/// </summary>
		FD_E_NO_DEVICE = 0x80050008,

		/// <summary>
		/// invalid argument
		/// </summary>
		FD_E_INVALIDARG = 0x80070057
	}
}
