// Stand-in for the Olympus device manager COM library (olydvmgr): the settings and information
// interfaces of recorders with firmware before version 3. The stand-in's devices are version 3
// recorders and do not answer these; each still holds what is written to it, as the others do.
using System;
using System.Runtime.InteropServices;

namespace olydvmgr
{
    [Guid("518B9A39-9296-4819-82CA-E4C3480C32BE")]
    public class IOLDMGeneralMenuInfo : OdiSetting
    {
        public IOLDMGeneralMenuInfo() { AuthorID = ""; AuthorIDSize = 16; ClockData = DateTime.Now; }
        public byte BeepSetting { get; set; }
        public byte LEDSetting { get; set; }
        public byte BacklightSetting { get; set; }
        public byte LcdContrastSettting { get; set; }
        public byte LcdDispLanguage { get; set; }
        public byte DateDispMode { get; set; }
        public byte TimeDispMode { get; set; }
        public byte Volume { get; set; }
        public DateTime ClockData { get; set; }
        public byte UsbClassSetting { get; set; }
        public byte AutoDownloadEnable { get; set; }
        public byte UsbChargeEnable { get; set; }
        public byte PowerSaveTimerSetting { get; set; }
        public byte ExternalMic { get; set; }
        public string AuthorID { get; set; }
        public ushort AuthorIDSize { get; set; }
    }

    [Guid("8D47C77A-C915-4412-8754-20A9994768D9")]
    public class IOLDMAlarmPlaybackInfo : OdiSetting
    {
        private readonly OdiList<byte> items = new OdiList<byte>();

        public byte this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxAlarmSetup { get; set; }
        /// <summary>
        /// Each get_ accessor here returns a fixed value (0, DateTime.MinValue or an empty string)
        /// for any index, and nothing written through the indexer or the properties changes it,
        /// whereas the library reads the alarm entries from the recorder.
        /// </summary>
        public byte get_AlarmSchedule(uint index) { return 0; }
        public DateTime get_AlarmSetupDate(uint index) { return DateTime.MinValue; }
        public byte get_AlarmVolume(uint index) { return 0; }
        public byte get_AlarmKindOfSound(uint index) { return 0; }
        public byte get_AlarmPlayFolderNo(uint index) { return 0; }
        public string get_AlarmPlayFileName(uint index) { return ""; }
        public string get_AlarmPlayFileExtension(uint index) { return ""; }
    }

    [Guid("1390B694-9103-4A33-B1D9-4925A85A8E55")]
    public class IOLDMVoiceGuidanceInfo : OdiSetting
    {
        public byte VoiceGuidanceEnable { get; set; }
        public byte VoiceGuidancePlayMode { get; set; }
        public byte VoiceGuidSlowPlaySpeed { get; set; }
        public byte VoiceGuidFastPlaySpeed { get; set; }
        public byte VoiceGuidVolumeLevel { get; set; }
    }

    [Guid("819E4C6F-B3C5-4172-9FFA-60E97DFA4D77")]
    public class IOLDMVoicePlaybackInfo : OdiSetting
    {
        public ushort PlayMode { get; set; }
        public byte PlaySpeedMode { get; set; }
        public byte SlowPlayMode { get; set; }
        public byte FastPlayMode { get; set; }
        public ushort BackSkipInterval { get; set; }
        public byte RewMode { get; set; }
        public ushort ForwardSkipInterval { get; set; }
        public byte MaxSkipInterval { get; set; }
        public byte SkipIntervalMode { get; set; }
        public byte NoiseCancelMode { get; set; }
        public byte VoiceFilter { get; set; }
    }

    [Guid("97800013-8379-4172-983B-0D03E0F56F1F")]
    public class IOLDMVoiceRecordInfo : OdiSetting
    {
        public byte RecMode { get; set; }
        public byte RecSensitivity { get; set; }
        public byte VcvaMode { get; set; }
        public byte WindFilter { get; set; }
        public byte DvmSetting { get; set; }
    }

    [Guid("3A327EC6-05AB-446A-9D27-114E40D5CBE3")]
    public class IOLDMVoiceDispInfo : OdiSetting
    {
        public byte DispModePlay { get; set; }
        public byte DispModeRec { get; set; }
    }

    [Guid("4A8F9F6F-4981-4641-ADE4-9AFE952C9CDC")]
    public class IOLDMTimerRecordingInfo : OdiSetting
    {
        private readonly OdiList<byte> items = new OdiList<byte>();

        public byte this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxTimerRecSetup { get; set; }
        /// <summary>
        /// As with the alarm entries, these timer accessors return the same fixed value for every
        /// index instead of the recorder's stored timer settings.
        /// </summary>
        public byte get_TimerSchedule(uint index) { return 0; }
        public DateTime get_RecordStartTime(uint index) { return DateTime.MinValue; }
        public DateTime get_RecordStopTime(uint index) { return DateTime.MinValue; }
        public byte get_RecordMode(uint index) { return 0; }
        public byte get_RecordSensitivity(uint index) { return 0; }
        public byte get_TimerRecFolderNo(uint index) { return 0; }
    }

    [Guid("91517812-A321-45DF-A20B-B105CD3FEAD5")]
    public class IOLDMMusicPlaybackInfo : OdiSetting
    {
        private readonly OdiList<byte> items = new OdiList<byte>();

