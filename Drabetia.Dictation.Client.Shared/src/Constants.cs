using System;

namespace DrabeTia.Client
{
	/// <summary>
	/// Constants used in Client dlls and programs
	/// </summary>
	public static class Constants
	{
		#region Constants

		/// <summary>
		/// Authors table
		/// </summary>
		public const string AuthorTable = "AUTHOR";

		/// <summary>
		/// Help button name on personalise.
		/// </summary>
		public const string barButtonHelp = "barButtonHelp";

		/// <summary>
		/// Help files
		/// </summary>
		public const string helpManual				= "wsClient.chm";
		/// <summary>
		/// Each language has its own compiled HTML help file, named with the language after the
		/// wsClient prefix. helpManual above is the only one with no language suffix. These are
		/// public const fields, so other assemblies copy the value in when they are compiled. A
		/// renamed file therefore takes effect only after every program and library that uses the
		/// constant is rebuilt.
		/// </summary>
		public const string frenchHelpManual		= "wsClientFrench.chm";
		public const string germanHelpManual		= "wsClientGerman.chm";
		public const string dutchHelpManual			= "wsClientDutch.chm";
		public const string danishHelpManual		= "wsClientDanish.chm";
		public const string swedishHelpManual		= "wsClientSwedish.chm";

		/// <summary>
		/// Toolbar item names. At run time only the string value exists, so the value is what has
		/// to stay in step with the item it names. Renaming only the field changes nothing the user
		/// sees, and changing only the value breaks the link. As with the help files, consumers
		/// keep the old string until they are recompiled.
		/// </summary>
		public const string	barButtonAddFolder = "barButtonAddFolder";
		public const string barButtonBreak = "barButtonBreak";
		public const string barButtonClose = "barButtonClose";
		public const string barButtonDeleteFolder = "barButtonDeleteFolder";
		public const string barButtonMoveFolderUp = "barButtonMoveFolderUp";
		public const string barButtonMoveFolderDn = "barButtonMoveFolderDn";
		public const string barButtonDownload = "barButtonDownload";
		/// <summary>
		/// Some values carry an Item segment and others do not. Each value is a name and is taken
		/// as it stands, so none of them can be brought into line with its neighbours without also
		/// changing the item it names.
		/// </summary>
		public const string	barButtonItemExportToExcel = "barButtonItemExportToExcel";
		public const string barButtonItemImportJob = "barButtonItemImportJob";
		public const string barButtonItemPrint = "barButtonItemPrint";
		public const string barButtonItemPrintPreview = "barButtonItemPrintPreview";
		public const string barButtonItemQuickPrint = "barButtonItemQuickPrint";
		public const string	barButtonItemReportProductivity = "barButtonItemReportProductivity";
		public const string	barButtonItemSendMessage = "barButtonItemSendMessage";
		public const string	barButtonItemTypistGroupAddMember = "barButtonItemTypistGroupAddMember";
		public const string barButtonItemTypistGroupRefresh = "barButtonItemTypistGroupRefresh";
		public const string	barButtonItemTypistGroupRemoveMember = "barButtonItemTypistGroupRemoveMember";
		public const string	barButtonMove = "barButtonMove";
		public const string barButtonNext = "barButtonNext";
		public const string	barButtonOnOffHold = "barButtonOnOffHold";
		public const string	barButtonOptions = "barButtonOptions";
		public const string	barButtonPassword = "barButtonPassword";
		public const string barButtonPreview = "barButtonPreview";
		public const string barButtonProperties = "barButtonProperties";
		public const string barButtonRefresh = "barButtonRefresh";
		public const string barButtonReject = "barButtonReject";
		/// <summary>
		/// The reminder lengths appear only in the names. No number of minutes is held here, so
		/// adding an interval needs a new name of its own plus whatever acts on it.
		/// </summary>
		public const string barButtonReminder10mins = "barButtonReminder10mins";
		public const string barButtonReminder15mins = "barButtonReminder15mins";
		public const string barButtonReminder1hour = "barButtonReminder1hour";
		public const string barButtonReminder30mins = "barButtonReminder30mins";
		public const string barButtonReminder5mins = "barButtonReminder5mins";
		/// <summary>
		/// Dismiss-all sits with the timed reminders but carries no length.
		/// </summary>
		public const string	barButtonReminderDismissAll = "barButtonReminderDismissAll";
		public const string	barButtonRenameFolder = "barButtonRenameFolder";
		public const string barButtonRetype = "barButtonRetype";
		public const string	barButtonScripts = "barButtonScripts";
		public const string	barButtonShortcuts = "barButtonShortcuts";
		public const string barButtonStartSelected = "barButtonStartSelected";
		public const string barButtonTemplates = "barButtonTemplates";
		/// <summary>
		/// These three are check items rather than buttons, as the barCheck prefix shows, so they
		/// hold an on/off state. The separate DownloadFullItems string further down has a different
		/// value from barCheckDownloadFullItems, and the two cannot stand in for each other.
		/// </summary>
		public const string	barCheckDownloadFullItems = "barCheckDownloadFullItems";
		public const string	barCheckDownloadHeadersOnly = "barCheckDownloadHeadersOnly";
		public const string	barCheckWorkOffline = "barCheckWorkOffline";
		/// <summary>
		/// These three follow the mostly alphabetical run above. Declaration order has no effect on
		/// const values, so where a new name is placed does not matter.
		/// </summary>
		public const string barButtonAllocate = "barButtonAllocate";
		public const string barButtonSplitAudio = "barButtonSplitAudio";
		public const string	barButtonFind = "barButtonFind";
		
