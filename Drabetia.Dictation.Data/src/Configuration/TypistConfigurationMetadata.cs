using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Drabetia.Dictation.Data.Enums;
using Drabetia.Dictation.Data.Properties;

namespace Drabetia.Dictation.Data.Configuration
{
    /// <summary>
    /// Links this class to TypistConfiguration through MetadataType. The Setting, Range,
    /// DefaultValue and Display annotations below are read from this class. Each Setting GUID is
    /// the key for one value, so changing a GUID cuts that property off from any value already
    /// stored under the old key. Display Order is counted within each GroupName, so the same Order
    /// value can appear in different categories. Name and Description are keys looked up in
    /// Resources. A renamed key must also be renamed there.
    /// </summary>
    [MetadataType(typeof(TypistConfiguration))]
    public class TypistConfigurationMetadata : UserConfigurationMetadata, ITypistConfiguration
    {
        /// <summary>
        /// Category for miscellaneous options for this Typist.
        /// </summary>
        private const string TypistMiscellaneousCategory = "TypistMiscellaneousCategory";

        /// <summary>
        /// Category for notifications for this Typist.
        /// </summary>
        private const string TypistNotificationCategory = "TypistNotificationCategory";

        /// <summary>
        /// Category for general playback options for this Typist.
        /// </summary>
        private const string TypistGeneralCategory = "TypistGeneralCategory";

        /// <summary>
        /// Category for playback options for this Typist.
        /// </summary>
        private const string TypistPlaybackCategory = "TypistPlaybackCategory";

        /// <summary>
        /// Category for speech recognition options for this Typist.
        /// </summary>
        private const string TypistSpeechRecognitionCategory = "TypistSpeechRecognitionCategory";

        /// <summary>
        /// Category for hardware options.
        /// </summary>
        internal const string TypistHardwareCategory = "TypistHardwareCategory";

        /// <summary>
        /// Category for script options for this Typist.
        /// </summary>
        private const string TypistScriptsCategory = "TypistScriptsCategory";

        /// <summary>
        /// Gets or sets the pause rewind amount in seconds.
        /// </summary>
        [Setting("{1B9439CD-8D9C-4CD3-B988-9E9A5B73FCF8}")]
        [Range(1, 9)]
        [DefaultValue(3)]
        [Display(GroupName = TypistPlaybackCategory, ResourceType = typeof(Resources), Order = 10, Name = "PauseRewindName", Description = "PauseRewindDescription")]
        public int PauseRewind { get; set; }

        /// <summary>
        /// Gets or sets the preview duration in seconds.
        /// </summary>
        [Setting("{0E7C89E0-4001-4C07-85B8-32CD59B57D9D}")]
        [Range(1, 59)]
        [DefaultValue(10)]
        [Display(GroupName = TypistPlaybackCategory, ResourceType = typeof(Resources), Order = 20, Name = "PreviewSecondsName", Description = "PreviewSecondsDescription")]
        public int PreviewSeconds { get; set; }

        /// <summary>
        /// Has no DefaultValue, unlike its neighbours PauseRewind and PreviewSeconds, so its
        /// initial value is the bool default of false. Its Order of 30 places it after
        /// PreviewSeconds, which has 20, in the playback category.
        /// </summary>
        [Setting("{0C3DBE93-BEBE-4AC7-B8DE-DDF6F45AF361}")]
        [Display(GroupName = TypistPlaybackCategory, ResourceType = typeof(Resources), Order = 30, Name = "ShowCountdownTimerName", Description = "ShowCountdownTimerDescription")]
        public bool ShowCountdownTimer { get; set; }

