/*
 * Serializable, COM-visible music playback settings. equalizerSettingList is allocated with five
 * bytes, and wowParamList with three WowParameter slots whose contents start at that type's
 * default. The remaining fields are single enum settings plus a version word.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("803E2C37-50E9-4DE2-BD8E-6580B2D0A442")]
    public class MusicPlaybackInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public PlayMode musicPlayMode;
        [ComVisible(true)]
        public OnOffSetting randomMode;
        [ComVisible(true)]
        public EqualizerMode equalizerMode;
        [ComVisible(true)]
        public EuphonySetting euphony;
        [ComVisible(true)]
        public byte[] equalizerSettingList = new byte[5];
        [ComVisible(true)]
        public WowParameter[] wowParamList = new WowParameter[3];
    }
}