		/// <summary>
		/// The c_ re g_ drabetia general sub key
		/// </summary>
		public const string c_Reg_DrabeTiaGeneralSubKey = @"SOFTWARE\DrabeTia\General";

		/// <summary>
		/// The c_ re g_ drabetia users sub key
		/// </summary>
		public const string c_Reg_DrabeTiaUsersSubKey = @"SOFTWARE\DrabeTia\Users\";
		/// <summary>
		/// Field name written in capitals, in the style of the AUTHOR, DEPT and TRANS table names.
		/// </summary>
		public const string changesOnlyFieldName = "CHANGESONLY";
		/// <summary>
		/// The field is called DefaultSkin..., but the name it holds is TypistSkin. Code that reads
		/// the setting and code that writes it should both go through this constant, so they agree
		/// on the stored name. The field name alone does not show what that name is.
		/// </summary>
		public const string DefaultSkinRegistryKey = "TypistSkin";
		/// <summary>
		/// The .docx extension marks a Word 2007 or later Open XML document, not the older binary
		/// .doc format.
		/// </summary>
		public const string DefaultTemplate = "DefaultDocumentTemplate.docx";
		/// <summary>
		/// Table names here are a mix of upper case (DEPT, DEPTTYPE, JOBTYPE, TRANS) and mixed case
		/// (Job, JobSummary, ServerTime, UserFolders). Each value is kept exactly as written rather
		/// than brought to one style.
		/// </summary>
		public const string DeptTable = "DEPT";
		public const string DeptTypeTable = "DEPTTYPE";
		/// <summary>
		/// This is a relative path with no leading separator, so Path.Combine with a base folder
		/// keeps the base. A leading backslash would make it a rooted path, and Path.Combine would
		/// then return it alone, dropping the base. This path and TemplateManagerAddinPath spell
		/// the folder "Drabetia", while HardwareManagerAddinPath and ImporterAddinPath use
		/// "DrabeTia". Windows file paths ignore case, so on Windows both spellings reach the same
		/// folder.
		/// </summary>
		public const string DocumentManagerAddinPath = @"Drabetia\Addins\DocumentManager";

		/// <summary>
		/// The download full items
		/// </summary>
		public const string DownloadFullItems = "DownloadFullItems";

		/// <summary>
		/// The drag data
		/// </summary>
		public const string dragData = "Drabetia Jobs";

		/// <summary>
		/// The FALSE
		/// </summary>
		public const bool FALSE = false;
		
		/// <summary>
		/// The _scripts filename
		/// </summary>
		public const string ScriptsFilename = "Scripts.xml";

		/// <summary>
		/// The _grid layout filename
		/// </summary>
		public const string GridLayoutFilename = "GridLayout.xml";

		/// <summary>
		/// The old grid layout filename
		/// </summary>
		public const string GridLayoutOldFilename = "gridLayoutFilename.xml";

		/// <summary>
		/// The half sec
		/// </summary>
		public const int HALF_SEC = 2000;

		/// <summary>
		/// The hardware manager addin path
		/// </summary>
		public const string HardwareManagerAddinPath = @"DrabeTia\Addins\HardwareManager";

		/// <summary>
		/// The importer addin path
		/// </summary>
		public const string ImporterAddinPath = @"DrabeTia\Addins\ImporterManager";

		/// <summary>
		/// The job table
		/// </summary>
		public const string JobTable = "Job";

		/// <summary>
		/// The job table summary
		/// </summary>
		public const string JobTableSummary = "JobSummary";

		/// <summary>
		/// The job type table
		/// </summary>
		public const string JobTypeTable = "JOBTYPE";

		/// <summary>
		/// The last job refresh
		/// </summary>
		public const string LastJobRefresh = "LastJobRefresh";

		/// <summary>
		/// The local job data data set name
		/// </summary>
		public const string LocalJobDataDataSetName = "LocalJobData";

		/// <summary>
		/// The local job data filename
		/// </summary>
		public const string LocalJobDataFilename = "LocalJobData.xml";

		/// <summary>
		/// The local lookup data data set name
		/// </summary>
		public const string LocalLookupDataDataSetName = "LocalLookupData";

		/// <summary>
		/// The local lookup data filename
		/// </summary>
		public const string LocalLookupDataFilename = "LocalLookupData.xml";

		/// <summary>
		/// The MAGI c_ numbe r_2000000
		/// </summary>
		public const int MagicNumber_2000000 = 2000000;

		/// <summary>
		/// The MAGI c_ numbe r_4000000
		/// </summary>
		public const int MagicNumber_4000000 = 4000000;

		/// <summary>
		/// The MAGI c_ numbe r_500000
		/// </summary>
		public const int MagicNumber_500000 = 500000;

		/// <summary>
		/// The nav bar group name groups and typists
		/// </summary>
		public const string navBarGroupNameGroupsAndTypists = "navBarGroupTypistsAndGroups";

		/// <summary>
		/// The nav bar group name managed jobs
		/// </summary>
		public const string navBarGroupNameManagedJobs = "navBarGroupManagedJobs";

		/// <summary>
		/// The nav bar group name my jobs
		/// </summary>
		public const string navBarGroupNameMyJobs = "navBarGroupMyJobs";

		/// <summary>
		/// The non e_ english
		/// </summary>
		public const string None_English = "None";

		/// <summary>
		/// The one sec
		/// </summary>
		public const int ONE_SEC = 4000;
		
		/// <summary>
		/// The _playbar layout filename
		/// </summary>
		public const string playbarLayoutFilename = "PlaybarLayout.xml";

		/// <summary>
		/// The _quick access layout filename
		/// </summary>
		public const string quickAccessLayoutFilename = "QuickAccessLayout.xml";

		/// <summary>
		/// The server time table
		/// </summary>
		public const string ServerTimeTable = "ServerTime";

