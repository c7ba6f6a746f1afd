/*
 * Holds basic playback settings as plain read-write values for COM and serialization, with most
 * settings followed by a LockSetting companion.
 */
using System;
using System.Runtime.InteropServices;

using Drabetia.Hardware.Olympus.Device;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    /// <summary>
    /// Same COM exposure as the general settings class: no generated class interface, members
    /// reached through IBasicPlaybackSetting, and a fixed Guid.
    /// </summary>
    [ComVisible(true)]
    [Guid("9C243B9D-55E8-4FE6-9508-CA8752250648")]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class BasicPlaybackSetting : IBasicPlaybackSetting
    {
        [ComVisible(true)]
        public uint version { get; set; }
        
        /// <summary>
        /// volume is a byte, 0 to 255. A new instance starts it at 0. Every enum property also
        /// starts at its zero value, whether or not the enum names a member with that value.
        /// </summary>
        [ComVisible(true)]
        public byte volume { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.PlayMode playbackModeSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting playbackModeLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.PlaySpeedMode speedModeSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting speedModeLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.Device.PlaySpeed slowPlaybackSpeed { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting slowPlaybackSpeedLockSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.Device.PlaySpeed fastPlaybackSpeed { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting fastPlaybackSpeedLockSetting { get; set; }
        
        /// <summary>
        /// The back skip is described by three properties: a ushort amount from 0 to 65535, a
        /// RewMode, and one LockSetting after both that is the group's only lock. The forward skip
        /// below has the same shape, using SkipInterval instead of RewMode.
        /// </summary>
        [ComVisible(true)]
        public ushort backSkipSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.RewMode backSkipIndexSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting backSkipLockSetting { get; set; }
        
        [ComVisible(true)]
        public ushort forwardSkipSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.SkipInterval forwardSkipIndexSetting { get; set; }
        
        [ComVisible(true)]
        public Drabetia.Hardware.Olympus.DeviceData.Enums.LockSetting forwardSkipLockSetting { get; set; }
    }
}
