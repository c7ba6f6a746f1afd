namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	using System;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Success and True are both 0, so a raw 0 prints as either name. False is 1. Errors count up
    /// from -100000 by one per code, ending at -99968, so a test of value &lt; 0 finds all of them,
    /// and a new error code goes at -99967.
    /// </summary>
    [ComVisible(true)]
	[Guid("C323D15D-669C-4C72-8817-F333EDF33C77")]
    public enum ResultCode : int
    {
		/// <summary>
		/// Success.
		/// </summary>
		Success = 0,

		/// <summary>
		/// True.
		/// </summary>
		True = 0,

		/// <summary>
		/// False.
		/// </summary>
		False = 1,

		/// <summary>
		/// Error.
		/// </summary>
		Error = -100000,

		/// <summary>
		/// Invalid argument.
		/// </summary>
		ErrorInvalidArgument = -99999,

		/// <summary>
		/// The argument is null.
		/// </summary>
		ErrorArgumentIsNull = -99998,

		/// <summary>
		/// There is no data.
		/// </summary>
		ErrorNoData = -99997,

		/// <summary>
		/// Not specified.
		/// </summary>
		ErrorNotSpecified = -99996,

		/// <summary>
		/// There is no information.
		/// </summary>
		ErrorNoFound = -99995,

		/// <summary>
		/// Exceeds the upper limit.
		/// </summary>
		ErrorAdditionalLimit = -99994,

		/// <summary>
		/// There are limitations in operations.
		/// </summary>
		ErrorExecutionRestriction = -99993,

		/// <summary>
		/// It does not respond at the encrypted status.
		/// </summary>
		ErrorEncrypt = -99992,

		/// <summary>
		/// Error occurred because of File Input/Output.
		/// </summary>
		ErrorFileIO = -99991,

		/// <summary>
		/// File could not be opened.
		/// </summary>
		ErrorFileOpen = -99990,

		/// <summary>
		/// Could not find the file.
		/// </summary>
		ErrorFileNotFound = -99989,

		/// <summary>
		/// File is not opened.
		/// </summary>
		ErrorFileNotOpen = -99988,

		/// <summary>
		/// It is a read-only file.
		/// </summary>
		ErrorFileReadOnly = -99987,

		/// <summary>
		/// The file has been locked.
		/// </summary>
		ErrorFileLocked = -99986,

		/// <summary>
		/// Not enough free space.
		/// </summary>
		ErrorFreeDiskSpace = -99985,

		/// <summary>
		/// Failed to decrypt.
		/// </summary>
		ErrorDecryptionFailure = -99984,

		/// <summary>
		/// Enter the password.
		/// </summary>
		ErrorPasswordNecessary = -99983,

		/// <summary>
		/// Encryption API error.
		/// </summary>
		ErrorCryptAPI = -99982,

		/// <summary>
		/// Too much data.
		/// </summary>
		ErrorOverData = -99981,

		/// <summary>
		/// It has an error in an Audio Driver.
		/// </summary>
		ErrorAudio = -99980,

		/// <summary>
		/// The processing reached the timeout.
		/// </summary>
		ErrorTimeout = -99979,

		/// <summary>
		/// There is no connected device.
		/// </summary>
		ErrorNoDevice = -99978,

		/// <summary>
		/// It failed to get data.
		/// </summary>
		ErrorGetAnyData = -99977,

		/// <summary>
		/// It failed to set data.
		/// </summary>
		ErrorSetAnyData = -99976,

		/// <summary>
		/// It failed to obtain a mode due to the connection problem of LS-10.
		/// </summary>
		ErrorNoAudioMode = -99975,

		/// <summary>
		/// The settings were not enough because of the time before the sound disappeared.
		/// </summary>
		ErrorUntilMatch = -99974,

		/// <summary>
		/// The setting was not enough because of the time of the detection of sound failed.
		/// </summary>
		ErrorNoMatch = -99973,

		/// <summary>
		/// Flush() function call is required.
		/// </summary>
		ErrorFlush = -99972,

		/// <summary>
		/// The commands and combination of arguments are not supported.
		/// </summary>
		ErrorNoSupport = -99971,

		/// <summary>
		/// Mode is changing.
		/// </summary>
		ErrorModeChanging = -99970,

		/// <summary>
		/// An error occurred in device management API.
		/// </summary>
		ErrorDeviceManagerAPI = -99969,

		/// <summary>
		/// IOlympusDevice not implemented.
		/// </summary>
		ErrorNoInterface = -99968
    }
}
