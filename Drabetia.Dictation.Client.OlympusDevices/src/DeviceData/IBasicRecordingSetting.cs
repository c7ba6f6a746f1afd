using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; member order is fixed for COM clients. Each recording setting
    /// is followed by its lock status.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("4E0DC981-A01D-467C-9BAA-8087C2E358B1")]
    public interface IBasicRecordingSetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Recording format setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        RecMode recordingFormatSetting { get; set; }

        /// <summary>
        /// Recording format lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting recordingFormatLockSetting { get; set; }

        /// <summary>
        /// Recording sensitivity of the internal mic
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        RecSensitivity microphoneSensitivitySetting { get; set; }

        /// <summary>
        /// Lock status of recording sensitivity of the internal mic
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting microphoneSensitivityLockSetting { get; set; }

        /// <summary>
        /// VCVA(Voice operation) action
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting vcvaModeSetting { get; set; }

        /// <summary>
        /// Lock status of VCVA(voice operation) action
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting vcvaModeLockSetting { get; set; }
    }
}