        /// <summary>
        /// Gets or sets the options for notifications for jobs assigned to this Typist.
        /// </summary>
        [Setting("{3DC7361F-EEE4-4491-9035-B32D7DC341B1}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 10, Name = "NotificationMyJobsName", Description = "NotificationMyJobsDescription")]
        public NotificationOption NotificationMyJobs { get; set; }

        /// <summary>
        /// Gets or sets the options for notifications for priority jobs assigned to this Typist.
        /// </summary>
        [Setting("{24CAC9F1-4789-4CCB-9567-2D27555FDFC8}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 20, Name = "NotificationMyPriorityJobsName", Description = "NotificationMyPriorityJobsDescription")]
        public NotificationOption NotificationMyPriorityJobs { get; set; }

        /// <summary>
        /// Gets or sets the options for notifications for overdue jobs assigned to this Typist.
        /// </summary>
        [Setting("{B84C5010-8F59-4407-B5AF-C0A569145F25}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 30, Name = "NotificationMyOverdueJobsName", Description = "NotificationMyOverdueJobsDescription")]
        public NotificationOption NotificationMyOverdueJobs { get; set; }

        /// <summary>
        /// Gets or sets the options for notifications for jobs that are not assigned to Typists.
        /// </summary>
        [Setting("{6CA318B5-B5BF-407C-B788-F0864DD116FE}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 40, Name = "NotificationOtherJobsName", Description = "NotificationOtherJobsDescription")]
        public NotificationOption NotificationOtherJobs { get; set; }

        /// <summary>
        /// Gets or sets the options for notifications for priority jobs that are not assigned to Typists.
        /// </summary>
        [Setting("{AEBEAE66-C5EF-4B10-9781-71F9C1981FF6}")]    
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 50, Name = "NotificationOtherPriorityJobsName", Description = "NotificationOtherPriorityJobsDescription")]    
        public NotificationOption NotificationOtherPriorityJobs { get; set; }

        /// <summary>
        /// Gets or sets the options for notifications for overdue jobs that are not assigned to Typists.
        /// </summary>
        [Setting("{F5DB0D20-EA17-4980-88F9-9A6F49E093D2}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 60, Name = "NotificationOtherOverdueJobsName", Description = "NotificationOtherOverdueJobsDescription")]
        public NotificationOption NotificationOtherOverdueJobs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether reminder notifications should be displayed.
        /// </summary>
        [Setting("{2F48575D-CB61-4048-B2CB-6ED91C0244E9}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 70, Name = "NotifyReminderName", Description = "NotifyReminderDescription")]
        public bool NotifyReminder { get; set; }

        /// <summary>
        /// Gets or sets the interval in minutes for reminders.
        /// </summary>
        [Setting("{542C1F21-C5A4-491A-9362-AFC1C5B1E137}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 80, Name = "NotifyReminderIntervalName", Description = "NotifyReminderIntervalDescription")]
        public int NotifyReminderInterval { get; set; }
        
        /// <summary>
        /// Gets or sets a comma delimited string of department names to monitor for notifications.
        /// </summary>
        [Setting("{2B9C45E4-C9B1-4C8A-81FF-719E9D367216}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 90, Name = "NotifyDepartments", Description = "NotifyDepartmentsDescription")]
        public string NotifyDepartments { get; set; }

        /// <summary>
        /// Gets or sets a comma delimited string of author location codes to monitor for notifications.
        /// </summary>
        [Setting("{60901BC2-F4AE-4EE8-B346-2EBA1EF76D0B}")]
        [Display(GroupName = TypistNotificationCategory, ResourceType = typeof(Resources), Order = 100, Name = "NotifyAuthors", Description = "NotifyAuthorsDescription")]
        public string NotifyAuthors { get; set; }
        
        /// <summary>
        /// Gets or sets the word processor.
        /// </summary>
        [Setting("{5DB313CB-D1DB-4424-A594-C548DA38562D}")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 10, Name = "WordProcessorName", Description = "WordProcessorDescription")]
        public WordProcessor WordProcessor { get; set; }

        /// <summary>
        /// Gets or sets the word template.
        /// </summary>
        [Setting("{D5810E0B-375C-4191-8840-68BEFEA76A7B}")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 60, Name = "WordTemplateName", Description = "WordTemplateDescription")]
        public WordTemplates WordTemplate { get; set; }

        /// <summary>
        /// Gets or sets the client folder storage location.
        /// </summary>
        [Setting("{62D8F385-B494-4FA1-B9CA-1362CAA09525}")]
        [DefaultValue("")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 70, Name = "ClientFolderStorageLocationName", Description = "ClientFolderStorageLocationDescription")]
        public string ClientFolderStorageLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the job list should be automatically refreshed.
        /// </summary>
        [Setting("{4766F654-753D-4CF2-824F-91BEBDAD5F20}")]
        [DefaultValue(true)]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 80, Name = "AutoRefreshName", Description = "AutoRefreshDescription")]
        public bool AutoRefresh { get; set; }

        /// <summary>
        /// Gets or sets the refresh interval in seconds.
        /// </summary>
        [Setting("{051C7F1C-FB76-4A66-AC06-CAA9F783F8BA}")]
        [Range(15, 600)]
        [DefaultValue(60)]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 90, Name = "RefreshIntervalName", Description = "RefreshIntervalDescription")]
        public int RefreshInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a vertical scrollbar should be shown in the job display.
        /// </summary>
        [Setting("{F6B982D2-3E95-46BE-AF64-223DFFB5DCB0}")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 100, Name = "UseJobScrollbarName", Description = "UseJobScrollbarDescription")]
        public bool UseJobScrollbar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the reading pane should be displayed.
        /// </summary>
        [Setting("{117EA63B-8BC6-40B7-83F8-9ADA7286676B}")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 110, Name = "ReadingPaneDisplayedTypistName", Description = "ReadingPaneDisplayedTypistDescription")]
        public bool ReadingPaneDisplayed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window should be minimized to the taskbar.
        /// </summary>
        [Setting("{B1C32378-E9D6-42A2-A454-88F8574B8C19}")]
        [DefaultValue(true)]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 120, Name = "MinimizeToTaskbarName", Description = "MinimizeToTaskbarDescription")]
        public bool MinimizeToTaskbar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the properties panel should auto-hide.
        /// </summary>
        [Setting("{0F41B878-DAD0-43F1-8276-48818BFF1650}")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 130, Name = "AutoHidePropertiesName", Description = "AutoHidePropertiesDescription")]
        public bool AutoHideProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window should be maximized.
        /// </summary>
        [Setting("{79ED6DB0-3773-4B13-9CD9-03E6C561098B}")]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 140, Name = "WindowMaximisedName", Description = "WindowMaximisedDescription")]
        public bool WindowMaximised { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what skin should be used for the Typist application.
        /// </summary>
        [Setting("{81111783-EBC4-43AB-8D61-AF80BED02066}")]
        [DefaultValue(ClientSkins.Blue)]
        [Display(GroupName = TypistMiscellaneousCategory, ResourceType = typeof(Resources), Order = 150, Name = "TypistSkinName", Description = "TypistSkinDescription")]
        public ClientSkins TypistSkin { get; set; }

        /// <summary>
        /// Gets or sets the scripts.
        /// </summary>
        [Setting("{71B6431A-B9D6-4631-AD08-C89DD51E5496}", ControlType = DisplayControlType.ScriptXml)]
        [Display(GroupName = TypistScriptsCategory, ResourceType = typeof(Resources), Order = 10, Name = "TypistScriptsName", Description = "TypistScriptsDescription")]
        public string TypistScripts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the scripts are allowed to be overwritten by the server.
        /// </summary>
        [Setting("{1E882AFC-D5FA-44B5-98DA-E72C9271225E}")]
        [Display(GroupName = TypistScriptsCategory, ResourceType = typeof(Resources), Order = 20, Name = "TypistScriptsOverwriteName", Description = "TypistScriptsOverwriteDescription")]
        public bool TypistScriptsOverwrite { get; set; }
        
        /// <summary>
        /// Gets or sets the action a play button will perform.
        /// </summary>
        [Setting("{2776628F-4A34-4A38-82B5-67C8F805B007}")]
        [DefaultValue(ButtonBehavior.Momentary)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 10, Name = "PlayBehaviorName", Description = "PlayBehaviorDescription")]
        public ButtonBehavior PlayBehavior { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a play button is pressed and playing.
        /// </summary>
        [Setting("{811E9435-918B-4442-86E5-335EE1C8F86C}")]
        [DefaultValue(SupportedActions.Play)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 20, Name = "PlayActionName", Description = "PlayActionDescription")]
        public SupportedActions PlayAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a play button is pressed and not playing.
        /// </summary>
        [Setting("{9CEB5BD4-0BBD-49C7-98B0-559D5189F14F}")]
        [DefaultValue(SupportedActions.Stop)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 30, Name = "PlayComplementaryActionName", Description = "PlayComplementaryActionDescription")]
        public SupportedActions PlayComplementaryAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what action a stop button will perform.
        /// </summary>
        [Setting("{E17F6131-8932-4480-998B-DD6D9527B443}")]
        [DefaultValue(ButtonBehavior.None)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 40, Name = "StopBehaviorName", Description = "StopBehaviorDescription")]
        public ButtonBehavior StopBehavior { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a stop button is pressed and playing.
        /// </summary>
        [Setting("{0BF74114-8252-47CF-8787-7DE79B3EFAA8}")]
        [DefaultValue(SupportedActions.None)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 50, Name = "StopActionName", Description = "StopActionDescription")]
        public SupportedActions StopAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a stop button is pressed and not playing.
        /// </summary>
        [Setting("{74A9DFD2-5E01-4316-8849-B50EDD4AF2F1}")]
        [DefaultValue(SupportedActions.None)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 60, Name = "StopComplementaryActionName", Description = "StopComplementaryActionDescription")]
        public SupportedActions StopComplementaryAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what action a fast forward button will perform.
        /// </summary>
        [Setting("{7094C542-BEE4-4DCE-A3EC-5E6235CE2934}")]
        [DefaultValue(ButtonBehavior.Momentary)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 70, Name = "FastForwardBehaviorName", Description = "FastForwardBehaviorDescription")]
        public ButtonBehavior FastForwardBehavior { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a fast forward button is pressed and playing.
        /// </summary>
        [Setting("{EBED839D-D410-4DCD-A8B3-454293E00236}")]
        [DefaultValue(SupportedActions.FastForward)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 80, Name = "FastForwardActionName", Description = "FastForwardActionDescription")]
        public SupportedActions FastForwardAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a fast forward button is pressed and not playing.
        /// </summary>
        [Setting("{F5DAFCDE-51C2-426E-AFFC-93EB4DBC17B8}")]
        [DefaultValue(SupportedActions.Stop)]        
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 90, Name = "FastForwardComplementaryActionName", Description = "FastForwardComplementaryActionDescription")]
        public SupportedActions FastForwardComplementaryAction { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating what action a rewind button will perform.
        /// </summary>
        [Setting("{9E06C917-A982-4464-A340-D21D37E43430}")]
        [DefaultValue(ButtonBehavior.Momentary)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 100, Name = "RewindBehaviorName", Description = "RewindBehaviorDescription")]
        public ButtonBehavior RewindBehavior { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a rewind button is pressed and playing.
        /// </summary>
        [Setting("{FBD6096D-8E79-4D94-9061-DA86CEA1FAC3}")]
        [DefaultValue(SupportedActions.FastRewind)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 110, Name = "RewindActionName", Description = "RewindActionDescription")]
        public SupportedActions RewindAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a rewind button is pressed and not playing.
        /// </summary>
        [Setting("{24049678-1949-4064-B6D2-1A2F4A7246A6}")]
        [DefaultValue(SupportedActions.Stop)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 120, Name = "RewindComplementaryActionName", Description = "RewindComplementaryActionDescription")]
        public SupportedActions RewindComplementaryAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what action a record button will perform.
        /// </summary>
        [Setting("{638D1CC1-5441-463F-B194-60D1562E95FD}")]
        [DefaultValue(ButtonBehavior.None)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 130, Name = "RecordBehaviorName", Description = "RecordBehaviorDescription")]
        public ButtonBehavior RecordBehavior { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a record button is pressed and playing.
        /// </summary>
        [Setting("{42C8D5F9-B1C9-4CF3-97FB-1AE52E07FE96}")]
        [DefaultValue(SupportedActions.None)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 140, Name = "RecordActionName", Description = "RecordActionDescription")]
        public SupportedActions RecordAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what should be done when a record button is pressed and not playing.
        /// </summary>
        [Setting("{15562B1B-6859-42FD-A5A1-79CD3B2DD314}")]
        [DefaultValue(SupportedActions.None)]
        [Display(GroupName = TypistHardwareCategory, ResourceType = typeof(Resources), Order = 150, Name = "RecordComplementaryActionName", Description = "RecordComplementaryActionDescription")]
        public SupportedActions RecordComplementaryAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the speech recognition form should be displayed.
        /// </summary>
        [Setting("{EC15056C-66C2-4A84-A104-A05D4737BCBC}")]
        [DefaultValue(true)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 10, Name = "DisplaySRFormName", Description = "DisplaySRFormDescription")]
        public bool DisplaySRForm { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the spelling checker check after downloading a job.
        /// </summary>
        [Setting("{67CBD5ED-C99A-4A06-946B-DBA8B2EA6B65}")]
        [DefaultValue(false)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 20, Name = "SpellAutoCheckName", Description = "SpellAutoCheckDescription")]
        public bool SpellAutoCheck { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether correction highlighting should be used when reading Dragon text files.
        /// </summary>
        [Setting("{DC203DF3-14A3-49CC-BEF5-AA050333FBD3}")]
        [DefaultValue(true)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 30, Name = "SpeechRecognitionCorrectionHighlightingName", Description = "SpeechRecognitionCorrectionHighlightingDescription")]
        public bool SpeechRecognitionCorrectionHighlighting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the audio should be synced to the highlighted text when using the speech recognition editor.
        /// </summary>
        [Setting("{DC71E38E-1804-4F11-9D03-3F7726402AF2}")]
        [DefaultValue(true)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 40, Name = "SpeechRecognitionCorrectionSyncAudioName", Description = "SpeechRecognitionCorrectionSyncAudioDescription")]
        public bool SpeechRecognitionCorrectionSyncAudio { get; set; }

        /// <summary>
        /// Gets or sets the font name for Dragon text files.
        /// </summary>
        [Setting("{A6828940-0B15-4E40-B89E-5A3EB141610B}")]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 50, Name = "SpeechRecognitionCorrectionFontName", Description = "SpeechRecognitionCorrectionFontDescription")]
        public string SpeechRecognitionCorrectionFont { get; set; }
        
        /// <summary>
        /// Gets or sets the font size for Dragon text files.
        /// </summary>
        [Setting("{9ACB6DAF-DE03-4C15-9084-4BC2C8D338C9}")]
        [DefaultValue(14)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 60, Name = "SpeechRecognitionCorrectionFontSizeName", Description = "SpeechRecognitionCorrectionFontSizeDescription")]
        public FontSize SpeechRecognitionCorrectionFontSize { get; set; }

        /// <summary>
        /// Gets or sets the foreground color used when highlighting melted text in Dragon files.
        /// </summary>
        [Setting("{BB8C874D-69C3-471C-A80A-D5796DB39492}", ControlType = DisplayControlType.ColorPicker)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 70, Name = "SpeechRecognitionCorrectionHighlightForegroundName", Description = "SpeechRecognitionCorrectionHighlightForegroundDescription")]
        public string SpeechRecognitionCorrectionHighlightForeground { get; set; }

        /// <summary>
        /// Gets or sets the background color used when highlighting melted text in Dragon files.
        /// </summary>
        [Setting("{E018D3E6-1BF6-4039-A517-BFA7E3BF3175}", ControlType = DisplayControlType.ColorPicker)]
        [Display(GroupName = TypistSpeechRecognitionCategory, ResourceType = typeof(Resources), Order = 80, Name = "SpeechRecognitionCorrectionHighlightBackgroundName", Description = "SpeechRecognitionCorrectionHighlightBackgroundDescription")]
        public string SpeechRecognitionCorrectionHighlightBackground { get; set; }

        /// <summary>
        /// This property and the three below it have no Setting key and no Display attribute.
        /// Unlike the properties above, they are not tied to a GUID or shown in a category, and
        /// they carry only a default. The defaults are 8700 for the width and 6330 for the height.
        /// </summary>
        [DefaultValue(8700)]
        public int MainFormWidth { get; set; }

        /// <summary>
        /// The height default of 6330 goes with the 8700 width default above. Change the two
        /// together so the starting window keeps its proportions.
        /// </summary>
        [DefaultValue(6330)]
        public int MainFormHeight { get; set; }

        /// <summary>
        /// Starts at 1, so the first sequence number handed out is 1 and not 0.
        /// </summary>
        [DefaultValue(1)]
        public int NextSequenceNumber { get; set; }

        /// <summary>
        /// Defaults to true, so the warning is allowed until the user turns it off.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowDocumentSaveWarning { get; set; }
    }
}
