/*
 * Holds a typist's client settings on top of the user configuration: playback, notification,
 * word-processor, window, hardware-button and speech-recognition correction values. Most members
 * are plain auto-properties. The exceptions are the notification wrappers, which read and write
 * single bits of six NotificationOption fields, and ClientCulture, which converts between text and
 * the inherited Language through one shared static converter. The bool Notify...Jobs wrappers
 * toggle the Desktop bit and the int Notify...JobsMethod wrappers toggle the Email bit, so both
 * views of one category share and change the same field. UserType is fixed to "Typist".
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Drabetia.Dictation.Core.Globalization;
using Enums = Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
	/// <summary>
	/// Names TypistConfigurationMetadata, which the setting-model service lists among its
	/// configuration model types and scans for properties carrying SettingAttribute.
	/// </summary>
	[MetadataType(typeof(TypistConfigurationMetadata))]
	public class TypistConfiguration : UserConfiguration, ITypistConfiguration
	{
		/// <summary>
		/// Static and shared by every instance; ClientCulture's setter uses it to turn text into a
		/// Languages value, so it must be built for that enum type.
		/// </summary>
		private static readonly LocalizableEnumConverter enumConverter = new LocalizableEnumConverter(typeof(Enums.Languages));

		/// <summary>
		/// Gets or sets the pause rewind.
		/// </summary>
		/// <value>
		/// The pause rewind.
		/// </value>
		public int PauseRewind { get; set; }

		/// <summary>
		/// Gets or sets the preview seconds.
		/// </summary>
		/// <value>
		/// The preview seconds.
		/// </value>
		public int PreviewSeconds { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the client should show a countdown timer.
		/// </summary>
		/// <value>
		/// A value indicating whether the client should show a countdown timer.
		/// </value>
		public bool ShowCountdownTimer { get; set; }

		/// <summary>
		/// Each of these six fields is a NotificationOption value used as bit flags. The Desktop
		/// and Email bits are read and written independently by the wrapper properties below, and
		/// the wrappers leave any other bits untouched.
		/// </summary>
		public NotificationOption NotificationMyJobs { get; set; }

		public NotificationOption NotificationMyPriorityJobs { get; set; }

		public NotificationOption NotificationMyOverdueJobs { get; set; }

		public NotificationOption NotificationOtherJobs { get; set; }

		public NotificationOption NotificationOtherPriorityJobs { get; set; }

		public NotificationOption NotificationOtherOverdueJobs { get; set; }

		public bool NotifyReminder { get; set; }

		public int NotifyReminderInterval { get; set; }

		public string NotifyDepartments { get; set; }

		public string NotifyAuthors { get; set; }

		/// <summary>
		/// The getter reports whether the Desktop bit is set; the setter ORs the bit in on true and
		/// masks it out on false, so the Email bit is preserved. Example: with NotificationMyJobs =
		/// Desktop | Email, setting false leaves Email, and NotifyMyJobsMethod still reads 1.
		/// </summary>
		public bool NotifyMyJobs
		{
			get
			{
				return NotificationMyJobs.HasFlag(NotificationOption.Desktop);
			}
			set
			{
				if (value) NotificationMyJobs |= NotificationOption.Desktop;
				else NotificationMyJobs &= ~NotificationOption.Desktop;
			}
		}

		/// <summary>
		/// Bindable(false) only annotates the property; its get and set logic matches NotifyMyJobs,
		/// applied to NotificationMyPriorityJobs.
		/// </summary>
		[Bindable(false)]
		public bool NotifyMyPriorityJobs
		{
			get
			{
				return NotificationMyPriorityJobs.HasFlag(NotificationOption.Desktop);
			}
			set
			{
				if (value) NotificationMyPriorityJobs |= NotificationOption.Desktop;
				else NotificationMyPriorityJobs &= ~NotificationOption.Desktop;
			}
		}

		[Bindable(false)]
		public bool NotifyMyOverdueJobs
		{
			get
			{
				return NotificationMyOverdueJobs.HasFlag(NotificationOption.Desktop);
			}
			set
			{
				if (value) NotificationMyOverdueJobs |= NotificationOption.Desktop;
				else NotificationMyOverdueJobs &= ~NotificationOption.Desktop;
			}
		}

		[Bindable(false)]
		public bool NotifyOtherJobs
		{
			get
			{
				return NotificationOtherJobs.HasFlag(NotificationOption.Desktop);
			}
			set
			{
				if (value) NotificationOtherJobs |= NotificationOption.Desktop;
				else NotificationOtherJobs &= ~NotificationOption.Desktop;
			}
		}

		[Bindable(false)]
		public bool NotifyOtherPriorityJobs
		{
			get
			{
				return NotificationOtherPriorityJobs.HasFlag(NotificationOption.Desktop);
			}
			set
			{
				if (value) NotificationOtherPriorityJobs |= NotificationOption.Desktop;
				else NotificationOtherPriorityJobs &= ~NotificationOption.Desktop;
			}
		}

		[Bindable(false)]
		public bool NotifyOtherOverdueJobs
		{
			get
			{
				return NotificationOtherOverdueJobs.HasFlag(NotificationOption.Desktop);
			}
			set
			{
				if (value) NotificationOtherOverdueJobs |= NotificationOption.Desktop;
				else NotificationOtherOverdueJobs &= ~NotificationOption.Desktop;
			}
		}

		/// <summary>
		/// Exposes the Email bit as an int: the getter returns 1 when the bit is set and 0
		/// otherwise, never any other number.
		/// </summary>
		[Bindable(false)]
		public int NotifyMyJobsMethod
		{
			get
			{
				return NotificationMyJobs.HasFlag(NotificationOption.Email) ? 1 : 0;
			}
			set
			{
				// Only exactly 1 sets the bit; every other value, including 2 or -1, clears it,
				// and the Desktop bit is not touched. Example: setting 2 and then reading gives 0.
				if (value == 1) NotificationMyJobs |= NotificationOption.Email;
				else NotificationMyJobs &= ~NotificationOption.Email;
			}
		}

		[Bindable(false)]
		public int NotifyMyPriorityJobsMethod
		{
			get
			{
				return NotificationMyPriorityJobs.HasFlag(NotificationOption.Email) ? 1 : 0;
			}
			set
			{
				if (value == 1) NotificationMyPriorityJobs |= NotificationOption.Email;
				else NotificationMyPriorityJobs &= ~NotificationOption.Email;
			}
		}

		[Bindable(false)]
		public int NotifyMyOverdueJobsMethod
		{
			get
			{
				return NotificationMyOverdueJobs.HasFlag(NotificationOption.Email) ? 1 : 0;
			}
			set
			{
				if (value == 1) NotificationMyOverdueJobs |= NotificationOption.Email;
				else NotificationMyOverdueJobs &= ~NotificationOption.Email;
			}
		}

		[Bindable(false)]
		public int NotifyOtherJobsMethod
		{
			get
			{
				return NotificationOtherJobs.HasFlag(NotificationOption.Email) ? 1 : 0;
			}
			set
			{
				if (value == 1) NotificationOtherJobs |= NotificationOption.Email;
				else NotificationOtherJobs &= ~NotificationOption.Email;
			}
		}

		/// <summary>
		/// Same Email-bit mapping as the method wrappers above, on NotificationOtherPriorityJobs;
		/// this and the next wrapper carry no Bindable attribute.
		/// </summary>
		public int NotifyOtherPriorityJobsMethod
		{
			get
			{
				return NotificationOtherPriorityJobs.HasFlag(NotificationOption.Email) ? 1 : 0;
			}
			set
			{
				if (value == 1) NotificationOtherPriorityJobs |= NotificationOption.Email;
				else NotificationOtherPriorityJobs &= ~NotificationOption.Email;
			}
		}

		public int NotifyOtherOverdueJobsMethod
		{
			get
			{
				return NotificationOtherOverdueJobs.HasFlag(NotificationOption.Email) ? 1 : 0;
			}
			set
			{
				if (value == 1) NotificationOtherOverdueJobs |= NotificationOption.Email;
				else NotificationOtherOverdueJobs &= ~NotificationOption.Email;
			}
		}

		/// <summary>
		/// The six sound paths are independent strings; nothing here ties a path number to a
		/// notification category.
		/// </summary>
		public string NotifySoundPath1 { get; set; }

		public string NotifySoundPath2 { get; set; }

		public string NotifySoundPath3 { get; set; }

		public string NotifySoundPath4 { get; set; }

		public string NotifySoundPath5 { get; set; }

		public string NotifySoundPath6 { get; set; }

		public int NotifyReminderCount { get; set; }

		public int NotifyPositionLeft { get; set; }

		public int NotifyPositionTop { get; set; }

		/// <summary>
		/// Gets or sets the word processor.
		/// </summary>
		/// <value>
		/// The word processor.
		/// </value>
		public Enums.WordProcessor WordProcessor { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the client should display the voice recognition form when opening a job.
		/// </summary>
		/// <value>
		/// A value indicating whether the client should display the voice recognition form when opening a job.
		/// </value>
		public bool DisplaySRForm { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this configuration should spell auto check.
		/// </summary>
		/// <value>
		/// The spell auto check.
		/// </value>
		public bool SpellAutoCheck { get; set; }

		/// <summary>
		/// Gets or sets the word template.
		/// </summary>
		/// <value>
		/// The word template.
		/// </value>
		public Enums.WordTemplates WordTemplate { get; set; }

		/// <summary>
		/// From here to the end, apart from UserType and ClientCulture, members are auto-properties
		/// with no validation or conversion, so values are stored exactly as assigned.
		/// </summary>
		public string ClientFolderStorageLocation { get; set; }

		public bool AutoRefresh { get; set; }

		public int RefreshInterval { get; set; }

		public bool UseJobScrollbar { get; set; }

		public bool ReadingPaneDisplayed { get; set; }

		public bool MinimizeToTaskbar { get; set; }

		public bool AutoHideProperties { get; set; }

		public bool WindowMaximised { get; set; }

		public Enums.ClientSkins TypistSkin { get; set; }

		public string EmailServer { get; set; }

		public string EmailFrom { get; set; }

		public bool JobWindowAlwaysOnTop { get; set; }

		public bool MinimizeToSystemTray { get; set; }

		public bool AutohideMainWindow { get; set; }

		public int AllowedToManage { get; set; }

		public bool CancelPressed { get; set; }

		public bool ChangedFolderOrColumn { get; set; }

		public bool ChatEnabled { get; set; }

		public bool DisplayJobInfo { get; set; }

		public bool DisplayWordProcessor { get; set; }

		public bool DisplayMediaPlayer { get; set; }

		public int FolderDisplay { get; set; }

		public string FolderNameDisplay { get; set; }

		public int ColorDisplay { get; set; }

		public string Grid { get; set; }

		public int ColumnDisplay { get; set; }

		public string ColumnNameDisplay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow the client to save a document after changes (used with RTFS).
        /// </summary>
        /// <value>
        /// A value indicating whether to allow the client to save a document after changes (used with RTFS).
        /// </value>
        public bool AllowDocumentSaveWarning { get; set; }

        /// <summary>
        /// Seven hardware strings are stored as given, one per name from play to record; no format
        /// is enforced here.
        /// </summary>
        public string HardwarePlay { get; set; }

        public string HardwareRewind { get; set; }

        public string HardwareForward { get; set; }

        public string HardwareStop { get; set; }

        public string HardwarePause { get; set; }

        public string HardwareResume { get; set; }

        public string HardwareRecord { get; set; }

		public bool AllowedToSplitJobs { get; set; }

		public int MainformTop { get; set; }

		public int MainFormLeft { get; set; }

		public int MainFormWidth { get; set; }

		public int MainFormHeight { get; set; }

		public int NextSequenceNumber { get; set; }

		/// <summary>
		/// Fixed text returned for every instance; because it overrides the base property and has
		/// no setter, it cannot be changed.
		/// </summary>
		public override string UserType
		{
			get { return "Typist"; }
		}

		/// <summary>
		/// Textual view of the inherited Language value; nothing is stored in this property itself.
		/// </summary>
		public string ClientCulture
		{
			get
			{
				// Returns the enum member name from ToString, not text produced by the localizable
				// converter, so a round trip through the setter depends on the converter accepting
				// that name.
				return Language.ToString();
			}
			set
			{
				// ConvertFromString returns object, and the cast unboxes it to Languages, so the
				// converter must yield a Languages value for the assignment to succeed. Whatever
				// the converter does with unknown text decides whether this line throws.
				Language = (Enums.Languages)enumConverter.ConvertFromString(value);
			}
		}

		public bool ClientDoesNotWantToSeeMessageBox { get; set; }

		public bool ClientTimerDebugLogging { get; set; }

		public bool NewWorkNotification { get; set; }

		public bool AllowedToSelectJobs { get; set; }

		public bool AllowedToAllocateToThemselves { get; set; }

		public bool AllowedToRejectJobs { get; set; }

		public bool AllowedToAllocateToOtherTypists { get; set; }

		public bool AllowedAdvancedAllocation { get; set; }

		public bool AllowedToEditJobs { get; set; }

		public bool AllowedOfflineAccess { get; set; }

		public string LastTypistId { get; set; }

		public string LastTypistEmailId { get; set; }

		public int LastTypistEmailUserId { get; set; }

		public string TypistSavePassword { get; set; }

		public string LastTypistCode { get; set; }

		/// <summary>
		/// Play, Stop, FastForward, Rewind and Record each get the same triple: a ButtonBehavior
		/// plus a primary and a complementary SupportedActions value.
		/// </summary>
		public Enums.ButtonBehavior PlayBehavior { get; set; }

		public Enums.SupportedActions PlayAction { get; set; }

		public Enums.SupportedActions PlayComplementaryAction { get; set; }

		public Enums.ButtonBehavior StopBehavior { get; set; }

		public Enums.SupportedActions StopAction { get; set; }

		public Enums.SupportedActions StopComplementaryAction { get; set; }

		public Enums.ButtonBehavior FastForwardBehavior { get; set; }

		public Enums.SupportedActions FastForwardAction { get; set; }

		public Enums.SupportedActions FastForwardComplementaryAction { get; set; }

		public Enums.ButtonBehavior RewindBehavior { get; set; }

		public Enums.SupportedActions RewindAction { get; set; }

		public Enums.SupportedActions RewindComplementaryAction { get; set; }

		public Enums.ButtonBehavior RecordBehavior { get; set; }

		public Enums.SupportedActions RecordAction { get; set; }

		public Enums.SupportedActions RecordComplementaryAction { get; set; }

		public string TypistScripts { get; set; }

		public bool TypistScriptsOverwrite { get; set; }

        /// <summary>
        /// Speech-recognition correction display values are stored as assigned; the font name and
        /// colour strings are not parsed or checked here.
        /// </summary>
        public bool SpeechRecognitionCorrectionHighlighting { get; set; }

        public bool SpeechRecognitionCorrectionSyncAudio { get; set; }

        public string SpeechRecognitionCorrectionFont { get; set; }

        public string SpeechRecognitionCorrectionHighlightBackground { get; set; }

        public string SpeechRecognitionCorrectionHighlightForeground { get; set; }

        public FontSize SpeechRecognitionCorrectionFontSize { get; set; }
	}
}