		/// <summary>
		/// The s w_ restore
		/// </summary>
		public const int SW_RESTORE = 9;

		/// <summary>
		/// The template manager addin path
		/// </summary>
		public const string TemplateManagerAddinPath = @"Drabetia\Addins\TemplateManager";

		/// <summary>
		/// The tent h_ sec
		/// </summary>
		public const int TENTH_SEC = 400;

		/// <summary>
		/// The tran GRP m table
		/// </summary>
		public const string TranGrpMTable = "TRANGRPM";

		/// <summary>
		/// The tran GRP table
		/// </summary>
		public const string TranGrpTable = "TRANGRP";

		/// <summary>
		/// The trans table
		/// </summary>
		public const string TransTable = "TRANS";

		/// <summary>
		/// The tree drag data
		/// </summary>
		public const string treeDragData = "Typist Groups";

		/// <summary>
		/// The tree managed jobs layout filename
		/// </summary>
		public const string treeManagedJobsLayoutFilename = "treeManagedJobsLayout.xml";

		/// <summary>
		/// The tree my jobs layout filename
		/// </summary>
		public const string treeMyJobsLayoutFilename = "treeMyJobsLayout.xml";

		/// <summary>
		/// The tree node name new folder
		/// </summary>
		public const string treeNodeNameNewFolder = "NewFolder";

		/// <summary>
		/// The TRUE
		/// </summary>
		public const bool TRUE = true;

		/// <summary>
		/// The typist list table
		/// </summary>
		public const string TypistListTable = "TYPISTLIST";

		/// <summary>
		/// The user defined folder table
		/// </summary>
		public const string UserDefinedFolderTable = "UserFolders";

		/// <summary>
		/// The user ID length
		/// </summary>
		public const int UserIDLength = 6;

		/// <summary>
		/// The zip folder
		/// </summary>
		public const string ZipFolder = "TempZipFiles";

		/// <summary>
		/// The facility table
		/// </summary>
		public const string FacilityTable = "facility";

		/// <summary>
		/// The speak profile path
		/// </summary>
		public const string SpeakProfilePath = "F_SpeakerProfilePath";

		/// <summary>
		/// The mobile web service check success message
		/// </summary>
		public const string MobileWebServiceCheckSuccessMessage = "Valid Blackberry license, good SQL Connection String and valid Upload Folder entry";

		/// <summary>
		/// The user working directory name
		/// </summary>
		public const string UserWorkingDirectoryName = "Users";

		/// <summary>
		/// The login graphic file name
		/// </summary>
		public const string LoginGraphicFileName = "LoginGraphic.jpg";

		/// <summary>
		/// The maximum number of bookmarks.
		/// </summary>
		public const int MaximumNumberOfBookmarks = 50;
		
		#endregion //Constants

		#region Enumerated Types

		/// <summary>
		/// The allowed to manage
		/// </summary>
		public enum AllowedToManage
		{
			/// <summary>
			/// The wsi user none
			/// </summary>
			wsiUserNone = 0,
			/// <summary>
			/// The wsi user typist group
			/// </summary>
			wsiUserTypistGroup = 1,
			/// <summary>
			/// The wsi user facility
			/// </summary>
			wsiUserFacility = 2,
			// The names the client program reads.
			NoManagement = wsiUserNone,
			InOwnTypistGroup = wsiUserTypistGroup,
			FullManager = wsiUserFacility
		}

		/// <summary>
		/// The job action
		/// </summary>
		public enum JobAction
		{
			/// <summary>
			/// The move
			/// </summary>
			Move = 0,
			/// <summary>
			/// The on hold
			/// </summary>
			OnHold = 1,
			CycleHold = OnHold,
			// A change of typist or group (move, allocate, reject to the group) is a move.
			ChangeStatus = Move,
			ChangeTypist = Move,
			Job_Assign = Move
		}

		/// <summary>
		/// The job change return code
		/// </summary>
		public enum JobChangeReturnCode
		{
			/// <summary>
			/// The success
			/// </summary>
			Success = 0, 
			/// <summary>
			/// The warning
			/// </summary>
			Warning = 1, 
			/// <summary>
			/// The fatal
			/// </summary>
			Fatal = 2,
			Succeeded = Success,
			Failure = Fatal,
			MoveJobSuccessful = Success,
			Cancel = 4,
			CannotChange = 5,
			NotOnLine = 6,
			OtherError = 7
		}

		/// <summary>
		/// The job sr status
		/// </summary>
		public enum JobSrStatus
		{
			/// <summary>
			/// The ws non speech rec
			/// </summary>
			wsNonSpeechRec = 0,

			/// <summary>
			/// The ws not ready
			/// </summary>
			wsNotReady = 1,

			/// <summary>
			/// The ws sr pending
			/// </summary>
			wsSRPending = 2,

			/// <summary>
			/// The ws sr submitted
			/// </summary>
			wsSRSubmitted = 3,

			/// <summary>
			/// The ws sr available
			/// </summary>
			wsSRAvailable = 4,

			/// <summary>
			/// The ws sr ready for acoustic adaptation
			/// </summary>
			wsSRReadyForAcousticAdaptation = 5,

			/// <summary>
			/// The ws sr completed
			/// </summary>
			wsSRCompleted = 6,

			/// <summary>
			/// The ws sr speech magic finished
			/// </summary>
			wsSRSpeechMagicFinished = 7,

			/// <summary>
			/// The ws sr speech magic failed
			/// </summary>
			wsSRSpeechMagicFailed = 8,

			/// <summary>
			/// The ws sr failed speech recognition
			/// </summary>
			wsSRFailedSpeechRecognition = 9,

