/*
 * Serializable, COM-visible voice playback settings. slowPlayMode and fastPlayMode hold PlaySpeed
 * codes; for example, Speed1250 is stored as 10. The forward and back skip intervals are ushort
 * values up to 65535, while maxSkipInterval is a byte capped at 255. Noise cancel and the voice
 * filter are held as their own enum settings.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.Device;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("63936281-5681-4654-A821-F9D7AED9D53B")]
    public class VoicePlaybackInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public PlayMode voicePlayMode;
        [ComVisible(true)]
        public PlaySpeedMode playSpeedMode;
        [ComVisible(true)]
        public PlaySpeed slowPlayMode;
        [ComVisible(true)]
        public PlaySpeed fastPlayMode;
        [ComVisible(true)]
        public ushort backSkipInterval;
        [ComVisible(true)]
        public RewMode setRewMode;
        [ComVisible(true)]
        public ushort forwardSkipInterval;
        [ComVisible(true)]
        public byte maxSkipInterval;
        [ComVisible(true)]
        public SkipInterval skipIntervalMode;
        [ComVisible(true)]
        public NoiseCancelMode noiseCancel;
        [ComVisible(true)]
        public OnOffSetting voiceFilter;
    }
}
