/*
 * Two plain data holders with public fields and no behaviour. DisplaySupportInfo carries a version
 * and three ushort values. PlaybackSupportInfo carries playback speed, skip, equalizer, alarm and
 * sound settings, plus an eight-slot PlayOptionArbiter array created empty with each
 * PlayOptionArbiter instance's construction.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// PlaybackSupport target by the PlaybackSupportInformation class.
    /// </summary>
    public class DisplaySupportInfo
    {
        public uint version;
        public ushort voicePlay;
        public ushort voiceRec;
        public ushort musicPlay;
    }

    public class PlaybackSupportInfo
    {
        public uint version;
        public ushort voicePlayMode;
        public ushort musicPlayMode;
        public PlaySpeed nowSpeed;
        public PlaySpeed minPlaySpeed;
        public PlaySpeed maxPlaySpeed;
        public ushort backSkipSetting;
        public ushort forwardSkipSetting;

        // NOTE: This are the two special values definitions
        public const ushort skipSettingIndex = 0xFAFA;
        /// <summary>
        /// The byte marker 0xFA is the same value as ODIDevice.ODI_UNSUPPORT_BYTE_VALUE, while
        /// skipSettingIndex repeats the two-byte 0xFAFA pattern of ODI_UNSUPPORT_USHORT_VALUE; both
        /// fit the ushort skip fields above.
        /// </summary>
        public const ushort skipSettingUnSupport = 0xFA;

        #region PlaybackSupportInfo explorer
        //----- PlaybackSupportInfo explorer -----
        //PlaybackSupport type
        public ushort equalizerMode;
        public byte maxEqualizer;
        public byte wowTechnology;
        public ushort alarmScheduleSetting;
        public byte alarmPattern;
        public byte supportAlarmSound;
        public byte euphonyMode;
        //PlayOptionArbiter type
        public PlayOptionArbiter[] PlayOptionArbiterList = new PlayOptionArbiter[8];
        #endregion
    }
}
