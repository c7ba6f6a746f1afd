using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; member order is fixed for COM clients. clock is a DateTime,
    /// which COM interop marshals as an OLE Automation DATE. Strings travel as BSTR.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("7D2DAD77-4B3E-47D9-9505-AE42FA535FD3")]
    public interface IBasicGeneralSetting
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Clock setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DateTime clock { get; set; }

        /// <summary>
        /// Priority setting of the recorder
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte priorityLevel { get; set; }

        /// <summary>
        /// Author ID
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string authorID { get; set; }

        /// <summary>
        ///  USB mode setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        SetModeKind usbModeSetting { get; set; }

        /// <summary>
        /// USB mode lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting usbModeLockSetting { get; set; }

        /// <summary>
        /// Activity media setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        MediaSetting activeMediaSetting { get; set; }

        /// <summary>
        /// Activity media lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting activeMediaLockSetting { get; set; }

        /// <summary>
        /// Buzzer sound setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting beepEnableSetting { get; set; }

        /// <summary>
        /// Buzzer sound lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting beepLockSetting { get; set; }

        /// <summary>
        /// Auto-power-off setting
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        SleepMode sleepModeSetting { get; set; }

        /// <summary>
        /// Auto-power-off setting lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting sleepModeLockSetting { get; set; }
    }
}
