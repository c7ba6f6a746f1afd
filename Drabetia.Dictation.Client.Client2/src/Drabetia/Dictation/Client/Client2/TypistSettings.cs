/*
 * Holds a typist's rights and preferences and performs the logon that fills them. LoadSettings,
 * NTAuthenticate and Relogon put an id and code on the shared data provider client and call
 * Authenticate. An accepted answer's row is raised through LoginRecordsetLoaded and then written
 * by SaveReceivedDataToRegistry into the typist's registry key. LoadRegistrySettings then reads
 * every value from that key back into the fields, so the fields always come from the registry and
 * never straight from the row. Each property setter goes through SetValue, which writes a changed
 * value back to the same key. Offline logons check the code against the encrypted one stored at
 * the last online logon instead of asking the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Drabetia.Dictation.Core;
using Drabetia.Dictation.Cryptography;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Data.Services.ADODB;
using MessageBox = Drabetia.Dictation.Client.Core.Windows.Forms.Helpers.MessageBox;

namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// The typist's settings and logon. The server's logon row sets the typist's rights and
	/// security settings; preferences live under SOFTWARE\DrabeTia\Users\{id:000000} and are written
	/// back there as they change, so an offline logon finds the values of the last online one.
	/// </summary>
	public class TypistSettings : UserSettingsBase, ITypistSettings
	{
		#region Constants
		/// <summary>
		/// Error code 0 is the only one LoadSettings, NTAuthenticate and Relogon count as success,
		/// and only together with a result code other than Error.
		/// </summary>
		private const int WS_ERR_OK = 0;
		/// <summary>
		/// Codes 104 and 300 both lead LoadSettings to the invalid name and code message, and 302
		/// leads to the locked account message. Any other non-zero code goes to ShowWsInetError.
		/// </summary>
		private const int WSI_ERR_INVALID_SEC = 104;
		private const int ws__ERR_INVALID_USERNAME = 300;
		private const int ws__ERR_ACCT_LOCKED = 302;
		/// <summary>
		/// This key is shared by every user of the client. It holds Language, LicensedTo,
		/// LastTypistId and the folder values; GeneralValue falls back to the machine hive for the
		/// folder values.
		/// </summary>
		private const string GeneralKey = "SOFTWARE\\DrabeTia\\General";
		#endregion

		#region Private Variables
		/// <summary>
		/// The rights fields are filled only by LoadRegistrySettings, from values
		/// SaveReceivedDataToRegistry rewrites from the server's row at every online logon.
		/// </summary>
		private bool m_blnAllowedToEditJobs;
		private bool m_blnAllowedToAllocateToOtherTypists;
		private bool m_blnAllowedAdvancedAllocation;
		private bool m_blnAllowedToRejectJobs;
		private bool m_blnAllowedToAllocateToThemselves;
		private bool m_blnAllowedToSelectJobs;
		private bool m_blnAllowedToSplitJobs;
		private bool m_blnChatEnabled;
		private int m_lngAllowedToManage;
		private int m_lngDepartment;
		/// <summary>
		/// String fields start empty rather than null, so a value read before LoadSettings can
		/// still be compared and concatenated.
		/// </summary>
		private string m_strWordProcessor = string.Empty;
		private bool m_blnWindowMaximised;
		private bool m_blnAutoRefresh;
		private int m_lngPauseRewind;
		private int m_lngPreviewSeconds;
		private int m_lngRefreshInterval;
		private bool m_blnNewWorkNotification;
		private int m_lngMainFormHeight;
		private int m_lngMainFormWidth;
		private int m_lngMainFormLeft;
		private int m_lngMainformTop;
		private int m_lngOutlookbarWidth;
		private int m_lngPlaybarHeight;
		private int m_lngPlaybarWidth;
		private bool m_blnReadingPaneDisplayed;
		private bool m_blnDisplayJobInfo;
		private bool m_blnDisplayWordProcessor;
		private bool m_blnDisplayMediaPlayer;
		private bool m_blnNotifyMyJobs;
		private int m_lngNotifyMyJobsMethod;
		private bool m_blnNotifyMyPriorityJobs;
		private int m_lngNotifyMyPriorityJobsMethod;
		private bool m_blnNotifyMyOverdueJobs;
		private int m_lngNotifyMyOverdueJobsMethod;
		private bool m_blnNotifyOtherJobs;
		private int m_lngNotifyOtherJobsMethod;
		private bool m_blnNotifyOtherPriorityJobs;
		private int m_lngNotifyOtherPriorityJobsMethod;
		private bool m_blnNotifyOtherOverdueJobs;
		private int m_lngNotifyOtherOverdueJobsMethod;
		private bool m_blnNotifyReminder;
		/// <summary>
		/// The reminder interval and count stay as the registry's text and are not parsed in this
		/// class.
		/// </summary>
		private string m_strNotifyReminderInterval = string.Empty;
		private string m_strNotifyReminderCount = string.Empty;
		private int m_lngNotifyPositionLeft;
		private int m_lngNotifyPositionTop;
		private int m_lngJobRecordsDownloadDays;
		private bool m_blnWindowAlwaysOnTop;
		private bool m_blnJobWindowAlwaysOnTop;
		private bool m_blnMinimizeToSystemTray;
		private bool m_blnAutohideMainWindow;
		private string m_strEmailServer = string.Empty;
		private string m_strEmailFrom = string.Empty;
		private string m_strImportURL = string.Empty;
		private bool m_blnDisplaySRForm;
		private bool m_blnMinimizeToTaskbar;
		private bool m_blnAutoHideProperties;
		private bool m_blnCountdownTimer;
		private bool m_blnUseJobScrollbar;
		private string m_strTypistSkin = string.Empty;
		private string m_strWordTemplate = string.Empty;
		private bool m_blnAllowDocumentSaveWarning;
		private string m_strSpeechKitPartnerName = string.Empty;
		private string m_strSpeechKitPartnerCode = string.Empty;
		/// <summary>
		/// This holds the raw UserWorkingDirectory value from the General key before environment
		/// variables are expanded. LoadDirectories derives ClientWorkingDirectory from it.
		/// </summary>
		private string m_strUsersDirectory = string.Empty;
		/// <summary>
		/// This is kept only in memory and is never written to the registry.
		/// </summary>
		private string m_strExeName = string.Empty;
		#endregion

		/// <summary>
		/// Raised with the server's logon row before SaveReceivedDataToRegistry stores it. Handlers
		/// therefore run while the fields still hold the values of the previous load.
		/// </summary>
		public event EventHandler<RecordsetLoadedEventArgs> LoginRecordsetLoaded;

		#region Constructor
		/// <summary>
		/// The constructor performs no logon. SettingsLoaded stays false until LoadSettings reaches
		/// its end, and the client gets its credentials only from PopulateInternetObject.
		/// </summary>
		public TypistSettings(Drabetia.Client.Services.DataProvider.IDataProviderClient client)
		{
			SettingsLoaded = false;
			m_blnOnline = false;
			m_objWsInternet = client;
			m_objResource = new DrabeTia.Client.Resources.wsclsResource();
			// When the General key has no language, the UI culture's two-letter code is stored
			// there so the next start uses it. For example, a German UI stores "de".
			m_strLanguage = modGeneralFunctions.GetRegistryValue("Language", GeneralKey);
			if (string.IsNullOrWhiteSpace(m_strLanguage))
			{
				m_strLanguage = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				modGeneralFunctions.WriteRegistryValue(m_strLanguage, "Language", GeneralKey);
			}
			// Resource strings are loaded before any logon so that failure messages already use
			// this language. LoadSettings reloads them once the typist's own Language has been
			// read.
			m_objResource.LoadLanguage(m_strLanguage);
		}
		#endregion

		#region Rights (from the server's logon row)
		/// <summary>
		/// A right changed here is written to the typist's key. The next online logon overwrites it
		/// with the server's value in SaveReceivedDataToRegistry.
		/// </summary>
		public bool AllowedToEditSecurityCode
		{
			get { return m_blnAllowedToEditSecurityCode; }
			set { SetValue(ref m_blnAllowedToEditSecurityCode, value, "AllowedToEditSecurityCode"); }
		}

		public bool AllowedToEditJobs
		{
			get { return m_blnAllowedToEditJobs; }
			set { SetValue(ref m_blnAllowedToEditJobs, value, "AllowedToEditJobs"); }
		}

		public bool AllowedToAllocateToOtherTypists
		{
			get { return m_blnAllowedToAllocateToOtherTypists; }
			set { SetValue(ref m_blnAllowedToAllocateToOtherTypists, value, "AllowedToAllocateToOtherTypists"); }
		}

		public bool AllowedAdvancedAllocation
		{
			get { return m_blnAllowedAdvancedAllocation; }
			set { SetValue(ref m_blnAllowedAdvancedAllocation, value, "AllowedAdvancedAllocation"); }
		}

		public bool AllowedToRejectJobs
		{
			get { return m_blnAllowedToRejectJobs; }
			set { SetValue(ref m_blnAllowedToRejectJobs, value, "AllowedToRejectJobs"); }
		}

		public bool AllowedToAllocateToThemselves
		{
			get { return m_blnAllowedToAllocateToThemselves; }
			set { SetValue(ref m_blnAllowedToAllocateToThemselves, value, "AllowedToAllocateToThemselves"); }
		}

		public bool AllowedToSelectJobs
		{
			get { return m_blnAllowedToSelectJobs; }
			set { SetValue(ref m_blnAllowedToSelectJobs, value, "AllowedToSelectJobs"); }
		}

		public bool AllowedToSplitJobs
		{
			get { return m_blnAllowedToSplitJobs; }
			set { SetValue(ref m_blnAllowedToSplitJobs, value, "AllowedToSplitJobs"); }
		}

		public bool ChatEnabled
		{
			get { return m_blnChatEnabled; }
			set { SetValue(ref m_blnChatEnabled, value, "ChatEnabled"); }
		}

		/// <summary>
		/// One of the UserSettings.ALLOWANCE_MANAGER values (1 for the typist's own groups).
		/// </summary>
		public int AllowedToManage
		{
			// The value is the integer T_MANAGER column, copied unchanged at every online logon.
			get { return m_lngAllowedToManage; }
			set { SetValue(ref m_lngAllowedToManage, value, "AllowedToManage"); }
		}

		public int Department
		{
			get { return m_lngDepartment; }
			set { SetValue(ref m_lngDepartment, value, "Department"); }
		}
		#endregion

		#region Playback
		/// <summary>
		/// At a typist's first logon on this PC, the registry value is seeded from the T_PAUSETM
		/// column.
		/// </summary>
		public int PauseRewind
		{
			get { return m_lngPauseRewind; }
			set { SetValue(ref m_lngPauseRewind, value, "PauseRewind"); }
		}

		public int PreviewSeconds
		{
			get { return m_lngPreviewSeconds; }
			set { SetValue(ref m_lngPreviewSeconds, value, "PreviewSeconds"); }
		}

		public int FastRewind
		{
			// At the first logon, SaveReceivedDataToRegistry stores this at least one above
			// NormalRewind. The setter itself does not enforce that.
			get { return m_lngFastRewind; }
			set { SetValue(ref m_lngFastRewind, value, "FastRewind"); }
		}

		public int NormalRewind
		{
			get { return m_lngNormalRewind; }
			set { SetValue(ref m_lngNormalRewind, value, "NormalRewind"); }
		}

		public int Speed
		{
			// Speed and Volume use fields of the base class but are stored through SetValue like
			// the others, seeded from T_SPEED and T_VOLUME at the first logon.
			get { return m_lngSpeed; }
			set { SetValue(ref m_lngSpeed, value, "Speed"); }
		}

		public int Volume
		{
			get { return m_lngVolume; }
			set { SetValue(ref m_lngVolume, value, "Volume"); }
		}

		public string WordProcessor
		{
			// Seeded from T_WP at the first logon, then kept as the typist changes it.
			get { return m_strWordProcessor; }
			set { SetValue(ref m_strWordProcessor, value, "WordProcessor"); }
		}

		public string WordTemplate
		{
			get { return m_strWordTemplate; }
			set { SetValue(ref m_strWordTemplate, value, "WordTemplate"); }
		}

		public bool AllowDocumentSaveWarning
		{
			get { return m_blnAllowDocumentSaveWarning; }
			set { SetValue(ref m_blnAllowDocumentSaveWarning, value, "AllowDocumentSaveWarning"); }
		}

		public bool DisplaySRForm
		{
			get { return m_blnDisplaySRForm; }
			set { SetValue(ref m_blnDisplaySRForm, value, "DisplaySRForm"); }
		}

		public bool CountdownTimer
		{
			get { return m_blnCountdownTimer; }
			// The registry name ShowCountdownTimer differs from the property name.
			// LoadRegistrySettings reads the same name, so both must change together.
			set { SetValue(ref m_blnCountdownTimer, value, "ShowCountdownTimer"); }
		}
		#endregion

		#region Job list
		public bool AutoRefresh
		{
			// The first logon on this PC stores True here.
			get { return m_blnAutoRefresh; }
			set { SetValue(ref m_blnAutoRefresh, value, "AutoRefresh"); }
		}

		public int RefreshInterval
		{
			get { return m_lngRefreshInterval; }
			set { SetValue(ref m_lngRefreshInterval, value, "RefreshInterval"); }
		}

		/// <summary>
		/// Read through ReadInteger, so an unset value takes the TypistConfigurationMetadata
		/// default when that class declares one.
		/// </summary>
		public int JobRecordsDownloadDays
		{
			get { return m_lngJobRecordsDownloadDays; }
			set { SetValue(ref m_lngJobRecordsDownloadDays, value, "JobRecordsDownloadDays"); }
		}

		public bool UseJobScrollbar
		{
			get { return m_blnUseJobScrollbar; }
			set { SetValue(ref m_blnUseJobScrollbar, value, "UseJobScrollbar"); }
		}

		public string ImportURL
		{
			get { return m_strImportURL; }
			set { SetValue(ref m_strImportURL, value, "ImportURL"); }
		}

		/// <summary>
		/// CancelPressed and ChangedFolderOrColumn live only in memory and are never written to the
		/// registry.
		/// </summary>
		public bool CancelPressed { get; set; }

		public bool ChangedFolderOrColumn { get; set; }
		#endregion

		#region Windows
		public bool WindowMaximised
		{
			get { return m_blnWindowMaximised; }
			set { SetValue(ref m_blnWindowMaximised, value, "WindowMaximised"); }
		}

		public int MainFormHeight
		{
			get { return m_lngMainFormHeight; }
			set { SetValue(ref m_lngMainFormHeight, value, "MainFormHeight"); }
		}

		public int MainFormWidth
		{
			get { return m_lngMainFormWidth; }
			set { SetValue(ref m_lngMainFormWidth, value, "MainFormWidth"); }
		}

		public int MainFormLeft
		{
			get { return m_lngMainFormLeft; }
			set { SetValue(ref m_lngMainFormLeft, value, "MainFormLeft"); }
		}

		/// <summary>
		/// The lowercase "f" is part of both the property and the registry value name. Renaming
		/// either one would lose the stored position.
		/// </summary>
		public int MainformTop
		{
			get { return m_lngMainformTop; }
			set { SetValue(ref m_lngMainformTop, value, "MainformTop"); }
		}

		public int PlaybarLeft
		{
			// PlaybarLeft and PlaybarTop are seeded from T_WINLEFT and T_WINTOP at the first logon
			// on this PC.
			get { return m_lngPlaybarLeft; }
			set { SetValue(ref m_lngPlaybarLeft, value, "PlaybarLeft"); }
		}

		public int PlaybarTop
		{
			get { return m_lngPlaybarTop; }
			set { SetValue(ref m_lngPlaybarTop, value, "PlaybarTop"); }
		}

		public int OutlookbarWidth
		{
			get { return m_lngOutlookbarWidth; }
			set { SetValue(ref m_lngOutlookbarWidth, value, "OutlookbarWidth"); }
		}

		public int PlaybarHeight
		{
			get { return m_lngPlaybarHeight; }
			set { SetValue(ref m_lngPlaybarHeight, value, "PlaybarHeight"); }
		}

		public int PlaybarWidth
		{
			get { return m_lngPlaybarWidth; }
			set { SetValue(ref m_lngPlaybarWidth, value, "PlaybarWidth"); }
		}

		public bool ReadingPaneDisplayed
		{
			get { return m_blnReadingPaneDisplayed; }
			set { SetValue(ref m_blnReadingPaneDisplayed, value, "ReadingPaneDisplayed"); }
		}

		public bool DisplayJobInfo
		{
			get { return m_blnDisplayJobInfo; }
			set { SetValue(ref m_blnDisplayJobInfo, value, "DisplayJobInfo"); }
		}

		public bool DisplayWordProcessor
		{
			get { return m_blnDisplayWordProcessor; }
			set { SetValue(ref m_blnDisplayWordProcessor, value, "DisplayWordProcessor"); }
		}

		public bool DisplayMediaPlayer
		{
			get { return m_blnDisplayMediaPlayer; }
			set { SetValue(ref m_blnDisplayMediaPlayer, value, "DisplayMediaPlayer"); }
		}

		public bool WindowAlwaysOnTop
		{
			get { return m_blnWindowAlwaysOnTop; }
			set { SetValue(ref m_blnWindowAlwaysOnTop, value, "WindowAlwaysOnTop"); }
		}

		public bool JobWindowAlwaysOnTop
		{
			get { return m_blnJobWindowAlwaysOnTop; }
			set { SetValue(ref m_blnJobWindowAlwaysOnTop, value, "JobWindowAlwaysOnTop"); }
		}

		public bool MinimizeToSystemTray
		{
			get { return m_blnMinimizeToSystemTray; }
			set { SetValue(ref m_blnMinimizeToSystemTray, value, "MinimizeToSystemTray"); }
		}

		public bool MinimizeToTaskbar
		{
			get { return m_blnMinimizeToTaskbar; }
			set { SetValue(ref m_blnMinimizeToTaskbar, value, "MinimizeToTaskbar"); }
		}

		public bool AutohideMainWindow
		{
			get { return m_blnAutohideMainWindow; }
			set { SetValue(ref m_blnAutohideMainWindow, value, "AutohideMainWindow"); }
		}

		public bool AutoHideProperties
		{
			get { return m_blnAutoHideProperties; }
			// Stored under AlwaysHidePropertiesWindow, the same name LoadRegistrySettings reads.
			set { SetValue(ref m_blnAutoHideProperties, value, "AlwaysHidePropertiesWindow"); }
		}

		public string TypistSkin
		{
			get { return m_strTypistSkin; }
			set { SetValue(ref m_strTypistSkin, value, "TypistSkin"); }
		}
		#endregion

		#region Notification
		public bool NewWorkNotification
		{
			get { return m_blnNewWorkNotification; }
			set { SetValue(ref m_blnNewWorkNotification, value, "NewWorkNotification"); }
		}

		public bool NotifyMyJobs
		{
			get { return m_blnNotifyMyJobs; }
			set { SetValue(ref m_blnNotifyMyJobs, value, "NotifyMyJobs"); }
		}

		public int NotifyMyJobsMethod
		{
			// The method values are stored as integers. This class gives them no meaning.
			get { return m_lngNotifyMyJobsMethod; }
			set { SetValue(ref m_lngNotifyMyJobsMethod, value, "NotifyMyJobsMethod"); }
		}

		public bool NotifyMyPriorityJobs
		{
			get { return m_blnNotifyMyPriorityJobs; }
			set { SetValue(ref m_blnNotifyMyPriorityJobs, value, "NotifyMyPriorityJobs"); }
		}

		public int NotifyMyPriorityJobsMethod
		{
			get { return m_lngNotifyMyPriorityJobsMethod; }
			set { SetValue(ref m_lngNotifyMyPriorityJobsMethod, value, "NotifyMyPriorityJobsMethod"); }
		}

		public bool NotifyMyOverdueJobs
		{
			get { return m_blnNotifyMyOverdueJobs; }
			set { SetValue(ref m_blnNotifyMyOverdueJobs, value, "NotifyMyOverdueJobs"); }
		}

		public int NotifyMyOverdueJobsMethod
		{
			get { return m_lngNotifyMyOverdueJobsMethod; }
			set { SetValue(ref m_lngNotifyMyOverdueJobsMethod, value, "NotifyMyOverdueJobsMethod"); }
		}

		public bool NotifyOtherJobs
		{
			get { return m_blnNotifyOtherJobs; }
			set { SetValue(ref m_blnNotifyOtherJobs, value, "NotifyOtherJobs"); }
		}

		public int NotifyOtherJobsMethod
		{
			get { return m_lngNotifyOtherJobsMethod; }
			set { SetValue(ref m_lngNotifyOtherJobsMethod, value, "NotifyOtherJobsMethod"); }
		}

		public bool NotifyOtherPriorityJobs
		{
			get { return m_blnNotifyOtherPriorityJobs; }
			set { SetValue(ref m_blnNotifyOtherPriorityJobs, value, "NotifyOtherPriorityJobs"); }
		}

		public int NotifyOtherPriorityJobsMethod
		{
			get { return m_lngNotifyOtherPriorityJobsMethod; }
			set { SetValue(ref m_lngNotifyOtherPriorityJobsMethod, value, "NotifyOtherPriorityJobsMethod"); }
		}

		public bool NotifyOtherOverdueJobs
		{
			get { return m_blnNotifyOtherOverdueJobs; }
			set { SetValue(ref m_blnNotifyOtherOverdueJobs, value, "NotifyOtherOverdueJobs"); }
		}

		public int NotifyOtherOverdueJobsMethod
		{
			get { return m_lngNotifyOtherOverdueJobsMethod; }
			set { SetValue(ref m_lngNotifyOtherOverdueJobsMethod, value, "NotifyOtherOverdueJobsMethod"); }
		}

		public bool NotifyReminder
		{
			get { return m_blnNotifyReminder; }
			set { SetValue(ref m_blnNotifyReminder, value, "NotifyReminder"); }
		}

		public string NotifyReminderInterval
		{
			get { return m_strNotifyReminderInterval; }
			set { SetValue(ref m_strNotifyReminderInterval, value, "NotifyReminderInterval"); }
		}

		public string NotifyReminderCount
		{
			get { return m_strNotifyReminderCount; }
			set { SetValue(ref m_strNotifyReminderCount, value, "NotifyReminderCount"); }
		}

		public int NotifyPositionLeft
		{
			get { return m_lngNotifyPositionLeft; }
			set { SetValue(ref m_lngNotifyPositionLeft, value, "NotifyPositionLeft"); }
		}

		public int NotifyPositionTop
		{
			get { return m_lngNotifyPositionTop; }
			set { SetValue(ref m_lngNotifyPositionTop, value, "NotifyPositionTop"); }
		}

		public string EmailServer
		{
			get { return m_strEmailServer; }
			set { SetValue(ref m_strEmailServer, value, "EmailServer"); }
		}

		public string EmailFrom
		{
			get { return m_strEmailFrom; }
			set { SetValue(ref m_strEmailFrom, value, "EmailFrom"); }
		}

		/// <summary>
		/// The sound file of notification Index (1 to 6).
		/// </summary>
		public string GetNotifysoundpath(int Index)
		{
			// Read straight from the typist's key at each call, with no metadata default and no
			// caching. For example, Index 3 reads NotifySoundPath3.
			return modGeneralFunctions.GetRegistryValue("NotifySoundPath" + Index, RegistryUserSubKey());
		}

		public bool NotificationDepts_enabled
		{
			// Both enabled flags reread the registry on every call. They are true when at least
			// one non-zero id is stored.
			get { return NotificationDepts_get().Count > 0; }
		}

		public bool NotificationAuthors_enabled
		{
			get { return NotificationAuthors_get().Count > 0; }
		}

		/// <summary>
		/// The departments whose jobs are notified; none stored means every department.
		/// </summary>
		public List<int> NotificationDepts_get()
		{
			// "12, 7;;0" gives 12 and 7: commas and semicolons both separate, blanks are trimmed,
			// and zero entries are dropped.
			return ReadIdList("NotifyDepartments");
		}

		public List<int> NotificationDepts_get(out bool enabled)
		{
			// The out flag matches NotificationDepts_enabled without reading the registry a second
			// time.
			var departments = NotificationDepts_get();
			enabled = departments.Count > 0;
			return departments;
		}

		/// <summary>
		/// The authors whose jobs are notified; none stored means every author.
		/// </summary>
		public List<int> NotificationAuthors_get()
		{
			return ReadIdList("NotifyAuthors");
		}

		public List<int> NotificationAuthors_get(out bool enabled)
		{
			// The same pattern as the department overload, for the NotifyAuthors value.
			var authors = NotificationAuthors_get();
			enabled = authors.Count > 0;
			return authors;
		}
		#endregion

		#region Folders and names
		public string WorkingDirectory
		{
			get { return m_strWorkingDirectory; }
			set { SetValue(ref m_strWorkingDirectory, value, "WorkingDirectory"); }
		}

		public string UsersDirectory
		{
			get { return m_strUsersDirectory; }
			// The setter does not persist. LoadDirectories overwrites this at every logon.
			set { m_strUsersDirectory = value; }
		}

		/// <summary>
		/// The machine's folder for the client's own files, not a user's.
		/// </summary>
		public string ClientWorkingDirectory
		{
			// Set only by LoadDirectories: the expanded UserWorkingDirectory, or a DrabeTia folder
			// inside WorkingDirectory when that value is empty.
			get { return _clientWorkingDirectory; }
		}

		public string ExeName
		{
			get { return m_strExeName; }
			set { m_strExeName = value; }
		}

		public string SpeechKitPartnerName
		{
			get { return m_strSpeechKitPartnerName; }
			set { SetValue(ref m_strSpeechKitPartnerName, value, "SpeechKitPartnerName"); }
		}

		public string SpeechKitPartnerCode
		{
			get { return m_strSpeechKitPartnerCode; }
			set
			{
				// This bypasses SetValue so that only the encrypted form reaches the registry.
				// LoadRegistrySettings decrypts it again when it loads.
				if (m_strSpeechKitPartnerCode != value)
				{
					m_strSpeechKitPartnerCode = value;
					modGeneralFunctions.WriteRegistryValue(Dictation.Core.Services.Security.Cryptography.SpeechKitPartnerCodeEncryption.Encrypt(value), "SpeechKitPartnerCode", RegistryUserSubKey());
				}
			}
		}

		public string LicensedTo()
		{
			string strTemp = modGeneralFunctions.GetRegistryValue("LicensedTo", GeneralKey);
			// With no LicensedTo value, resource 188 is returned alone. Otherwise resource 189 is
			// returned, followed by a space and the stored text.
			if (strTemp == "")
			{
				return m_objResource.GetResourceString(188);
			}
			return m_objResource.GetResourceString(189) + " " + strTemp;
		}
		#endregion

		#region Logon
		/// <summary>
		/// Loads the typist's settings, checking the id and security code with the server when
		/// online, else with the code stored at the last logon. A name logon ("name,code" with id
		/// 0) is looked up first. Returns false, after telling the user why, when the logon fails.
		/// </summary>
		public override bool LoadSettings(int p_UserId, ref string p_SecurityCode, bool p_Online)
		{
			// p_SecurityCode is passed by reference because a name logon replaces the "name,code"
			// text with the bare code, which the caller gets back.
			try
			{
				string strDecipher = string.Empty;
				// UserId is set before LoadDirectories, because the typist's folder is named by
				// the id. A name logon with id 0 uses folder 000000 until the id is known.
				UserId = p_UserId;
				m_strSecurityCode = p_SecurityCode;
				LoadDirectories();

				modGeneralFunctions.GetDrabeTiaURL(out m_strDrabeTiaURL, RegistryUserSubKey());
				// Without a server URL in the typist's key, the logon ends with false and no
				// message.
				if (m_strDrabeTiaURL == "")
				{
					return false;
				}
				// Trailing slashes are trimmed first, so a URL ending in "/" gets "/FileUpload"
				// without a doubled slash.
				m_strUploadURL = m_strDrabeTiaURL.TrimEnd('/') + "/FileUpload";
				m_strInternetUserName = modGeneralFunctions.GetRegistryValue("InternetUserName", RegistryUserSubKey()).Trim();
				m_strInternetPassword = modGeneralFunctions.GetRegistryValue("InternetPassword", RegistryUserSubKey()).Trim();
				// The stored password is decrypted only when present. strDecipher receives the
				// second part of the stored value, which is not used here.
				if (m_strInternetPassword != "")
				{
					m_strInternetPassword = Encryption.DecryptPassword(m_strInternetPassword, ref strDecipher);
				}

				if (p_Online)
				{
					// The id and code go onto the shared client before Authenticate, together with
					// the folders and URLs that LoadDirectories and the reads above have just set.
					PopulateInternetObject(UserId, m_strSecurityCode);
					m_lngLastWsInetError = 0;
					using (var result = m_objWsInternet.Authenticate(RecordsetType.wsRecordsetTypist, Version()))
					{
						// The error code is kept even when the result code is Error, so the checks
						// below see the server's reason.
						m_lngLastWsInetError = result.ErrorCode;
						if (result.ResultCode != Dictation.Core.Services.ServiceResultCode.Error && result.ErrorCode == WS_ERR_OK)
						{
							m_blnOnline = true;
							// The event fires before the row is saved. SaveReceivedDataToRegistry
							// may replace UserId and m_strSecurityCode from the row when UserId is
							// 0.
							OnLoginRecordsetLoaded(result.ResultValue);
							SaveReceivedDataToRegistry(result.ResultValue);
						}
					}
					// Any non-zero code ends the logon after one of three messages. The registry
					// and fields stay as they were.
					if (m_lngLastWsInetError != WS_ERR_OK)
					{
						if (m_lngLastWsInetError == ws__ERR_INVALID_USERNAME || m_lngLastWsInetError == WSI_ERR_INVALID_SEC)
						{
							MessageBox.Show(OwnerForm, DrabeTia.Client.Resources.LangStrings.InvalidUsernameandPassword, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else if (m_lngLastWsInetError == ws__ERR_ACCT_LOCKED)
						{
							MessageBox.Show(OwnerForm, DrabeTia.Client.Resources.LangStrings.AccountLockedContactAdmin, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else
						{
							modGeneralFunctions.ShowWsInetError(OwnerForm, m_lngLastWsInetError, m_objResource);
						}
						return false;
					}
					// On a name logon the server was called with id 0 and the whole "name,code"
					// text. The row then supplied the real id and code, and the recursive call
					// authenticates again with them.
					if (p_SecurityCode.IndexOf(',') >= 0)
					{
						// A name logon: go on with the id and code the server gave back.
						p_SecurityCode = m_strSecurityCode;
						// The recursive call passes m_strSecurityCode by reference, and it already
						// equals p_SecurityCode after the assignment above. The second pass
						// therefore sees a code without a comma, unless the stored code itself
						// contains one.
						return LoadSettings(UserId, ref m_strSecurityCode, true);
					}
				}
				else if (UserId == 0 && p_SecurityCode.IndexOf(',') >= 0)
				{
					// The text is split at the first comma, so "smith,1234" gives the name "smith"
					// and the code "1234". GetUserId then looks up a Typist with that name and
					// code.
					string strName = Strings.Left(p_SecurityCode, p_SecurityCode.IndexOf(','));
					p_SecurityCode = p_SecurityCode.Substring(p_SecurityCode.IndexOf(',') + 1);
					int userId = modGeneralFunctions.GetUserId("Typist", strName, p_SecurityCode);
					if (userId == 0)
					{
						// Resource strings 131 and 102 form the same refusal message that the
						// stored-code checks below use.
						MessageBox.Show(OwnerForm, m_objResource.GetResourceString(131), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					// p_SecurityCode now holds only the code part, so the caller receives it back
					// through the ref parameter.
					return LoadSettings(userId, ref p_SecurityCode, false);
				}

				// The key must be marked Typist. Online this holds because
				// SaveReceivedDataToRegistry has just written it; offline it refuses a key that
				// was never filled by a typist's logon.
				if (modGeneralFunctions.GetRegistryValue("UserType", RegistryUserSubKey()) != "Typist")
				{
					MessageBox.Show(OwnerForm, m_objResource.GetResourceString(131), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				// The code stored at the last logon, with the offline licence flag scrambled into it.
				string strOfflineLicence = string.Empty;
				// DecryptPassword returns the code and sets strOfflineLicence to the flag stored
				// with it. SaveReceivedDataToRegistry stores "1" or "0" there, depending on
				// AllowedOfflineAccess.
				string storedSecurityCode = Encryption.DecryptPassword(modGeneralFunctions.GetRegistryValue("SecurityCode", RegistryUserSubKey()), ref strOfflineLicence);
				if (!p_Online)
				{
					// Offline, the typed code must equal the stored one exactly, and an empty
					// stored code never matches.
					if (storedSecurityCode == "" || storedSecurityCode != p_SecurityCode)
					{
						MessageBox.Show(OwnerForm, m_objResource.GetResourceString(131), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					// The code can be right and the logon still refused, because offline work
					// needs the "1" flag saved at the last online logon.
					if (strOfflineLicence != "1")
					{
						MessageBox.Show(OwnerForm, DrabeTia.Client.Resources.LangStrings.OfflineModeLockoutMessage, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
					m_strSecurityCode = storedSecurityCode;
				}

				// The facility name is empty when LoadDirectories ran before the server's row had
				// stored one. Running it again adds the facility folder at once.
				if (m_strFacilityName == "")
				{
					// The first logon has just stored the facility: its folder, as at every later logon.
					LoadDirectories();
				}
				// Offline logons leave m_blnOnline false. Online ones reach this point only after
				// the server accepted them.
				m_blnOnline = p_Online;
				// Reading must follow the registry writes above, so that the fields take the
				// values just received from the server.
				LoadRegistrySettings();
				// FilePath is set again because the second LoadDirectories may have moved the
				// typist's folder into a facility folder.
				m_objWsInternet.FilePath = m_strUserWorkingDirectory;
				// LoadRegistrySettings has just read the typist's own language, so the resources
				// switch from the General key's language to it.
				m_objResource.LoadLanguage(Language);
				SettingsLoaded = true;
				return true;
			}
			catch (Exception e)
			{
				// Any exception is logged and ends the logon with false, without a message to the
				// user.
				DrabeTia.Libraries.Diagnostics.Logger.Debug("TypistSettings.LoadSettings error=" + e);
				return false;
			}
		}

		/// <summary>
		/// Single sign-on: the server knows the Windows user and answers with the typist's row.
		/// wsStatusCode gives back the server's error when it refuses.
		/// </summary>
		public bool NTAuthenticate(ref int wsStatusCode)
		{
			// wsStatusCode is passed by reference so the caller can see the server's refusal code
			// even when the fallback logon below is tried.
			try
			{
				string strDecipher = string.Empty;
				// With id 0 and an empty code, PopulateInternetObject sends no typist credentials.
				// SaveReceivedDataToRegistry then takes the id and code from the row.
				UserId = 0;
				m_strSecurityCode = "";
				// Fills the folders, URLs and internet credentials in one call. When it fails,
				// sign-on ends with false before the server is called.
				if (!modGeneralFunctions.GetGenericRegistryDetails(ref m_strWorkingDirectory, ref m_strUserWorkingDirectory, ref m_strDrabeTiaURL, ref m_strUploadURL, ref m_strInternetUserName, ref m_strInternetPassword, 2))
				{
					return false;
				}
				PopulateInternetObject(0, "");
				m_lngLastWsInetError = 0;
				using (var result = m_objWsInternet.Authenticate(RecordsetType.wsRecordsetTypist, Version()))
				{
					m_lngLastWsInetError = result.ErrorCode;
					// The caller's code is set straight from the server's answer, before the
					// success test.
					wsStatusCode = result.ErrorCode;
					if (result.ResultCode != Dictation.Core.Services.ServiceResultCode.Error && result.ErrorCode == WS_ERR_OK)
					{
						OnLoginRecordsetLoaded(result.ResultValue);
						SaveReceivedDataToRegistry(result.ResultValue);
					}
				}
				// UserId is still 0 only when no accepted row arrived, because
				// SaveReceivedDataToRegistry alone sets it on this path.
				if (UserId == 0)
				{
					// Windows authentication failed; a user of this PC may keep working with the
					// code stored at the last logon when that user was Windows-validated.
					string strUserId = modGeneralFunctions.GetRegistryValue("LastTypistId", GeneralKey);
					// UserId is assigned before ADEnabled is read, because the typist's key is
					// named by the id.
					UserId = modGeneralFunctions.GetSafeInteger(strUserId);
					// Only error codes 400 to 1999 allow the fallback. For example, code 450 with
					// LastTypistId "12" and ADEnabled "1" in typist 12's key leads to an offline
					// LoadSettings for typist 12 with the stored code.
					if (m_lngLastWsInetError > 399 && m_lngLastWsInetError < 2000 && UserId != 0
						&& modGeneralFunctions.GetRegistryValue("ADEnabled", RegistryUserSubKey()) == "1")
					{
						m_strSecurityCode = Encryption.DecryptPassword(modGeneralFunctions.GetRegistryValue("SecurityCode", RegistryUserSubKey()), ref strDecipher);
						return LoadSettings(UserId, ref m_strSecurityCode, false);
					}
					// UserId is reset so a refused sign-on leaves no id behind.
					UserId = 0;
					return false;
				}
				// The id is remembered for the fallback above. LoadSettings then authenticates a
				// second time, with the id and code the row supplied.
				modGeneralFunctions.WriteRegistryValue(UserId.ToString(), "LastTypistId", GeneralKey, true);
				bool loaded = LoadSettings(UserId, ref m_strSecurityCode, true);
				// ADEnabled is written as "1" whether or not LoadSettings succeeded.
				modGeneralFunctions.WriteRegistryValue("1", "ADEnabled", RegistryUserSubKey(), true);
				return loaded;
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("TypistSettings.NTAuthenticate error=" + e);
				return false;
			}
		}

		/// <summary>
		/// Renews the session with the server after the typist logged on again (auto-logoff).
		/// </summary>
		public bool Relogon(int userId, string securityCode)
		{
			try
			{
				// Only the session is renewed: the row is neither raised nor saved, and the fields
				// keep their values. The new credentials stay on the shared client for later
				// calls.
				PopulateInternetObject(userId, securityCode);
				using (var result = m_objWsInternet.Authenticate(RecordsetType.wsRecordsetTypist, Version()))
				{
					m_lngLastWsInetError = result.ErrorCode;
					return result.ResultCode != Dictation.Core.Services.ServiceResultCode.Error && result.ErrorCode == WS_ERR_OK;
				}
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("TypistSettings.Relogon error=" + e);
				return false;
			}
		}

		/// <summary>
		/// Shows the security dialog; NewSecurityCode then holds the code the typist chose, or is
		/// empty.
		/// </summary>
		public void SecuritySettings()
		{
			// The value is cleared first, so a code chosen in an earlier dialog is not taken for
			// this one's.
			this.NewSecurityCode = "";
			using (var f = new SecurityDialog())
			{
				f.HideInternetSecurityTab = this.HideInternetSecurityTab;
				// LoadLanguageStrings takes a Form by reference, and a using variable cannot be
				// passed by ref. The copy is passed instead, and it refers to the same dialog.
				System.Windows.Forms.Form tempForm = f;
				modGeneralFunctions.LoadLanguageStrings(ref tempForm);
				f.UserSettings = this;
				f.ShowDialog();
			}
		}

		public void SendEmail(string strEmailFrom, string strEmailTo, string strSubject, string strBody, int lngEmailToId, bool blnTypist)
		{
			// This forwards to the shared client, which carries the credentials of the last logon.
			m_objWsInternet.SendEmail(0, strEmailFrom, strEmailTo, strSubject, strBody, lngEmailToId, blnTypist);
		}

		private void OnLoginRecordsetLoaded(SafeRecordset recordset)
		{
			// With no subscribers, the null-conditional call does nothing.
			LoginRecordsetLoaded?.Invoke(this, new RecordsetLoadedEventArgs(recordset));
		}

		private void PopulateInternetObject(int userId, string strSecurityCode)
		{
			// The id and code are always set, even when empty. Each later value is set only when
			// non-empty, so an empty one keeps whatever the client already held.
			m_objWsInternet.WsUserId = userId;
			m_objWsInternet.WsPassword = strSecurityCode;
			if (m_strUserWorkingDirectory.Length > 0)
			{
				m_objWsInternet.FilePath = m_strUserWorkingDirectory;
			}
			if (m_strDrabeTiaURL.Length > 0)
			{
				m_objWsInternet.ServerUrl = m_strDrabeTiaURL;
			}
			if (m_strUploadURL.Length > 0)
			{
				m_objWsInternet.URLPut = m_strUploadURL;
			}
			if (m_strInternetUserName.Length > 0)
			{
				m_objWsInternet.InetUserId = m_strInternetUserName;
			}
			if (m_strInternetPassword.Length > 0)
			{
				m_objWsInternet.InetPassword = m_strInternetPassword;
			}
		}
		#endregion

		#region Registry
		/// <summary>
		/// The folders: the client's from the General key (the user's hive, then the machine's),
		/// the typist's beneath it in Users\{id:000000}, and a facility's beneath that.
		/// </summary>
		private void LoadDirectories()
		{
			// A trailing backslash is added, so "C:\App" becomes "C:\App\". GetDirectoryName then
			// returns "C:\App", and the fallback below gives "C:\App\DrabeTia".
			m_strWorkingDirectory = GeneralValue("WorkingDirectory");
			if (Strings.Right(m_strWorkingDirectory, 1) != "\\")
			{
				m_strWorkingDirectory = m_strWorkingDirectory + "\\";
			}
			m_strUsersDirectory = GeneralValue("UserWorkingDirectory");
			// Environment variables are expanded and trailing backslashes trimmed, so the
			// backslash joins below never double.
			_clientWorkingDirectory = modGeneralFunctions.ExpandEnvironmentStringsHelperMethod(m_strUsersDirectory).TrimEnd('\\');
			if (_clientWorkingDirectory == "")
			{
				_clientWorkingDirectory = Path.Combine(Path.GetDirectoryName(m_strWorkingDirectory), "DrabeTia");
			}
			// Ids are padded to six digits: id 42 gives the folder ...\000042.
			string userDirectory = _clientWorkingDirectory + "\\" + UserId.ToString("000000");
			m_strFacilityName = modGeneralFunctions.GetRegistryValue("FacilityName", RegistryUserSubKey());
			// A facility name is added as a subfolder unless it is empty or DrabeTia in any case.
			// For example, facility "North" gives ...\000042\North.
			if (m_strFacilityName != "" && m_strFacilityName.ToUpper() != "DRABETIA")
			{
				userDirectory = userDirectory + "\\" + m_strFacilityName;
			}
			// The folder is created before its path is kept, so later file work never finds it
			// missing.
			modGeneralFunctions.MakeDirs(userDirectory);
			// The kept path always ends in a backslash, and PopulateInternetObject and
			// LoadSettings hand it to the client as FilePath.
			m_strUserWorkingDirectory = userDirectory + "\\";
		}

		private static string GeneralValue(string valueName)
		{
			string value = modGeneralFunctions.GetRegistryValue(valueName, GeneralKey);
			// The user's value wins. The machine's value is used only when the user's is empty.
			return value != "" ? value : modGeneralFunctions.GetLocalMachineRegistryValue(valueName, GeneralKey);
		}

		/// <summary>
		/// The typist's values as stored in the registry.
		/// </summary>
		private void LoadRegistrySettings()
		{
			// Language is read directly, with no metadata default, so it is empty when the
			// typist's key has none.
			m_strLanguage = modGeneralFunctions.GetRegistryValue("Language", RegistryUserSubKey());
			// Every field below is overwritten from the key. A missing value takes the
			// TypistConfigurationMetadata default through ReadString.
			m_strUserName = ReadString("UserName");
			m_strFacilityUserName = ReadString("FacilityUserName");
			m_blnAllowedToEditSecurityCode = ReadBoolean("AllowedToEditSecurityCode");
			m_blnAllowedToEditJobs = ReadBoolean("AllowedToEditJobs");
			m_blnAllowedToAllocateToOtherTypists = ReadBoolean("AllowedToAllocateToOtherTypists");
			m_blnAllowedAdvancedAllocation = ReadBoolean("AllowedAdvancedAllocation");
			m_blnAllowedToRejectJobs = ReadBoolean("AllowedToRejectJobs");
			m_blnAllowedToAllocateToThemselves = ReadBoolean("AllowedToAllocateToThemselves");
			m_blnAllowedToSelectJobs = ReadBoolean("AllowedToSelectJobs");
			m_blnAllowedToSplitJobs = ReadBoolean("AllowedToSplitJobs");
			m_blnAllowedToImportJobs = ReadBoolean("AllowedToImportJobs");
			m_blnAllowedOfflineAccess = ReadBoolean("AllowedOfflineAccess");
			m_blnChatEnabled = ReadBoolean("ChatEnabled");
			m_lngAllowedToManage = ReadInteger("AllowedToManage");
			m_lngDepartment = ReadInteger("Department");
			m_lngVolume = ReadInteger("Volume");
			m_lngSpeed = ReadInteger("Speed");
			m_lngNormalRewind = ReadInteger("NormalRewind");
			m_lngFastRewind = ReadInteger("FastRewind");
			m_lngPauseRewind = ReadInteger("PauseRewind");
			m_lngPreviewSeconds = ReadInteger("PreviewSeconds");
			m_strWordProcessor = ReadString("WordProcessor");
			m_strWordTemplate = ReadString("WordTemplate");
			m_blnAllowDocumentSaveWarning = ReadBoolean("AllowDocumentSaveWarning");
			m_blnDisplaySRForm = ReadBoolean("DisplaySRForm");
			m_blnCountdownTimer = ReadBoolean("ShowCountdownTimer");
			m_blnConfirmEndJobCommands = ReadBoolean("ConfirmEndJobCommands");
			m_blnAutoRefresh = ReadBoolean("AutoRefresh");
			m_lngRefreshInterval = ReadInteger("RefreshInterval");
			m_lngJobRecordsDownloadDays = ReadInteger("JobRecordsDownloadDays");
			m_blnUseJobScrollbar = ReadBoolean("UseJobScrollbar");
			m_strImportURL = ReadString("ImportURL");
			m_blnWindowMaximised = ReadBoolean("WindowMaximised");
			m_lngMainFormHeight = ReadInteger("MainFormHeight");
			m_lngMainFormWidth = ReadInteger("MainFormWidth");
			m_lngMainFormLeft = ReadInteger("MainFormLeft");
			m_lngMainformTop = ReadInteger("MainformTop");
			m_lngPlaybarLeft = ReadInteger("PlaybarLeft");
			m_lngPlaybarTop = ReadInteger("PlaybarTop");
			m_lngOutlookbarWidth = ReadInteger("OutlookbarWidth");
			m_lngPlaybarHeight = ReadInteger("PlaybarHeight");
			m_lngPlaybarWidth = ReadInteger("PlaybarWidth");
			m_blnReadingPaneDisplayed = ReadBoolean("ReadingPaneDisplayed");
			m_blnDisplayJobInfo = ReadBoolean("DisplayJobInfo");
			m_blnDisplayWordProcessor = ReadBoolean("DisplayWordProcessor");
			m_blnDisplayMediaPlayer = ReadBoolean("DisplayMediaPlayer");
			m_blnWindowAlwaysOnTop = ReadBoolean("WindowAlwaysOnTop");
			m_blnJobWindowAlwaysOnTop = ReadBoolean("JobWindowAlwaysOnTop");
			m_blnMinimizeToSystemTray = ReadBoolean("MinimizeToSystemTray");
			m_blnMinimizeToTaskbar = ReadBoolean("MinimizeToTaskbar");
			m_blnAutohideMainWindow = ReadBoolean("AutohideMainWindow");
			m_blnAutoHideProperties = ReadBoolean("AlwaysHidePropertiesWindow");
			m_strTypistSkin = ReadString("TypistSkin");
			m_blnNewWorkNotification = ReadBoolean("NewWorkNotification");
			m_blnNotifyMyJobs = ReadBoolean("NotifyMyJobs");
			m_lngNotifyMyJobsMethod = ReadInteger("NotifyMyJobsMethod");
			m_blnNotifyMyPriorityJobs = ReadBoolean("NotifyMyPriorityJobs");
			m_lngNotifyMyPriorityJobsMethod = ReadInteger("NotifyMyPriorityJobsMethod");
			m_blnNotifyMyOverdueJobs = ReadBoolean("NotifyMyOverdueJobs");
			m_lngNotifyMyOverdueJobsMethod = ReadInteger("NotifyMyOverdueJobsMethod");
			m_blnNotifyOtherJobs = ReadBoolean("NotifyOtherJobs");
			m_lngNotifyOtherJobsMethod = ReadInteger("NotifyOtherJobsMethod");
			m_blnNotifyOtherPriorityJobs = ReadBoolean("NotifyOtherPriorityJobs");
			m_lngNotifyOtherPriorityJobsMethod = ReadInteger("NotifyOtherPriorityJobsMethod");
			m_blnNotifyOtherOverdueJobs = ReadBoolean("NotifyOtherOverdueJobs");
			m_lngNotifyOtherOverdueJobsMethod = ReadInteger("NotifyOtherOverdueJobsMethod");
			m_blnNotifyReminder = ReadBoolean("NotifyReminder");
			m_strNotifyReminderInterval = ReadString("NotifyReminderInterval");
			m_strNotifyReminderCount = ReadString("NotifyReminderCount");
			m_lngNotifyPositionLeft = ReadInteger("NotifyPositionLeft");
			m_lngNotifyPositionTop = ReadInteger("NotifyPositionTop");
			m_strEmailServer = ReadString("EmailServer");
			m_strEmailFrom = ReadString("EmailFrom");
			m_strSpeechKitPartnerName = ReadString("SpeechKitPartnerName");
			string partnerCode = ReadString("SpeechKitPartnerCode");
			// An empty stored code stays empty and is not passed to Decrypt.
			m_strSpeechKitPartnerCode = partnerCode == "" ? "" : Dictation.Core.Services.Security.Cryptography.SpeechKitPartnerCodeEncryption.Decrypt(partnerCode);
			m_lngNextSequenceNumber = ReadInteger("NextSequenceNumber");
			// A positive server timeout is written into InactivityMins before that value is read,
			// so it replaces the typist's own value at each load.
			if (m_lngTimeout > 0)
			{
				// The server's inactivity timeout overrides the typist's own.
				modGeneralFunctions.WriteRegistryValue(m_lngTimeout.ToString(), "InactivityMins", RegistryUserSubKey(), true);
			}
			m_lngInactivityMins = ReadInteger("InactivityMins");
		}

		/// <summary>
		/// Keeps the server's logon row: the typist's rights, names and security settings at
		/// every logon, and the playback and window values the first time the typist logs on here.
		/// </summary>
		private void SaveReceivedDataToRegistry(SafeRecordset logondata)
		{
			// Only a logon that started with id 0 takes the id and code from the row. Otherwise
			// the caller's id and code are kept and stored.
			if (UserId == 0)
			{
				UserId = modGeneralFunctions.GetSafeInteger(Field(logondata, "T_ID"));
				m_strSecurityCode = modGeneralFunctions.GetSafeString(Field(logondata, "T_SECCODE"));
			}
			string key = RegistryUserSubKey();
			// This block runs once per typist on this PC, when the key is not yet marked Typist.
			// It also blanks the internet credentials stored in the key.
			if (modGeneralFunctions.GetRegistryValue("UserType", key) != "Typist")
			{
				modGeneralFunctions.WriteRegistryValue("Typist", "UserType", key, true);
				modGeneralFunctions.WriteRegistryValue("", "InternetUserName", key, true);
				modGeneralFunctions.WriteRegistryValue("", "InternetPassword", key, true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_VOLUME")), "Volume", key, true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_SPEED")), "Speed", key, true);
				int normalRewind = modGeneralFunctions.GetSafeInteger(Field(logondata, "T_NREWIND"));
				int fastRewind = modGeneralFunctions.GetSafeInteger(Field(logondata, "T_FREWIND"));
				modGeneralFunctions.WriteRegistryValue(normalRewind, "NormalRewind", key, true);
				// Fast rewind is kept above normal rewind. With normal 5, fast 3 or 5 becomes 6,
				// while fast 8 stays 8.
				modGeneralFunctions.WriteRegistryValue(fastRewind <= normalRewind ? normalRewind + 1 : fastRewind, "FastRewind", key, true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_PAUSETM")), "PauseRewind", key, true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_WINTOP")), "PlaybarTop", key, true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_WINLEFT")), "PlaybarLeft", key, true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(Field(logondata, "T_WP")), "WordProcessor", key, true);
				// An empty T_LANGUAGE keeps the current Language. Otherwise the English name is
				// mapped, so "French" stores "fr".
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(Field(logondata, "T_LANGUAGE")) == "" ? Language : LanguageCode(modGeneralFunctions.GetSafeString(Field(logondata, "T_LANGUAGE"))), "Language", key, true);
				// This is stored as "True", the same text form as the flags SetValue writes.
				modGeneralFunctions.WriteRegistryValue(true.ToString(), "ConfirmEndJobCommands", key, true);
				modGeneralFunctions.WriteRegistryValue(true.ToString(), "AutoRefresh", key, true);
			}
			// Written at every logon. The flag comes from the AllowedOfflineAccess value already
			// in the key, as this method does not write that value.
			modGeneralFunctions.WriteRegistryValue(Encryption.EncryptPassword(m_strSecurityCode, modGeneralFunctions.GetRegistryValueBoolean("AllowedOfflineAccess", key) ? "1" : "0"), "SecurityCode", key, true);
			// The parts are joined and then trimmed, so a first name "Ann" with an empty surname
			// stores "Ann".
			modGeneralFunctions.WriteRegistryValue((modGeneralFunctions.GetSafeString(Field(logondata, "T_FNAME")) + " " + modGeneralFunctions.GetSafeString(Field(logondata, "T_SURNAME"))).Trim(), "UserName", key, true);
			modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(Field(logondata, "T_EMAIL")), "Email", key, true);
			modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(Field(logondata, "FU_USERNAME")), "FacilityUserName", key, true);
			// FacilityName reduces the row's file name to a bare name, and LoadDirectories uses it
			// as the facility folder.
			modGeneralFunctions.WriteRegistryValue(FacilityName(modGeneralFunctions.GetSafeString(Field(logondata, "filename"))), "FacilityName", key, true);
			modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_DEPT")), "Department", key, true);
			// Each right is stored as the True or False text of its column, through WriteRight.
			WriteRight(logondata, "T_JSELECT", "AllowedToSelectJobs");
			WriteRight(logondata, "T_JTRANSFE", "AllowedToAllocateToThemselves");
			WriteRight(logondata, "T_JREJECT", "AllowedToRejectJobs");
			WriteRight(logondata, "T_JCHANGE", "AllowedToEditJobs");
			WriteRight(logondata, "T_CSECCODE", "AllowedToEditSecurityCode");
			WriteRight(logondata, "T_JIMPORT", "AllowedToImportJobs");
			WriteRight(logondata, "T_CHAT", "ChatEnabled");
			WriteRight(logondata, "T_SPLIT", "AllowedToSplitJobs");
			// Job routing: 1 lets the typist allocate jobs to other typists, 2 also to any group.
			int routing = modGeneralFunctions.GetSafeInteger(Field(logondata, "T_JALLOC"));
			modGeneralFunctions.WriteRegistryValue((routing >= 1).ToString(), "AllowedToAllocateToOtherTypists", key, true);
			modGeneralFunctions.WriteRegistryValue((routing == 2).ToString(), "AllowedAdvancedAllocation", key, true);
			modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeInteger(Field(logondata, "T_MANAGER")), "AllowedToManage", key, true);
			modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(Field(logondata, "SpeechKitPartnerName")), "SpeechKitPartnerName", key, true);
			modGeneralFunctions.WriteRegistryValue(Dictation.Core.Services.Security.Cryptography.SpeechKitPartnerCodeEncryption.Encrypt(modGeneralFunctions.GetSafeString(Field(logondata, "SpeechKitPartnerCode"))), "SpeechKitPartnerCode", key, true);

			// The security settings are set through the base class's properties rather than
			// written to the registry here.
			ConnectionLogin = modGeneralFunctions.GetSafeBoolean(Field(logondata, "SS_CONLOGIN"));
			ChangedSecurity = modGeneralFunctions.GetSafeBoolean(Field(logondata, "T_CHANGEDSEC"));
			LastSecurityChange = modGeneralFunctions.GetSafeDate(Field(logondata, "T_LSECCHANGE"));
			DatabaseTime = modGeneralFunctions.GetSafeDate(Field(logondata, "ServerTime"));
			SecurityExpiry = modGeneralFunctions.GetSafeInteger(Field(logondata, "SS_SECEXPIRY"));
			LockOutMinutes = modGeneralFunctions.GetSafeInteger(Field(logondata, "SS_LOCKOUTMINS"));
			MustTypeSecurity = modGeneralFunctions.GetSafeBoolean(Field(logondata, "SS_MUSTTYPESEC"));
			ComplexSecurity = modGeneralFunctions.GetSafeBoolean(Field(logondata, "SS_COMPLEXSEC"));
			MinimumSecurityLength = modGeneralFunctions.GetSafeInteger(Field(logondata, "SS_MINSECLEN"));
			NumberOfFailedLogins = modGeneralFunctions.GetSafeInteger(Field(logondata, "T_FLOGINS"));
			StartLockout = modGeneralFunctions.GetSafeDate(Field(logondata, "T_STARTLOCKOUT"));
			PasswordHistory = modGeneralFunctions.GetSafeInteger(Field(logondata, "SS_RECENTSEC"));
			Timeout = modGeneralFunctions.GetSafeInteger(Field(logondata, "SS_TIMEOUT"));
		}

		private void WriteRight(SafeRecordset logondata, string fieldName, string valueName)
		{
			// The registry key is looked up again on each call, and the column's value is stored
			// as True or False text.
			modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeBoolean(Field(logondata, fieldName)).ToString(), valueName, RegistryUserSubKey(), true);
		}

		/// <summary>
		/// A column of the logon row; null when the server does not send it.
		/// </summary>
		private static object Field(SafeRecordset recordset, string fieldName)
		{
			try
			{
				// A missing column, or any exception while it is looked up, yields null. Each Get*
				// call above then receives null.
				return recordset.Fields[fieldName]?.Value;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The facility's name: the file name, without folder and extension, that the server's
		/// logon row gives.
		/// </summary>
		private static string FacilityName(string fileName)
		{
			// Both slash kinds split the path, so "C:\Data\North.mdb" gives "North". An empty name
			// stays empty.
			return fileName == "" ? "" : Path.GetFileNameWithoutExtension(fileName.Replace('\\', '/').Split('/').Last());
		}

		/// <summary>
		/// The two-letter code of a language the server names in English.
		/// </summary>
		private static string LanguageCode(string language)
		{
			// Any name not listed passes through unchanged, so "Polish" is stored as "Polish".
			switch (language)
			{
				case "Spanish": return "es";
				case "French": return "fr";
				case "German": return "de";
				case "English": return "en";
				case "Dutch": return "nl";
				case "Danish": return "da";
				case "Swedish": return "sv";
				case "Italian": return "it";
				default: return language;
			}
		}

		private List<int> ReadIdList(string valueName)
		{
			// Entries that GetSafeInteger turns into 0 are dropped along with literal zeros, so
			// only non-zero ids remain.
			return ReadString(valueName).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(id => modGeneralFunctions.GetSafeInteger(id.Trim())).Where(id => id != 0).ToList();
		}

		/// <summary>
		/// The typist's value of that name; unset, the default TypistConfigurationMetadata gives it.
		/// </summary>
		private string ReadString(string valueName)
		{
			string value = modGeneralFunctions.GetRegistryValue(valueName, RegistryUserSubKey());
			// The default is looked up only when the stored text is empty. With no such property
			// or no DefaultValue attribute, the empty text is returned.
			var defaultValue = value != "" ? null : typeof(TypistConfigurationMetadata).GetProperty(valueName)?.GetAttribute<DefaultValueAttribute>();
			// The invariant culture gives a default the same text on every PC, so ReadInteger and
			// ReadBoolean parse it the same way everywhere.
			return defaultValue == null ? value : Convert.ToString(defaultValue.Value, System.Globalization.CultureInfo.InvariantCulture);
		}

		private int ReadInteger(string valueName)
		{
			// An integer field reads ReadString's text, which is the metadata default when the
			// value is unset, then converted by GetSafeInteger.
			return modGeneralFunctions.GetSafeInteger(ReadString(valueName));
		}

		private bool ReadBoolean(string valueName)
		{
			return modGeneralFunctions.GetSafeBoolean(ReadString(valueName));
		}

		/// <summary>
		/// Keeps a changed value and writes it to the typist's key (flags as True/False).
		/// </summary>
		private void SetValue<T>(ref T field, T value, string valueName)
		{
			// Equals also handles null on either side, and an unchanged value is not written, so
			// repeated sets cost no registry writes.
			if (!Equals(field, value))
			{
				field = value;
				modGeneralFunctions.WriteRegistryValue(value, valueName, RegistryUserSubKey());
			}
		}
		#endregion
	}
}
