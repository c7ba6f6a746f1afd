using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    [MetadataType(typeof(AuthorConfiguration))]
    public class AuthorConfigurationMetadata : UserConfigurationMetadata, IAuthorConfiguration
    {
        #region Group Constants

        /// <summary>
        /// Setting is grouped in group AuthorPlaybackCategory
        /// </summary>
        private const string AuthorPlaybackCategory = "AuthorPlaybackCategory";

        /// <summary>
        /// Setting is grouped in group AuthorDemographicsCategory
        /// </summary>
        private const string AuthorDemographicsCategory = "AuthorDemographicsCategory";

        /// <summary>
        /// Setting is grouped in group AuthorSpeechRecognitionCategory
        /// </summary>
        private const string AuthorSpeechRecognitionCategory = "AuthorSpeechRecognitionCategory";

        /// <summary>
        /// Setting is grouped in group SpeechMikeCategory
        /// </summary>
        private const string SpeechMikeCategory = "SpeechMikeCategory";

        /// <summary>
        /// Setting is grouped in group FootPedalCategory
        /// </summary>
        private const string FootPedalCategory = "FootPedalCategory";

        /// <summary>
        /// Setting is grouped in group KeyboardCategory
        /// </summary>
        private const string KeyboardCategory = "KeyboardCategory";

        /// <summary>
        /// Setting is grouped in group PowerMicCategory
        /// </summary>
        private const string PowerMicCategory = "PowerMicCategory";

        /// <summary>
        /// Setting is grouped in group PhilipsDpm9400Category
        /// </summary>
        private const string PhilipsDpm9400Category = "PhilipsDpmCategory";

        /// <summary>
        /// Setting is grouped in group VISCategory
        /// </summary>
        private const string VisCategory = "VISCategory";

        /// <summary>
        /// Setting is grouped in group OlympusDeviceManagerCategory
        /// </summary>
        private const string OlympusDeviceManagerCategory = "OlympusDevicesCategory";

        /// <summary>
        /// Setting is grouped in group AuthorScriptsCategory
        /// </summary>
        private const string AuthorScriptsCategory = "AuthorScriptsCategory";

        #endregion

        /// <summary>
        /// Gets the UserType
        /// </summary>
        public override string UserType
        {
            // Overrides the base class's user type with a fixed value, so every instance of this
            // class reports the same type no matter what its settings hold.
            get
            {
                // Returns the literal "Author" exactly as written. Any code that compares user
                // types against it must match this spelling and letter case.
                return "Author";
            }
        }

        /// <summary>
        /// Flag Indicating whether the AUTHOR password should be saved so it does not need to be entered to log on
        /// </summary>
        [
            Setting("{98B05B42-133A-48F0-A4FB-E18810DC82F8}"),
            Bindable(false)
        ]

        public bool AuthorSavePassword { get; set; }

        /// <summary>
        /// Holds the version of Dragon that was detected on the AUTHOR machine
        /// </summary>
        [
            Setting("{A44DFF15-94DC-45C0-9E05-32322EBB6B52}"),
            Bindable(false)
        ]
        public int DragonVersion { get; private set; }

        /// <summary>
        /// Holds the QA Virtual Channel Audio Quality
        /// </summary>
        [
            Setting("{F5E7B760-2D7A-4711-8D02-36C058D9AF01}"),
            Bindable(false)
        ]
        public string VirtualChannelAudioQuality { get; set; }

        /// <summary>
        /// Holds the author's mobile speech number
        /// </summary>
        [
            Setting("{2EFC7E8A-7D28-4D4F-92FD-CE73342A7465}"),
            Bindable(false)
        ]
        public string Mobile { get; set; }

        /// <summary>
        /// Holds the author's email address
        /// </summary>
        [
            Setting("{1A263F08-1C4F-417C-9609-CE74D59FA51C}"),
            Bindable(false)
        ]
        public string Email { get; set; }

        /// <summary>
        /// Holds the author's alternative typist
        /// </summary>
        [
            Setting("{1F472426-9154-4108-8B2F-14FC4E5C22E1}"),
            Bindable(false)
        ]
        public string AltTypist { get; set; }

        /// <summary>
        /// Holds the size of the playbar
        /// </summary>
        [
            Setting("{EC02F71E-38AC-4D10-B6AC-80EFC0003C56}"),
            Bindable(false)
        ]
        public string PlaybarSize { get; set; }

        /// <summary>
        /// Holds the user's preferred typist
        /// </summary>
        [
            Setting("{132E67A7-1B52-4434-B400-66E2CD168749}"),
            Bindable(false)
        ]
        public string PrefTypist { get; set; }

        /// <summary>
        /// Holds the LastAuthorId setting
        /// </summary>
        [
            Setting("{AE9B431E-3482-482D-80A2-D81754ACBBCF}"),
            Bindable(false)
        ]
        public string LastAuthorId { get; set; }

        /// <summary>
        /// Holds the AllowedToChangeJobRouting setting
        /// </summary>
        [
            Setting("{4651ECCF-9563-48A6-898C-D28DD0548541}"),
            Bindable(false)
        ]
        public bool AllowedToChangeJobRouting { get; set; }

        /// <summary>
        /// Holds the AllowedAdvancedJobRouting setting
        /// </summary>
        [
            Setting("{713ABF6A-6CA6-4E4B-AD10-F87A6EC7D59E}"),
            Bindable(false)
        ]
        public bool AllowedAdvancedJobRouting { get; set; }

        /// <summary>
        /// Holds the PreTypeReview setting
        /// </summary>
        [
            Setting("{F42DC914-EAE7-42BF-82E3-46B6CC7D818D}"),
            Bindable(false)
        ]
        public bool PreTypeReview { get; set; }

        /// <summary>
        /// Holds the NextJobNumber setting
        /// </summary>
        [
            Setting("{1074A6E6-3DAA-4821-ACD8-102A08C9A376}"),
            Bindable(false)
        ]
        public int NextJobNumber { get; set; }

        /// <summary>
        /// Holds the SRContext setting
        /// </summary>
        [
            Setting("{E50BDE87-1A74-442A-8097-0DFD86EABA5E}"),
            Bindable(false)
        ]
        public string SRContext { get; set; }

        /// <summary>
        /// Holds the AllowedToChangeJobType setting
        /// </summary>
        [
            Setting("{D81020FA-27B2-4A93-832D-9F561DF6F103}"),
            Bindable(false)
        ]
        public bool AllowedToChangeJobType { get; set; }

        /// <summary>
        /// Holds the AllowedToChangeDepartment setting
        /// </summary>
        [
            Setting("{E2D03F23-8B76-4285-941E-840FF19993A8}"),
            Bindable(false)
        ]
        public bool AllowedToChangeDepartment { get; set; }

        /// <summary>
        /// Holds the AllowedToDictate setting
        /// </summary>
        [
            Setting("{63365166-ACD7-4C82-8A09-53DDA22309F8}"),
            Bindable(false)
        ]
        public bool AllowedToDictate { get; set; }

        /// <summary>
        /// Holds the AllowedToReview setting
        /// </summary>
        [
            Setting("{58B35051-062E-4328-AB5A-58FC899E3114}"),
            Bindable(false)
        ]
        public bool AllowedToReview { get; set; }

        /// <summary>
        /// Holds the AllowedToChangePriority setting
        /// </summary>
        [
            Setting("{B3B181D5-3BA6-406F-992B-5893E1E02422}"),
            Bindable(false)
        ]
        public bool AllowedToChangePriority { get; set; }

        /// <summary>
        /// Holds the AllowedToChangeJobWhileReviewing setting
        /// </summary>
        [
            Setting("{EE39F7F2-4EFC-45B5-B027-E5E73FC6F17F}"),
            Bindable(false)
        ]
        public bool AllowedToChangeJobWhileReviewing { get; set; }

        /// <summary>
        /// Holds the AllowedToChangePreTypeReviewFlag setting
        /// </summary>
        [
            Setting("{BD92B383-900E-459B-9182-84E96F209906}"),
            Bindable(false)
        ]
        public bool AllowedToChangePreTypeReviewFlag { get; set; }

        /// <summary>
        /// Holds the AllowedToChangePostTypeReviewFlag setting
        /// </summary>
        [
            Setting("{B0F53BBC-CEAA-4F27-AB1E-FE12855479EF}"),
            Bindable(false)
        ]
        public bool AllowedToChangePostTypeReviewFlag { get; set; }

        /// <summary>
        /// Holds the AllowedToDoJobStatusEnquiry setting
        /// </summary>
        [
            Setting("{974AF7ED-7A77-470F-A8CA-DB55DF442163}"),
            Bindable(false)
        ]
        public bool AllowedToDoJobStatusEnquiry { get; set; }

        /// <summary>
        /// Holds the AllowedToChangeJobStatus setting
        /// </summary>
        [
            Setting("{154F12F1-43FC-47DE-842D-8A9EB230DAC6}"),
            Bindable(false)
        ]
        public bool AllowedToChangeJobStatus { get; set; }

        /// <summary>
        /// Holds the LastAuthorEmailId setting
        /// </summary>
        [
            Setting("{103CF57A-F855-436D-BE82-6A13F9DCA506}"),
            Bindable(false)
        ]
        public string LastAuthorEmailId { get; set; }

        /// <summary>
        /// Holds the LastAuthorEmailUserId setting
        /// </summary>
        [
            Setting("{392C3B54-131C-4485-AEB3-8B4F32A1737D}"),
            Bindable(false)
        ]
        public string LastAuthorEmailUserId { get; set; }

        /// <summary>
        /// Holds the TypistId setting
        /// </summary>
        [
            Setting("{784DBF6A-2E0B-4C85-8880-2B54435A8FA2}"),
            Bindable(false)
        ]
        public string TypistId { get; set; }

        /// <summary>
        /// Holds the LastAuthorCode setting
        /// </summary>
        [
            Setting("{6CCFE9B1-5E92-474F-B4B6-5A0C5C64A514}"),
            Bindable(false)
        ]
        public string LastAuthorCode { get; set; }

        /// <summary>
        /// Holds the AUTHOR dictation microphone
        /// </summary>
        [
            Setting("{55BBC56B-E227-45A7-BD2D-756EC188F144}"),
            Range(0, 10),
            DefaultValue(5), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "MicrophoneName", Description = "MicrophoneDescription")
        ]
        public int Microphone { get; set; }

        /// <summary>
        /// Flag indicating whether the playback control always should stay on top of controls
        /// </summary>
        [
            Setting("{435F3A14-DCD4-4D49-ABB9-ABBBFA8E94D6}"), 
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "WindowAlwaysOnTopName", Description = "WindowAlwaysOnTopDescription")
        ]
        public bool WindowAlwaysOnTop { get; set; }

        /// <summary>
        /// Flag indicating whether AUTHOR should ask the user to enter a department when creating a job
        /// </summary>
        [
            Setting("{1A119AC2-218D-4323-9CD6-74FC5972C6CA}"), 
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "AskForDepartmentName", Description = "AskForDepartmentDescription")
        ]
        public bool AskForDepartment { get; set; }

        /// <summary>
        /// Flag indicating whether AUTHOR should ask the user to enter a jobtype when creating a job
        /// </summary>
        [
            Setting("{4B56008B-CC4B-4333-B898-0F8D4D7FFEC8}"), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "AskForJobtypeName", Description = "AskForJobtypeDescription")
        ]
        public bool AskForJobType { get; set; }

        /// <summary>
        /// Flag indicating whether newly created jobs should immediately start being dictated
        /// </summary>
        [
            Setting("{4334411E-EE59-4F91-BA33-BFE3AB1E91C2}"), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "AutostartNewJobName", Description = "AutostartNewJobDescription")
        ]
        public bool AutostartNewJob { get; set; }

        /// <summary>
        /// Flag indicating whether fields with no value should take the value from the previous record, or whether they should be left empty
        /// </summary>
        [
            Setting("{6D303E6E-D2B7-47C4-AB63-58EE57869A39}"), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "ReuseKeyfieldName", Description = "ReuseKeyfieldDescription")
        ]
        public bool ReuseKeyfield { get; set; }

        /// <summary>
        /// Flag indicating whether the jobs list should fully refresh at intervals, or whether only the current selected job, and any jobs already in the list but created subsequently, should be refreshed
        /// </summary>
        [
            Setting("{027327DE-2E31-4992-B745-3E3821E155CE}"), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "JobRecordsAutoRefreshName", Description = "JobRecordsAutoRefreshDescription")
        ]
        public bool JobRecordsAutoRefresh { get; set; }

        /// <summary>
        /// Determines the interval period between forced refreshes of the jobs list
        /// </summary>
        [
            Setting("{DCEF68D7-3157-4BA5-9FC0-0C9736E4ADFF}"),
            Range(15, 999), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "JobRecordsRefreshIntervalName", Description = "JobRecordsRefreshIntervalDescription")
        ]
        public int JobRecordsRefreshInterval { get; set; }

        /// <summary>
        /// Flag indicating whether the reading pane in the author application should be displayed at startup
        /// </summary>
        [
            Setting("{CD84D0ED-A3EC-48E0-A1BF-4AD041CC2E91}"),
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "ReadingPaneDisplayedAuthorName", Description = "ReadingPaneDisplayedAuthorDescription")
        ]
        public bool ReadingPaneDisplayed { get; set; }

        /// <summary>
        /// Holds the support page URL
        /// </summary>
        [
            Setting("{F9663EFB-247F-43D8-9E31-58B5F0C31A06}"),
            DefaultValue("https://www.vendor.example/healthcare/support.html"), RegularExpression(@"^(http|https|ftp)\://[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,3}(:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$"), Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 100, Name = "SupportPageURLName", Description = "SupportPageURLDescription")
        ]
        public string SupportPageURL { get; set; }

        /// <summary>
        /// Holds the Disable saving new jobs flag
        /// </summary>
        [
            Setting("{DE2BE1CA-D18E-46BC-A1E6-E2D0023600B0}"),
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 110, Name = "DisableSavingNewJobName", Description = "DisableSavingNewJobDescription")
        ]
        public bool DisableSavingNewJob { get; set; }

        /// <summary>
        /// Flag Indicating whether the AUTHOR Vox files to be archived
        /// </summary>
        [
            Setting("{23A74A55-89F3-4016-8269-916413ACDC27}"),
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 120, Name = "ArchiveVoxFilesName", Description = "ArchiveVoxFilesDescription")
        ]
        public bool ArchiveVoxFiles { get; set; }

        /// <summary>
        /// Indicates the number of days to automatically archive Vox files
        /// </summary>
        [
            Setting("{0773E029-6FF6-44C3-8CCB-B499E234FD93}"),
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 130, Name = "ArchiveDaysName", Description = "ArchiveDaysDescription")
        ]
        public int ArchiveDays { get; set; }

        /// <summary>
        /// Indicates whether the AUTHOR Station should be prevented going offline
        /// </summary>
        [
            Setting("{5E08D311-3E11-4784-A0BF-15E7F407BC47}"),
            Display(GroupName = AuthorPlaybackCategory, ResourceType = typeof(Properties.Resources), Order = 140, Name = "AuthorNeverGoOffline", Description = "AuthorNeverGoOfflineDescription")
        ]
        public bool NeverGoOffline { get; set; }

        /// <summary>
        /// Indicates whether the AUTHOR Station should not allow a user to skip from a user field while entering demographics
        /// </summary>
        [
            Setting("{0E0CEA34-CAB1-44CE-91F8-0E28534E3B70}"),
            Display(GroupName = AuthorDemographicsCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "NotAllowedToSkipUserFieldName", Description = "NotAllowedToSkipUserFieldDescription")
        ]
        public bool NotAllowedToSkipUserField { get; set; }

        /// <summary>
        /// Indicates whether the AUTHOR Station should show an error if a user does not enter any data for a user field while entering demographics
        /// </summary>
        [
            Setting("{BA93F759-D46E-4778-8DB3-0BBC263F1800}"),
            Display(GroupName = AuthorDemographicsCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "ShowErrorIfUserFieldSkippedName", Description = "ShowErrorIfUserFieldSkippedDescription")
        ]
        public bool ShowErrorIfUserFieldSkipped { get; set; }

        /// <summary>
        /// Indicates whether the AUTHOR Station should allow a user to enter less data in a user field than it's length
        /// </summary>
        [
            Setting("{3801FD61-69F0-48C9-8840-FCEACE28A236}"),
            Display(GroupName = AuthorDemographicsCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "AllowLessDataInUserFieldName", Description = "AllowLessDataInUserFieldDescription")
        ]
        public bool AllowLessDataInUserField { get; set; }

        /// <summary>
        /// Holds the Speech Recognition engine to use on this Author machine
        /// </summary>
        [
            Setting("{5DEEAF0D-20A8-447C-8A0B-743D6DFA122E}"), 
            Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "SREngineName", Description = "SREngineDescription")
        ]
        public SpeechRecognitionEngine SREngine { get; set; }

        /// <summary>
        /// Determines the foreground recognition mode of the speech recognition engine.
        /// </summary>
        [
            Setting("{B23BF26F-D38B-4B83-9FD6-9C1D9FA80C02}"),
            Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "SRForegroundRecognitionName", Description = "SRForegroundRecognitionDescription")
        ]
        public Data.Enums.ForegroundRecognition SRForegroundRecognition { get; set; }

        /// <summary>
        /// Flag indicating whether the speech recognition engine should be server based, or should be local to the author machine
        /// </summary>
        [
            Setting("{7F7CE873-32C8-4E93-B4D2-0310EB6E06CA}"),
            DefaultValue(false), Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "SRServerRecognitionName", Description = "SRServerRecognitionDescription")
        ]
        public bool SRServerRecognition { get; set; }

        /// <summary>
        /// Flag indicating whether Author will auto start Dragon if there are no profiles open, assuming Author is configured to use Dragon as it's Speech recognition engine
        /// </summary>
        [
            Setting("{1CF71008-A4BF-4289-8D63-2A0EE49FDB21}"),
            DefaultValue(false), Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "AutoStartDragonName", Description = "AutoStartDragonDescription")
        ]
        public bool AutoStartDragon { get; set; }

        /// <summary>
        /// Indicates how to end a job via macro in dragon.
        /// </summary>
        [
            Setting("{7314DCC4-6518-4A05-92C4-C2B9B5D3E9B5}"),
            Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "JobCompletionOptionName", Description = "JobCompletionOptionDescription")
        ]
        public SpeechRecognitionJobCompletionOption JobCompletionOption { get; set; }

        /// <summary>
        /// Holds the Dragon macro used to send to typist
        /// </summary>
        [
            Setting("{EEC4B6C9-3A15-4648-BAF3-4ECCA43C770F}"),
            DefaultValue(""), Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "SendToTypistName", Description = "SendToTypistDescription")
        ]
        public string SendToTypist { get; set; }
    
        /// <summary>
        /// Holds the Dragon macro used to complete a job without signing it
        /// </summary>
        [
            Setting("{9C743005-EC94-4892-ACB5-C24EC0B68AFB}"),
            DefaultValue(""), Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 100, Name = "CompleteJobName", Description = "CompleteJobDescription")
        ]
        public string CompleteJob { get; set; }
    
        /// <summary>
        /// Holds the Dragon macro used to sign and complete job
        /// </summary>
        [
            Setting("{D23A47D5-A51E-4B27-A317-CF4274D800CE}"),
            DefaultValue(""), Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 110, Name = "SignAndCompleteName", Description = "SignAndCompleteDescription")
        ]
        public string SignAndComplete { get; set; }
    
        /// <summary>
        /// Flag indicating whether the roaming path is ignored
        /// </summary>
        [
            Setting("{64A0EE22-A0AB-46C3-9AE4-DFF9E04B74E2}"),
            DefaultValue(false), Display(GroupName = AuthorSpeechRecognitionCategory, ResourceType = typeof(Properties.Resources), Order = 120, Name = "RoamingPathIgnoredName", Description = "RoamingPathIgnoredDescription")
        ]
        public bool RoamingPathIgnored { get; set; }

        /// <summary>
        /// Flag indicating whether SpeechMike recording support is enabled in AUTHOR
        /// </summary>
        [
            Setting("{48FBDF7B-793E-410F-ACB5-D186504FAA2F}"), 
            Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "SpeechMikeInstalledName", Description = "SpeechMikeInstalledDescription")
        ]
        public bool SpeechMikeInstalledSetter { get; set; }

        /// <summary>
        /// Flag indicating whether SpeechMike recording support is enabled in AUTHOR
        /// </summary>
        public bool SpeechMikeInstalled { get; set; }

        /// <summary>
        /// Flag indicating whether SpeechMike2 recording support is enabled in AUTHOR
        /// </summary>
        public bool SpeechMike2Installed { get; set; }

        /// <summary>
        /// Determines the operation of the left custom button in AUTHOR
        /// </summary>
        [
            Setting("{2B844E17-7FFF-4DCF-B2E8-7DF078B4043B}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "SpeechMikeLeftCustomButtonActionName", Description = "SpeechMikeLeftCustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeLeftCustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the right custom button in AUTHOR
        /// </summary>
        [
            Setting("{AEA9D99D-171C-4654-9D65-547982DCF8AF}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "SpeechMikeRightCustomButtonActionName", Description = "SpeechMikeRightCustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeRightCustomButtonAction { get; set; }

        /// <summary>
        /// Flag indicating whether SpeechMike Record button should work as toggle (press to turn on and off) or as a latch, (press and hold to talk, release to finish)
        /// </summary>
        [
            Setting("{A060E4CB-45AB-478B-BE41-10AA88CEE8C8}"), 
            Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "SpeechMikeRecordButtonToggleName", Description = "SpeechMikeRecordButtonToggleDescription")
        ]
        public bool SpeechMikeRecordButtonToggle { get; set; }

        /// <summary>
        /// Flag indicating whether SpeechMike Play button should work as toggle (press to turn on and off) or as a latch, (press and hold to play, release to stop) 
        /// </summary>
        [
            Setting("{FEDD4FE3-DA77-48DB-9015-C61A0E4C2970}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "SpeechMikePlayButtonToggleName", Description = "SpeechMikePlayButtonToggleDescription")
        ]
        public bool SpeechMikePlayButtonToggle { get; set; }

        /// <summary>
        /// Flag indicating whether the SpeechMike Classic Bar coder is installed (button 4 only)
        /// </summary>
        [
            Setting("{124F6E98-1D85-457B-AD36-62EAAF47B619}"), 
            Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "SpeechMikeClassicBarcoderInstalledName", Description = "SpeechMikeClassicBarcoderInstalledDescription")
        ]
        public bool SpeechMikeClassicBarcoderInstalled { get; set; }

        /// <summary>
        /// Flag indicating whether the SpeechMike Classic Bar coder is installed (buttons 1, 2, 3 and 4)
        /// </summary>
        [
            Setting("{98664523-D4F8-4FF5-82B0-2ECD04E197B7}"), 
            Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "SpeechMikeClassicInstalledName", Description = "SpeechMikeClassicInstalledDescription")
        ]
        public bool SpeechMikeClassicInstalled { get; set; }

        /// <summary>
        /// Determines the operation of the F1 custom button in AUTHOR
        /// </summary>
        [
            Setting("{1B2CA02B-1A49-4D38-B44C-4F008307635A}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "SpeechMikeF1CustomButtonActionName", Description = "SpeechMikeF1CustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeF1CustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the F2 custom button in AUTHOR
        /// </summary>
        [
            Setting("{3256C552-59F0-4C0D-8502-C8796AA2E959}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "SpeechMikeF2CustomButtonActionName", Description = "SpeechMikeF2CustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeF2CustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the F3 custom button in AUTHOR
        /// </summary>
        [
            Setting("{90809B2C-4781-492A-8FE0-75AA9587F6F1}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 100, Name = "SpeechMikeF3CustomButtonActionName", Description = "SpeechMikeF3CustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeF3CustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the F4 custom button in AUTHOR
        /// </summary>
        [
            Setting("{43531BE4-1949-4154-A936-184555E0106D}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 110, Name = "SpeechMikeF4CustomButtonActionName", Description = "SpeechMikeF4CustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeF4CustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the Instruct custom button in AUTHOR
        /// </summary>
        [
            Setting("{AA1CEC00-CCC5-410C-B30E-51B13900C3E2}"), Display(GroupName = SpeechMikeCategory, ResourceType = typeof(Properties.Resources), Order = 120, Name = "SpeechMikeInstructCustomButtonActionName", Description = "SpeechMikeInstructCustomButtonActionDescription")
        ]
        public Data.Enums.SupportedJobActions SpeechMikeInstructCustomButtonAction { get; set; }

        /// <summary>
        /// Determines what type of foot pedal to use on the machine
        /// </summary>
        [
            Setting("{66B6787A-31A9-44BA-B503-954C01C6A897}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "FootPedalTypeName", Description = "FootPedalTypeDescription")
        ]
        public FootPedalType FootPedalType { get; set; }

        /// <summary>
        /// Determines the operation of the first button on the foot pedal
        /// </summary>
        [
            Setting("{78FDC363-685D-492B-8BA5-DD04E9FDED6C}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "FootPedalButtonAction1Name", Description = "FootPedalButtonAction1Description")
        ]
        public VISSupportedJobActions FootPedalButtonAction1 { get; set; }

        /// <summary>
        /// Determines the operation of the second button on the foot pedal
        /// </summary>
        [
            Setting("{6177898A-672C-4B80-ADC6-12684B5E6816}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "FootPedalButtonAction2Name", Description = "FootPedalButtonAction2Description")
        ]
        public VISSupportedJobActions FootPedalButtonAction2 { get; set; }

        /// <summary>
        /// Determines the operation of the third button on the foot pedal
        /// </summary>
        [
            Setting("{2B3324B6-80ED-4A05-B7A7-46B2D816A1C9}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "FootPedalButtonAction3Name", Description = "FootPedalButtonAction3Description")
        ]
        public VISSupportedJobActions FootPedalButtonAction3 { get; set; }

        /// <summary>
        /// Determines the operation of the fourth button on the foot pedal
        /// </summary>
        [
            Setting("{689A1708-FB31-472F-B27D-3FD313D558FD}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "FootPedalButtonAction4Name", Description = "FootPedalButtonAction4Description")
        ]
        public VISSupportedJobActions FootPedalButtonAction4 { get; set; }

        /// <summary>
        /// Flag indicating whether the Footpedal Record button should work as toggle (press to turn on and off) or as a latch, (press and hold to talk, release to finish)
        /// </summary>
        [
            Setting("{68C371D8-885B-4D8F-B76C-88F20E89577C}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "FootPedalRecordButtonToggleName", Description = "FootPedalRecordButtonToggleDescription")
        ]
        public bool FootPedalRecordButtonToggle { get; set; }

        /// <summary>
        /// Flag indicating whether the Footpedal Play button should work as toggle (press to turn on and off) or as a latch, (press and hold to play, release to stop)
        /// </summary>
        [
            Setting("{3CC41FC6-6CA3-4A2C-9F71-2783D8A66E44}"), Display(GroupName = FootPedalCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "FootPedalPlayButtonToggleName", Description = "FootPedalPlayButtonToggleDescription")
        ]
        public bool FootPedalPlayButtonToggle { get; set; }

        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{73358CCC-DF79-4306-9961-6E4233DA0AAF}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "KeyboardKey0Name", Description = "KeyboardKey0Description")
        ]
        public HotKey KeyboardKey0 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{669D8A03-6FC2-4C41-8B91-2B1AF0886D6B}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "KeyboardFunction0Name", Description = "KeyboardFunction0Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction0 { get; set; }
        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{805DDD0C-B866-4728-BCBC-C9A07DD3E5CD}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "KeyboardKey1Name", Description = "KeyboardKey1Description")
        ]
        public HotKey KeyboardKey1 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{73B8FE70-B003-4562-A636-17728717D1A9}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "KeyboardFunction1Name", Description = "KeyboardFunction1Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction1 { get; set; }
        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{935D6B75-B663-4E38-BE6E-9114E756BDE1}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "KeyboardKey2Name", Description = "KeyboardKey2Description")
        ]
        public HotKey KeyboardKey2 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{D526212D-B9B4-4D1F-B6C0-C39F1CB63356}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "KeyboardFunction2Name", Description = "KeyboardFunction2Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction2 { get; set; }
        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{E48313F1-4F5D-40D6-97ED-11E07E708969}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "KeyboardKey3Name", Description = "KeyboardKey3Description")
        ]
        public HotKey KeyboardKey3 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{EFE85EE7-B9F9-478E-87F3-001A935E1309}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "KeyboardFunction3Name", Description = "KeyboardFunction3Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction3 { get; set; }
        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{F84817E0-A05C-4962-A93B-23A3E9A8DA54}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "KeyboardKey4Name", Description = "KeyboardKey4Description")
        ]
        public HotKey KeyboardKey4 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{378AC595-E81B-421A-997A-7C999B92FA1D}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 100, Name = "KeyboardFunction4Name", Description = "KeyboardFunction4Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction4 { get; set; }
        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{9C7D7594-49EC-41BA-B85C-E7C367A3FF70}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 110, Name = "KeyboardKey5Name", Description = "KeyboardKey5Description")
        ]
        public HotKey KeyboardKey5 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{F1905C97-6463-4CE3-A635-05E23C4AC2DC}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 120, Name = "KeyboardFunction5Name", Description = "KeyboardFunction5Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction5 { get; set; }
        /// <summary>
        /// Holds the key used to control dictation and playback functions with a keyboard within AUTHOR
        /// </summary>
        [
            Setting("{E3035C1E-E569-4055-A9F0-131BA6634F09}"), 
            Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 130, Name = "KeyboardKey6Name", Description = "KeyboardKey6Description")
        ]
        public HotKey KeyboardKey6 { get; set; }
        /// <summary>
        /// Holds the function to perform with the keyboard control within AUTHOR
        /// </summary>
        [
            Setting("{A33FEBF3-6AE0-472B-9547-C55280B0D417}"), Display(GroupName = KeyboardCategory, ResourceType = typeof(Properties.Resources), Order = 140, Name = "KeyboardFunction6Name", Description = "KeyboardFunction6Description")
        ]
        public Data.Enums.SupportedJobActions KeyboardFunction6 { get; set; }

        /// <summary>
        /// Flag indicating whether Philips PowerMic recording support is enabled in AUTHOR
        /// </summary>
        [
            Setting("{F13F857D-C2F6-46B1-9659-7794ED7F634F}"), 
            Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "PowerMicInstalledName", Description = "PowerMicInstalledDescription")
        ]
        public bool PowerMicInstalled { get; set; }

        /// <summary>
        /// Determines the operation of the UpperLeft custom button(Help) in AUTHOR
        /// </summary>
        [
            Setting("{0C4ED748-8B1B-467F-8F64-37245A48794A}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "PowerMicUpperLeftCustomButtonActionName", Description = "PowerMicUpperLeftCustomButtonActionDescription")
        ]
        public VISSupportedJobActions PowerMicUpperLeftCustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the Transcribe custom button in AUTHOR
        /// </summary>
        [
            Setting("{87FC6C14-1E65-4C5F-B45B-FA860B77840B}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "PowerMicTranscribeCustomButtonActionName", Description = "PowerMicTranscribeCustomButtonActionDescription")
        ]
        public VISSupportedJobActions PowerMicTranscribeCustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the UpperRight custom button in AUTHOR
        /// </summary>
        [
            Setting("{538CB29E-DAF5-4C5B-8B7D-D0C6CDA4DE93}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "PowerMicUpperRightCustomButtonActionName", Description = "PowerMicUpperRightCustomButtonActionDescription")
        ]
        public VISSupportedJobActions PowerMicUpperRightCustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the LowerLeft custom button in AUTHOR
        /// </summary>
        [
            Setting("{4063D277-3180-45A7-B239-FB1696DBE0C6}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "PowerMicLowerLeftCustomButtonActionName", Description = "PowerMicLowerLeftCustomButtonActionDescription")
        ]
        public VISSupportedJobActions PowerMicLowerLeftCustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the LowerMiddle custom button in AUTHOR
        /// </summary>
        [
            Setting("{F06991E8-2893-4B57-887E-6F4B603C4703}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "PowerMicLowerMiddleCustomButtonActionName", Description = "PowerMicLowerMiddleCustomButtonActionDescription")
        ]
        public VISSupportedJobActions PowerMicLowerMiddleCustomButtonAction { get; set; }

        /// <summary>
        /// Determines the operation of the LowerRight custom button in AUTHOR
        /// </summary>
        [
            Setting("{8DE546DE-1AC9-4CB0-99D4-C0D18D3AC212}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "PowerMicLowerRightCustomButtonActionName", Description = "PowerMicLowerRightCustomButtonActionDescription")
        ]
        public VISSupportedJobActions PowerMicLowerRightCustomButtonAction { get; set; }

        /// <summary>
        /// Flag indicating whether Philips Powermic Record button should work as toggle (press to turn on and off) or as a latch, (press and hold to talk, release to finish)
        /// </summary>
        [
            Setting("{558C3DBA-5E21-4E02-8B67-6FE0223928C3}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "PowerMicRecordButtonToggleName", Description = "PowerMicRecordButtonToggleDescription")
        ]
        public bool PowerMicRecordButtonToggle { get; set; }

        /// <summary>
        /// Flag indicating whether Philips Powermic Play button should work as toggle (press to turn on and off) or as a latch, (press and hold to play, release to stop) 
        /// </summary>
        [
            Setting("{D26E921F-6C72-4E3F-8909-FC5FE106EA81}"), Display(GroupName = PowerMicCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "PowerMicPlayButtonToggleName", Description = "PowerMicPlayButtonToggleDescription")
        ]
        public bool PowerMicPlayButtonToggle { get; set; }

        /// <summary>
        /// Flag indicating whether the Philips DPM 9400 is installed
        /// </summary>
        [
            Setting("{E468136E-41A3-456D-9448-52035B0326D7}"), 
            Display(GroupName = PhilipsDpm9400Category, ResourceType = typeof(Properties.Resources), Order = 10, Name = "PhilipsDpmInstalledName", Description = "PhilipsDpmInstalledDescription")
        ]
        public bool PhilipsDpmInstalled { get; set; }

        /// <summary>
        /// Determines the operation of the delete action on the Philips DPM 9400
        /// </summary>
        [
            Setting("{998E5B8A-3469-4F47-BFF8-0909D21F9527}"), Display(GroupName = PhilipsDpm9400Category, ResourceType = typeof(Properties.Resources), Order = 20, Name = "PhilipsDpmDeleteName", Description = "PhilipsDpmDeleteDescription")
        ]
        public PhilipsDpmSupportedJobActions PhilipsDpmDelete { get; set; }

        /// <summary>
        /// Determines the operation of the Job down action on the Philips DPM 9400
        /// </summary>
        [
            Setting("{3CD1817E-0EC8-4838-8B0E-63FDC47C3CA8}"), Display(GroupName = PhilipsDpm9400Category, ResourceType = typeof(Properties.Resources), Order = 30, Name = "PhilipsDpmJobDownName", Description = "PhilipsDpmJobDownDescription")
        ]
        public PhilipsDpmSupportedJobActions PhilipsDpmJobDown { get; set; }

        /// <summary>
        /// Determines the operation of the Job up action on the Philips DPM 9400
        /// </summary>
        [
            Setting("{FC414898-4B5D-4A47-BAB0-9CA5753FF463}"), Display(GroupName = PhilipsDpm9400Category, ResourceType = typeof(Properties.Resources), Order = 40, Name = "PhilipsDpmJobUpName", Description = "PhilipsDpmJobUpDescription")
        ]
        public PhilipsDpmSupportedJobActions PhilipsDpmJobUp { get; set; }

        /// <summary>
        /// Determines the operation of the job pressed action on the Philips DPM 9400
        /// </summary>
        [
            Setting("{6CBAAC35-7BD3-4F48-99A4-C78B5B197FA6}"), Display(GroupName = PhilipsDpm9400Category, ResourceType = typeof(Properties.Resources), Order = 50, Name = "PhilipsDpmJobPressedName", Description = "PhilipsDpmJobPressedDescription")
        ]
        public PhilipsDpmSupportedJobActions PhilipsDpmJobPressed { get; set; }

        /// <summary>
        /// Holds the path used to determine if a Philips DPM is connected
        /// </summary>
        [
            Setting("{4E9E2E65-819D-482F-92A0-C85FD5926AA6}"),
            DefaultValue(""), Display(GroupName = PhilipsDpm9400Category, ResourceType = typeof(Properties.Resources), Order = 60, Name = "PhilipsDpmUploadPathName", Description = "PhilipsDpmUploadPathDescription")
        ]
        public string PhilipsDpmUploadPath { get; set; }

        /// <summary>
        /// Flag indicating whether the VIS is installed
        /// </summary>
        [
            Setting("{78C176CB-EC8E-4820-B1D0-2D44F53D07BB}"), 
            Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "VISInstalledName", Description = "VISInstalledDescription")
        ]
        public bool VISInstalled { get; set; }

        /// <summary>
        /// Determines the operation of the first button on the VIS mic
        /// </summary>
        [
            Setting("{596B9C0A-CDC5-476B-A716-AC2DD0D9E5A5}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "VISButton1ActionName", Description = "VISButton1ActionDescription")
        ]
        public VISSupportedJobActions VISButton1Action { get; set; }

        /// <summary>
        /// Determines the operation of the second button on the VIS mic
        /// </summary>
        [
            Setting("{408B3C3A-1E34-445D-96B1-45586E32C338}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "VISButton2ActionName", Description = "VISButton2ActionDescription")
        ]
        public VISSupportedJobActions VISButton2Action { get; set; }

        /// <summary>
        /// Determines the operation of the third button on the VIS mic
        /// </summary>
        [
            Setting("{385246DB-D9C7-4075-8C14-FC9772817D28}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "VISButton3ActionName", Description = "VISButton3ActionDescription")
        ]
        public VISSupportedJobActions VISButton3Action { get; set; }

        /// <summary>
        /// Determines the operation of the fourth button on the VIS mic
        /// </summary>
        [
            Setting("{806E6723-DED9-4A64-A7E8-6491BF020627}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "VISButton4ActionName", Description = "VISButton4ActionDescription")
        ]
        public VISSupportedJobActions VISButton4Action { get; set; }

        /// <summary>
        /// Determines the operation of the fifth button on the VIS mic
        /// </summary>
        [
            Setting("{199B616E-E3F9-4ACB-AC4E-FDCE20FF78D3}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "VISButton5ActionName", Description = "VISButton5ActionDescription")
        ]
        public VISSupportedJobActions VISButton5Action { get; set; }

        /// <summary>
        /// Determines the operation of the sixth button on the VIS mic
        /// </summary>
        [
            Setting("{3DC9C39A-DC0B-49C6-9EC5-88F8D798FD7E}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "VISButton6ActionName", Description = "VISButton6ActionDescription")
        ]
        public VISSupportedJobActions VISButton6Action { get; set; }

        /// <summary>
        /// Determines the operation of the seventh button on the VIS mic
        /// </summary>
        [
            Setting("{9EEEB120-6309-4922-93C0-B143D06EB1EC}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "VISButton7ActionName", Description = "VISButton7ActionDescription")
        ]
        public VISSupportedJobActions VISButton7Action { get; set; }

        /// <summary>
        /// Determines the operation of the eighth button on the VIS mic
        /// </summary>
        [
            Setting("{996DBDDB-CF63-4D28-A969-C9F1FFF747BD}"), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "VISButton8ActionName", Description = "VISButton8ActionDescription")
        ]
        public VISSupportedJobActions VISButton8Action { get; set; }

        /// <summary>
        /// Determines which mic input device to use on the VIS mic
        /// </summary>
        [
            Setting("{05B3BD85-B988-46B2-AE66-90CCB38568C4}"),
            DefaultValue(VISMic.Handheld), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 100, Name = "VISMicName", Description = "VISMicDescription")
        ]
        public VISMic VISMic { get; set; }

        /// <summary>
        /// Determines which mic output to use on the VIS mic
        /// </summary>
        [
            Setting("{FA67C3E9-FC60-4EFD-8B6D-888E3D39ACC4}"),
            DefaultValue(VISSpeaker.Handheld), Display(GroupName = VisCategory, ResourceType = typeof(Properties.Resources), Order = 110, Name = "VISSpeakerName", Description = "VISSpeakerDescription")
        ]
        public VISSpeaker VISSpeaker { get; set; }

        /// <summary>
        /// Holds the Barcode for the VIS Enter button
        /// </summary>
        [
            Setting("{1E33914C-9A75-4BF5-AE2B-921A161C1D62}"),
            Bindable(false)
        ]
        public string VISMicBarCodeEnter { get; set; }

        /// <summary>
        /// Holds the VIS Player Handheld connection
        /// </summary>
        [
            Setting("{D9B471B9-7004-45C4-8FF8-E9A974EF2DF5}"), Bindable(false)
        ]
        public string c_English_Handheld { get; set; }

        /// <summary>
        /// Holds the VIS Player External (microphone) connection
        /// </summary>
        [
            Setting("{E19EBC01-6E3D-43BC-9885-A7D98A0CB5EE}"), Bindable(false)
        ]
        public string c_English_External { get; set; }

        /// <summary>
        /// Holds the VIS Player Base connection
        /// </summary>
        [
            Setting("{CE9AB40E-9DA7-4001-88D2-96BAB388BE2B}"), Bindable(false)
        ]
        public string c_English_Base { get; set; }

        /// <summary>
        /// Holds the type of Olympus Device to use
        /// </summary>
        [
            Setting("{853604A2-C604-4C63-8049-F6DF4610389A}"),
            Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "OlympusDevicesDeviceName", Description = "OlympusDevicesDeviceDescription")
        ]
        public OlympusDevice OlympusDevicesDevice { get; set; }

        /// <summary>
        /// Determines the ERASE operation on the Olympus Device
        /// </summary>
        [
            Setting("{0A3991AF-F5AD-4C39-954C-9A181DE761FA}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 30, Name = "OlympusDeviceButtonEraseName", Description = "OlympusDeviceButtonEraseDescription")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonErase { get; set; }

        /// <summary>
        /// Determines the MENU operation on the Olympus Device
        /// </summary>
        [
            Setting("{A657DABA-4552-4964-B17A-84B9F183CD98}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 40, Name = "OlympusDeviceButtonMenuName", Description = "OlympusDeviceButtonMenuDescription")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonMenu { get; set; }

        /// <summary>
        /// Determines the NEW operation on the Olympus Device
        /// </summary>
        [
            Setting("{94094DF6-0C20-4DA2-8909-E8284DA3C642}"),
            DefaultValue(GrundigSupportedJobActions.NextJob), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 50, Name = "OlympusDeviceButtonNewName", Description = "OlympusDeviceButtonNewDescription")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonNew { get; set; }

        /// <summary>
        /// Determines the INSERT operation on the Olympus Device
        /// </summary>
        [
            Setting("{35EFF46D-271C-487E-8EE0-204F5A1162C9}"),
            DefaultValue(GrundigSupportedJobActions.InsertMode), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 60, Name = "OlympusDeviceButtonInsertName", Description = "OlympusDeviceButtonInsertDescription")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonInsert { get; set; }

        /// <summary>
        /// Determines the F1 operation on the Olympus Device
        /// </summary>
        [
            Setting("{75E08694-522F-4AE1-BFCC-1A89D075D386}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 70, Name = "OlympusDeviceButtonF1Name", Description = "OlympusDeviceButtonF1Description")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonF1 { get; set; }

        /// <summary>
        /// Determines the F2 operation on the Olympus Device
        /// </summary>
        [
            Setting("{908EC09C-64C2-449C-9677-17DF76D41099}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 80, Name = "OlympusDeviceButtonF2Name", Description = "OlympusDeviceButtonF2Description")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonF2 { get; set; }

        /// <summary>
        /// Determines the F3 operation on the Olympus Device
        /// </summary>
        [
            Setting("{551E557F-5CE7-4ECB-B708-9B0F1987C898}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 90, Name = "OlympusDeviceButtonF3Name", Description = "OlympusDeviceButtonF3Description")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonF3 { get; set; }

        /// <summary>
        /// Determines the F4 operation on the Olympus Device
        /// </summary>
        [
            Setting("{A782BA18-6976-4938-9DCA-5CC33D4B4C5B}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 100, Name = "OlympusDeviceButtonF4Name", Description = "OlympusDeviceButtonF4Description")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonF4 { get; set; }

        /// <summary>
        /// Determines the F5 operation on the Olympus Device
        /// </summary>
        [
            Setting("{469DF749-F9AE-4850-9057-9B268CE0A30F}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 110, Name = "OlympusDeviceButtonF5Name", Description = "OlympusDeviceButtonF5Description")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonF5 { get; set; }

        /// <summary>
        /// Determines the TOGGLE operation on the Olympus Device
        /// </summary>
        [
            Setting("{1DD80551-7083-459E-921F-3051AD194117}"),
            DefaultValue(true), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 120, Name = "OlympusDeviceButtonToggleName", Description = "OlympusDeviceButtonToggleDescription")
        ]
        public bool OlympusDevicesButtonToggle { get; set; }

        /// <summary>
        /// Determines whether the Olympus device will beep
        /// </summary>
        [
            Setting("{7AA7FF49-F794-4C0F-A29F-26E0D39CEFEB}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 130, Name = "OlympusDevicesBeepSoundName", Description = "OlympusDevicesBeepSoundDescription")
        ]
        public bool OlympusDevicesBeepSound { get; set; }

        /// <summary>
        /// Determines whether the Olympus DictationMic should use click suppression
        /// </summary>
        [
            Setting("{DCA6737C-F91A-43B6-BE5B-63526C05640C}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 140, Name = "OlympusDeviceClickSuppressionName", Description = "OlympusDeviceClickSuppressionDescription")
        ]
        public bool OlympusDevicesClickSuppression { get; set; }

        /// <summary>
        /// Determines the sensitivity used in the Olympus DictationMic
        /// </summary>
        [
            Setting("{D96D50CF-B8A0-48E5-9867-205FE13CF233}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 150, Name = "OlympusDevicesSensitivityName", Description = "OlympusDevicesSensitivityDescription")
        ]
        public OlympusDeviceSensitivity OlympusDevicesSensitivity { get; set; }

        /// <summary>
        /// Determines the index operation on the Olympus Device
        /// </summary>
        [
            Setting("{225B4B29-A55E-49E1-8AD4-E58A312F3D66}"), Display(GroupName = OlympusDeviceManagerCategory, ResourceType = typeof(Properties.Resources), Order = 160, Name = "OlympusDeviceButtonIndexName", Description = "OlympusDeviceButtonIndexDescription")
        ]
        public GrundigSupportedJobActions OlympusDevicesButtonIndex { get; set; }

        /// <summary>
        /// Holds the setting used to store the Author scripts.
        /// </summary>
        [
            Setting("{02115CF0-A9EA-42B1-87C1-E8BEBFD2C0DE}", ControlType = DisplayControlType.ScriptXml), Display(GroupName = AuthorScriptsCategory, ResourceType = typeof(Properties.Resources), Order = 10, Name = "AuthorScriptsName", Description = "AuthorScriptsDescription")
        ]
        public string AuthorScripts { get; set; }

        /// <summary>
        /// Holds the setting indicated whether the author scripts will overwrite any existing custom scripts.
        /// </summary>
        [
            Setting("{9C142D1C-8472-4ED1-8576-6BDFBF73E767}"), Display(GroupName = AuthorScriptsCategory, ResourceType = typeof(Properties.Resources), Order = 20, Name = "AuthorScriptsOverwriteName", Description = "AuthorScriptsOverwriteDescription")
        ]
        public bool AuthorScriptsOverwrite { get; set; }
    }
}
