using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using System.Drawing;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Target class of RecordSupportInformation class.
    /// </summary>
    public class RecordSupportInfo
    {
        public uint version;
        public uint recMode;
        public byte recSensitivityMode;
        public byte recFunction;
        public ushort recTimerSetting;
    }

    /// <summary>
    /// Target class of RecordVoiceGuidance class.
    /// </summary>
    public class RecordVoiceGuidance
    {
        public uint version;
        public ushort language;
        public ushort numOfVoiceGuidanceFile;
        /// <summary>
        /// Expected to hold numOfVoiceGuidanceFile names, but nothing here enforces that.
        /// </summary>
        public string[] voiceGuanceFile;
    }

    /// <summary>
    /// Tarket class of RecordIconData class.
    /// </summary>
    public class RecordIconData
    {
        public uint version;
        public ushort iconDataSize;
        /// <summary>
        /// iconDataSize is expected to give the byte length of iconData; nothing here enforces
        /// that.
        /// </summary>
        public byte[] iconData;
        public ushort iconEntryCount;
        public Icon[] iconList;
    }
}
