/*
 * Serializable, COM-visible voice guidance settings. The slow and fast speeds reuse the PlaySpeed
 * codes, so a value such as Speed0750 is stored as 6 and UnSupport as 250.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.Device;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("8B575D58-13F4-4C76-958B-25E4AADCF050")]
    public class VoiceGuidanceInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public OnOffSetting enable;
        [ComVisible(true)]
        public PlaySpeedMode playMode;
        [ComVisible(true)]
        public PlaySpeed slowPlaySpeed;
        [ComVisible(true)]
        public PlaySpeed fastPlaySpeed;
        [ComVisible(true)]
        public VoiceGuidVolume volumeLevel;
    }
}