        public byte this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort PlayMode { get; set; }
        public byte RandomMode { get; set; }
        public byte EqualizerMode { get; set; }
        public byte EuphonySetting { get; set; }
        /// <summary>
        /// Always 0 for any index, whatever the indexer holds, where the library reports the
        /// recorder's parameter.
        /// </summary>
        public byte get_WowParameter(uint index) { return 0; }
    }

    [Guid("5B951098-4DEC-49DF-9B1D-C6D024EAB6EA")]
    public class IOLDMMusicDispPlayInfo : OdiSetting
    {
        public byte DispModePlay { get; set; }
    }

    [Guid("27150A88-0B63-449F-A099-B63AAFDA538C")]
    public class IOLDMCommentTableInfo : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxCommentList { get; set; }
        public ushort CommentSize { get; set; }
        public ushort NumOfCommentEntry { get; set; }
    }

    [Guid("53418F54-F322-48FE-A11A-12EEB78ED482")]
    public class IOLDMFolderTableInfo : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxFolderNameTemplate { get; set; }
        public ushort FolderNameSize { get; set; }
        public ushort NumOfFolderTemplateEntry { get; set; }
    }

    [Guid("E66EAB27-7E3C-4CFD-B8CE-0AFAF1B6C7F7")]
    public class IOLDMJobDatabaseInfo : OdiSetting
    {
        public IOLDMJobDatabaseInfo() { WorkTypeID = ""; WorkTypeIDSize = 16; }
        public byte PriorityLevel { get; set; }
        public byte AuthorIDNumber { get; set; }
        public byte WorkTypeIDNumber { get; set; }
        public string WorkTypeID { get; set; }
        public ushort WorkTypeIDSize { get; set; }
    }

    [Guid("F6B141DB-8377-44A9-B5BF-FDBF4C0EB653")]
    public class IOLDMAuthorIDTable : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxAuthorID { get; set; }
        public ushort AuthorIDSize { get; set; }
        public ushort NumOfAuthorEntry { get; set; }
    }

    [Guid("86FF828D-BA84-4900-8731-E28AB1A60D6D")]
    public class IOLDMWorktypeIDTable : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxWorktypeID { get; set; }
        public ushort WorkTypeIDSize { get; set; }
        public ushort NumOfWorktypeIDEntry { get; set; }
    }

    [Guid("7CD57EFE-4993-4731-A6B7-4475E1EE3508")]
    public class IOLDMOptionItemIDTable : OdiSetting
    {
        private readonly OdiList<string> items = new OdiList<string>();

        public string this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public ushort NumOfMaxOptionItemID { get; set; }
        public ushort OptionItemIDSize { get; set; }
        public ushort NumOfOptionItemEntry { get; set; }
    }

    [Guid("30892CC5-C25B-44B0-BB08-9A7B9DDF7244")]
    public class IOLDMPlaybackSupportInfo
    {
        private readonly OdiList<byte> items = new OdiList<byte>();

        public byte this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public uint Version { get; set; }
        public ushort VoicePlayMode { get; set; }
        public ushort MusicPlayMode { get; set; }
        public ushort PlaySpeed { get; set; }
        public ushort MinPlaySpeed { get; set; }
        public ushort MaxPlaySpeed { get; set; }
        public ushort BackSkipSetting { get; set; }
        public ushort ForwardSkipSetting { get; set; }
        public ushort EqualizerMode { get; set; }
        public byte MaxEqualizer { get; set; }
        public byte WowTechnology { get; set; }
        public ushort AlaramScheduleSetting { get; set; }
        public byte AlarmPattern { get; set; }
        public byte AlarmSound { get; set; }
        public byte SupportEuphonyMode { get; set; }
    }

    [Guid("DCF13F0E-CF97-412E-93FC-EE1BDA1FDABD")]
    public class IOLDMRecordSupportInfo
    {
        public uint Version { get; set; }
        public uint RecMode { get; set; }
        public byte RecSensitivityMode { get; set; }
        public byte SupportRecMode { get; set; }
        public ushort RecTimerSetting { get; set; }
    }

    [Guid("31B5CCFE-8FDE-42B1-8358-502C45559766")]
    public class IOLDMDisplaySupportInfo
    {
        public uint Version { get; set; }
        public ushort VoiceModePlay { get; set; }
        public ushort VoiceModeRec { get; set; }
        public ushort MusicModePlay { get; set; }
    }

    [Guid("CC60F8D8-D4A5-47F1-BA68-C70F1A40AA8C")]
    public class IOLDMRecordIconData
    {
        private readonly OdiList<IntPtr> items = new OdiList<IntPtr>();

        public IntPtr this[uint index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public uint Version { get; set; }
        public ushort IconDataSize { get; set; }
        public ushort NumOfIconEntry { get; set; }

        /// <summary>
        /// Only sets iconData to 0; no icon data from the recorder stands behind it.
        /// </summary>
        public void GetIconData(out byte iconData)
        {
            iconData = 0;
        }
    }

    /// <summary>
    /// The interface has no members in this stub.
    /// </summary>
    [Guid("27823FFC-477B-44A5-93FD-6A1E95432BE4")]
    public class IOLDMRecordVoiceGuidance
    {
    }
}
