using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;


namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; keep the member order. The vendor and product IDs and
    /// deviceHandle are UInt32 values. status reports the communication state rather than a
    /// setting.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("40913390-629A-4045-A2EC-A8E00490625B")]
    public interface IDeviceInfo
    {
        /// <summary>
        /// Manufacturer
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string manufacture { get; set; }

        /// <summary>
        /// Model name
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string product { get; set; }

        /// <summary>
        /// VendorID
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 venderID { get; set; }

        /// <summary>
        /// ProductID
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 productID { get; set; }

        /// <summary>
        /// Serial number
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string serialNumber { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 version { get; set; }

        /// <summary>
        /// Status of communication with device
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        DeviceStatus status { get; set; }

        /// <summary>
        /// Device handle
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        UInt32 deviceHandle { get; set; }
    }
}
