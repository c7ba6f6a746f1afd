/*
 * Declares capability enums whose members are mostly single-bit values, meant to be combined with
 * bitwise OR into a mask and tested with AND. None carries [Flags] and none defines a zero member.
 * So default(T) and an empty mask have no name, and ToString on a combined value returns a number
 * rather than member names. Every enum has int as its underlying type except SupportRecMode, which
 * uses uint.
 */
namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Five event bits from 0x01 to 0x10; for example, a mask of 0x03 means Error and PreEnd.
    /// </summary>
    public enum SupportBeepEvent
    {
        /// <summary>Error</summary>
        Error = 0x01,
        /// <summary>PreEnd</summary>
        PreEnd = 0x02,
        /// <summary>ButtonOperation</summary>
        ButtonOperation = 0x04,
        /// <summary>TimeNotification</summary>
        TimeNotification = 0x08,
        /// <summary>Notification</summary>
        Notification = 0x10,
    }

    /// <summary>
    /// Two bits, so a mask of 0x03 lists both DSS variants.
    /// </summary>
    public enum SupportDSSMode
    {
        /// <summary>Classic DSS</summary>
        ClassicDss = 0x01,
        /// <summary>DSS Pro</summary>
        DssPro = 0x02,
    }

    public enum SupportEqualizerMode
    {
        /// <summary>Flat</summary>
        Flat		= 0x01,	
        /// <summary>Rock</summary>
        Rock		= 0x02,
        /// <summary>Pop</summary>
        Pop			= 0x04,
        /// <summary>Fazz</summary>
        Fazz		= 0x08,
        /// <summary>User</summary>
        User		= 0x10,
    }

    public enum SupportEuphonyMode
    {
        /// <summary>Natural</summary>
        Natural		= 0x01,	
        /// <summary>Wide</summary>
        Wide		= 0x02,
        /// <summary>Power</summary>
        Power		= 0x04,
    }

    public enum SupportExternalMicInf
    {
        /// <summary>Auto</summary>
        Auto        = 0x01,
        /// <summary>Stereo</summary>
        Stereo      = 0x02,
        /// <summary>Mono</summary>
        Mono        = 0x04,
    }

    /// <summary>
    /// A mask of 0x03 means both file choices are offered.
    /// </summary>
    public enum SupportFileType
    {
        /// <summary>All Files</summary>
        AllFiles    = 0x01,
        /// <summary>Finished Files</summary>
        FinishedFiles	= 0x02,
    }

    /// <summary>
    /// Bits run from 0x01 to 0x2000. The five DSS members have the same values as the first five
    /// members of SupportRecMode and SuppotEncoderFormat.
    /// </summary>
    public enum SupportFormat
    {
        DssLP       = 0x01,
        DssSP       = 0x02,
        DssQP       = 0x04,
        DssALP      = 0x08,
        DssASP      = 0x10,
        WmaStandard = 0x20,
        WmaOlympus  = 0x40,
        WmaDrmPD    = 0x80,
        WmaDrmJANUS = 0x100,
        Mp3         = 0x200,
        Mp3Pro      = 0x400,
        AAC         = 0x800,
        OGGVorbis   = 0x1000,
        audible     = 0x2000,

    }

    public enum SupportLanguage
    {
        Japanese    = 0x01,
        English     = 0x02,
        French      = 0x04,
        German      = 0x08,
        Italian     = 0x10,
        Spanish     = 0x20,
        Russian     = 0x40,
    }

    /// <summary>
    /// Members come in pairs with equal values, 0x01 and 0x02, so each pair compares equal. The
    /// name that Enum.ToString gives for such a value is not fixed by the language.
    /// </summary>
    public enum SupportMediaChange
    {
        publicMedia = 0x01,
        MicroSDCard = 0x01,
        Removable   = 0x02,
        SDCard      = 0x02,
    }

    public enum SupportMusicFuncInc
    {
        Root		= 0x01,
        DSSFolderX	= 0x02,
        Music		= 0x04,
        Audible		= 0x08
    }

    /// <summary>
    /// Display items sit in the low bits 0x0001 to 0x0010, while SupportCountDown uses bit 0x8000.
    /// For example, 0x8003 means PlaybackTime, SeekBar and SupportCountDown.
    /// </summary>
    public enum SupportMusicModePlay
    {
        PlaybackTime = 0x0001,
        SeekBar = 0x0002,
        FileLength = 0x0004,
        FileName = 0x0008,
        FileInfo = 0x0010,
        SupportCountDown = 0x8000,
    }

    public enum SupportPlayMode
    {
        File = 0x1,
        FileRepeat = 0x2,
        Folder = 0x4,
        FolderRepeat = 0x8,
        All = 0x10,
        AllRepeat = 0x20,
    }

    public enum SupportPodCastInf
    {
        PodcastFolder = 0x01,
    }


    /// <summary>
    /// Off is bit 0x01 rather than zero, so a mask of 0 lists no choice at all, not Off.
    /// </summary>
    public enum SupportPowerSaveTimer
    {
        Off = 0x01,
        Min5 = 0x02,
        Min10 = 0x04,
        Min20 = 0x08,
        Min30 = 0x10,
        Hour1 = 0x20,
        Hour2 = 0x40,
    }

    public enum SupportRecFunction
    {
        OverWrite = 0x01,
        Append = 0x02,
        Insert = 0x04,
    }

    /// <summary>
    /// Unlike the other enums here, its underlying type is uint. Its sixteen bits span 0x0001 to
    /// 0x8000.
    /// </summary>
    public enum SupportRecMode : uint
    {
        DssLP       = 0x01,
        DssSP       = 0x02,
        DssQP       = 0x04,
        DssALP      = 0x08,
        DssASP      = 0x10,
        WmaLP       = 0x20,
        WmaSP       = 0x40,
        WmaHQ       = 0x80,
        WmaXQ       = 0x100,
        WmaSLP      = 0x200,
        WmaSSP      = 0x400,
        WmaSHQ      = 0x800,
        WmaSXQ      = 0x1000,
        PcmLP       = 0x2000,
        PcmSP       = 0x4000,
        PcmHQ       = 0x8000,
    }

    public enum SupportRecSensitivityMode
    {
        Dictation = 0x01,
        Conference = 0x02,
        Lecture = 0x04,
    }

    /// <summary>
    /// Everyday, MonToFri and MonToSat are bits of their own, not unions of the day bits. Monday
    /// through Friday OR to 0x003E, which is not MonToFri's 0x0100, so a combined choice is tested
    /// by its own bit.
    /// </summary>
    public enum SupportSchedule
    {
        Everyday    = 0x0001,
        Monday      = 0x0002,
        Tuesday     = 0x0004,
        Wednesday   = 0x0008,
        Thursday    = 0x0010,
        Friday      = 0x0020,
        Saturday    = 0x0040,
        Sunday      = 0x0080,
        MonToFri    = 0x0100,
        MonToSat    = 0x0200,
        Date        = 0x0400,
        Once        = 0x0800,
    }

    public enum SupportSliderType
    {
        TypeA		= 0x01,
        TypeB		= 0x02,
        TypeC		= 0x04,
    }

    public enum SupportTiming
    {
        PowerOn	        = 0x01,
        PowerOnAndSleepOut = 0x02,
    }

    public enum SupportUSBClassInf
    {
        Vender		= 0x01,
        Storage		= 0x02,
        Audio		= 0x04,
        HID			= 0x08,
    }

    /// <summary>
    /// The first four bits and SupportCountDown match SupportMusicModePlay; the other display items
    /// fill 0x0010 to 0x0800.
    /// </summary>
    public enum SupportVoiceModePlay
    {
        PlaybackTime = 0x0001,
        SeekBar = 0x0002,
        FileLength = 0x0004,
        FileName = 0x0008,
        TagInfo = 0x0010,
        RecDate = 0x0020,
        RecTime = 0x0040,
        RecDateTime = 0x0080,
        Comment = 0x0100,
        RemainingRecordingTime = 0x0200,
        Worktype = 0x0400,
        TIME = 0x0800,    
        SupportCountDown = 0x8000,
    }

    /// <summary>
    /// Four bits; for example, 0x000C means RecordingTime and RemainingRecordingTime.
    /// </summary>
    public enum SupportVoiceModeRec
    {
        LevelMeter = 0x0001,
        MemoryBar = 0x0002,
        RecordingTime = 0x0004,
        RemainingRecordingTime = 0x0008
    }

    public enum SupportWowTechnology
    {
        Srs3D       = 0x01,
        TruBass     = 0x02,
        Focus       = 0x04
    }

    /// <summary>
    /// DssLP through DssASP reuse the DSS bit values from SupportFormat.
    /// </summary>
    public enum SuppotEncoderFormat
    {
        DssLP       = 0x01,
        DssSP       = 0x02,
        DssQP       = 0x04,
        DssALP      = 0x08,
        DssASP      = 0x10,
        Wma         = 0x11,
        Wmv         = 0x12,

    }
}
