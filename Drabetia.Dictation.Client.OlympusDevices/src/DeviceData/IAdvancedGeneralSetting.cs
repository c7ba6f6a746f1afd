using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID, so member order is part of the contract with COM clients.
    /// Most settings are paired with a LockSetting that follows them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("BFD5714D-96B8-4D44-BB20-82D61383E531")]
    public interface IAdvancedGeneralSetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Own-setting of buzzer sound
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt16 beepEventTypeSetting { get; set; }

        /// <summary>
        /// Setting lock status of buzzer sound
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting beepEventTypeLockSetting { get; set; }
 
        /// <summary>
        /// Slide switch tutorial sound setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting slideSwitchGuideSetting { get; set; }

        /// <summary>
        /// Setting lock status of slide switch tutorial sound
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting slideSwitchGuideLockSetting { get; set; }

        /// <summary>
        /// Setting lock status of other items 
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting permissionLockSetting { get; set; }

        /// <summary>
        /// Setting of editing permission for file-deleting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        EditFlag fileDeletePermissionSetting { get; set; }

        /// <summary>
        /// Setting of editing permission for menu setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        EditFlag menuSetPermissionSetting{ get; set; }

        /// <summary>
        /// setting of splash message on startup
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        SplashMessage splashMessageSetting{ get; set; }

        /// <summary>
        /// Setting lock status of splash message on startup 
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting splashMessageLockSetting{ get; set; }

        /// <summary>
        /// data size of customized splash message on startup
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt16 splashMessageSize { get; set; }

        /// <summary>
        /// string of customized splash message on startup
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string splashMessageStr{ get; set; }
    }
}
