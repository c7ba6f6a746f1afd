using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; keep the member order. numOfEntry is a separate value from
    /// the lengths of the per-folder arrays, so the two are not kept in step automatically.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("FC51F7A3-1BCF-482A-B747-11A88C477D63")]
    public interface IFolderPropertyList
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Number of folders
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        ushort numOfEntry { get; set; }

        /// <summary>
        /// Folder property
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        EnableSetting[] folderPropertyList { get; set; }

        /// <summary>
        /// Folder property lock status
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting[] folderPropertyLockSettingList { get; set; }

        /// <summary>
        /// Folder name
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string[] folderNameList { get; set; }

        /// <summary>
        /// Worktype
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte[] assignedWorkTypeList { get; set; }


        /// <summary>
        /// Delete lock
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting[] deleteLockFlgList{ get; set; }

        /// <summary>
        /// Encrytion flag
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting[] encryptionflgList { get; set; }

        /// <summary>
        /// encrytion password
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string[] encryptionPasswardList { get; set; } 
    }
}
