using System;
using System.ComponentModel.DataAnnotations;
using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    /// <summary>
    /// Represents configuration details specific to an <see cref="Author"/>.
    /// </summary>
    [MetadataType(typeof (AuthorConfigurationMetadata))]
    public class AuthorConfiguration : UserConfiguration, IAuthorConfiguration
    {

        #region Properties

        /// <summary>
        /// Gets or sets the never go offline value for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The never go offline value for an <see cref="Author"/>.
        /// </value>
        public bool NeverGoOffline { get; set; }

        /// <summary>
        /// Gets or sets the author save password value for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The author save password value for an <see cref="Author"/>.
        /// </value>
        public bool AuthorSavePassword { get; set; }

        /// <summary>
        /// Gets or sets the reading pane displayed value for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The reading pane displayed value for an <see cref="Author"/>.
        /// </value>
        public bool ReadingPaneDisplayed { get; set; }

        /// <summary>
        /// Gets or sets the microphone value for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The microphone value for an <see cref="Author"/>.
        /// </value>
        public int Microphone { get; set; }

        /// <summary>
        /// Gets or sets whether the Author cannot skip User.
        /// </summary>
        /// <value>
        /// The NotAllowedToSkipUserField value for an <see cref="Author"/>.
        /// </value>
        public bool NotAllowedToSkipUserField { get; set; }

        /// <summary>
        /// Gets or sets whether the Author can have less data in the User Field.
        /// </summary>
        /// <value>
        /// The AllowLessDataInUserField value for an <see cref="Author"/>.
        /// </value>
        public bool AllowLessDataInUserField { get; set; }

        /// <summary>
        /// Gets the Dragon Version
        /// </summary>
        /// <value>
        /// The DragonVersion value for an <see cref="Author"/>.
        /// </value>
        public int DragonVersion { get; private set; }

        public string VirtualChannelAudioQuality { get; set; }

        public bool ShowErrorIfUserFieldSkipped { get; set; }
        public string SupportPageURL { get; set; }

        /// <summary>
        /// Represents the mobile number of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The mobile number of an <see cref="Author" />.
        /// </value>
        public string Mobile { get; set; }

        /// <summary>
        /// Represents the e-mail address of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The e-mail address of an <see cref="Author"/>.
        /// </value>
        public string Email { get; set; }

        /// <summary>
        /// Represents the alternative typist user id of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The alternative typist user id of an <see cref="Author"/>.
        /// </value>
        public string AltTypist { get; set; }

        /// <summary>
        /// Represents the playbar size of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The playbar size of an <see cref="Author"/>.
        /// </value>
        public string PlaybarSize { get; set; }

        /// <summary>
        /// Represents the preferred typist of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The preferred typist user id of an <see cref="Author"/>.
        /// </value>
        public string PrefTypist { get; set; }

        /// <summary>
        /// Represents the last author id of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The last author id of an <see cref="Author"/>.
        /// </value>
        public string LastAuthorId { get; set; }

        /// <summary>
        /// Represents the allowed change job routing of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed change job routing flag of an <see cref="Author"/>.
        /// </value>
        public bool AllowedToChangeJobRouting { get; set; }

        /// <summary>
        /// Represents the allowed advanced job routing of an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed advanced job routing flag of an <see cref="Author"/>.
        /// </value>
        public bool AllowedAdvancedJobRouting { get; set; }

        /// <summary>
        /// Determines if the job records should automatically be refreshed.
        /// </summary>
        /// <value>
        /// The job records auto refresh.
        /// </value>
        public bool JobRecordsAutoRefresh { get; set; }

        /// <summary>
        /// Sets the interval for job records auto refresh.
        /// </summary>
        /// <value>
        /// The job records refresh interval.
        /// </value>
        public int JobRecordsRefreshInterval { get; set; }

        /// <summary>
        /// Autostart a new job for Manage Jobs
        /// </summary>
        public bool AutostartNewJob { get; set; }

        public bool ReuseKeyfield { get; set; }

        public bool PreTypeReview { get; set; }

        public bool AskForDepartment { get; set; }

        public bool AskForJobType { get; set; }

        /// <summary>
        /// Stored as a plain int with no bounds or increment logic here, so any code that allocates
        /// job numbers from it must also write back the updated value.
        /// </summary>
        public int NextJobNumber { get; set; }

        /// <summary>
        /// The getter is true whenever any engine other than None is chosen. The setter ignores the
        /// value it is given and always resets SREngine to None, so assigning true also clears the
        /// engine. Code that sets this property expecting to enable recognition will disable it
        /// instead.
        /// </summary>
        public bool UseLocalSREngine { get { return SREngine != SpeechRecognitionEngine.None; } set { SREngine = SpeechRecognitionEngine.None; } }
        public SpeechRecognitionEngine SREngine { get; set; }
        public string SRUserId { get; set; }
        public string SRContext { get; set; }
        public ForegroundRecognition SRForegroundRecognition { get; set; }
        public bool SRServerRecognition { get; set; }

        /// <summary>
        /// Represents the allowed to change job type flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to change job type flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToChangeJobType { get; set; }

        /// <summary>
        /// Represents the allowed to change department flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to change department flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToChangeDepartment { get; set; }

        /// <summary>
        /// Represents the allowed to dictate flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to dictate flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToDictate { get; set; }

        /// <summary>
        /// Represents the allowed to review flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to review flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToReview { get; set; }

        /// <summary>
        /// Represents the allowed to change priority flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to change priority flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToChangePriority { get; set; }

        /// <summary>
        /// Represents the allowed to change job while reviewing flag for an <see cref="Author" />.
        /// </summary>
        /// <value>
        /// The allowed to change job while reviewing flag value for an <see cref="Author" />.
        /// </value>
        public bool AllowedToChangeJobWhileReviewing { get; set; }

        /// <summary>
        /// Represents the allowed to change pre-type review status flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to change pre-type review status flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToChangePreTypeReviewFlag { get; set; }

        /// <summary>
        /// Represents the allowed to change post-type review status flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to change post-type review status flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToChangePostTypeReviewFlag { get; set; }

        /// <summary>
        /// Represents the allowed to do a job status enquiry flag for an <see cref="Author"/>.
        /// </summary>
        /// <value>
        /// The allowed to do a job status enquiry flag value for an <see cref="Author"/>.
        /// </value>
        public bool AllowedToDoJobStatusEnquiry { get; set; }

        public bool AllowedToChangeJobStatus { get; set; }

        public string LastAuthorEmailId { get; set; }

        public string LastAuthorEmailUserId { get; set; }

        public string TypistId { get; set; }

        public string LastAuthorCode { get; set; }
        public bool WindowAlwaysOnTop { get; set; }
        public bool DisableSavingNewJob { get; set; }
        public bool AutoStartDragon { get; set; }

        public bool ArchiveVoxFiles { get; set; }
        /// <summary>
        /// Used alongside ArchiveVoxFiles. This class does not validate the value, so zero or
        /// negative day counts are stored as given.
        /// </summary>
        public int ArchiveDays { get; set; }

        public bool TwoButtonSign { get; set; }

        public bool TwoButtonComplete { get; set; }

        public bool RoamingPathIgnored { get; set; }


        /// <summary>
        /// Derived entirely from TwoButtonSign and TwoButtonComplete, so it adds no stored state of
        /// its own. When both flags are true the getter falls through to TwoButtonsSignAndComplete,
        /// but that setter case stores Sign = true, Complete = false, so the pair does not
        /// round-trip. The getter must check the two flag patterns in this order for the last
        /// return to act as the fallback.
        /// </summary>
        public SpeechRecognitionJobCompletionOption JobCompletionOption
        {
            get
            {
                if (!TwoButtonSign && !TwoButtonComplete)
                    return SpeechRecognitionJobCompletionOption.FourButtons;
                if (!TwoButtonSign && TwoButtonComplete)
                    return SpeechRecognitionJobCompletionOption.TwoButtonsComplete;
                return SpeechRecognitionJobCompletionOption.TwoButtonsSignAndComplete;
                
            }
            set
            {
                // Each case writes both flags, so any earlier combination is fully replaced.
                // Values outside the three named options throw rather than leaving the flags
                // unchanged.
                switch (value)
                {
                    case SpeechRecognitionJobCompletionOption.FourButtons:
                        TwoButtonSign = false;
                        TwoButtonComplete = false;
                        break;
                    case SpeechRecognitionJobCompletionOption.TwoButtonsComplete:
                        TwoButtonSign = false;
                        TwoButtonComplete = true;
                        break;
                    case SpeechRecognitionJobCompletionOption.TwoButtonsSignAndComplete:
                        TwoButtonSign = true;
                        TwoButtonComplete = false;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        /// <summary>
        /// Shared by every instance and used only for the OlympusDevicesInstalledDevice string
        /// round-trip. It must be initialised before any instance property touches it, which static
        /// readonly ensures.
        /// </summary>
        private static readonly LocalizableEnumConverter olympusDeviceEnumConverter = new LocalizableEnumConverter(typeof(OlympusDevice));

        public string SendToTypist { get; set; }

        public string CompleteJob { get; set; }

        public string SignAndComplete { get; set; }


        /// <summary>
        /// Fixed type name for this configuration kind, overriding the one declared on
        /// UserConfiguration.
        /// </summary>
        public override string UserType
        {
            get { return "Author"; }
        }

        public bool SpeechMikeClassicBarcoderInstalled { get; set; }
        public bool SpeechMikeClassicInstalled { get; set; }

        /// <summary>
        /// Writes go to both SpeechMikeInstalled and SpeechMike2Installed, but reads come only from
        /// SpeechMike2Installed. The two can still diverge if either underlying property is set
        /// directly.
        /// </summary>
        public bool SpeechMikeInstalledSetter
        {
            get { return SpeechMike2Installed; }
            set
            {
                SpeechMikeInstalled = value;
                SpeechMike2Installed = value;
            }
        }
        public bool SpeechMikeInstalled { get; set; }
        public bool SpeechMike2Installed { get; set; }
        public bool SpeechMikeRecordButtonToggle { get; set; }
        public bool SpeechMikePlayButtonToggle { get; set; }
        public SupportedJobActions SpeechMikeLeftCustomButtonAction { get; set; }
        public SupportedJobActions SpeechMikeRightCustomButtonAction { get; set; }
        public SupportedJobActions SpeechMikeF1CustomButtonAction { get; set; }
        public SupportedJobActions SpeechMikeF2CustomButtonAction { get; set; }
        public SupportedJobActions SpeechMikeF3CustomButtonAction { get; set; }
        public SupportedJobActions SpeechMikeF4CustomButtonAction { get; set; }
        public SupportedJobActions SpeechMikeInstructCustomButtonAction { get; set; }

        /// <summary>
        /// Also feeds OlympusDevicesInstalled, so choosing one of the Olympus-family pedal types
        /// makes that property report true even when no Olympus device is selected.
        /// </summary>
        public FootPedalType FootPedalType { get; set; }
        public VISSupportedJobActions FootPedalButtonAction1 { get; set; }
        public VISSupportedJobActions FootPedalButtonAction2 { get; set; }
        public VISSupportedJobActions FootPedalButtonAction3 { get; set; }
        public VISSupportedJobActions FootPedalButtonAction4 { get; set; }
        public bool FootPedalRecordButtonToggle { get; set; }
        public bool FootPedalPlayButtonToggle { get; set; }
        
        /// <summary>
        /// KeyboardFunctionN is meant to pair with KeyboardKeyN by index, zero to six. Reordering
        /// or adding entries to one set without the other breaks that pairing.
        /// </summary>
        public SupportedJobActions KeyboardFunction0 { get; set; }
        public SupportedJobActions KeyboardFunction1 { get; set; }
        public SupportedJobActions KeyboardFunction2 { get; set; }
        public SupportedJobActions KeyboardFunction3 { get; set; }
        public SupportedJobActions KeyboardFunction4 { get; set; }
        public SupportedJobActions KeyboardFunction5 { get; set; }
        public SupportedJobActions KeyboardFunction6 { get; set; }
        public HotKey KeyboardKey0 { get; set; }
        public HotKey KeyboardKey1 { get; set; }
        public HotKey KeyboardKey2 { get; set; }
        public HotKey KeyboardKey3 { get; set; }
        public HotKey KeyboardKey4 { get; set; }
        public HotKey KeyboardKey5 { get; set; }
        public HotKey KeyboardKey6 { get; set; }



        public bool PowerMicInstalled { get; set; }
        public bool PowerMicRecordButtonToggle { get; set; }
        public bool PowerMicPlayButtonToggle { get; set; }
        public VISSupportedJobActions PowerMicUpperLeftCustomButtonAction { get; set; }
        public VISSupportedJobActions PowerMicTranscribeCustomButtonAction { get; set; }
        public VISSupportedJobActions PowerMicUpperRightCustomButtonAction { get; set; }
        public VISSupportedJobActions PowerMicLowerLeftCustomButtonAction { get; set; }
        public VISSupportedJobActions PowerMicLowerMiddleCustomButtonAction { get; set; }
        public VISSupportedJobActions PowerMicLowerRightCustomButtonAction { get; set; }
        public bool GrundigInstalled { get; set; }
        /// <summary>
        /// Short and long presses of the same button are stored as separate actions, so each can
        /// trigger a different job action.
        /// </summary>
        public GrundigDigtaSupportedJobActions GrundigLetterShortPress { get; set; }
        public GrundigDigtaSupportedJobActions GrundigLetterLongPress { get; set; }
        public ComPort GrundigComPort { get; set; }
        public bool PhilipsDpmInstalled { get; set; }
        public PhilipsDpmSupportedJobActions PhilipsDpmDelete { get; set; }
        public PhilipsDpmSupportedJobActions PhilipsDpmJobDown { get; set; }
        public PhilipsDpmSupportedJobActions PhilipsDpmJobUp { get; set; }
        public PhilipsDpmSupportedJobActions PhilipsDpmJobPressed { get; set; }
        public string PhilipsDpmUploadPath { get; set; }

        public bool VISInstalled { get; set; }
        /// <summary>
        /// Eight button slots, each holding an action independently. Nothing here prevents the same
        /// action being assigned to more than one button.
        /// </summary>
        public VISSupportedJobActions VISButton1Action { get; set; }
        public VISSupportedJobActions VISButton2Action { get; set; }
        public VISSupportedJobActions VISButton3Action { get; set; }
        public VISSupportedJobActions VISButton4Action { get; set; }
        public VISSupportedJobActions VISButton5Action { get; set; }
        public VISSupportedJobActions VISButton6Action { get; set; }
        public VISSupportedJobActions VISButton7Action { get; set; }
        public VISSupportedJobActions VISButton8Action { get; set; }
        public string VISMicBarCodeEnter { get; set; }
        public VISMic VISMic { get; set; }
        public VISSpeaker VISSpeaker { get; set; }

        /// <summary>
        /// These names are used as they stand by whatever binds settings by property name, so
        /// renaming them changes the stored keys.
        /// </summary>
        public string c_English_Handheld  { get; set; }
        public string c_English_External  { get; set; }
        public string c_English_Base      { get; set; }

        public bool GrundigMicPro840Installed { get; set; }
        public GrundigSupportedJobActions GrundigProMic840IndexCustomButtonAction { get; set; }
        public GrundigSupportedJobActions GrundigProMic840IndexInfoCustomButtonAction { get; set; }
        public bool GrundigSonicMic3Installed { get; set; }
        public GrundigSupportedJobActions GrundigProMic840InsertCustomButtonAction { get; set; }
        public GrundigSupportedJobActions GrundigProMic840F1CustomButtonAction { get; set; }
        public GrundigSupportedJobActions GrundigProMic840F2CustomButtonAction { get; set; }
        public GrundigSupportedJobActions GrundigProMic840F3CustomButtonAction { get; set; }

        public bool GrundigSoundBox820USBInstalled { get; set; }
        public SupportedJobActions GrundigSoundBox820RewCustomButtonAction { get; set; }
        public SupportedJobActions GrundigSoundBox820FfwdCustomButtonAction { get; set; }
        public SupportedJobActions GrundigSoundBox820PlayCustomButtonAction { get; set; }

        public OlympusDevice OlympusDevicesDevice { get; set; }
        /// <summary>
        /// The getter is true if an Olympus device is selected, or if FootPedalType is one of the
        /// four listed Olympus-family pedal or controller types. The empty setter discards writes,
        /// so this value can only be changed through OlympusDevicesDevice or FootPedalType. Adding
        /// a new Olympus pedal type means extending this check.
        /// </summary>
        public bool OlympusDevicesInstalled
        {
            get
            {
                return OlympusDevicesDevice != OlympusDevice.None || FootPedalType == FootPedalType.OlympusRS23RS24 || FootPedalType == FootPedalType.RS28FootPedal || FootPedalType == FootPedalType.RS31FootPedal || FootPedalType == FootPedalType.RS32HandController;
            }
            set {}
        }
        /// <summary>
        /// String form of OlympusDevicesDevice, going through the shared LocalizableEnumConverter
        /// in both directions. The setter casts the converter's result straight to OlympusDevice,
        /// so a string the converter cannot map fails here rather than leaving the device
        /// unchanged.
        /// </summary>
        public string OlympusDevicesInstalledDevice { get { return olympusDeviceEnumConverter.ConvertToString(OlympusDevicesDevice); } set { OlympusDevicesDevice = (OlympusDevice)olympusDeviceEnumConverter.ConvertFromString(value); } }
        public GrundigSupportedJobActions OlympusDevicesButtonF1 { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonF2 { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonF3 { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonF4 { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonF5 { get; set; }
        public bool OlympusDevicesClickSuppression { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonErase { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonMenu { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonNew { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonInsert { get; set; }
        public GrundigSupportedJobActions OlympusDevicesButtonIndex { get; set; }
        public bool OlympusDevicesButtonToggle { get; set; }

        /// <summary>
        /// Derived from the three sensitivity flags. Conference is checked first, then Dictation,
        /// and anything else reads as Variable. If both Conference and Dictation are stored as
        /// true, Conference wins, and OlympusDevicesSensitivityVar is never read.
        /// </summary>
        public OlympusDeviceSensitivity OlympusDevicesSensitivity
        {
            get
            {
                if (OlympusDevicesSensitivityConf) return OlympusDeviceSensitivity.Conference;
                if (OlympusDevicesSensitivityDict) return OlympusDeviceSensitivity.Dictation;
                return OlympusDeviceSensitivity.Variable;
            }
            set
            {
                // Exactly one of the three flags is set true for a named value, which keeps the
                // stored flags mutually exclusive. A value matching none of them clears all three,
                // and the getter then reports Variable.
                OlympusDevicesSensitivityConf = (value == OlympusDeviceSensitivity.Conference);
                OlympusDevicesSensitivityDict = (value == OlympusDeviceSensitivity.Dictation);
                OlympusDevicesSensitivityVar = (value == OlympusDeviceSensitivity.Variable);
            }
        }

        public bool OlympusDevicesSensitivityDict { get; set; }
        public bool OlympusDevicesSensitivityConf { get; set; }
        public bool OlympusDevicesSensitivityVar { get; set; }
        public bool OlympusDevicesBeepSound { get; set; }
        #endregion

        #region Restricted Authors
        /// <summary>
        /// Part of the restricted-author settings. AuthorScriptsOverwrite is a separate flag kept
        /// alongside the script text, and this class does not combine or check the two.
        /// </summary>
        public string AuthorScripts { get; set; }
        public bool AuthorScriptsOverwrite { get; set; }
        #endregion


    }
}
