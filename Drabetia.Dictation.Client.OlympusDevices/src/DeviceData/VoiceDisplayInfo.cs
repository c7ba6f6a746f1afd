/*
 * Serializable, COM-visible voice display settings: a version word and separate display modes for
 * playback and for recording.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("EEECC200-ED30-4679-8DEA-661A14621060")]
    public class VoiceDisplayInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public DispModePlay modePlay;
        [ComVisible(true)]
        public DispModeRec modeRec;
    }
}