			/// <summary>
			/// The ws sr text processing
			/// </summary>
			wsSRTextProcessing = 10,

			/// <summary>
			/// The ws sr author partly corrected
			/// </summary>
			wsSRAuthorPartlyCorrected = 11,

			/// <summary>
			/// The ws sr author fully corrected
			/// </summary>
			wsSRAuthorFullyCorrected = 12
						
			,wsSRServerSelfCorrect = 13

			,wsSRServerNotReady = 14
						
			,wsSRReadyForClientAdaptation = 15
						
			,wsSRClientSelfCorrection = 16

			,wsSRClientAllowCorrection = 17

			,wsSRSubmittedForSCCorrection = 18

			,wsSRAuthorCompletedSelfCorrectionSoSetJobToComplete = 19

			,wsFinishedSignComplete = 20

			,wsFinishedSignAddendum = 21,
			// Speech recognition statuses from here on no longer hold a job back.
			SrJobComplete = wsSRAvailable
		}

		/// <summary>
		/// The job status
		/// </summary>
		public enum JobStatus
		{
			/// <summary>
			/// The ws status outbox
			/// </summary>
			wsStatusOutbox = 0,
			/// <summary>
			/// The ws status authoring
			/// </summary>
			wsStatusAuthoring = 1,
			/// <summary>
			/// The ws status open
			/// </summary>
			wsStatusOpen = 2,
			/// <summary>
			/// The ws status wait pre type review
			/// </summary>
			wsStatusWaitPreTypeReview = 3,
			/// <summary>
			/// The ws status pre type review
			/// </summary>
			wsStatusPreTypeReview = 4,
			/// <summary>
			/// The ws status wait for typing
			/// </summary>
			wsStatusWaitForTyping = 5,
			/// <summary>
			/// The ws status wait further info
			/// </summary>
			wsStatusWaitFurtherInfo = 6,
			/// <summary>
			/// The ws status in typist queue
			/// </summary>
			wsStatusInTypistQueue = 7,
			/// <summary>
			/// The ws status being typed
			/// </summary>
			wsStatusBeingTyped = 8,
			/// <summary>
			/// The ws status wait post type review
			/// </summary>
			wsStatusWaitPostTypeReview = 9,
			/// <summary>
			/// The ws status post type review
			/// </summary>
			wsStatusPostTypeReview = 10,
			/// <summary>
			/// The ws status completed
			/// </summary>
			wsStatusCompleted = 11,
			// The names the client program reads, on the same numbers: waiting for typing in a typist
			// group (5), in a typist's queue (7), being typed (8), typed (9 and up); 0 uploading.
			CtoUploading = wsStatusOutbox,
			Transcription = wsStatusWaitForTyping,
			Ready_for_typing = wsStatusWaitForTyping,
			Open = wsStatusWaitForTyping,
			Converted = wsStatusWaitFurtherInfo,
			Transcribing = wsStatusInTypistQueue,
			Queued = wsStatusInTypistQueue,
			Allocated = wsStatusInTypistQueue,
			Typed = wsStatusInTypistQueue,
			NEW = wsStatusInTypistQueue,
			OnHold = wsStatusBeingTyped,
			CheckedOut = wsStatusBeingTyped,
			PreProcessed = wsStatusBeingTyped,
			Transcribed = wsStatusWaitPostTypeReview
		}

		/// <summary>
		/// The script event
		/// </summary>
		public enum ScriptEvent
		{
			/// <summary>
			/// The completing job
			/// </summary>
			COMPLETING_JOB = 1, 
			/// <summary>
			/// The incompleting job
			/// </summary>
			INCOMPLETING_JOB = 2, 
			/// <summary>
			/// The logged off
			/// </summary>
			LOGGED_OFF = 3, 
			/// <summary>
			/// The logged on
			/// </summary>
			LOGGED_ON = 4, 
			/// <summary>
			/// The off line
			/// </summary>
			OFF_LINE = 5, 
			/// <summary>
			/// The on line
			/// </summary>
			ON_LINE = 6, 
			/// <summary>
			/// The start job
			/// </summary>
			START_JOB = 7, 
			/// <summary>
			/// The new job arrived
			/// </summary>
			NEW_JOB_ARRIVED = 8, 
			/// <summary>
			/// The allocate to typist
			/// </summary>
			ALLOCATE_TO_TYPIST = 41,
			/// <summary>
			/// The finish correction
			/// </summary>
			FINISH_CORRECTION = 42, 
			/// <summary>
			/// The move to local queue
			/// </summary>
			MOVE_TO_LOCAL_QUEUE = 43, 
			/// <summary>
			/// The reject job
			/// </summary>
			REJECT_JOB = 44, 
			/// <summary>
			/// The start correction
			/// </summary>
			START_CORRECTION = 45, 
			/// <summary>
			/// The typist event
			/// </summary>
			TYPIST_EVENT = 46, 
			/// <summary>
			/// The completed job
			/// </summary>
			COMPLETED_JOB = 47, 
			/// <summary>
			/// The incompleted job
			/// </summary>
			INCOMPLETED_JOB = 48,
			// The names the client program raises.
			AfterInitialLogonSucceeded = LOGGED_ON,
			JobSubmitBegin = COMPLETING_JOB,
			JobUnfinishedReview = INCOMPLETING_JOB,
			OnLogoff = LOGGED_OFF,
			GoOffline = OFF_LINE,
			wsiOnLine = ON_LINE,
			DocumentOpened = START_JOB,
			ExternalNewJob = NEW_JOB_ARRIVED,
			Job_Allocation = ALLOCATE_TO_TYPIST,
			SrCheckEnd = FINISH_CORRECTION,
			Job_DeAllocation = MOVE_TO_LOCAL_QUEUE,
			JobRejectSucceeded = REJECT_JOB,
			SRCheckBegin = START_CORRECTION,
			JobSubmitEnd = COMPLETED_JOB,
			JobUnfinishedPostReview = INCOMPLETED_JOB,
			Job_ReAllocation = 49
		}

