/*
 * Holds basic recording settings as a version number plus three value-and-lock pairs, exposed to
 * COM through IBasicRecordingSetting and serializable, with no logic of its own.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    
    /// <summary>
    /// [Serializable] covers the compiler-generated backing fields of every auto-property, so
    /// serializing the object stores all seven values, including version, which is 0 until set.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E88983A8-4BB4-47FF-B22F-DD9B2FC79C0C")]
    [Serializable]
    public class BasicRecordingSetting : IBasicRecordingSetting
    {
        
        [ComVisible(true)]
        public uint version { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.RecMode recordingFormatSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting recordingFormatLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.RecSensitivity microphoneSensitivitySetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting microphoneSensitivityLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.OnOffSetting vcvaModeSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting vcvaModeLockSetting { get; set; }
    }
}
