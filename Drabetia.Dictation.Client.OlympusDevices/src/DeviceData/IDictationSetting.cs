using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; member order is fixed for COM clients. Each dictation setting
    /// is followed by its lock status.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("B7EF582A-C1F8-4C47-A717-3651CE855BA4")]
    public interface IDictationSetting
    {
        /// <summary>
        /// Version
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// DSS mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DSSMode dssModeSetting { get; set; }

        /// <summary>
        /// DSS mode lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting dssModeLockSetting { get; set; }

        /// <summary>
        /// Recording mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        RecFunction recordingModeSetting { get; set; }

        /// <summary>
        /// Recording mode lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting recordingModeLockSetting { get; set; }

        /// <summary>
        /// Setting of downloading files for dictation
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DownloadSetting downloadFileSetting { get; set; }

        /// <summary>
        /// Setting lock status of downloading files for dictation
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting downloadFileLockSetting { get; set; }


        /// <summary>
        /// Recording end mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        EndMode endModeSetting { get; set; }	//!<Recording end mode setting


        /// <summary>
        /// Recording end mode lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting endModeLockSetting { get; set; }
    }
}
