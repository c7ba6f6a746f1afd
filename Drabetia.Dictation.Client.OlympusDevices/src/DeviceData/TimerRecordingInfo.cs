/*
 * Serializable, COM-visible timer recording settings, stored as seven arrays next to maxTimer.
 * None of the arrays is allocated here, so each is null until a caller assigns it. This class does
 * not tie their lengths to maxTimer or to each other.
 */
using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.DeviceData
{
    [Serializable()]
    [ComVisible(true)]
    [Guid("2E2A1A13-8A74-4A7D-A06D-5280169C4CAD")]
    public class TimerRecordingInfo
    {
        [ComVisible(true)]
        public uint version;
        [ComVisible(true)]
        public ushort maxTimer;
        [ComVisible(true)]
        public OnOffSetting[] enableList;
        [ComVisible(true)]
        public Schedule[] timerScheduleList;
        [ComVisible(true)]
        public DateTime[] startTimeList;
        [ComVisible(true)]
        public DateTime[] stopTimeList;
        [ComVisible(true)]
        public RecMode[] recordModeList;
        [ComVisible(true)]
        public RecSensitivity[] recSensitivityList;
        [ComVisible(true)]
        public DeviceVoiceFolderNo[] folderNoList;
    }
}
