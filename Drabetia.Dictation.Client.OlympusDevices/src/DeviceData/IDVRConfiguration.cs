using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; keep the member order. DownloadProgress is a byte, so it can
    /// only carry values from 0 to 255.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("BAF5419E-F02C-473B-8158-4B6B6F3D2000")]
    public interface IDVRConfiguration
    {
        /// <summary>
        /// User ID
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string  UserID { get; set; }

        /// <summary>
        /// Serial ID
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string  SerialID { get; set; }

        /// <summary>
        /// Folder name
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string [] FolderNameList { get; set; }

        /// <summary>
        /// Date and time
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DateTime DateAndTime { get; set; }

        /// <summary>
        /// Job Number
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32  JobNumber { get; set; }

        /// <summary>
        /// Download progress
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte    DownloadProgress { get; set; }
    }
}