		/// <summary>
		/// The tran log event type
		/// </summary>
		public enum TranLogEventType
		{
			/// <summary>
			/// The logged on
			/// </summary>
			loggedOn = 0, 
			/// <summary>
			/// The logged off
			/// </summary>
			loggedOff = 1, 
			/// <summary>
			/// The break started
			/// </summary>
			breakStarted = 2, 
			/// <summary>
			/// The break ended
			/// </summary>
			breakEnded = 3,
			/// <summary>
			/// The job completed
			/// </summary>
			jobCompleted = 4,
			Login = loggedOn,
			Logout = loggedOff,
			BreakStart = breakStarted,
			BreakEnd = breakEnded,
			JobComplete = jobCompleted,
			/// <summary>
			/// The typist logged on through the program's window (its start): a log on.
			/// </summary>
			tlGui = loggedOn,
			CLIENT_STOPPED = loggedOff
		}

		/// <summary>
		/// The typist changes
		/// </summary>
		public enum TypistChanges
		{
			/// <summary>
			/// The original typist
			/// </summary>
			TheOriginalTypist = 0, 
			/// <summary>
			/// The specified typist
			/// </summary>
			TheSpecifiedTypist = 1, 
			/// <summary>
			/// The no typist
			/// </summary>
			NoTypist = 2, 
			/// <summary>
			/// The not applicable
			/// </summary>
			NotApplicable = 3,
			Typist = TheSpecifiedTypist,
			tcTypist = TheSpecifiedTypist,
			NoChange = TheOriginalTypist,
			NotChanging = TheOriginalTypist,
			RemoveFromTypist = NoTypist,
			Unallocating = NoTypist,
			// The job keeps its typist (a typed job goes back to that typist to retype).
			AllocateToTypist = TheOriginalTypist,
			// The job goes to the typist given.
			ChangeTypist = TheSpecifiedTypist,
			TypistChange = TheSpecifiedTypist,
			TypistChanges_ChangeTypist = TheSpecifiedTypist,
			AllocateToAnotherTypist = TheSpecifiedTypist,
			Allocating = TheSpecifiedTypist,
			// The job leaves its typist for the group given.
			ChangeGroup = NoTypist,
			Group = NoTypist,
			SelectedGroupID = NoTypist
		}

		/// <summary>
		/// The typist events
		/// </summary>
		public enum TypistEvents
		{
			/// <summary>
			/// The play
			/// </summary>
			Play = 1, 
			/// <summary>
			/// The play stopped
			/// </summary>
			PlayStopped = 2, 
			/// <summary>
			/// The position changed
			/// </summary>
			PositionChanged = 3, 
			/// <summary>
			/// The volume changed
			/// </summary>
			VolumeChanged = 4, 
			/// <summary>
			/// The play speed changed
			/// </summary>
			PlaySpeedChanged = 5, 
			/// <summary>
			/// The stopped
			/// </summary>
			Stopped = 6, 
			/// <summary>
			/// The rewind
			/// </summary>
			Rewind = 7, 
			/// <summary>
			/// The rewind stopped
			/// </summary>
			RewindStopped = 8, 
			/// <summary>
			/// The forward
			/// </summary>
			Forward = 9, 
			/// <summary>
			/// The forward stopped
			/// </summary>
			ForwardStopped = 10, 
			/// <summary>
			/// The bof
			/// </summary>
			BOF = 11, 
			/// <summary>
			/// The eof
			/// </summary>
			EOF = 12, 
			/// <summary>
			/// The pause on
			/// </summary>
			PauseOn = 13, 
			/// <summary>
			/// The pause off
			/// </summary>
			PauseOff = 14,
			/// <summary>
			/// The sr check completed
			/// </summary>
			SRCheckCompleted = 15, 
			/// <summary>
			/// The sr correction started
			/// </summary>
			SRCorrectionStarted = 16, 
			/// <summary>
			/// The sr correction completed
			/// </summary>
			SRCorrectionCompleted = 17, 
			/// <summary>
			/// The job opened
			/// </summary>
			JobOpened = 18, 
			/// <summary>
			/// The job closed
			/// </summary>
			JobClosed = 19, 
			/// <summary>
			/// The job downloaded
			/// </summary>
			JobDownloaded = 20, 
			/// <summary>
			/// The job completed
			/// </summary>
			JobCompleted = 21, 
			/// <summary>
			/// The job incompleted
			/// </summary>
			JobIncompleted = 22, 
			/// <summary>
			/// The job started
			/// </summary>
			JobStarted = 23, 
			/// <summary>
			/// The job completed start next
			/// </summary>
			JobCompletedStartNext = 24, 
			/// <summary>
			/// The job retyped
			/// </summary>
			JobRetyped = 25, 
			/// <summary>
			/// The job rejected
			/// </summary>
			JobRejected = 26, 
			/// <summary>
			/// The job previewed
			/// </summary>
			JobPreviewed = 27, 
			/// <summary>
			/// The job notification
			/// </summary>
			JobNotification = 28, 
			/// <summary>
			/// The job on hold
			/// </summary>
			JobOnHold = 29, 
			/// <summary>
			/// The job off hold
			/// </summary>
			JobOffHold = 30, 
			/// <summary>
			/// The job priority high
			/// </summary>
			JobPriorityHigh = 31, 
			/// <summary>
			/// The job priority normal
			/// </summary>
			JobPriorityNormal = 32, 

