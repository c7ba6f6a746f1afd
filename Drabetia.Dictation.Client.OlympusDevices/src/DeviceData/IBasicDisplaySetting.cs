using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID, so members must keep their order for COM clients. Each
    /// display setting is followed by its lock status.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("5450F62D-A6DE-4763-92A8-16DFB6C4D17D")]
    public interface IBasicDisplaySetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Backlight setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting backlightSetting { get; set; }

        /// <summary>
        /// Backlight lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting backlightLockSetting { get; set; }

        /// <summary>
        /// LED display mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting ledModeSetting { get; set; }

        /// <summary>
        /// Lock status of LED display mode
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting ledModeLockSetting { get; set; }

        /// <summary>
        /// Contrast
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte contrastSetting { get; set; }

        /// <summary>
        /// Contrast lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting contrastLockSetting { get; set; }

        /// <summary>
        /// Date format setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DateFormat dateFormatSetting { get; set; }

        /// <summary>
        /// Date format lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting dateFormatLockSetting { get; set; }

        /// <summary>
        /// Time format setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        TimeFormat timeFormatSetting { get; set; }

        /// <summary>
        /// Time format lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting timeFormatLockSetting { get; set; }

        /// <summary>
        /// Language setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LanguageSetting language { get; set; }

        /// <summary>
        /// Language lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting languageLockSetting { get; set; }
    }
}
