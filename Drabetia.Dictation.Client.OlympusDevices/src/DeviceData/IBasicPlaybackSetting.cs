using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID, so keep the member order. slowPlaybackSpeed and
    /// fastPlaybackSpeed use PlaySpeed from the Device namespace, not the Enums namespace. The skip
    /// times are plain UInt16 values (0 to 65535), each paired with a separate mode property.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("AF541FE3-F9C5-4ED7-BB6B-A189E9583E1F")]
    public interface IBasicPlaybackSetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Volume
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte volume { get; set; }

        /// <summary>
        /// Playback mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        PlayMode playbackModeSetting { get; set; }

        /// <summary>
        /// Playback mode lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting playbackModeLockSetting { get; set; }

        /// <summary>
        /// Playback speed mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        PlaySpeedMode speedModeSetting { get; set; }	//!<Playback speed mode setting

        /// <summary>
        /// Playback speed mode lock setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting speedModeLockSetting { get; set; }

        /// <summary>
        /// Slow playback speed setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        Drabetia.Hardware.Olympus.Device.PlaySpeed slowPlaybackSpeed { get; set; }

        /// <summary>
        /// Slow playback speed lock setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting slowPlaybackSpeedLockSetting { get; set; }

        /// <summary>
        /// Fast playback speed setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        Drabetia.Hardware.Olympus.Device.PlaySpeed fastPlaybackSpeed { get; set; }

        /// <summary>
        /// Fast playback speed lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting fastPlaybackSpeedLockSetting { get; set; }

        /// <summary>
        /// Backward short-skip time setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt16 backSkipSetting { get; set; }

        /// <summary>
        /// Backward short-skip mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        RewMode backSkipIndexSetting { get; set; }

        /// <summary>
        /// Backward short-skip time lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting backSkipLockSetting{ get; set; }

        /// <summary>
        /// Forward short-skip time setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt16 forwardSkipSetting { get; set; }

        /// <summary>
        /// Forward short-skip mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        SkipInterval forwardSkipIndexSetting { get; set; }

        /// <summary>
        /// forward short-skip time lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting forwardSkipLockSetting{ get; set; }
    }
}