			/// <summary>
			/// The bookmark inserted
			/// </summary>
			BookmarkInserted = 33, 
			/// <summary>
			/// The bookmark removed
			/// </summary>
			BookmarkRemoved = 34, 
			/// <summary>
			/// The bookmark all removed
			/// </summary>
			BookmarkAllRemoved = 35, 
			/// <summary>
			/// The bookmark next
			/// </summary>
			BookmarkNext = 36, 
			/// <summary>
			/// The bookmark previous
			/// </summary>
			BookmarkPrevious = 37, 

			/// <summary>
			/// The allocate to typist
			/// </summary>
			AllocateToTypist = 38, 
			/// <summary>
			/// The logged off
			/// </summary>
			LoggedOff = 39,
			/// <summary>
			/// The logged on
			/// </summary>
			LoggedOn = 40, 
			/// <summary>
			/// The moved to local queue
			/// </summary>
			MovedToLocalQueue = 41, 
			/// <summary>
			/// The new job arrived
			/// </summary>
			NewJobArrived = 42, 
			/// <summary>
			/// The offline
			/// </summary>
			Offline = 43, 
			/// <summary>
			/// The on line
			/// </summary>
			OnLine = 44, 
			/// <summary>
			/// The refresh requested
			/// </summary>
			RefreshRequested = 45, 
			/// <summary>
			/// The refresh completed
			/// </summary>
			RefreshCompleted = 46, 

			/// <summary>
			/// The script event
			/// </summary>
			ScriptEvent = 47, 

			/// <summary>
			/// The attachment added
			/// </summary>
			AttachmentAdded = 48, 

			/// <summary>
			/// The file exited
			/// </summary>
			FileExited = 49, 
			/// <summary>
			/// The script window opened
			/// </summary>
			ScriptWindowOpened = 50, 
			/// <summary>
			/// The script window closed
			/// </summary>
			ScriptWindowClosed = 51, 
			/// <summary>
			/// The hardware window opened
			/// </summary>
			HardwareWindowOpened = 52, 
			/// <summary>
			/// The hardware window closed
			/// </summary>
			HardwareWindowClosed = 53, 
			/// <summary>
			/// The security window opened
			/// </summary>
			SecurityWindowOpened = 54, 
			/// <summary>
			/// The options window opened
			/// </summary>
			OptionsWindowOpened = 55, 
			/// <summary>
			/// The find window opened
			/// </summary>
			FindWindowOpened = 56, 
			/// <summary>
			/// The find window closed
			/// </summary>
			FindWindowClosed = 57, 
			/// <summary>
			/// The reading pane opened
			/// </summary>
			ReadingPaneOpened = 58, 
			/// <summary>
			/// The reading pane closed
			/// </summary>
			ReadingPaneClosed = 59, 
			/// <summary>
			/// The calendar opened
			/// </summary>
			CalendarOpened = 60, 
			/// <summary>
			/// The calendar closed
			/// </summary>
			CalendarClosed = 61, 
			/// <summary>
			/// The job options window opened
			/// </summary>
			JobOptionsWindowOpened = 62, 
			/// <summary>
			/// The job options window closed
			/// </summary>
			JobOptionsWindowClosed = 63, 
			/// <summary>
			/// The notify opened
			/// </summary>
			NotifyOpened = 64, 
			/// <summary>
			/// The notify closed
			/// </summary>
			NotifyClosed = 65, 
			/// <summary>
			/// The typist opened
			/// </summary>
			TypistOpened = 66, 
			/// <summary>
			/// The typist closed
			/// </summary>
			TypistClosed = 67, 
			/// <summary>
			/// The password window opened
			/// </summary>
			PasswordWindowOpened = 68, 
			/// <summary>
			/// The password window closed
			/// </summary>
			PasswordWindowClosed = 69, 
			/// <summary>
			/// The job import window opened
			/// </summary>
			JobImportWindowOpened = 70, 
			/// <summary>
			/// The job import window closed
			/// </summary>
			JobImportWindowClosed = 71, 
			/// <summary>
			/// The job information displayed
			/// </summary>
			JobInfoDisplayed = 72, 
			/// <summary>
			/// The word processor displayed
			/// </summary>
			WordProcessorDisplayed = 73, 

			/// <summary>
			/// The selected
			/// </summary>
			Selected = 74, 
			/// <summary>
			/// The cut
			/// </summary>
			Cut = 75, 
			/// <summary>
			/// The paste
			/// </summary>
			Paste = 76, 
			/// <summary>
			/// The drag drop cancelled
			/// </summary>
			DragDropCancelled = 77, 
			/// <summary>
			/// The job type window opened
			/// </summary>
			JobTypeWindowOpened = 78, 
			/// <summary>
			/// The job type window closed
			/// </summary>
			JobTypeWindowClosed = 79,
			/// <summary>
			/// The attachment deleted
			/// </summary>
			AttachmentDeleted = 80, 

			/// <summary>
			/// The security window closed
			/// </summary>
			SecurityWindowClosed = 81, 
			/// <summary>
			/// The options window closed
			/// </summary>
			OptionsWindowClosed = 82, 

			/// <summary>
			/// The job information display closed
			/// </summary>
			JobInfoDisplayClosed = 83,

			/// <summary>
			/// The job window opened
			/// </summary>
			JobWindowOpened = 84,
			/// <summary>
			/// The job window closed
			/// </summary>
			JobWindowClosed = 85
		}

