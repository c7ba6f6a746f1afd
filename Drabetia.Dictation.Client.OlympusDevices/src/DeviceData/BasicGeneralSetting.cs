/*
 * Holds a device's basic general settings as plain read-write values, exposed to COM through
 * IBasicGeneralSetting and marked serializable. The class contains no logic, so any range or
 * consistency check is left to the code that fills or reads it.
 */
using System;
using System.Runtime.InteropServices;

using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    
    /// <summary>
    /// ClassInterfaceType.None means COM gets no generated class interface, so COM callers reach
    /// these members only through the implemented interface. The fixed Guid keeps the class
    /// identity the same from build to build.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("89F720F0-E3E7-4FB2-BBB6-D44458455B0D")]
    [Serializable]
    public class BasicGeneralSetting : IBasicGeneralSetting
    {
        
        [ComVisible(true)]
        public uint version { get; set; }
        
        [ComVisible(true)]
        public System.DateTime clock { get; set; }
        
        /// <summary>
        /// A byte, so its range is 0 to 255, and nothing here narrows it further.
        /// </summary>
        [ComVisible(true)]
        public byte priorityLevel { get; set; }
        
        /// <summary>
        /// Defaults to null until set. The clock property defaults to DateTime.MinValue.
        /// </summary>
        [ComVisible(true)]
        public string authorID { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.SetModeKind usbModeSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting usbModeLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.MediaSetting activeMediaSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting activeMediaLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.OnOffSetting beepEnableSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting beepLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.SleepMode sleepModeSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting sleepModeLockSetting { get; set; }
    }
}
