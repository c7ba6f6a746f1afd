/*
 * Settings contract for typists, adding to IUserSettings permission flags, player values, saved
 * window geometry, notification choices, mail and import endpoints, and logon-security state. It
 * only declares members: an implementer holds the values, and callers read and write them through
 * the properties, with GetNotifysoundpath as the one indexed lookup.
 */
using System;

namespace Drabetia.Dictation.Client.Client2
{
	public interface ITypistSettings : IUserSettings
	{
		/// <summary>
		/// The Allowed flags are independent read/write booleans, and the interface itself links or
		/// enforces none of them.
		/// </summary>
		bool AllowedToEditSecurityCode { get; set; }

		bool AllowedToEditJobs { get; set; }

		bool AllowedToAllocateToOtherTypists { get; set; }

		bool AllowedAdvancedAllocation { get; set; }

		bool AllowedToRejectJobs { get; set; }

		bool AllowedToAllocateToThemselves { get; set; }

		bool AllowedToSelectJobs { get; set; }

		string WordProcessor { get; set; }

		bool ConfirmEndJobCommands { get; set; }

		bool WindowMaximised { get; set; }

		bool AutoRefresh { get; set; }

		/// <summary>
		/// Plain ints whose units and ranges are left to the implementer.
		/// </summary>
		int PauseRewind { get; set; }

		int PreviewSeconds { get; set; }

		int FastRewind { get; set; }

		int NormalRewind { get; set; }

		int Speed { get; set; }

		int Volume { get; set; }

		int RefreshInterval { get; set; }

		string WorkingDirectory { get; set; }

		string UsersDirectory { get; set; }

		bool NewWorkNotification { get; set; }

		/// <summary>
		/// Saved geometry for the main form, playbar and outlook bar; MainformTop has a lowercase
		/// f, and implementers must match that exact name.
		/// </summary>
		int MainFormHeight { get; set; }

		int MainFormWidth { get; set; }

		int MainFormLeft { get; set; }

		int MainformTop { get; set; }

		int PlaybarLeft { get; set; }

		int PlaybarTop { get; set; }

		int OutlookbarWidth { get; set; }

		int PlaybarHeight { get; set; }

		int PlaybarWidth { get; set; }

		bool ReadingPaneDisplayed { get; set; }

		bool DisplayJobInfo { get; set; }

		bool DisplayWordProcessor { get; set; }

		bool DisplayMediaPlayer { get; set; }

		/// <summary>
		/// Each Notify flag pairs with an int Method property that selects how that notice is
		/// given, using codes the implementer defines.
		/// </summary>
		bool NotifyMyJobs { get; set; }

		int NotifyMyJobsMethod { get; set; }

		bool NotifyMyPriorityJobs { get; set; }

		int NotifyMyPriorityJobsMethod { get; set; }

		bool NotifyMyOverdueJobs { get; set; }

		int NotifyMyOverdueJobsMethod { get; set; }

		bool NotifyOtherJobs { get; set; }

		int NotifyOtherJobsMethod { get; set; }

		bool NotifyOtherPriorityJobs { get; set; }

		int NotifyOtherPriorityJobsMethod { get; set; }

		bool NotifyOtherOverdueJobs { get; set; }

		int NotifyOtherOverdueJobsMethod { get; set; }

		bool NotifyReminder { get; set; }

		/// <summary>
		/// Unlike the int settings around them these two are strings, so callers convert them
		/// before using them as numbers.
		/// </summary>
		string NotifyReminderInterval { get; set; }

		string NotifyReminderCount { get; set; }

		int NotifyPositionLeft { get; set; }

		int NotifyPositionTop { get; set; }

		string ExeName { get; set; }

		int JobRecordsDownloadDays { get; set; }

		bool WindowAlwaysOnTop { get; set; }

		bool JobWindowAlwaysOnTop { get; set; }

		bool CancelPressed { get; set; }

		/// <summary>
		/// Declared int, unlike the boolean Allowed flags.
		/// </summary>
		int AllowedToManage { get; set; }

		int Department { get; set; }

		bool MinimizeToSystemTray { get; set; }

		bool AutohideMainWindow { get; set; }

		bool ChangedFolderOrColumn { get; set; }

		string EmailServer { get; set; }

		string EmailFrom { get; set; }

		string ImportURL { get; set; }

		bool AllowedToImportJobs { get; set; }

		bool AllowedToSplitJobs { get; set; }

		bool ConnectionLogin { get; set; }

		bool ChangedSecurity { get; set; }

		DateTime LastSecurityChange { get; set; }

		DateTime DatabaseTime { get; set; }

		int SecurityExpiry { get; set; }

		int LockOutMinutes { get; set; }

		bool ChatEnabled { get; set; }

		bool DisplaySRForm { get; set; }

		bool MinimizeToTaskbar { get; set; }

		bool AutoHideProperties { get; set; }

		bool CountdownTimer { get; set; }

		int NumberOfFailedLogins { get; set; }

		DateTime StartLockout { get; set; }

		bool UseJobScrollbar { get; set; }

		string TypistSkin { get; set; }

		string WordTemplate { get; set; }

		bool AllowDocumentSaveWarning { get; set; }

		string ImporterAddIn { get; set; }

		/// <summary>
		/// A window handle held as int, the same width the user32 imports in Client2Support use for
		/// hWnd.
		/// </summary>
		int hWnd { get; set; }

		int InactivityMins { get; set; }

		string FontType { get; set; }

		string FontSize { get; set; }

		int Timeout { get; set; }

		bool HideInternetSecurityTab { get; set; }

		string UserName { get; set; }

		/// <summary>
		/// The only method: returns a sound path for an index, and the implementer defines which
		/// indexes are valid.
		/// </summary>
		string GetNotifysoundpath(int Index);

		string FacilityUserName { get; set; }
	}
}
