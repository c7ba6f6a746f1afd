/*
 * Serializable, COM-visible voice recording settings. It holds a version word, record mode and
 * sensitivity enums, two OnOffSetting switches for vcvaMode and windFilter, and a DVMSetting.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("9BAD8289-344D-4C42-91A4-B5F5A6678E02")]
    public class VoiceRecordInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public RecMode voiceRecMode;
        [ComVisible(true)]
        public RecSensitivity recSensitivity;
        [ComVisible(true)]
        public OnOffSetting vcvaMode;
        [ComVisible(true)]
        public OnOffSetting windFilter;
        [ComVisible(true)]
        public DVMSetting dvm;
    }
}