		/// <summary>
		/// The typist group changes
		/// </summary>
		public enum TypistGroupChanges
		{
			/// <summary>
			/// The original group
			/// </summary>
			TheOriginalGroup = 0, 
			/// <summary>
			/// The specified group
			/// </summary>
			TheSpecifiedGroup = 1, 
			/// <summary>
			/// The not applicable
			/// </summary>
			NotApplicable = 2,
			None = TheOriginalGroup,
			NotChanging = TheOriginalGroup,
			NoGroupChange = TheOriginalGroup,
			DontChange = TheOriginalGroup,
			ChangeNothing = TheOriginalGroup,
			ChangeGroup = TheSpecifiedGroup,
			Changing = TheSpecifiedGroup,
			TypistGroupChanges_ChangeGroup = TheSpecifiedGroup,
			AssignTypistGroupToo = TheSpecifiedGroup,
			// A job moved to a typist keeps its group.
			tgaMove = TheOriginalGroup
		}

		/// <summary>
		/// The file type enum
		/// </summary>
		public enum fileTypeEnum
		{
			/// <summary>
			/// The word2003
			/// </summary>
			word2003 = 0,

			/// <summary>
			/// The word2007
			/// </summary>
			word2007 = 1,

			/// <summary>
			/// The power point
			/// </summary>
			PowerPoint = 2,

			/// <summary>
			/// The RTF
			/// </summary>
			RTF = 3,

			/// <summary>
			/// The XML
			/// </summary>
			xml = 4,

			/// <summary>
			/// The excel
			/// </summary>
			excel = 5,

			/// <summary>
			/// The PDF
			/// </summary>
			PDF = 6,

			/// <summary>
			/// The picture
			/// </summary>
			Picture = 7,

			/// <summary>
			/// The zip
			/// </summary>
			ZIP = 8,

			/// <summary>
			/// The HTML
			/// </summary>
			HTML = 9,

			/// <summary>
			/// The text
			/// </summary>
			Text = 10,

			/// <summary>
			/// The audio
			/// </summary>
			Audio = 11,
		
			/// <summary>
			/// The unknown
			/// </summary>
			unknown = 12,
			Doc = word2003,
			Docx = word2007,
			Ppt = PowerPoint,
			Rtf = RTF,
			XmlDoc = xml,
			Xls = excel,
			Pdf = PDF,
			Jpg = Picture,
			Zip = ZIP,
			Html = HTML,
			Txt = Text,
			Other = unknown
		}

		/// <summary>
		/// The job download reason
		/// </summary>
		public enum jobDownloadReason
		{ 
			/// <summary>
			/// The ws job download for review
			/// </summary>
			wsJobDownloadForReview = 1, 
			/// <summary>
			/// The ws job download for review read only
			/// </summary>
			wsJobDownloadForReviewReadOnly = 2, 
			/// <summary>
			/// The ws job download for typing
			/// </summary>
			wsJobDownloadForTyping = 3, 
			/// <summary>
			/// The ws job download any file
			/// </summary>
			wsJobDownloadAnyFile = 4, 
			/// <summary>
			/// The ws job download XML for typing
			/// </summary>
			wsJobDownloadXMLForTyping = 5, 
			/// <summary>
			/// The ws job download upgrade
			/// </summary>
			wsJobDownloadUpgrade = 6, 
			/// <summary>
			/// The ws job download for review API
			/// </summary>
			wsJobDownloadForReviewAPI = 7, 
			/// <summary>
			/// The ws job download for review read only API
			/// </summary>
			wsJobDownloadForReviewReadOnlyAPI = 8,
			/// <summary>
			/// The ws job download for typing preview
			/// </summary>
			wsJobDownloadForTypingPreview = 9,
		}

		/// <summary>
		/// The jobtype user field type
		/// </summary>
		public enum jobtypeUserFieldType
		{
			/// <summary>
			/// The ws i user field none
			/// </summary>
			wsiUserFieldNone = 0, 
			/// <summary>
			/// The ws i user field numeric
			/// </summary>
			wsiUserFieldNumeric = 1, 
			/// <summary>
			/// The ws i user field alpha
			/// </summary>
			wsiUserFieldAlpha = 2, 
			/// <summary>
			/// The ws i user field voice
			/// </summary>
			wsiUserFieldVoice = 3,
			Jobtype_UserFieldType_None = wsiUserFieldNone,
			jutNone = wsiUserFieldNone,
			Numeric = wsiUserFieldNumeric,
			Character = wsiUserFieldAlpha,
			jutText = wsiUserFieldAlpha,
			Jobtype_UserFieldType_Decimal = 4,
			Jobtype_UsertFieldType_DateTime = 5,
			jutAccount = 6,
			jutValidate = 7
		}

		/// <summary>
		/// The playbar close reason
		/// </summary>
		public enum playbarCloseReason
		{
			/// <summary>
			/// The invalid password
			/// </summary>
			invalidPassword = 0,
			/// <summary>
			/// The error during initialize
			/// </summary>
			errorDuringInit = 1,
			/// <summary>
			/// The movefailed
			/// </summary>
			movefailed = 2,
			/// <summary>
			/// The status changed
			/// </summary>
			statusChanged = 3,
			/// <summary>
			/// The job completed
			/// </summary>
			jobCompleted = 4,
			/// <summary>
			/// The job incomplete
			/// </summary>
			jobIncomplete = 5,
			/// <summary>
			/// The job complete next job
			/// </summary>
			jobCompleteNextJob = 6,
			/// <summary>
			/// The sr check complete
			/// </summary>
			srCheckComplete = 7,
			/// <summary>
			/// The stale data
			/// </summary>
			staleData = 8,
			/// <summary>
			/// The cancelled load
			/// </summary>
			cancelledLoad = 9,
			InvalidPassword = invalidPassword,
			FailedToLoad = errorDuringInit,
			JobStatusChanged = statusChanged,
			Completed = jobCompleted,
			SavedForLater = jobIncomplete,
			CANCEL = cancelledLoad,
			ERROR = 10,
			JOB_DELETED = 11,
			NO_AUDIO = 12,
			PlaybackFinished = 13,
			REPEAT = 14,
			STOLEN = 15
		}

