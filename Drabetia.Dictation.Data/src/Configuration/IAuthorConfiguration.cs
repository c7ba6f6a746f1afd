/*
 * Declares, as get/set properties only, the settings an author's client reads and writes. These
 * cover job permissions and defaults, speech recognition, playback and window layout, login
 * security and lockout, and button mappings for several dictation devices. No behavior lives here:
 * an implementing class decides where values are stored and whether setting one changes another.
 * From UserType through AllowedToImportJobs the members match IUserConfiguration's in name and
 * type, and some, such as Volume and Language, also appear in ITypistConfiguration. A class
 * implementing several of these interfaces can therefore back each shared name with one public
 * property. Device buttons are typed with four different action types, grouped by device family
 * below.
 */
using System;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    /// <summary>
    /// Settings for an author, the person who dictates; many members repeat those of the user
    /// settings.
    /// </summary>
    public interface IAuthorConfiguration
    {
        bool AuthorSavePassword { get; set; }

        /// <summary>
        /// Also declared, with the same type, in ITypistConfiguration, so a class implementing both
        /// interfaces backs the two with one property unless it implements one of them explicitly.
        /// </summary>
        bool ReadingPaneDisplayed { get; set; }

        /// <summary>
        /// A plain int, unlike the typed VISMic and VISSpeaker further down, so the type admits any
        /// value, including negatives; matching it to a real device is left to the code that reads
        /// it.
        /// </summary>
        int Microphone { get; set; }

        bool NotAllowedToSkipUserField { get; set; }

        bool AllowLessDataInUserField { get; set; }

        /// <summary>
        /// Read-only here, so callers cannot set the version through this interface.
        /// </summary>
        int DragonVersion { get; }

        /// <summary>
        /// Kept as free text; the interface does not limit which quality strings may be stored.
        /// </summary>
        String VirtualChannelAudioQuality { get; set; }

        bool ShowErrorIfUserFieldSkipped { get; set; }

        string SupportPageURL { get; set; }

        string Mobile { get; set; }

        string Email { get; set; }

        string AltTypist { get; set; }

        string PlaybarSize { get; set; }

        string PrefTypist { get; set; }

        string LastAuthorId { get; set; }

        bool AllowedToChangeJobRouting { get; set; }

        bool AllowedAdvancedJobRouting { get; set; }

        bool JobRecordsAutoRefresh { get; set; }

        /// <summary>
        /// Used only when JobRecordsAutoRefresh is true.
        /// </summary>
        int JobRecordsRefreshInterval { get; set; }

        bool AutostartNewJob { get; set; }

        bool ReuseKeyfield { get; set; }

        /// <summary>
        /// A bool, while PostTypeReview further down is a string, so the two review settings are
        /// not read or written the same way.
        /// </summary>
        bool PreTypeReview { get; set; }

        bool AskForDepartment { get; set; }

        bool AskForJobType { get; set; }

        /// <summary>
        /// Numbering for the next job; keep it unique for each author.
        /// </summary>
        int NextJobNumber { get; set; }

        /// <summary>
        /// The engine, the context text and foreground recognition are separate members, and
        /// SRServerRecognition further down is another; nothing in the interface ties their values
        /// together.
        /// </summary>
        SpeechRecognitionEngine SREngine { get; set; }

        String SRContext { get; set; }

        ForegroundRecognition SRForegroundRecognition { get; set; }

        bool AllowedToChangeJobType { get; set; }

        bool AllowedToChangeDepartment { get; set; }

        bool AllowedToDictate { get; set; }

        bool AllowedToReview { get; set; }

        bool AllowedToChangePriority { get; set; }

        bool AllowedToChangeJobWhileReviewing { get; set; }

        bool AllowedToChangePreTypeReviewFlag { get; set; }

        bool AllowedToChangePostTypeReviewFlag { get; set; }

        bool AllowedToDoJobStatusEnquiry { get; set; }

        bool AllowedToChangeJobStatus { get; set; }

        string LastAuthorEmailId { get; set; }

        string LastAuthorEmailUserId { get; set; }

        string TypistId { get; set; }

        String LastAuthorCode { get; set; }

        bool WindowAlwaysOnTop { get; set; }

        bool DisableSavingNewJob { get; set; }

        bool AutoStartDragon { get; set; }

        bool ArchiveVoxFiles { get; set; }

        /// <summary>
        /// Used only when ArchiveVoxFiles is true.
        /// </summary>
        int ArchiveDays { get; set; }

        /// <summary>
        /// Picks which end-of-job buttons appear; SendToTypist, CompleteJob and SignAndComplete
        /// hold their texts.
        /// </summary>
        SpeechRecognitionJobCompletionOption JobCompletionOption { get; set; }

        String SendToTypist { get; set; }

        string CompleteJob { get; set; }

        string SignAndComplete { get; set; }

        bool RoamingPathIgnored { get; set; }

        bool NeverGoOffline { get; set; }

        /// <summary>
        /// Read-only, so the user type cannot be changed through this interface.
        /// </summary>
        String UserType { get; }

        /// <summary>
        /// Together with UserType above, the members from here through AllowedToImportJobs match
        /// IUserConfiguration by name and type. Its last five members, BypassProxy through
        /// ClientSettingsRoamingStrategy, are not declared here, and this interface does not
        /// inherit that one, so neither can stand in for the other.
        /// </summary>
        string DrabeTiaURL { get; set; }

        string UploadURL { get; set; }

        string WorkingDirectory { get; set; }

        string SecurityCode { get; set; }

        string InternetUserName { get; set; }

        /// <summary>
        /// Holds a credential, so keep it out of logs and error text.
        /// </summary>
        string InternetPassword { get; set; }

        int JobRecordsDownloadDays { get; set; }

        int PlaybarTop { get; set; }

        int PlaybarLeft { get; set; }

        int PlaybarWidth { get; set; }

        int PlaybarHeight { get; set; }

        int OutlookbarWidth { get; set; }

        string UserName { get; set; }

        /// <summary>
        /// Volume, Speed, NormalRewind and FastRewind are ints here and in both other interfaces.
        /// The types set no units or ranges, so zero or a negative value passes unless an
        /// implementation checks it.
        /// </summary>
        int Volume { get; set; }

        int Speed { get; set; }

        int NormalRewind { get; set; }

        int FastRewind { get; set; }

        bool AllowedToEditSecurityCode { get; set; }

        bool ConfirmEndJobCommands { get; set; }

        string LicensedTo { get; set; }

        string UserWorkingDirectory { get; set; }

        string FacilityName { get; set; }

        string InternetEncryption { get; set; }

        Languages Language { get; set; }

        bool ChangedSecurity { get; set; }

        bool ComplexSecurity { get; set; }

        /// <summary>
        /// DateTime is a non-nullable struct, so this and the other DateTime settings cannot hold
        /// null. An implementation with no value yet must still return some date, such as the
        /// default DateTime.MinValue.
        /// </summary>
        DateTime DatabaseTime { get; set; }

        string ExeName { get; set; }

        bool HideInternetSecurityTab { get; set; }

        /// <summary>
        /// A window handle kept as an int.
        /// </summary>
        int hWnd { get; set; }

        DateTime LastSecurityChange { get; set; }

        /// <summary>
        /// The interface puts no bound on this, so zero or a negative number satisfies the type;
        /// any length rule has to be applied where a security code is checked.
        /// </summary>
        int MinimumSecurityLength { get; set; }

        bool MustTypeSecurity { get; set; }

        string NewSecurityCode { get; set; }

        /// <summary>
        /// Counts failed logins and is compared with the lockout settings.
        /// </summary>
        int NumberOfFailedLogins { get; set; }

        bool OnLine { get; set; }

        int PasswordHistory { get; set; }

        int SecurityExpiry { get; set; }

        bool SettingsLoaded { get; set; }

        /// <summary>
        /// With LockOutMinutes this marks when a lockout ends.
        /// </summary>
        DateTime StartLockout { get; set; }

        string SubmitterAccount { get; set; }

        int Timeout { get; set; }

        int UserId { get; set; }

        string UsersDirectory { get; set; }

        int JobType { get; set; }

        int Department { get; set; }

        int InactivityMins { get; set; }

        bool ADEnabled { get; set; }

        /// <summary>
        /// Kept as a string while NumberOfFailedLogins holds a count; they are separate settings.
        /// </summary>
        string FailedLoginAttempts { get; set; }

        /// <summary>
        /// A string, while StartLockout above is a DateTime; the two are declared separately, so
        /// code that reads one cannot assume the other was set along with it.
        /// </summary>
        string TimeOfLockOut { get; set; }

        int LockOutMinutes { get; set; }

        string FontType { get; set; }

        /// <summary>
        /// A string here, unlike the typed FontSize enum used for correction text.
        /// </summary>
        string FontSize { get; set; }

        string ImporterAddIn { get; set; }

        bool ConnectionLogin { get; set; }

        string PostTypeReview { get; set; }

        string ImportURL { get; set; }

        bool AllowedToImportJobs { get; set; }

        bool SpeechMikeClassicBarcoderInstalled { get; set; }

        bool SpeechMikeClassicInstalled { get; set; }

        /// <summary>
        /// Kept apart from SpeechMikeInstalled; both can be set on their own.
        /// </summary>
        bool SpeechMikeInstalledSetter { get; set; }

        bool SpeechMikeInstalled { get; set; }

        bool SpeechMike2Installed { get; set; }

        bool SpeechMikeRecordButtonToggle { get; set; }

        bool SpeechMikePlayButtonToggle { get; set; }

        /// <summary>
        /// The seven SpeechMike custom buttons all take SupportedJobActions, the same type as the
        /// keyboard functions, so one action value can be mapped to either.
        /// </summary>
        SupportedJobActions SpeechMikeLeftCustomButtonAction { get; set; }

        SupportedJobActions SpeechMikeRightCustomButtonAction { get; set; }

        SupportedJobActions SpeechMikeF1CustomButtonAction { get; set; }

        SupportedJobActions SpeechMikeF2CustomButtonAction { get; set; }

        SupportedJobActions SpeechMikeF3CustomButtonAction { get; set; }

        SupportedJobActions SpeechMikeF4CustomButtonAction { get; set; }

        SupportedJobActions SpeechMikeInstructCustomButtonAction { get; set; }

        /// <summary>
        /// The property shares its name with its type, which C# allows; inside the interface
        /// FootPedalType still resolves to the type, as VISMic and VISSpeaker do further down.
        /// </summary>
        FootPedalType FootPedalType { get; set; }

        /// <summary>
        /// Foot pedal buttons use the VIS action set, not SupportedJobActions.
        /// </summary>
        VISSupportedJobActions FootPedalButtonAction1 { get; set; }

        VISSupportedJobActions FootPedalButtonAction2 { get; set; }

        VISSupportedJobActions FootPedalButtonAction3 { get; set; }

        VISSupportedJobActions FootPedalButtonAction4 { get; set; }

        bool FootPedalRecordButtonToggle { get; set; }

        bool FootPedalPlayButtonToggle { get; set; }

        /// <summary>
        /// Seven slots numbered 0 to 6. Adding an eighth means declaring a new KeyboardFunction and
        /// KeyboardKey member, and every implementing class must then supply both or it will not
        /// compile.
        /// </summary>
        SupportedJobActions KeyboardFunction0 { get; set; }

        SupportedJobActions KeyboardFunction1 { get; set; }

        SupportedJobActions KeyboardFunction2 { get; set; }

        SupportedJobActions KeyboardFunction3 { get; set; }

        SupportedJobActions KeyboardFunction4 { get; set; }

        SupportedJobActions KeyboardFunction5 { get; set; }

        SupportedJobActions KeyboardFunction6 { get; set; }

        /// <summary>
        /// Each KeyboardKeyN pairs with KeyboardFunctionN of the same number.
        /// </summary>
        HotKey KeyboardKey0 { get; set; }

        HotKey KeyboardKey1 { get; set; }

        HotKey KeyboardKey2 { get; set; }

        HotKey KeyboardKey3 { get; set; }

        HotKey KeyboardKey4 { get; set; }

        HotKey KeyboardKey5 { get; set; }

        HotKey KeyboardKey6 { get; set; }

        bool PowerMicInstalled { get; set; }

        bool PowerMicRecordButtonToggle { get; set; }

        bool PowerMicPlayButtonToggle { get; set; }

        /// <summary>
        /// The six PowerMic buttons take VISSupportedJobActions, as the foot pedal and VIS buttons
        /// do, not the SupportedJobActions used by the SpeechMike buttons.
        /// </summary>
        VISSupportedJobActions PowerMicUpperLeftCustomButtonAction { get; set; }

        VISSupportedJobActions PowerMicTranscribeCustomButtonAction { get; set; }

        VISSupportedJobActions PowerMicUpperRightCustomButtonAction { get; set; }

        VISSupportedJobActions PowerMicLowerLeftCustomButtonAction { get; set; }

        VISSupportedJobActions PowerMicLowerMiddleCustomButtonAction { get; set; }

        VISSupportedJobActions PowerMicLowerRightCustomButtonAction { get; set; }

        bool PhilipsDpmInstalled { get; set; }

        /// <summary>
        /// The four Philips DPM mappings use their own action type, PhilipsDpmSupportedJobActions,
        /// which is distinct from every other action type in this interface.
        /// </summary>
        PhilipsDpmSupportedJobActions PhilipsDpmDelete { get; set; }

        PhilipsDpmSupportedJobActions PhilipsDpmJobDown { get; set; }

        PhilipsDpmSupportedJobActions PhilipsDpmJobUp { get; set; }

        PhilipsDpmSupportedJobActions PhilipsDpmJobPressed { get; set; }

        string PhilipsDpmUploadPath { get; set; }

        bool VISInstalled { get; set; }

        /// <summary>
        /// Eight VIS button slots numbered 1 to 8, unlike the keyboard slots, which start at 0.
        /// </summary>
        VISSupportedJobActions VISButton1Action { get; set; }

        VISSupportedJobActions VISButton2Action { get; set; }

        VISSupportedJobActions VISButton3Action { get; set; }

        VISSupportedJobActions VISButton4Action { get; set; }

        VISSupportedJobActions VISButton5Action { get; set; }

        VISSupportedJobActions VISButton6Action { get; set; }

        VISSupportedJobActions VISButton7Action { get; set; }

        VISSupportedJobActions VISButton8Action { get; set; }

        string VISMicBarCodeEnter { get; set; }

        VISMic VISMic { get; set; }

        VISSpeaker VISSpeaker { get; set; }

        String c_English_Handheld { get; set; }

        String c_English_External { get; set; }

        String c_English_Base { get; set; }

        /// <summary>
        /// Olympus buttons take Grundig action values, the shared type for these devices.
        /// </summary>
        GrundigSupportedJobActions OlympusDevicesButtonF1 { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonF2 { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonF3 { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonF4 { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonF5 { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonErase { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonMenu { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonNew { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonInsert { get; set; }

        GrundigSupportedJobActions OlympusDevicesButtonIndex { get; set; }

        /// <summary>
        /// Besides the ten button mappings, the Olympus settings hold two bools and a sensitivity
        /// of its own type; none of them is checked against the others here.
        /// </summary>
        bool OlympusDevicesButtonToggle { get; set; }

        bool OlympusDevicesClickSuppression { get; set; }

        OlympusDeviceSensitivity OlympusDevicesSensitivity { get; set; }

        bool OlympusDevicesBeepSound { get; set; }

        bool SRServerRecognition { get; set; }

        /// <summary>
        /// Scripts are kept as a single string. ITypistConfiguration declares TypistScripts and
        /// TypistScriptsOverwrite with the same shape.
        /// </summary>
        String AuthorScripts { get; set; }

        /// <summary>
        /// Tells whether AuthorScripts replaces existing scripts.
        /// </summary>
        bool AuthorScriptsOverwrite { get; set; }
    }
}
