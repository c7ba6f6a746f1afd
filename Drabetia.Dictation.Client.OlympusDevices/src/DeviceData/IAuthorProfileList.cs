using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// COM-visible with a fixed GUID; keep the member order. The counts are separate properties,
    /// not derived from the array lengths, so they and the arrays can disagree.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [Guid("E5A3197A-91CF-4748-9B97-3E40EDE1004F")]
    public interface IAuthorProfileList
    {
        /// <summary>
        /// Version information
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        uint version { get; set; }

        /// <summary>
        /// Prompt setting upon recording
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        OnOffSetting promptSetting { get; set; }

        /// <summary>
        /// Prompt lock status upon recording
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting promptLockSetting { get; set; }

        /// <summary>
        /// Maximum number of Author profile list 
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        ushort numOfMaxAuthorProfileList { get; set; }

        /// <summary>
        /// Number of Author profile List 
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        ushort numOfAuthorProfileList { get; set; }

        /// <summary>
        /// Active author profile list
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        ushort activeAuthorProfileList { get; set; }

        /// <summary>
        /// Lock status of Author profile list
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        LockSetting authorProfileLockSetting { get; set; }

        /// <summary>
        /// Author ID of Author profile list
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        string[] authorIDList { get; set; }

        /// <summary>
        /// Priority of Author profile list
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        byte[] priorityLevelList { get; set; }
    }
}