		/// <summary>
		/// The playbar event reason
		/// </summary>
		public enum playbarEventReason
		{
			/// <summary>
			/// The invalid password
			/// </summary>
			invalidPassword = 0,
			/// <summary>
			/// The error during initialize
			/// </summary>
			errorDuringInit = 1,
			/// <summary>
			/// The movefailed
			/// </summary>
			movefailed = 2,
			/// <summary>
			/// The status changed
			/// </summary>
			statusChanged = 3,
			/// <summary>
			/// The job completed
			/// </summary>
			jobCompleted = 4,
			/// <summary>
			/// The job incomplete
			/// </summary>
			jobIncomplete = 5,
			/// <summary>
			/// The job complete next job
			/// </summary>
			jobCompleteNextJob = 6,
			/// <summary>
			/// The sr check complete
			/// </summary>
			srCheckComplete = 7,
			/// <summary>
			/// The playbar shown
			/// </summary>
			playbarShown = 8,
			/// <summary>
			/// The save reject
			/// </summary>
			saveReject = 9,
			/// <summary>
			/// The no rights to type job
			/// </summary>
			NoRightsToTypeJob = 10,
			CompleteJob = CompleteTyping,
			CompleteTyping = 13,
			CompleteTypingNext = 14,
			ErrorSavingJob = 15,
			FailedToLoad = 16,
			JobComplete = CompleteTyping,
			JobDoNotTypeAfterAll = 18,
			JobNotComplete = JobStatusChanged,
			JobReturned = UserCancel,
			JobSent = 21,
			JobStarted = StartTyping,
			JobStatusChanged = 23,
			LeaveJobOpen = JobStatusChanged,
			NextJobRequested = CompleteTypingNext,
			OpenNextJob = CompleteTypingNext,
			PlaybackFinished = 27,
			Reject = 28,
			SaveJobRejected = Reject,
			SpeechRecIncomplete = JobNotComplete,
			StartTyping = 32,
			UserCancel = 33,
			SpeechRecognitionCorrectionComplete = srCheckComplete
		}

		/// <summary>
		/// Where a job stands for the typist (J_STATUS).
		/// </summary>
		public enum JobStatuses
		{
			InServerQueue = JobStatus.wsStatusWaitForTyping,
			InTypistQueue = JobStatus.wsStatusInTypistQueue,
			InProgress = JobStatus.wsStatusBeingTyped
		}

		/// <summary>
		/// J_STATUS of the jobs the next-job and overdue filters pick: waiting for typing in a
		/// group, in a typist's queue, being typed.
		/// </summary>
		public enum TranStatus
		{
			TRAN_INALLOCATE = JobStatus.wsStatusWaitForTyping,
			TRAN_SPLITTED1 = JobStatus.wsStatusInTypistQueue,
			TRAN_SPLITTED2 = JobStatus.wsStatusBeingTyped
		}

		/// <summary>
		/// A typist's typing state; nothing means no job is being typed.
		/// </summary>
		public enum transStatus
		{
			Trans_StatusNothing = 0
		}

		/// <summary>
		/// A job's security (J_PASSWORD): from Confidential up, its details are hidden.
		/// </summary>
		public enum Passwords
		{
			None = 0,
			Confidential = 2
		}

		public enum JobSecurityLevel
		{
			SecurityNone = Passwords.None,
			SecurityHigh = Passwords.Confidential
		}

		public enum jobSecurityLevel
		{
			securityNone = Passwords.None,
			securityHigh = Passwords.Confidential
		}

		/// <summary>
		/// How a job came in (J_SOURCE).
		/// </summary>
		public enum JobSources
		{
			Recorded = 0,
			ManualNoUploadRequired = 1
		}

		/// <summary>
		/// The tree nodes
		/// </summary>
		public enum treeNodes
		{
			/// <summary>
			/// The root my jobs
			/// </summary>
			RootMyJobs, 
			/// <summary>
			/// The root managed jobs
			/// </summary>
			RootManagedJobs, 
			/// <summary>
			/// The inbox my jobs
			/// </summary>
			InboxMyJobs, 
			/// <summary>
			/// The inbox managed jobs
			/// </summary>
			InboxManagedJobs, 
			/// <summary>
			/// My work in progress
			/// </summary>
			MyWIP, 
			/// <summary>
			/// The manage work in progress
			/// </summary>
			ManageWIP, 
			/// <summary>
			/// My jobs
			/// </summary>
			MyJobs, 
			/// <summary>
			/// The personal jobs
			/// </summary>
			PersonalJobs, 
			/// <summary>
			/// The share jobs my jobs
			/// </summary>
			ShareJobsMyJobs, 
			/// <summary>
			/// The shared jobs managed jobs
			/// </summary>
			SharedJobsManagedJobs, 
			/// <summary>
			/// The completed items my jobs
			/// </summary>
			CompletedItemsMyJobs, 
			/// <summary>
			/// The completed items managed jobs
			/// </summary>
			CompletedItemsManagedJobs, 
			/// <summary>
			/// The outbox
			/// </summary>
			Outbox, 
			/// <summary>
			/// The search folders my jobs
			/// </summary>
			SearchFoldersMyJobs, 
			/// <summary>
			/// The search folders managed jobs
			/// </summary>
			SearchFoldersManagedJobs, 
			/// <summary>
			/// The user defined
			/// </summary>
			UserDefined	
		}

		#endregion Enumerated Types
	}
}
