/*
 * Serializable, COM-visible pair of a version word and the play display mode for music.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("FB8AE0F3-93BF-44AB-A545-979CA4023847")]
    public class MusicDisplayInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public DispModePlay modePlay;
    }
}
