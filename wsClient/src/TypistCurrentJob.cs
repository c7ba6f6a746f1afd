/*
 * Manages the one job a typist has open. Assigning a job row runs loadNewJob, which clears the
 * previous job, sends a start update to the server and keeps a private clone of the row. It then
 * copies the row and its author, department and job type lookups into the COM job-property object,
 * checks the audio password unless the job is manual, opens the audio, unpacks the attachment zip,
 * and shows either the speech recognition correction form or a document manager. While the job is
 * open, playbar commands arrive through AudioMethods and playbarJob_Playbar, and a timer sends a
 * progress update to the server about once a minute. The closing paths end in EndJobUpdate, which
 * finalises bookmarks and the document, rebuilds the zip, uploads changed files and reports time
 * and position; values edited on the COM object flow back into the row whenever the indexers or
 * PropertyUpdateRequired are read.
 */
using Ionic.Zip;
using Ionic.Zlib;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Drabetia.Client.Bookmarks.Views;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Bookmarks;
using DrabeTia.Client.ControllerIndependent;
using DrabeTia.Client.Models;
using DrabeTia.Client.Modules.SpeechRecognition.SpellChecker.DevExpress;
using DrabeTia.Client.Modules.SpeechRecognition.Views;
using DrabeTia.Client.Playbar.Properties;
using DrabeTia.Client.Playbar.Properties.Views;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Services.DocumentManagement;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.TemplateManager;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
	public partial class TypistCurrentJob : IDisposable
	{
		#region Events

		/// <summary>
		/// Prism event aggregator taken from the main form in createPlaybar. It stays null until
		/// then, so CachedPosition, the bookmark commands and EndJobUpdate can publish through it
		/// only after the playbar has been built.
		/// </summary>
		private IEventAggregator eventAggregator = null;

		public event JobCompletedEventHandler JobCompleted;
		/// <summary>
		/// Raised by loadNewJob on a load failure or a refused password, by EndJobUpdate when it is
		/// asked to fire the end event, and by MoveFailed, JobStatusChanged and the playbar
		/// handler. Listeners tell these cases apart by the close reason in the arguments.
		/// </summary>
		protected virtual void OnJobCompleted(JobCompletedEventArgs e)
		{
			if (JobCompleted != null) {
				JobCompleted(this, e);
			}
		}

		public event JobStartedEventHandler JobStarted;
		/// <summary>
		/// Raised only when the playbar reports StartTyping, after typingStatus has been set to
		/// Typing.
		/// </summary>
		protected virtual void OnJobStarted(JobStartedEventArgs e)
		{
			if (JobStarted != null) {
				JobStarted(this, e);
			}
		}

		public event AudioPositionChangedEventHandler AudioPositionChanged;
		/// <summary>
		/// Raised from the vox position callbacks, and only while cachedLength is positive.
		/// </summary>
		protected virtual void OnAudioPositionChanged(EventArgs e)
		{
            AudioPositionChanged?.Invoke(this, e);
        }

		public event AudioPlayStartedEventHandler AudioPlayStarted;
		/// <summary>
		/// Raised by AudioMethods for PlayStart, and only when the handler was not already playing.
		/// </summary>
		protected virtual void OnAudioPlayStarted(EventArgs e)
		{
			if (AudioPlayStarted != null) {
				AudioPlayStarted(this, e);
			}
		}

		public event AudioPlayStoppedEventHandler AudioPlayStopped;
		/// <summary>
		/// Raised on every pause. It is also raised when AudioMethods refuses to act on a
		/// zero-length or manual job, so the playbar can still show a stopped state.
		/// </summary>
		protected virtual void OnAudioPlayStopped(EventArgs e)
		{
			if (AudioPlayStopped != null) {
				AudioPlayStopped(this, e);
			}
		}

		public event AudioWindStartedEventHandler AudioWindStarted;
		/// <summary>
		/// StartWinding passes an AudioWindEventArgs through this EventArgs parameter: true for
		/// forward, false for rewind.
		/// </summary>
		protected virtual void OnAudioWindStarted(EventArgs e)
		{
			if (AudioWindStarted != null) {
				AudioWindStarted(this, e);
			}
		}

		public event AudioWindStoppedEventHandler AudioWindStopped;
		/// <summary>
		/// Raised by StopWinding, and by StartWinding when it finds the position already within 500
		/// ms of either end and jumps there instead of winding.
		/// </summary>
		protected virtual void OnAudioWindStopped(EventArgs e)
		{
			if (AudioWindStopped != null) {
				AudioWindStopped(this, e);
			}
		}

		public event SRPositionChangedEventHandler SRPositionChanged;
		protected virtual void OnSRPositionChanged(SRPositionChangedEventArgs e)
		{
			if (SRPositionChanged != null) {
				SRPositionChanged(this, e);
			}
		}

		internal event DragonPlayingNowPlayingEventHandler DragonPlayingNowPlaying;
		protected virtual void OnDragonPlayingNowPlaying(int start , int length)
		{
			if (DragonPlayingNowPlaying != null) {
				DragonPlayingNowPlaying(start,length);
			}
		}

		#endregion
		private PlaybarJob playbarJob;
		private PropertiesView propertiesView;
		private BookmarkEditDialogBoxView bookmarkEditView;
		private Playbar.Properties.PropertiesController propertiesController;
		/// <summary>
		/// Started with a 100 ms interval by the PlayStart branch of AudioMethods. Its Elapsed
		/// handler sends a mid-job update at most once a minute while typing, and AudioMethods
		/// reads its Enabled state to decide whether to pause before other commands.
		/// </summary>
		private System.Timers.Timer audioRefreshTimer;
		private clsWsiServerRequests clsServerRequests;
		private clswsiTypistCurrentJob clsTypistCurrentJob;
		private TypistSettings clsTypistSettings;
		/// <summary>
		/// Wrapper round the COM audio object. CreateAudioMethodHandler creates it on demand and
		/// DestroyWSVoxClass sets it back to null, so members that dereference it assume a job or a
		/// preview has already created it.
		/// </summary>
		internal BaseAudioMethods audioMethodHandler;
		private DataRow currentAuthorRow;
		private DataRow currentDepartmentRow;
		/// <summary>
		/// The single row held in jobtableClone for the loaded job, and null between jobs after
		/// initClass. The author, department and job type rows around it are the lookup rows found
		/// for its ids by loadComObjectJobProperties.
		/// </summary>
		private DataRow currentJobRow;
		private DataRow currentJobtypeRow;
		/// <summary>
		/// Set by propertyUpdateFromComObject when a changed J_DATA1 is pulled from the COM object.
		/// EndJobUpdate then sends that value with UpdateHidden.
		/// </summary>
		private bool data1Changed;
		/// <summary>
		/// Kept across jobs and disposed only when the configured word processor name changes.
		/// documentManagerInUse may point at this same instance or at another add-in chosen for the
		/// file, and FindDocumentManager never disposes the in-use manager while the two are equal.
		/// </summary>
		private IDocumentManager documentManagerDefault;
		private IDocumentManager documentManagerInUse;
		/// <summary>
		/// The values below are copied from the document manager by the save and close event
		/// handlers. DocumentURI, DocumentCharacterCount, TemplateCharacterCount and DocumentSaved
		/// return them once the manager reports Closed or no manager is in use.
		/// </summary>
		private int _DocumentCharacterCount;
		private bool _DocumentSaved;
		private DataSet dsLookupData;
		private FormMain formMain;
		private readonly AddInsManager addInsManager;
		private System.Timers.Timer forwardRewindTimer;
		private bool isDisposed;
		/// <summary>
		/// Copy of the caller's job table schema holding exactly one imported row. It is created
		/// for the first job and cleared for each later one, so edits made here never touch the
		/// caller's table.
		/// </summary>
		private DataTable jobtableClone;
		/// <summary>
		/// True from a successful PreviewJob until the preview timer, the end-of-playback
		/// notification or a stop call ends the preview. While it is set, isManualJob reports
		/// false.
		/// </summary>
		private bool previewingJob;
		private System.Timers.Timer previewTimer;
		/// <summary>
		/// Job length in seconds. JobLength reads it again while it is zero or less, and the
		/// position callbacks stay silent until it is positive.
		/// </summary>
		private int cachedLength;
		/// <summary>
		/// Last audio position in milliseconds read from the handler. GetAudioPosition(true) and
		/// PositionInMiliseconds return it without calling the COM object.
		/// </summary>
		internal int cachedPosition;
		private RecognizedText.RecognizedText recognizedText;
		private SpeechRecCorrectionForm speechRecForm;
		private int _TemplateCharacterCount;
		private ITemplateManager templateManager;
		/// <summary>
		/// NotTyping after initClass, StartingJob while loadNewJob runs, and Typing once the server
		/// confirms the start or the playbar sends StartTyping. Playbar events, MoveFailed and
		/// JobStatusChanged are ignored while it is NotTyping.
		/// </summary>
		private TypingStatusEnum typingStatus;
		private int userFieldListJobtypeId;
		/// <summary>
		/// Set by the Forward and Rewind branches of AudioMethods before StartWinding runs. The
		/// timer tick and StopWinding read it to choose the step and the integration event.
		/// </summary>
		private audioFunction windDirection;
		/// <summary>
		/// Set whenever ZipAddFile or zipDeleteFile touches the extracted attachment folder. While
		/// it is set, zipFilesChanged reports a change without comparing any files.
		/// </summary>
		private bool zipFolderUpdated;
		/// <summary>
		/// Written by the finally block of updateZipFile. When true, EndJobUpdate leaves the
		/// extracted files in place instead of emptying the folder.
		/// </summary>
		private bool zipTempFilesKept;
		/// <summary>
		/// True only between a successful AudioOpen and the next AudioClose. PositionSlider and
		/// PositionInMiliseconds return 0 while it is false.
		/// </summary>
		private bool currentJobIsOpen;
		private Attach Attachment;
		/// <summary>
		/// Audio position in milliseconds, saved by DestroyWSVoxClass and used by CreateWSVoxClass
		/// when it reopens the job's audio.
		/// </summary>
		private int currentMilliPosition;
		/// <summary>
		/// True from the end of a successful loadNewJob until EndJobUpdate starts. While it is set,
		/// the server completion codes 502 and 505 show no message.
		/// </summary>
		private bool ignoreHttp502_505_Errors;
		/// <summary>
		/// Nesting depth of clsServerRequests_CompleteTypingComplete. It is incremented on entry
		/// and decremented in that method's finally block, so it exceeds 1 only when a call arrives
		/// while another is still running.
		/// </summary>
		private int errorMsgBoxDisplayed;
		public bool IgnoreHardwareEvents;
		private bool _isJobLoaded;
		private const string UpdateFlagJobCompleted = "J";
		private const string UpdateFlagBreakEnded = "E";
		private const string UpdateFlagBreakStarted = "B";
		private const string UpdateFlagLoggedOn = "L";
		private const string UpdateFlagLoggedOff = "O";
		private const string sqlAndOperator = " and ";
		private const string sqlEqualsOperator = " = ";
		/// <summary>
		/// -1 means the value has not been read yet. BytesOfAudioPerSecond fills it from the
		/// handler on first use, and initClass resets it for each job.
		/// </summary>
		private int bytePerSecond = -1;
		private string _DocumentURI = string.Empty;
		private string jobLengthString = string.Empty;
		private DateTime jobStartedTime = DateTime.MinValue;
		private DateTime lastTypingTimeCheck = DateTime.MinValue;
		private string macro = string.Empty;
		/// <summary>
		/// Playback speed step from 0 to 10, where 5 is normal speed. getPlaybackSpeed turns this
		/// step into the percentage passed to the handler.
		/// </summary>
		private int speed = 5;
		private DateTime timeBreakStarted = DateTime.MinValue;
		/// <summary>
		/// Start of the current idle gap measured by UpdateTranLog. Every logged event resets it to
		/// the time of that event.
		/// </summary>
		private DateTime timeInactivityStarted = DateTime.Now;
		/// <summary>
		/// initClass resets this to the load time, so the first mid-job update comes about a minute
		/// after the job opens.
		/// </summary>
		private DateTime timeLastMidJobUpdate = DateTime.Now;
		/// <summary>
		/// Counter behind uploadReferenceNumber. Each read of that property adds one before
		/// returning, so the first reference issued is 1000001.
		/// </summary>
		private int uploadReferenceNumberVar = 1000000;
		/// <summary>
		/// User fields built by GetUserFieldDescription and cached under userFieldListJobtypeId.
		/// This list is separate from userFields, which belongs to the loaded job.
		/// </summary>
		private ArrayList userFieldList = new ArrayList();
		private ArrayList userFields = new ArrayList();
		/// <summary>
		/// Password for the attachment zip. It is set only as a side effect of
		/// GetJobAudioEncryptedData, so the password check must run before ZipExtractFiles or
		/// updateZipFile use it. After initClass it stays empty until that check runs.
		/// </summary>
		private string zipEncryptionKey = string.Empty;
		/// <summary>
		/// ZipFile entries recording each file in the extracted attachment folder as it was last
		/// registered. zipFilesChanged compares the folder on disk against this list.
		/// </summary>
		private ArrayList zipFiles = new ArrayList();
		/// <summary>
		/// Lock object that serialises reads and writes of _isJobLoaded through IsJobLoaded.
		/// </summary>
		private object isJobloadedLock = new object();
	    /// <summary>
	    /// Windows shell API call used by CreateShortcutFile to test whether a link target is on a
	    /// network path.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
        private static extern bool PathIsNetworkPath(string pszPath);

	    /// <summary>
	    /// Wires the server completion callbacks and the three timers, sets the wind amount and
	    /// builds the playbar, which also assigns eventAggregator. A failure to build the playbar
	    /// propagates out of the constructor. No job is loaded until CurrentJobRow is assigned.
	    /// </summary>
	    public TypistCurrentJob(TypistSettings clsTypistSettings, clsWsiServerRequests clsServerRequests, FormMain formMain, AddInsManager addInsManager)
	    {
	        this.clsTypistSettings = clsTypistSettings;
	        this.clsServerRequests = clsServerRequests;
	        this.formMain = formMain;
	        this.addInsManager = addInsManager;

            Logger.Debug("Instatiating the Typist Current Job object ...");
            clsTypistCurrentJob = new clswsiTypistCurrentJob();

            Logger.Debug("Performing job property clear on typist current job ...");
            clsTypistCurrentJob.JobPropertyClear();

            Logger.Debug("Setting clsTypistCurrentJob.TypistSettings to clsTypistSettings passed into the constructor ...");
            clsTypistCurrentJob.TypistSettings = this.clsTypistSettings;

            Logger.Debug("Wiring up the event handlers for the server requests ...");
            this.clsServerRequests.CompleteTypingComplete += clsServerRequests_CompleteTypingComplete;
            this.clsServerRequests.CompleteUploadFile += clsServerRequests_CompleteUploadFile;

            Logger.Debug("Instantiating the job timers and event handlers ...");
            forwardRewindTimer = new System.Timers.Timer();
            audioRefreshTimer = new System.Timers.Timer(); 
            previewTimer = new System.Timers.Timer();
            audioRefreshTimer.Interval = 100; 
            forwardRewindTimer.Elapsed += forwardRewindTimer_Elapsed;
            audioRefreshTimer.Elapsed += audioRefreshTimer_Elapsed;
            previewTimer.Elapsed += previewTimer_Elapsed;
            
            WindAmount = 10;
            Attachment = new Attach();
            createPlaybar();
            
        }
		
        /// <summary>
        /// Rebuilds the audio layer after DestroyWSVoxClass. When the handler is gone a new one is
        /// created; otherwise the existing one is reopened and its handlers are attached again. A
        /// positive job number reopens that job's audio and seeks to the position DestroyWSVoxClass
        /// saved. Failures are logged and rethrown.
        /// </summary>
        public void CreateWSVoxClass(int jobNumber)
        {
            try
            {
                Logger.Debug("Instantiating the audio class ...");
                if (audioMethodHandler == null)
                {
                    CreateAudioMethodHandler();
                }
                else
                {
                    clsVox_OpenAll();
                    AddEventsHandlers();
                }

                if (jobNumber > 0)
                {
                    Logger.Debug("Re-Open the audio file " + MainForm.AudioFileName(jobNumber));
                    var openedOk = AudioOpen();
                    Logger.Debug("Reposition currentMilliPosition=" + currentMilliPosition);
                    // currentMilliPosition is still 0 here unless DestroyWSVoxClass found the
                    // audio open when it ran.
                    audioMethodHandler.Reposition(currentMilliPosition);
                    Logger.Debug("Re-Open audio success = " + openedOk);
                }

            }
            catch (Exception ex)
            {
                Logger.Error("Failed to initialize the audio class. Error: {0}", ex.Message);
                throw;
            }
        }

		/// <summary>
		/// Saves the position only when the audio is not Closed, so a later CreateWSVoxClass
		/// resumes where playback stopped. Handlers are detached before the COM object is disposed,
		/// so no callback reaches a released object. Errors are logged and not rethrown.
		/// </summary>
		public void DestroyWSVoxClass()
		{
			try {
                Logger.Debug("Disposing the audio class ...");
				currentMilliPosition = 0;
				if (audioMethodHandler != null)
				{
                    if ((AudioStates)audioMethodHandler.Mode != AudioStates.Closed)
                    {
                        currentMilliPosition = audioMethodHandler.Position;
                        AudioClose(MelteMex.CloseFlag.wsCancel);
                    }

                    RemoveEventsHandlers();
                    clsVox_CloseAll();
                    audioMethodHandler.Dispose();
                    audioMethodHandler = null;
				}
			} catch (Exception e) {
                Logger.Error("Failed to destroy the audio class. Error: {0}", e.Message);
            }
        }

		private void clsVox_OpenAll()
		{
			audioMethodHandler.PlayUserField(-1);
		}

		private void clsVox_CloseAll()
		{
			audioMethodHandler.PlayUserField(-2);
		}

		/// <summary>
		/// Closes the playbar, the correction form and the audio, then sets isDisposed. Every timer
		/// and COM callback checks that flag first, so events arriving after disposal are dropped.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			try {
				Logger.Debug("TypistCurrentJob:Dispose(1)");

				if (disposing) {
					// Dispose managed resources.
					if (playbarJob != null) {
						playbarJob.Hide();
						playbarJob.Close();
					}
					if (speechRecForm != null) {
						speechRecForm.Hide();
						speechRecForm.Close();
					}
					Logger.Debug("Dispose-AudioClose");
                    AudioClose(MelteMex.CloseFlag.wsCancel);
                    
                }

                isDisposed = true;
            } catch (Exception e) {
                Logger.Error("Error in WordExpander.Finalize", e);
            }
        }

        public void Dispose()
		{
			Logger.Debug("TypistCurrentJob:Dispose(2)");
			// Dispose of unmanaged resources.
			Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Set true by showPlaybar and false by hidePlaybar. The lock allows the flag to be read
		/// from timer or COM threads.
		/// </summary>
		public bool IsJobLoaded
		{
			get { lock(isJobloadedLock) {return _isJobLoaded;} }
			set { lock(isJobloadedLock) {_isJobLoaded = value;} }
		}

		/// <summary>
		/// Assigning a different value publishes CachedVoxPositionChangedEvent with the new
		/// milliseconds; assigning an equal value publishes nothing. Publish failures, including a
		/// call made before createPlaybar has assigned the aggregator, are only logged.
		/// </summary>
		public int CachedPosition
		{
            get { return cachedPosition; }
            set
            {
                if (cachedPosition != value)
                {
                    cachedPosition = value;
                    try
                    {
                        
                        var voxPositionChangedEvent = this.eventAggregator.GetEvent<CachedVoxPositionChangedEvent>();
                        if (voxPositionChangedEvent == null)
                        {
                            throw new ContollerIndependentException("Could not get voxPositionChangedEvent from the aggregator");
                        }

                        voxPositionChangedEvent.Publish(new CachedVoxPositionChangedEventArgs(cachedPosition));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Was unable to Publish voxPositionChanged Event", ex);
                    }
                }

            }
		}
		/// <summary>
		/// Length in seconds, cached in cachedLength. It is read from the handler when the handler
		/// has embedded audio, otherwise from J_LENGTH. A cached value of zero or less is fetched
		/// again on every read, and the getter dereferences audioMethodHandler, so the handler must
		/// exist.
		/// </summary>
		public int JobLength
		{
			get {
				if (cachedLength <= 0) {
					if (audioMethodHandler.HasEmbeddedAudio) {
						cachedLength = audioMethodHandler.Length;
					} else {
						cachedLength = Convert.ToInt32(currentJobRow["J_LENGTH"]);
					}
				}
				return cachedLength;
			}
		}
		/// <summary>
		/// True only for J_SOURCE 2, and only when no preview is running and no preview download is
		/// pending (deleteJobAfterPreview is 0). If J_SOURCE cannot be read, a warning is logged
		/// and the result is false.
		/// </summary>
		public bool isManualJob
		{
			get {
				bool functionReturnValue = false;
				try {
					if (MainForm.deleteJobAfterPreview == 0 & !previewingJob) {
						functionReturnValue = Convert.ToInt32(currentJobRow["J_SOURCE"]) == 2;
					}
				} catch (Exception ex) {
					Logger.Warning("J_SOURCE not supported in old dataprovider, please upgrade web components.", ex);
				}
				return functionReturnValue;
			}
		}

		public clswsiTypistCurrentJob ClsTypistCurrentJob
		{
			get { return clsTypistCurrentJob; }
			set { clsTypistCurrentJob = value; }
		}
		public clsWsiServerRequests ClsServerRequests
		{
			get { return clsServerRequests; }
			set { clsServerRequests = value; }
		}
		/// <summary>
		/// The setter also passes the new settings to the COM job object, so both always hold the
		/// same instance.
		/// </summary>
		public TypistSettings ClsTypistSettings
		{
			get { return clsTypistSettings; }
			set {
				clsTypistSettings = value;
				clsTypistCurrentJob.TypistSettings = value;
			}
		}
		public DataSet LookupData
		{
			get { return dsLookupData; }
			set { dsLookupData = value; }
		}

		/// <summary>
		/// Write-only. Assigning a row runs the whole loadNewJob sequence, so LookupData must
		/// already hold the AUTHOR, DEPT, JOBTYPE and DEPTTYPE tables.
		/// </summary>
		public DataRow CurrentJobRow
		{
			set { loadNewJob(value); }
		}
		/// <summary>
		/// Returns DT_SRTOPIC2 from the DEPTTYPE row matching the job's department and job type.
		/// For example, J_DEPT 3 and J_JOBTYPE 7 select DT_DEPTID = 3 AND DT_JOBTYPE = 7. Returns
		/// null when no job is loaded, when either id is zero or less, or when no row matches.
		/// </summary>
		public string SpeechKitTopic
		{
			get {
				int deptId = currentJobRow != null ? Utility.GetSafeInt(currentJobRow["J_DEPT"]) : 0;
				int jobTypeId = currentJobRow != null ? Utility.GetSafeInt(currentJobRow["J_JOBTYPE"]) : 0;
				if (currentJobRow != null && deptId > 0 && jobTypeId > 0) {
					DataRow[] deptRow = this.LookupData.Tables["DEPTTYPE"].Select(string.Format("{0} = {1} AND {2} = {3}", "DT_DEPTID", deptId, "DT_JOBTYPE", jobTypeId));

					if (deptRow.Length > 0)
						return deptRow[0]["DT_SRTOPIC2"].ToString();
				}
				return null;
			}
		}
		public string SpeechKitDocumentId
		{
			get {
				if (currentJobRow != null)
					return Utility.GetSafeString(currentJobRow["J_SPEECHKITGUID"]);
				return string.Empty;
			}
		}
		public string SpeechRecognitionContext
		{
			get {
				if (currentJobRow != null)
					return Utility.GetSafeString(currentJobRow["J_SRCONTEXT"]);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// -1 when no job is loaded. The job file names, zipPath and the upload paths are all
		/// derived from this number.
		/// </summary>
		public int JobNumber
		{
			get {
				if (currentJobRow != null)
					return Convert.ToInt32(currentJobRow["J_JNUMBER"]);
				return -1;
			}
		}
		public string Macro
		{
			get { return macro; }
			set { macro = value; }
		}
		public bool Data1Changed
		{
			get { return data1Changed; }
		}
		/// <summary>
		/// Set from outside this class. EndJobUpdate sends it as the speech recognition status only
		/// for completed jobs and sends -1 otherwise.
		/// </summary>
		public int SrCheckStatus { get; set; }
		public bool SRCheckComplete { get; set; }
		/// <summary>
		/// Reading this property first pulls edited values from the COM job object into the row,
		/// then reports whether the row is Modified.
		/// </summary>
		public bool PropertyUpdateRequired
		{
			get { return isPropertyUpdateRequired(); }
		}
		public bool ZipFileUpdateRequired
		{
			get { return zipFilesChanged(); }
		}
		public ArrayList ZipFiles
		{
			get { return zipFiles; }
		}
		public DateTime JobStartedTime
		{
			get { return jobStartedTime; }
		}
		/// <summary>
		/// Wall-clock time since loadNewJob set jobStartedTime. UpdateTranLog uses it as the job's
		/// transcription seconds.
		/// </summary>
		public TimeSpan TotalTypingTime
		{
			get { return DateTime.Now - jobStartedTime; }
		}
		public TypingStatusEnum TypingStatus
		{
			get { return typingStatus; }
			set { typingStatus = value; }
		}
		/// <summary>
		/// Stored in the extracted attachment folder, so updateZipFile packs it into the job's zip
		/// together with the attachments.
		/// </summary>
		public string BookmarksFileName
		{
			get { return zipPath + "\\DrabeTiaBookmarks.xml"; }
		}
		public PlaybarJob TypistPlaybar
		{
			get { return playbarJob; }
			set { playbarJob = value; }
		}
		public FormMain MainForm
		{
			get { return formMain; }
			set { formMain = value; }
		}
		public string UserWorkingDirectory
		{
			get { return clsTypistSettings.UserWorkingDirectory; }
		}
		/// <summary>
		/// Read once from the handler and then cached until initClass resets it. All the offset
		/// conversions below divide by this value, so it must not be 0 when they run.
		/// </summary>
		public int BytesOfAudioPerSecond
		{
			get {
				if (bytePerSecond == -1) {
					bytePerSecond = audioMethodHandler.AverageBytesPerSec;
				}
				return bytePerSecond;
			}
		}
		
		public int BookMarkFirst
		{
			get { return audioMethodHandler.BookmarkFirst; }
		}

		public int PlayVoxPosition {
			get { return audioMethodHandler.Position; }
			set { audioMethodHandler.Reposition(value); }
		}

		/// <summary>
		/// Converts a byte offset into the vox count used by Get_VoxBytesFromSeconds, which is 4000
		/// per second. The formula is offset × 4000 ÷ bytes per second, rounded half away from
		/// zero. With 8000 bytes per second, offset 16000 is 2 seconds and gives 8000.
		/// </summary>
		public long Get_VoxBytesFromOffset(int offset)
		{
			return (int)Math.Round(offset * 1000d * 4d / BytesOfAudioPerSecond, MidpointRounding.AwayFromZero);
		}
		/// <summary>
		/// Truncates rather than rounds: with 8000 bytes per second, offset 20000 is 2.5 seconds
		/// and returns 2.
		/// </summary>
		public int Get_SecondsFromOffset(int offset)
		{
			return (int)(offset / (double)BytesOfAudioPerSecond);
		}

		/// <summary>
		/// Rounds half away from zero: with 8000 bytes per second, offset 20000 returns 2500 ms.
		/// </summary>
		public int Get_MillisecondsFromOffset(int offset)
		{
			return (int)Math.Round(offset * 1000d / BytesOfAudioPerSecond, MidpointRounding.AwayFromZero);
		}
		public double Get_OffsetFromSeconds(double seconds)
		{
			return seconds * BytesOfAudioPerSecond;
		}

		/// <summary>
		/// Multiplies by 4000 and rounds: 1.5 seconds gives 6000.
		/// </summary>
		public long Get_VoxBytesFromSeconds(double seconds)
		{
			return (int)Math.Round(seconds * 1000d * 4d, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Divides by 4000 and rounds half away from zero: 6000 gives 1.5, which rounds to 2.
		/// </summary>
		public int Get_SecondsFromVoxBytes(int voxBytes)
		{
			return (int)Math.Round(voxBytes / 1000d / 4d, MidpointRounding.AwayFromZero);
		}
		/// <summary>
		/// Like the string indexer, this first copies COM-side edits into the row. It has no null
		/// check, so it needs a loaded job.
		/// </summary>
		public object this[int index]
		{
			get {
				object functionReturnValue = null;
				isPropertyUpdateRequired();
				functionReturnValue = currentJobRow[index];
				return functionReturnValue;
			}
		}
		public object this[string ColumnName]
		{
			get {
				isPropertyUpdateRequired();
				if (currentJobRow == null)
					return null;
				else
					return currentJobRow[ColumnName];
			}
		}
		
		/// <summary>
		/// True when J_SPEECHKITGUID holds any non-whitespace text. It indexes currentJobRow
		/// directly, so it needs a loaded job.
		/// </summary>
		public bool IsSpeechKit
		{
			get { return !string.IsNullOrWhiteSpace(Utility.GetSafeString(currentJobRow["J_SPEECHKITGUID"])); }
		}
		public int UserFieldsCount
		{
			get { return userFields.Count; }
		}
		/// <summary>
		/// The setter stores the raw value and then lets AudioMethods clamp it to 0–10 and apply it
		/// if audio is playing. For zero-length or manual jobs AudioMethods returns early, so the
		/// raw value stays stored.
		/// </summary>
		public int Speed
		{
			get {
				return speed;
			}
			set {
				speed = value;
				AudioMethods(audioFunction.Speed, value);
			}
		}
		public string SRCorrectionText
		{
			get {
                return GetSRCorrectionText();
            }
		}
		/// <summary>
		/// Loads the recognition XML on first use. Client adaptation is on only when the
		/// ContextAdapt job property reads exactly "Client".
		/// </summary>
		public bool SRClientAdaptation
		{
			get { return GetRecognizedTextJobProperty(RecognizedTextJobPropertyNameContextAdapt).ToString() == "Client"; }
		}
		public string FilenameRTF
		{
			get { return MainForm.JobAssociatedFilename(JobNumber, ".rtf"); }
		}
		public string FilenameXML
		{
			get { return MainForm.JobAssociatedFilename(JobNumber, ".xml"); }
		}
		public string FilenameXaml
		{
			get { return MainForm.JobAssociatedFilename(JobNumber, ".xaml"); }
		}
		public string FilenameVOX
		{
			get { return MainForm.AudioFileName(JobNumber); }
		}
		public string Template
		{
			get { return GetTemplate(); }
		}
		private const string RecognizedTextJobPropertyNameContextAdapt = "ContextAdapt";
		public AudioStates AudioState
		{
			get { return audioMethodHandler.AudioState; }
		}
		public DataTable JobTable
		{
			get { return jobtableClone; }
		}
		/// <summary>
		/// True when J_SRSTATUS is above 4 but not 10, 11 or 12, and the job's RTF exists. The
		/// values 5 and 15 that MidJobUpdate writes after a correction both qualify. Errors count
		/// as not done.
		/// </summary>
		public bool IsSRCheckDone
		{
			get {
				try {
					int srStatus = Utility.GetSafeInt(this["J_SRSTATUS"]);
					if (srStatus > 4 && srStatus != 10 && srStatus != 11 && srStatus != 12 && File.Exists(FilenameRTF)) {
						return true;
					}
					return false;
				} catch (Exception ex) {
					Logger.Error("IsSRCheckRequired error", ex);
					return false;
				}
			}
		}
		/// <summary>
		/// True only for statuses 4, 10, 11 and 12, and only when the recognition XML file exists.
		/// These are exactly the statuses that IsSRCheckDone excludes.
		/// </summary>
		public bool IsSRCheckRequired
		{
			get {
				try {
					int srStatus = Utility.GetSafeInt(this["J_SRSTATUS"]);
					Logger.Debug("IsSRCheckRequired srStatus=" + srStatus);
					switch (srStatus) {
					case 4:
					case 10:
					case 11:
					case 12:
						if (File.Exists(FilenameXML)) {
							return true;
						}
						else {
							Logger.Debug("IsSRCheckRequired cannot find FilenameXML=" + FilenameXML);
						}
						break;
					}
					return false;
				}
                catch (Exception e)
                {
					Logger.Error("IsSRCheckRequired error", e);
					return false;
				}
			}
		}
		/// <summary>
		/// J_PASSWORD 1 or 3 means a password; JobIsConfidential is true for 2 or more, so 3 is
		/// both. The non-short-circuit | evaluates both comparisons.
		/// </summary>
		public bool JobHasPassword
		{
			get { return Convert.ToInt32(this["J_PASSWORD"]) == 1 | Convert.ToInt32(this["J_PASSWORD"]) == 3; }
		}
		public bool JobIsConfidential
		{
			get { return Convert.ToInt32(this["J_PASSWORD"]) >= 2; }
		}
		/// <summary>
		/// Each read returns the time since the previous read and restarts the interval, so each
		/// interval can be taken only once. MidJobUpdate consumes it every minute, which leaves
		/// EndJobUpdate only the time since the last mid-job update.
		/// </summary>
		public TimeSpan TypingTimeSinceLastCheck
		{
			get {
				var typingTimeSinceLastCheck = DateTime.Now - lastTypingTimeCheck;
				lastTypingTimeCheck = DateTime.Now;
				return typingTimeSinceLastCheck;
			}
		}

		/// <summary>
		/// Position as a fraction of the job scaled to 0–10000, read live from the handler. For
		/// example, 30000 ms into a 120-second job gives 30000 ÷ 120000 × 10000 = 2500. The
		/// Position command in AudioMethods reverses this scale.
		/// </summary>
		public int PositionSlider
		{
			get {
				if (JobLength > 0) {
					if (currentJobIsOpen) {
						return (int)(GetAudioPosition() / (cachedLength * 1000d) * 10000);
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns the cached position only, with no COM call, and only while a length is known and
		/// the audio is open.
		/// </summary>
		public int PositionInMiliseconds
		{
            get
            {
                if (cachedLength > 0)
                {
                    if (currentJobIsOpen)
                    {
                        return GetAudioPosition(true);
                    }
                }
                return 0;
            }
		}

		
		/// <summary>
		/// Uses the cached position in whole seconds. With the countdown setting, a 300-second job
		/// at 120 seconds shows the elapsed time, then " / -" and the remaining 180 seconds.
		/// Otherwise it appends jobLengthString, which AudioOpen builds as " / " and the total
		/// length.
		/// </summary>
		public string PositionString {
			get {
				if (JobLength > 0) {
					int positionSeconds = GetAudioPosition(true) / 1000;
					if (clsTypistSettings.CountdownTimer) {
						string retValue =  "";

						retValue += MainForm.FormatLengthToHHMMSS(positionSeconds).ToString("##0:00:00");
						int countdown = JobLength - positionSeconds;
						retValue += " / -" + MainForm.FormatLengthToHHMMSS(countdown).ToString("##0:00:00");
						return retValue;
					} else {
						return MainForm.FormatLengthToHHMMSS(positionSeconds).ToString("##0:00:00") + jobLengthString;
					}
				} else {
					return "0:00:00" + jobLengthString;
				}
			}
		}

		public Attach GetAttachment
		{
			get { return Attachment; }
		}
		
		/// <summary>
		/// Get the associated template
		/// </summary>
		/// <returns>The path for the template. Otherwise an empty string.</returns>
		private string GetTemplate()
		{
			if (clsTypistSettings.WordTemplate == LangStrings.None) {
				return string.Empty;
			}
			if (templateManager == null) {
				loadTemplateManager();
			}

			if (templateManager == null) {
				return string.Empty;
			}
            if (!templateManager.IsConfigured)
            {
				Logger.Warning("Failed to configure Template Manager");
				return string.Empty;
			}
			return templateManager.GetTemplate(clsTypistSettings.GetFacilityName, Utility.GetSafeString(currentAuthorRow["A_NAME"]), Utility.GetSafeString(currentDepartmentRow["D_DESC"]), Utility.GetSafeString(currentJobtypeRow["JT_DESC"]));
		}

		/// <summary>
		/// Load the template manager if its not allready loaded
		/// </summary>
		private void loadTemplateManager()
		{
			if (templateManager != null) {
				return;
			}

			var templateManagers = this.addInsManager.FindAddIns<ITemplateManager>();

			if (templateManagers.Count() == 0) {
				Logger.Warning("No template manager addins found.");
			}

			foreach (var myAddIn in templateManagers) {
				if (myAddIn.Metadata.Name.Equals(clsTypistSettings.WordTemplate, StringComparison.OrdinalIgnoreCase)) {
					templateManager = myAddIn.Value;
					Logger.Debug("Template Manager activated: {0}", templateManager.Name);
					return;
				}
			}
		}

		/// <summary>
		/// Attempts to find the best document manager
		/// to handle the current document, will fire up
		/// the default manager if nothing else can handle it.
		/// </summary>
		/// <param name="fileURI">Path to file</param>
		/// <param name="defaultDocumentManagerDescription"></param>
		/// <returns>
		/// Either the first document manager found to handle the
		/// current path, or the current default
		/// document manager
		/// </returns>
		private IDocumentManager FindDocumentManager(string fileURI, string defaultDocumentManagerDescription)
		{
            try
            {
                if (defaultDocumentManagerDescription == LangStrings.None || defaultDocumentManagerDescription.Length == 0)
                {
                    Logger.Debug("No document manager configured");
                    return null;
                }
                //tidy up old handle, if not default:
                //Release the DocumentManager being used by the currently loaded job..
                if (documentManagerInUse != null)
                {
                    Logger.Debug("Document Manager found to be in use, releasing");
                    //Do not Dispose of the document manager IF it is also the default
                    if (documentManagerDefault != null && documentManagerDefault.Equals(documentManagerInUse))
                        documentManagerInUse = null;
                    else
                    {
                        Logger.Debug("Disposing of Document Manager");
                        documentManagerEventsRemove(documentManagerInUse);
                        documentManagerInUse.Dispose();
                        documentManagerInUse = null;
                    }
                }

                //Check if we have already created an instance of the default
                if (documentManagerDefault != null)
                {
                    //if default document manager has changed, then dispose of it.
                    if (documentManagerDefault.Name != defaultDocumentManagerDescription)
                    {
                        Logger.Debug("Default Document Manager has changed, disposing");
                        documentManagerEventsRemove(documentManagerDefault);
                        documentManagerDefault.Dispose();
                        documentManagerDefault = null;
                    }
                    else
                    {
                        if (documentManagerDefault.IsConfigured)
                        {
                            // A path that does not exist is accepted here, because
                            // LoadDocumentManager then opens a new document from the template
                            // instead of the file.
                            if (fileURI.Length == 0 || !File.Exists(fileURI) || documentManagerDefault.SupportsURI(fileURI))
                            {
                                Logger.Debug("Document is {0}", documentManagerDefault.Name);
                                documentManagerInUse = documentManagerDefault;
                                return documentManagerDefault;
                            }
                        }
                    }
                }

                var documentManagers = addInsManager.FindAddIns<IDocumentManager>();

                if (documentManagers.Count() == 0)
                {
                    Logger.Warning("No Document Manager Addins found");
                }

                // Only a freshly created default reaches this block. An existing default that
                // could not take the file skips to the search of the other add-ins.
                if (documentManagerDefault == null)
                { 
                    foreach (var documentManager in documentManagers)
                    {
                        if (documentManager.Metadata.Name.Equals(defaultDocumentManagerDescription, StringComparison.OrdinalIgnoreCase))
                        {
                            documentManagerDefault = documentManager.Value;
                            Logger.Debug("Document Manager activated: {0}", documentManagerDefault.Name);
                            break;
                        }
                    }

                    if (documentManagerDefault != null)
                    {
                        documentManagerEventsAdd(documentManagerDefault);
                        if (documentManagerDefault.IsConfigured && (fileURI.Length == 0 || !File.Exists(fileURI) || documentManagerDefault.SupportsURI(fileURI)))
                        {
                            Logger.Debug("Found document manager default: {0}", documentManagerDefault.Name);
                            documentManagerInUse = documentManagerDefault;
                            return documentManagerDefault;
                        }
                    }
                    else
                    {
                        Logger.Warning("Document Manager was not activated.");
                    }
                    // With no file path there is nothing another add-in could claim, so the search
                    // ends here.
                    if (fileURI.Length == 0)
                    {
                        Logger.Debug("Default document manager not found");
                        return null;
                    }
                }

                // The other add-ins are tried in discovery order, and the default is skipped by
                // name. The first configured one that supports the path becomes the in-use manager
                // and has its events wired.
                foreach (var documentManager in documentManagers)
                {
                    if (!documentManager.Metadata.Name.Equals(defaultDocumentManagerDescription, StringComparison.OrdinalIgnoreCase))
                    {
                        IDocumentManager testdocumentManagerInUse = documentManager.Value;
                        if (testdocumentManagerInUse.IsConfigured)
                        {
                            if (fileURI.Length == 0 || testdocumentManagerInUse.SupportsURI(fileURI))
                            {
                                documentManagerInUse = testdocumentManagerInUse;
                                Logger.Debug("Document Manager found: {0}", documentManagerInUse.Name);
                                documentManagerEventsAdd(documentManagerInUse);
                                return documentManagerInUse;
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception e) {
                Logger.Error("Exception in TypistCurrentJob.FindDocumentManager", e);
				return null;
            }
        }

		/// <summary>
		/// Checks the same FeatureSupport flags as documentManagerEventsAdd, so the handlers
		/// removed match those added as long as the manager reports the same flags.
		/// </summary>
		private void documentManagerEventsRemove(IDocumentManager documentManager)
		{
			if (documentManager.FeatureSupport.onDocumentClosed) {
				documentManager.DocumentClosed -= new EventHandler<DocumentEventArgs>(documentManager_DocumentClosed);
			}
			if (documentManager.FeatureSupport.onDocumentOpened) {
				documentManager.DocumentOpened -= new EventHandler<DocumentEventArgs>(documentManager_DocumentOpened);
			}
			if (documentManager.FeatureSupport.onDocumentSaved) {
				documentManager.DocumentSaved -= new EventHandler<DocumentEventArgs>(documentManager_DocumentSaved);
			}
		}
		private void documentManagerEventsAdd(IDocumentManager documentManager)
		{
			if (documentManager.FeatureSupport.onDocumentClosed) {
				documentManager.DocumentClosed += new EventHandler<DocumentEventArgs>(this.documentManager_DocumentClosed);
			}
			if (documentManager.FeatureSupport.onDocumentOpened) {
				documentManager.DocumentOpened += new EventHandler<DocumentEventArgs>(this.documentManager_DocumentOpened);
			}
			if (documentManager.FeatureSupport.onDocumentSaved) {
				documentManager.DocumentSaved += new EventHandler<DocumentEventArgs>(this.documentManager_DocumentSaved);
			}
		}

		private void documentManager_DocumentSaved(object sender, DocumentEventArgs e)
		{
			try {
				// The cached values are captured only while the manager still reports Open,
				// because once it reports Closed the getters below read these fields instead.
				if (DocumentState == State.Open) {
					_DocumentCharacterCount = documentManagerInUse.DocumentCharacterCount;
					_TemplateCharacterCount = documentManagerInUse.TemplateCharacterCount;
					_DocumentSaved = documentManagerInUse.Saved;
				}
			} catch (Exception ex) {
				Logger.Error("Exception in TypistCurrentJob.documentManager_DocumentSaved", ex);
			}
		}
		/// <summary>
		/// Passes the open on to integration listeners with no argument.
		/// </summary>
		private void documentManager_DocumentOpened(object sender, DocumentEventArgs e)
		{
			MainForm.FireIntegrationEvent(eTypistEvents.onDocumentOpened, string.Empty);
		}
		/// <summary>
		/// Also keeps the closing URI from the event. After the close, DocumentURI falls back to
		/// this value, which EndDocumentManagerSession uses to record where the document was saved.
		/// Nothing is cached if the manager no longer reports Open when the event fires.
		/// </summary>
		private void documentManager_DocumentClosed(object sender, DocumentEventArgs e)
		{
			try {
				if (DocumentState == State.Open) {
					_DocumentURI = e.DocumentURI;
					_DocumentCharacterCount = documentManagerInUse.DocumentCharacterCount;
					_TemplateCharacterCount = documentManagerInUse.TemplateCharacterCount;
					_DocumentSaved = documentManagerInUse.Saved;
				}
			} catch (Exception ex) {
				Logger.Error("Exception in TypistCurrentJob.documentManager_DocumentClosed", ex);
			}
		}

		/// <summary>
		/// Builds the job details a document manager receives when it opens or creates the
		/// document, including the corrected recognition text. It reads the author, department and
		/// job type rows directly; when one is null the indexer throws, and LoadDocumentManager
		/// catches and logs the exception.
		/// </summary>
		private JobInfo documentManagerCreateJobInfo(string correctedSRText)
		{
            JobInfo jobInfo = new JobInfo
            {
                jobNumber = JobNumber,
                authorEmail = Utility.GetSafeString(currentAuthorRow["A_EMAIL"]),
                authorFirstName = Utility.GetSafeString(currentAuthorRow["A_FNAME"]),
                authorLastName = Utility.GetSafeString(currentAuthorRow["A_SURNAME"]),
                keyField = Utility.GetSafeString(currentJobRow["J_REVIEW"]),
                macro = Macro,
                notes = Utility.GetSafeString(currentJobRow["J_NOTES"]),
                authorSalutation = Utility.GetSafeString(currentAuthorRow["A_SALUTAT"]),
                authorPhone = Utility.GetSafeString(currentAuthorRow["A_WPHONE"]),
                authorTitle = Utility.GetSafeString(currentAuthorRow["A_TITLE"]),
                authorMobile = Utility.GetSafeString(currentAuthorRow["A_MOBILE"]),
                departmentDescription = Utility.GetSafeString(currentDepartmentRow["D_DESC"]),
                jobTypeDescription = Utility.GetSafeString(currentJobtypeRow["JT_DESC"]),
                priority = Utility.GetSafeInt(currentJobRow["J_PRIORITY"]),
                recognizedtext = correctedSRText,
                typistName = clsTypistSettings.UserName,
                data1 = Utility.GetSafeString(currentJobRow["J_DATA1"]),
                departmentId = Utility.GetSafeInt(currentDepartmentRow["D_ID"]),
                jobTypeId = Utility.GetSafeInt(currentJobtypeRow["JT_ID"]),
                authorId = Utility.GetSafeInt(currentAuthorRow["A_ID"]),
                typistId = clsTypistSettings.UserId
            };

            // UserField(n, ...) reads the n-th field built by loadJobTypeFields, whose column is
            // J_USERn. Only as many fields as the job type defines are filled; the rest keep the
            // JobInfo defaults.
            if (UserFieldsCount >= 1)
            {
                jobInfo.user1 = Utility.GetSafeString(UserField(1, "J_USER"));
                jobInfo.user1Desc = Utility.GetSafeString(UserField(1, "JT_UDESC"));
            }

            if (UserFieldsCount >= 2)
            {
                jobInfo.user2 = Utility.GetSafeString(UserField(2, "J_USER"));
                jobInfo.user2Desc = Utility.GetSafeString(UserField(2, "JT_UDESC"));
            }

            if (UserFieldsCount >= 3)
            {
                jobInfo.user3 = Utility.GetSafeString(UserField(3, "J_USER"));
                jobInfo.user3Desc = Utility.GetSafeString(UserField(3, "JT_UDESC"));
            }

            if (UserFieldsCount >= 4)
            {
                jobInfo.user4 = Utility.GetSafeString(UserField(4, "J_USER"));
                jobInfo.user4Desc = Utility.GetSafeString(UserField(4, "JT_UDESC"));
            }

            if (UserFieldsCount >= 5)
            {
                jobInfo.user5 = Utility.GetSafeString(UserField(5, "J_USER"));
                jobInfo.user5Desc = Utility.GetSafeString(UserField(5, "JT_UDESC"));
            }

            return jobInfo;
		}

		/// <summary>
		/// Loads the recognition XML the first time a property is asked for and reuses it
		/// afterwards. initClass clears it for the next job.
		/// </summary>
		private object GetRecognizedTextJobProperty(string propertyName)
		{
			if (recognizedText == null)
			{
				recognizedText = new RecognizedText.RecognizedText(this.FilenameXML);
				recognizedText.LoadXML();
			}
			return recognizedText.GetJobProperty(propertyName);
		}

        /// <summary>
        /// Prefers an existing RTF. Otherwise it parses the XML and writes its text to the RTF path
        /// so later calls read the file. That write makes the RTF count as changed for
        /// associatedFileUpdated, and IsSRCheckDone also depends on the file existing. Any failure
        /// returns an empty string.
        /// </summary>
        private string GetSRCorrectionText()
        {
            try
            {
                if (File.Exists(FilenameRTF))
                {
                    Logger.Debug("Reading text from the rtf file");
                    return File.ReadAllText(FilenameRTF);
                }
                else
                {
                    Logger.Debug("Rtf file does not exist so getting the text from the xml");
                    if (recognizedText == null)
                    {
                        recognizedText = new RecognizedText.RecognizedText(this.FilenameXML);
                    }

                    if (!recognizedText.LoadXML())
                            return string.Empty;

                    File.WriteAllText(FilenameRTF, recognizedText.Text);
                    return recognizedText.Text;
                }
            }
            catch (IOException ex)
            {
                Logger.Error("Error reading RTF files", ex);
                return string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in TypistCurrentJob.GetSRCorrectionText", e);
                return string.Empty;
            }
        }

        private int DocumentCharacterCount
		{
			get {
				// Closed, or no manager at all, means the live document is gone; the values cached
				// from the close or save events are returned instead.
				if (DocumentState == State.Closed) {
					return _DocumentCharacterCount;
				} else {
					return documentManagerInUse.DocumentCharacterCount;
				}
			}
		}
		private int TemplateCharacterCount
		{
			get {
				if (DocumentState == State.Closed) {
					return _TemplateCharacterCount;
				} else {
					return documentManagerInUse.TemplateCharacterCount;
				}
			}
		}
		private bool DocumentSaved
		{
			get {
				if (DocumentState == State.Closed) {
					return _DocumentSaved;
				} else {
					return documentManagerInUse.Saved;
				}
			}
		}
		private string DocumentURI
		{
			get {
				if (DocumentState == State.Closed) {
					return _DocumentURI;
				} else {
					return documentManagerInUse.DocumentURI;
				}
			}
		}
		/// <summary>
		/// Reports Closed when no manager is in use, which switches the four document getters above
		/// to their cached values.
		/// </summary>
		private State DocumentState
		{
			get {
				if (documentManagerInUse == null) {
					return State.Closed;
				} else {
					return documentManagerInUse.State;
				}
			}
		}
		/// <summary>
		/// True unless the WordProcessor setting is None or empty. EndJobUpdate skips the document
		/// session when it is false.
		/// </summary>
		private bool DocumentManagerConfigured
		{
            get
            {
                try
                {
                    if (clsTypistSettings.WordProcessor == LangStrings.None || clsTypistSettings.WordProcessor.Length == 0)
                    {
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error("Exception in TypistCurrentJob.DocumentManagerConfigured, returning DocumentManagerConfigured == false", ex);
                    return false;
                }
            }
		}
		/// <summary>
		/// No separator is inserted, so UserWorkingDirectory must end with one. For example, a
		/// working directory ending in "\Work\" and job 42 give "...\Work\TempZipFiles42".
		/// </summary>
		private string zipPath
		{
			get { return clsTypistSettings.UserWorkingDirectory + "TempZipFiles" + JobNumber; }
		}
		private string FileNameZip
		{
			get { return MainForm.JobAssociatedFilename(JobNumber, ".zip"); }
		}
		/// <summary>
		/// A getter with a side effect: every read returns a new number, one higher than the last.
		/// Reading it twice takes two references.
		/// </summary>
		private int uploadReferenceNumber
		{
			get {
				uploadReferenceNumberVar = uploadReferenceNumberVar + 1;
				return uploadReferenceNumberVar;
			}
		}
		/// <summary>
		/// J_CURPOS holds whole seconds; loadNewJob multiplies it by 1000 before seeking.
		/// </summary>
		public int LastPosition
		{
			get {
				if (currentJobRow != null) {
					return Convert.ToInt32(currentJobRow["J_CURPOS"]);
				}
				return 0;
			}
		}

		/// <summary>
		/// Applies the attribute to the path itself and then recurses through subfolders and files.
		/// Errors are logged and rethrown.
		/// </summary>
		public static void SetFileAttributes(string filepath, FileAttributes attrib)
		{
			try {
				if (Directory.Exists(filepath)) {
					File.SetAttributes(filepath, attrib);

					foreach (string d in Directory.GetDirectories(filepath)) {
						SetFileAttributes(d, attrib);
					}

					foreach (string f in Directory.GetFiles(filepath)) {
						File.SetAttributes(f, attrib);
					}
				}
				else if (File.Exists(filepath)) {
					File.SetAttributes(filepath, attrib);
				}
			} catch (Exception ex) {
				Logger.Error(ex);
				throw;
			}
		}
		/// <summary>
		/// Unlike SetFileAttributes, this leaves the folder's own attributes unchanged and only
		/// logs errors. Callers use it to set the contents back to Normal before deleting them.
		/// </summary>
		public static void SetFolderContentsAttrib(string folderpath, FileAttributes attrib)
		{
			try {
				if (Directory.Exists(folderpath)) {

					foreach (string d in Directory.GetDirectories(folderpath)) {
						SetFileAttributes(d, attrib);
					}

					foreach (string f in Directory.GetFiles(folderpath)) {
						File.SetAttributes(f, attrib);
					}

				}
			} catch (Exception ex) {
				Logger.Error(ex);
			}
		}
		/// <summary>
		/// Empties the folder but keeps the folder itself. Errors are only logged, so a locked file
		/// can leave the folder partly emptied.
		/// </summary>
		public static void DeleteDirectoryContents(string directorypath)
		{
			try {
				if (Directory.Exists(directorypath)) {
					string[] directories = Directory.GetDirectories(directorypath);
					foreach (string directory in directories) {
						Directory.Delete(directory, true);
					}
					string[] files = Directory.GetFiles(directorypath);
					foreach (string file in files) {
						File.Delete(file);
					}
				}
			} catch (Exception ex) {
				Logger.Error(ex);
			}
		}

        /// <summary>
        /// Does nothing while a handler exists. It first tries to create the correction form, and a
        /// TypeLoadException there is tolerated. It then creates the COM audio object, wraps it in
        /// ClsVoxWrapper and attaches this object's handlers.
        /// </summary>
        private void CreateAudioMethodHandler()
        {
            Logger.Debug("CreateAudioMethodHandler()");
            if (audioMethodHandler == null)
            {
                Logger.Debug("CreateAudioMethodHandler(): new AudioMethodsFactory");
                if (speechRecForm == null)
                {
                    try
                    {
                        createSpeechRecForm();
                    }
                    catch (TypeLoadException ex)
                    {
                        // Under Mono there is no WPF host for the correction form: jobs open without it.
                        Logger.Warning("No speech recognition correction form: " + ex.Message);
                    }
                }

                Logger.Debug("GetClsVoxImplementation() create wsVox object");
                //We dont want an embedded form as that will get tied to the form its called on.
                var handler = (MelteMex.WSVox)Activator.CreateInstance(DrabeTia.Client.Shared.ComTypes.GetTypeFromCLSID(new Guid("F160333F-297B-4B44-BB9E-0DF832371892")));
                handler.AuthorOrTypist = MelteMex.AuthorOrTypist.wsTypist;
                handler.EnableNotify = 1;
                MelteMex.WSVox comVoxObj = handler;
                comVoxObj.StartEventThread();
                audioMethodHandler = new ClsVoxWrapper(comVoxObj); 
                AddEventsHandlers();
            }
        }

        /// <summary>
        /// Loads a job as the current one. Any failure ends in JobCompleted with FailedToLoad. A
        /// failed server start raises ApplicationException, and that branch skips EndJobUpdate. A
        /// refused password calls EndJobUpdate without the end event and then reports
        /// InvalidPassword itself.
        /// </summary>
        private void loadNewJob(DataRow jobRow)
        {
            try
            {
                Logger.Debug();

                // Clear out the last job.
                initClass();
                
                // Send job update to server.
                if (!startJobUpdate(jobRow))
                {
                    throw new ApplicationException("Start job update failed");
                }

                // Clone the row and store for later reference, so that the webserver is not slammed.
                if (jobtableClone == null) {
					jobtableClone = jobRow.Table.Clone();
				}
				jobtableClone.Clear();
				jobtableClone.ImportRow(jobRow);
				// Accepting changes leaves the row Unchanged, so isPropertyUpdateRequired later
				// reports Modified only for edits made during this job.
				jobtableClone.AcceptChanges();
				currentJobRow = jobtableClone.Rows[0];

                // Set up lookup row references so that it is quick to extract details.
                clsTypistCurrentJob.JobPropertyClear();
				loadComObjectJobProperties(clsTypistCurrentJob, currentJobRow, userFields);
				data1Changed = false;
				jobStartedTime = DateTime.Now;
				lastTypingTimeCheck = jobStartedTime;
				// The handler must exist before the password check and AudioOpen, because
				// JobLength and the audio calls dereference it.
				CreateAudioMethodHandler();
                string propTypingtime = "J_TYPINGTIME";
                int jTrantime = Convert.ToInt32(this["J_TRANTIME"]);
                // Seeds J_TYPINGTIME with the time already recorded on the server; EndJobUpdate
                // later adds this session's seconds to it.
                clsTypistCurrentJob.SetJobproperty(propTypingtime, jTrantime);

                // For manual jobs the password check is skipped, so zipEncryptionKey stays empty
                // for the zip extraction below.
                if (isManualJob || getJobPassword())
                {
                    typingStatus = TypingStatusEnum.StartingJob;

                    // An audio open failure is fatal only for jobs with audio; manual jobs carry
                    // on without it.
                    if (!AudioOpen() && !isManualJob)
                    {
                        Logger.Error("Failed to open the audio file");
                        throw new InvalidOperationException("Failed to open the audio file");
                    }

                    // Relies on the zip key that getJobPassword has just read from the audio file.
                    ZipExtractFiles();
                    Logger.Debug("Show playbar");
                    showPlaybar();
                    // A job waiting for a speech recognition check opens the correction form
                    // instead of a document. playbarJob_Playbar loads the document once the
                    // correction is complete.
                    if (IsSRCheckRequired && ClsTypistSettings.DisplaySRForm)
                    {
                        //Ensure the right form is set up to handle speech rec:
                        if (speechRecForm == null)
                            createSpeechRecForm();
                        speechRecForm.ShowSRForm();
                        MainForm.scripts_RunScript(Constants.ScriptEvent.SRCheckBegin);

                        MainForm.FireIntegrationEvent(eTypistEvents.onSrCheckBegin, currentJobRow["J_JNUMBER"].ToString());
                    }
                    else //need to load the wp normally:
                    {
                        LoadDocumentManager(string.Empty);
                        MainForm.scripts_RunScript(Constants.ScriptEvent.DocumentOpened);
                    }
                    Logger.Debug("Reposition LastPosition=" + LastPosition);
                    // J_CURPOS is stored in seconds; the handler seeks in milliseconds.
                    audioMethodHandler.Reposition(LastPosition * 1000);
                    ignoreHttp502_505_Errors = true;
                } else {
					EndJobUpdate(false, true, false, false);
					OnJobCompleted(new JobCompletedEventArgs(Convert.ToInt32(jobRow["J_JNUMBER"]), Constants.playbarCloseReason.InvalidPassword, false, false));
				}
			} catch (System.ApplicationException ex) {
				Logger.Error("ApplicationException in TypistCurrentJob.loadNewJob", ex);
				OnJobCompleted(new JobCompletedEventArgs(Convert.ToInt32(jobRow["J_JNUMBER"]), Constants.playbarCloseReason.FailedToLoad, false, false));
			} catch (Exception ex) {
				Logger.Error("Exception in TypistCurrentJob.loadNewJob", ex);
				EndJobUpdate(false, true, false, false);
				OnJobCompleted(new JobCompletedEventArgs(Convert.ToInt32(jobRow["J_JNUMBER"]), Constants.playbarCloseReason.FailedToLoad, false, false));
			}
		}
		/// <summary>
		/// Drops position callbacks after disposal or while the length is unknown.
		/// </summary>
		private void clsVox_ClsVoxPositionChangedEvent(object sender)
		{
			try {
				if (isDisposed) {
					return;
				}

				//Dont ever try to update the position if the job hasn't got a length. This will lead to paralyzing errors
                if (cachedLength > 0)
                {
                    OnAudioPositionChanged(new EventArgs());
                }
            } catch (Exception ex) {
				Logger.Error("Error in clsVox_PositionChanged", ex);
			}
		}

		/// <summary>
		/// Sends the start of typing as CompleteTyping with return code 0 and status -2. Returns
		/// false only when that request call reports failure.
		/// </summary>
		private bool startJobUpdate(DataRow jobRow)
		{
			int returnCode = 0;
			int jobStatus = -2;
			int jobnumber = Convert.ToInt32(jobRow["J_JNUMBER"]);

            if (!clsServerRequests.CompleteTyping(jobnumber, returnCode, jobStatus))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the job and reports it to the server. The order matters: pause the audio, log the
        /// time, push property edits, write bookmarks, close the document, rebuild and upload the
        /// zip and changed files, read the position, close and upload the audio, send
        /// CompleteTypingEx, then raise events and clean up. jobFailedToLoad skips the typing time,
        /// bookmarks and document steps. All errors are logged and not rethrown.
        /// </summary>
        private void EndJobUpdate(bool isCompleted, bool jobFailedToLoad, bool startNextJob, bool fireEndJobEvent)
        {
            try
            {
                ignoreHttp502_505_Errors = false;

                // Update the tran time and the length.
                string propTypingtime = "J_TYPINGTIME";
                string propLength = "J_LENGTH";
                string propJobnumber = "J_JNUMBER";
                int jobNumber = JobNumber;
                int jobTime = 0;
                UpdateTranLog(Constants.TranLogEventType.JobComplete);
                AudioMethods(audioFunction.PlayPause);

                if (!jobFailedToLoad)
                {
                    // Only a loaded job contributes typing time. It is the time since the last
                    // mid-job update, because TypingTimeSinceLastCheck restarts on each read.
                    jobTime = (int)TypingTimeSinceLastCheck.TotalSeconds;
                }
                int jTrantime = (int)this["J_TRANTIME"];

                clsTypistCurrentJob.SetJobproperty(propTypingtime, jobTime + jTrantime);
                clsTypistCurrentJob.SetJobproperty(propLength, JobLength);
                clsTypistCurrentJob.SetJobproperty(propJobnumber, jobNumber);

                MainForm.clsScripts.ScriptTypistInfo = MainForm.clsTypistSettings;
                MainForm.clsScripts.ScriptTypistJobInfo = clsTypistCurrentJob;

                if (isCompleted)
                {
                    MainForm.scripts_RunScript(Constants.ScriptEvent.JobSubmitBegin);
                }
                else
                {
                    MainForm.scripts_RunScript(Constants.ScriptEvent.JobUnfinishedReview);
                }

                // Reading the property copies COM-side edits into the row first, so the J_ values
                // read below are the typist's values.
                var userUpdateRequired = PropertyUpdateRequired;
                if (userUpdateRequired)
                {
                    if (Data1Changed)
                    {
                        clsServerRequests.UpdateHidden(jobNumber, this["J_DATA1"].ToString());
                    }

                    // Work out the time between the review date and the due date.
                    TimeSpan js = new TimeSpan(2, 0, 0, 0);
                    try
                    {
                        if (this["J_STDATE"] != DBNull.Value && this["J_REDATE"] != DBNull.Value)
                        {
                            js = (DateTime)this["J_STDATE"] - (DateTime)this["J_REDATE"];
                        }
                    }
                    catch (InvalidCastException)
                    {
                        Logger.Debug("Exception trying to retrieve STDATE and REDATE from the DataSet.");
                    }

                    var timeSpan = (int)js.TotalMinutes;
                    // These unboxing casts require the row to hold Int32 values in the number,
                    // priority, department and job type columns.
                    clsServerRequests.UpdateJobDetailsByTypist((int)this["J_JNUMBER"], clsTypistSettings.UserId, (int)this["J_PRIORITY"], (int)this["J_DEPT"], (int)this["J_JOBTYPE"],
                        timeSpan.ToString(), Utility.GetSafeString(this["J_NOTES"]),
                        Utility.GetSafeString(this["J_USER1"]), Utility.GetSafeString(this["J_USER2"]), Utility.GetSafeString(this["J_USER3"]), Utility.GetSafeString(this["J_USER4"]), Utility.GetSafeString(this["J_USER5"]));
                }

                // Bookmarks are written before AudioClose, while the audio is still open.
                if (audioMethodHandler.SupportsBookmarks)
                {
                    try
                    {
                        if (!jobFailedToLoad)
                        {
                            var writeBookmarkEvent = this.eventAggregator.GetEvent<WriteBookmarkEvent>();
                            if (writeBookmarkEvent == null)
                            {
                                throw new BookmarksException("Could not get writeBookmarkEvent from the aggregator");
                            }

                            writeBookmarkEvent.Publish(new WriteBookmarkEventArgs());
                        }
                    }
                    catch (BookmarksException)
                    {
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error finalizing bookmarks: Unable to write bookmark " + e.Message);
                    }
                }

                // Finish off the document manager.
                try
                {
                    // The document is saved and its URI and character counts are written to the
                    // row before the uploads and CompleteTypingEx below read them.
                    if (!jobFailedToLoad)
                    {
                        if (DocumentManagerConfigured)
                        {
                            if (isCompleted)
                            {
                                EndDocumentManagerSession(EndDocumentManagerSessionReason.JobCompleted);
                            }
                            else
                            {
                                EndDocumentManagerSession(EndDocumentManagerSessionReason.JobIncompleted);
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    Logger.Error("Error finalizing managed Document " + e.Message);
                }
                
                var filesToUpload = new List<string>();
                // The zip is rebuilt from the extracted folder first. Each upload takes a new
                // reference, and unfinished jobs add 500000 to it.
                if (updateZipFile())
                {
                    filesToUpload.Add(".zip");
                    string fileName = FileNameZip;
                    int referenceNumber = uploadReferenceNumber;
                    // For example, a completed job might upload with reference 1000003 and a
                    // saved-for-later one with 1500003. clsServerRequests_CompleteUploadFile
                    // deletes the local file only in the first case.
                    if (!isCompleted)
                    {
                        referenceNumber += 500000;
                    }
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, referenceNumber))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + referenceNumber);
                    }
                }

                //upload xml if required
                if (associatedFileUpdated(FilenameXML))
                {
                    filesToUpload.Add(".xml");
                    string fileName = FilenameXML;
                    int referenceNumber = uploadReferenceNumber;
                    if (!isCompleted)
                    {
                        referenceNumber += 500000;
                    }
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, referenceNumber))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + referenceNumber);
                    }
                }

                //upload xaml if required
                if (associatedFileUpdated(FilenameXaml))
                {
                    filesToUpload.Add(".xaml");
                    int referenceNumber = uploadReferenceNumber;
                    if (!isCompleted)
                    {
                        referenceNumber += 500000;
                    }
                    if (!clsServerRequests.UploadRecordingDirectoryFile(FilenameXaml, referenceNumber))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + FilenameXaml + " ref:" + referenceNumber);
                    }
                }

                //upload rtf if required
                if (associatedFileUpdated(FilenameRTF))
                {
                    filesToUpload.Add(".rtf");
                    string fileName = FilenameRTF;
                    int referenceNumber = uploadReferenceNumber;
                    if (!isCompleted)
                    {
                        referenceNumber += 500000;
                    }
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, referenceNumber))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + referenceNumber);
                    }
                }

                // Close the audio and then upload recording if it has been altered.
                int position = 0;
                // The position must be read before AudioClose, because the handler is no longer
                // initialised afterwards. It is sent in whole seconds.
                if (Convert.ToInt32(this["J_LENGTH"]) > 0 && audioMethodHandler.IsInitialised())
                {
                    position = GetAudioPosition(true) / 1000;
                }

                Logger.Debug("EndJobUpdate-AudioClose");
                AudioClose(MelteMex.CloseFlag.wsCancel);
                // For the audio file, associatedFileUpdated reports whether bookmarks changed
                // rather than comparing file times.
                if (associatedFileUpdated(FilenameVOX))
                {
                    filesToUpload.Add(".vox");
                    string fileName = FilenameVOX;
                    int referenceNumber = uploadReferenceNumber;
                    if (!isCompleted)
                    {
                        referenceNumber += 500000;
                    }
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, referenceNumber))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + referenceNumber);
                    }
                }

                // Submit job status information to the server, including any SR check status.

                int srStatus = -1;
                if (isCompleted)
                {
                    srStatus = SrCheckStatus;
                }

                // For completed jobs the URI is kept only when it is on a network path. The
                // character counts come from the row values written by EndDocumentManagerSession.
                var url = CheckPathIsNetworkShare(Utility.GetSafeString(this["J_URI"]), isCompleted);
                var documentChars = Utility.GetSafeInt(this["J_DOCUMENTCHARS"]);
                var templateChars = Utility.GetSafeInt(this["J_TEMPLATECHARS"]);

                if (!clsServerRequests.CompleteTypingEx(jobNumber, jobTime, srStatus, position, url, templateChars, documentChars))
                {
                    Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.CompleteTyping failed for job: " + jobNumber + " flag:" + srStatus);
                }

                // Close the connection.
                clsServerRequests.Save(false);

                // Callers that raise their own JobCompleted pass false, and then the scripts and
                // integration events below are skipped as well.
                if (fireEndJobEvent)
                {
                    JobCompletedEventArgs completedEvent;
                    if (isCompleted)
                    {
                        completedEvent = new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.Completed, userUpdateRequired, startNextJob);
                    }
                    else
                    {
                        completedEvent = new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.SavedForLater, userUpdateRequired, false);
                    }

                    OnJobCompleted(completedEvent);
                    
                    MainForm.scripts_RunScript(isCompleted ? Constants.ScriptEvent.JobSubmitEnd : Constants.ScriptEvent.JobUnfinishedPostReview);
                    
                    if (isCompleted)
                    {
                        if (startNextJob)
                        {
                            MainForm.FireIntegrationEvent(eTypistEvents.onJobCompletedStartingNext, string.Empty);
                        }
                        else
                        {
                            MainForm.FireIntegrationEvent(eTypistEvents.onJobCompletedIdle, string.Empty);
                        }
                    }
                    else
                    {
                        MainForm.FireIntegrationEvent(eTypistEvents.onJobSaved, string.Empty);
                    }

                    MainForm.FireIntegrationEvent(eTypistEvents.onJobClosed, string.Empty);
                }

                // Tidy things up and go home.
                SetFolderContentsAttrib(zipPath, FileAttributes.Normal);
                // The extracted attachment folder is emptied unless updateZipFile kept the temp
                // files because the zip could not be rebuilt.
                if (!zipTempFilesKept)
                {
                    DeleteDirectoryContents(zipPath);
                }
                // Only completed jobs remove local files, and the list of uploaded extensions
                // tells DeleteLocalJobFiles which ones were sent.
                if (isCompleted)
                {
                    MainForm.DeleteLocalJobFiles(jobNumber, filesToUpload);
                }

                MainForm.IsCompleteJobRequestComplete = true;
            }
            catch (Exception e)
            {
                Logger.Error("Error in TypistCurrentJob.UpdateJob", e);
            }
        }

        /// <summary>
        /// Reports progress while the job stays open: typing time since the last check, position,
        /// URI and character counts. When a speech recognition correction has just finished, it
        /// also marks the status and uploads the RTF and, if present, the XAML.
        /// </summary>
        private void MidJobUpdate(bool SRCheckComplete)
        {
            Logger.Debug("MidJobUpdate SRCheckComplete=" + SRCheckComplete);
            int jobNumber = JobNumber;
            int jobStatus = -2;
            int jobTime = (int)TypingTimeSinceLastCheck.TotalSeconds;

            if (SRCheckComplete && IsSRCheckRequired)
            {
                MainForm.scripts_RunScript(Constants.ScriptEvent.SrCheckEnd);

                MainForm.FireIntegrationEvent(eTypistEvents.onSrCheckEnd, currentJobRow["J_JNUMBER"].ToString());

                //This should be fired AFTER the SrCheckEnd event as it will close the box immediately navigating the user away.
                MainForm.scripts_RunScript(Constants.ScriptEvent.DocumentOpened);

                if (SRClientAdaptation)
                {
                    // Status starts at -2, so client adaptation sends -10 and sets J_SRSTATUS 15,
                    // while the other path sends -6 and sets 5. Both values make IsSRCheckRequired
                    // false and IsSRCheckDone true once the RTF exists.
                    jobStatus += -8;
                    currentJobRow["J_SRSTATUS"] = 15;
                }
                else
                {
                    jobStatus += -4;
                    currentJobRow["J_SRSTATUS"] = 5;
                }
                string fileName = FilenameRTF;
                int referenceNumber = uploadReferenceNumber;
                referenceNumber += 500000;
                if (!clsServerRequests.UploadFile(fileName, referenceNumber))
                {
                    Logger.Error("TypistCurrentJob.MidJobUpdate clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + referenceNumber);
                }

                // Reads uploadReferenceNumber again, so the XAML upload gets its own reference
                // number.
                if (File.Exists(FilenameXaml) && !clsServerRequests.UploadFile(FilenameXaml, uploadReferenceNumber + 500000))
                {
                    Logger.Error("TypistCurrentJob.MidJobUpdate clsServerRequests.UploadRecordingDirectoryFile failed for file: " + FilenameXaml + " ref:" + (referenceNumber + 500000));
                }

            }

            //Ensure the position sent here is in seconds, not milliseconds
            int position = 0;
            if (JobLength > 0 & audioMethodHandler.IsInitialised())
            {
                position = GetAudioPosition(true) / 1000;
            }

            var url = Utility.GetSafeString(this["J_URI"]);
            var documentChars = Utility.GetSafeInt(this["J_DOCUMENTCHARS"]);
            var templateChars = Utility.GetSafeInt(this["J_TEMPLATECHARS"]);

            if (!ClsServerRequests.CompleteTypingEx(jobNumber, jobTime, jobStatus, position, url, templateChars, documentChars))
            {
                Logger.Error("TypistCurrentJob.MidJobUpdate clsServerRequests.CompleteTyping failed for job: " + jobNumber + " flag:" + jobStatus);
            }
        }

		/// <summary>
		/// Is the file located
		/// on a shared network drive
		/// </summary>
		/// <param name="uri">Fully qualified URI</param>
		/// <param name="isCompleted"></param>
		/// <returns></returns>
		private string CheckPathIsNetworkShare(string uri, bool isCompleted)
		{
			if (uri == null) {
				return string.Empty;
			}
			if (uri.Length == 0) {
				return string.Empty;
			}
			if (isCompleted == false) {
				return uri;
			}
			//UNC default is Okay to save
            if (uri.StartsWith("\\\\"))
            { 
				return uri;
			}
			DriveInfo[] drives = DriveInfo.GetDrives();
			foreach (DriveInfo drive in drives) {
				string driveLetter = drive.Name;
				if (uri.Substring(0, 1).ToLower().CompareTo(driveLetter.Substring(0, 1).ToLower()) == 0) {
					DriveType driveType = drive.DriveType;
					switch (driveType) {
						case DriveType.Network:
							return uri;
						default:
							return string.Empty;
					}
				}
			}
			return string.Empty;
		}

        /// <summary>
        /// If the document is still open it is closed: saved when its file exists, discarded when
        /// the manager reports it saved, and saved otherwise. After the close, the document getters
        /// may read the values cached by the close event, so the row update below depends on that
        /// event having fired. The reason argument is passed in by EndJobUpdate. Errors are logged.
        /// </summary>
        private void EndDocumentManagerSession(EndDocumentManagerSessionReason sessionEndReason)
        {
            try
            {
                if (DocumentState == State.Open)
                {
                    if (File.Exists(DocumentURI))
                    {
                        if (documentManagerInUse != null)
                            documentManagerInUse.Close(CloseAction.Save, String.Empty);
                    }
                    else if (DocumentSaved)
                    {
                        if (documentManagerInUse != null)
                            documentManagerInUse.Close(CloseAction.Discard, String.Empty);
                    }
                    else
                    {
                        //MS Word Specific behaviour sets DocumentSaved to false for Open New Blank Document scenario..
                        //documentManagerInUse.Information.Saved does not return true until after the new document is saved..
                        if (documentManagerInUse != null)
                            documentManagerInUse.Close(CloseAction.Save, String.Empty);
                    }
                }
                // Records the saved location and the character counts on the row, where
                // EndJobUpdate reads them for CompleteTypingEx.
                if (File.Exists(DocumentURI))
                {
                    //Update the J_URI to reflect where it was saved to.
                    currentJobRow["J_URI"] = this.DocumentURI;
                    currentJobRow["J_DOCUMENTCHARS"] = this.DocumentCharacterCount;
                    currentJobRow["J_TEMPLATECHARS"] = this.TemplateCharacterCount;
                }
                Logger.Debug(string.Format("Document Manager successfully finalized document session, updated table: J_URI = {0}, J_DOCUMENTCHARS = {1} J_TEMPLATECHARS = {2}",
                                           currentJobRow["J_URI"], currentJobRow["J_DOCUMENTCHARS"], currentJobRow["J_TEMPLATECHARS"]));
            }
            catch (Exception e)
            {
                Logger.Error("Exception in EndDocumentManagerSession(EndDocumentManagerSessionReasion) while attempting to finalize Document manager actions,\ndocument may not have been saved and/or its URI may not have been correctly added to this job", e);
                return;
            }
        }

        /// <summary>
        /// Marks the job as loaded before the playbar is shown, building the playbar first if it
        /// does not exist.
        /// </summary>
        private void showPlaybar()
        {
            IsJobLoaded = true;
            if (playbarJob == null)
            {
                createPlaybar();
            }

            playbarJob.ShowPlaybar();

        }
		
		/// <summary>
		/// Clears the loaded flag even when there is no playbar, and also hides the correction form
		/// if it is visible.
		/// </summary>
		private void hidePlaybar()
		{
			IsJobLoaded = false;
            if (playbarJob == null) return;
            playbarJob.HidePlaybar();
			if (speechRecForm != null && speechRecForm.Visible)
				speechRecForm.Hide();
		}

		/// <summary>
		/// Resets the per-job state so nothing from the previous job leaks into the next one,
		/// including the cached document values, the zip key and the bytes-per-second cache.
		/// </summary>
		private void initClass()
		{
			currentJobRow = null;
			currentAuthorRow = null;
			currentDepartmentRow = null;
			currentJobtypeRow = null;
			clsTypistCurrentJob.JobPropertyClear();
			userFields.Clear();
			zipFiles.Clear();
			jobStartedTime = DateTime.MinValue;
			lastTypingTimeCheck = DateTime.MinValue;
			data1Changed = false;
			zipFolderUpdated = false;
			zipEncryptionKey = string.Empty;
			typingStatus = TypingStatusEnum.NotTyping;
			recognizedText = null;
			_DocumentURI = string.Empty;
			_DocumentSaved = false;
			_DocumentCharacterCount = 0;
			_TemplateCharacterCount = 0;
            timeLastMidJobUpdate = DateTime.Now;
            bytePerSecond = -1;
		}
		
		/// <summary>
		/// Copies every job column, then the job type, author, department and macro values, into
		/// the given COM object. It also repoints currentAuthorRow, currentDepartmentRow,
		/// currentJobtypeRow and macro to this row's lookups, whichever COM object is passed. The
		/// id columns are unboxed, so they must hold Int32 values.
		/// </summary>
		private void loadComObjectJobProperties(clswsiTypistCurrentJob comCurrentJob, DataRow jobRow, IList userFieldsList)
		{
			//Job Properties
			for (int col = 0; col < jobRow.ItemArray.GetLength(0); col++) {
				string propertyName = jobRow.Table.Columns[col].ColumnName;
				comCurrentJob.SetJobproperty(propertyName, jobRow.ItemArray[col]);
			}

			//JobType Properties
			loadJobTypeFields((int)jobRow["J_JOBTYPE"], comCurrentJob, userFieldsList);

			//Author Properties
			loadAuthorFields((int)jobRow["J_AUTHOR"], comCurrentJob);

			//Department Properties
			loadDepartmentFields((int)jobRow["J_DEPT"], comCurrentJob);
			loadMacro((int)jobRow["J_DEPT"], (int)jobRow["J_JOBTYPE"], comCurrentJob);
		}
		
		/// <summary>
		/// Looks up the author by A_ID and copies every column into the COM object. When no row
		/// matches, currentAuthorRow becomes null and no author properties are set.
		/// </summary>
		private void loadAuthorFields(int authorId, clswsiTypistCurrentJob comCurrentJob)
		{
			DataRow[] lookupRow = dsLookupData.Tables["AUTHOR"].Select("A_ID = " + authorId);
			if (lookupRow != null && lookupRow.Length > 0) {
				currentAuthorRow = lookupRow[0];
				for (int col = 0; col < dsLookupData.Tables["AUTHOR"].Columns.Count; col++) {
					string propertyName = dsLookupData.Tables["AUTHOR"].Columns[col].ColumnName;
					comCurrentJob.SetJobproperty(propertyName, lookupRow[0].ItemArray[col]);
				}
			} else {
				currentAuthorRow = null;
			}
		}
		/// <summary>
		/// Same pattern as loadAuthorFields, for the DEPT table keyed by D_ID.
		/// </summary>
		private void loadDepartmentFields(int deptId, clswsiTypistCurrentJob comCurrentJob)
		{
			DataRow[] lookupRow = dsLookupData.Tables["DEPT"].Select("D_ID = " + deptId);
			if (lookupRow != null && lookupRow.Length > 0) {
				currentDepartmentRow = lookupRow[0];
				for (int col = 0; col < dsLookupData.Tables["DEPT"].Columns.Count; col++) {
					string propertyName = dsLookupData.Tables["DEPT"].Columns[col].ColumnName;
					comCurrentJob.SetJobproperty(propertyName, lookupRow[0].ItemArray[col]);
				}
			} else {
				currentDepartmentRow = null;
			}
		}
		/// <summary>
		/// Looks up the DEPTTYPE row for the department and job type pair. Without a match, macro
		/// stays empty and DT_MACRO is not set on the COM object.
		/// </summary>
		private void loadMacro(int department, int jobtype, clswsiTypistCurrentJob comCurrentJob)
		{
			if (comCurrentJob == null)
				throw new ArgumentNullException("comCurrentJob");

			macro = string.Empty;
			DataRow[] lookupRow = dsLookupData.Tables["DEPTTYPE"].Select("DT_DEPTID = " + department + " and DT_JOBTYPE = " + jobtype);
			if (lookupRow != null && lookupRow.Length > 0) {
				string propertyName = "DT_MACRO";
				macro = Convert.ToString(lookupRow[0]["DT_MACRO"]);
				comCurrentJob.SetJobproperty(propertyName, macro);
			}
		}
		/// <summary>
		/// Clears the target list, sets currentJobtypeRow, and copies JT_REVIEWF and JT_DESC only
		/// when a COM object is given. It then builds up to five user fields from the job type's
		/// slots.
		/// </summary>
		private void loadJobTypeFields(int jobtypeId, clswsiTypistCurrentJob comCurrentJob, IList targetUserFieldList)
		{
			targetUserFieldList.Clear();

			DataRow[] lookupRow = dsLookupData.Tables["JOBTYPE"].Select("JT_ID = " + jobtypeId);
			if (lookupRow != null && lookupRow.Length > 0) {
				currentJobtypeRow = lookupRow[0];

				if (comCurrentJob != null) {
					string propertyName = dsLookupData.Tables["JOBTYPE"].Columns["JT_REVIEWF"].ColumnName;
					comCurrentJob.SetJobproperty(propertyName, Utility.GetSafeInt(lookupRow[0]["JT_REVIEWF"]));

					propertyName = dsLookupData.Tables["JOBTYPE"].Columns["JT_DESC"].ColumnName;
					comCurrentJob.SetJobproperty(propertyName, Utility.GetSafeString(lookupRow[0]["JT_DESC"]));
				}

				// We have a max number of 5 fields. Check ten anyway so newer fields aren't overlooked.
				for (int i = 0; i < 10; i++) {
					if (targetUserFieldList.Count >= 5)
						break;
					// Slots are numbered from 0. N and T count as text, A as account; V and
					// anything else are skipped as user fields.
					string fieldType = Utility.GetSafeString(lookupRow[0]["JT_UTYPE" + i]).ToUpper();
					int type = 0;
					switch (fieldType) {
						case "N":
						case "T":
							type = (int)Constants.jobtypeUserFieldType.jutText;
							break;
						case "A":
							type = (int)Constants.jobtypeUserFieldType.jutAccount;
							break;
						case "V":
							type = (int)Constants.jobtypeUserFieldType.jutValidate;
							break;
						default:
							type = (int)Constants.jobtypeUserFieldType.jutNone;
							break;
					}
					if (type == (int)Constants.jobtypeUserFieldType.jutText || type == (int)Constants.jobtypeUserFieldType.jutAccount) {
						UserField uf = new UserField {
						    fieldType = fieldType, 
                            description = Utility.GetSafeString(lookupRow[0]["JT_UDESC" + i]),
                            type = type, 
                            length = (int)lookupRow[0]["JT_ULEN" + i], 
                            mask =  Utility.GetSafeString(lookupRow[0]["JT_UMASK" + i]) 
                        };
						// A slot is the review key when JT_REVIEWF equals its slot number plus
						// one.
						if ((int)lookupRow[0]["JT_REVIEWF"] == i + 1) {
							uf.isReviewKey = true;
						}
						if (currentJobRow != null) {
							// Columns are numbered by the order fields are added, not by slot. For
							// example, slots 0 "T", 1 "V" and 2 "A" give J_USER1 from slot 0 and
							// J_USER2 from slot 2.
							uf.value = Utility.GetSafeString(currentJobRow["J_USER" + (targetUserFieldList.Count + 1)]);
						}
						uf.column = "J_USER" + (targetUserFieldList.Count + 1);
						targetUserFieldList.Add(uf);
					}
				}
			}
		}

		/// <summary>
		/// Returns false when the audio cannot be read. A stored password prompts the typist only
		/// when J_PASSWORD marks the job as passworded; otherwise the job opens. Reading the audio
		/// also sets zipEncryptionKey.
		/// </summary>
		private bool getJobPassword()
		{
			int password = 0;
			GetJobPasswordReturnCode returnCode = GetJobAudioEncryptedData(ref password);
			switch (returnCode) {
				case GetJobPasswordReturnCode.failed:
					return false;
				case GetJobPasswordReturnCode.noPassword:
					return true;
			}
			if (JobHasPassword) {
				JobPasswordForm jpf = new JobPasswordForm(password);
				var form = jpf.ShowDialog();
				if (form == DialogResult.OK) {
					return true;
				} else {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Used for previews, where no job row is loaded: any password found in the file prompts,
		/// whatever J_PASSWORD says.
		/// </summary>
		private bool getJobPassword(string file)
		{
			int password = 0;
			GetJobPasswordReturnCode returnCode = GetJobAudioEncryptedData(ref password, file);
			switch (returnCode) {
				case GetJobPasswordReturnCode.failed:
					return false;
				case GetJobPasswordReturnCode.noPassword:
					return true;
				case GetJobPasswordReturnCode.passwordFound:
					JobPasswordForm jpf = new JobPasswordForm(password);
					return jpf.ShowDialog() == DialogResult.OK;
			}
			//should not happen
			return true;
		}

		/// <summary>
		/// Pulls the listed properties from the COM object into the row, then reports whether the
		/// row has been edited since loadNewJob accepted its changes. The indexers call this before
		/// every read.
		/// </summary>
		private bool isPropertyUpdateRequired()
		{
			// Mod note - this is the original vb6 method of updating job properties,
			// some of which don't seem to be relevant to TypingVB any more (probably never were).
			// Have included all of them in the same format for consistency.
			propertyUpdateFromComObject("J_STDATE");
			propertyUpdateFromComObject("J_PRIORITY");
			propertyUpdateFromComObject("J_DEPT");
			propertyUpdateFromComObject("J_JOBTYPE");
			propertyUpdateFromComObject("J_NOTES");
			propertyUpdateFromComObject("J_USER1");
			propertyUpdateFromComObject("J_USER2");
			propertyUpdateFromComObject("J_USER3");
			propertyUpdateFromComObject("J_USER4");
			propertyUpdateFromComObject("J_USER5");
			propertyUpdateFromComObject("J_DATA1");

			if (currentJobRow == null)
				return false;
            
            // This is the changes made by typist, shouldn't have to worry about updating the dataset 
            // because the object reference has been modified.
            // (This was causing a tablemanager concurrency warning when playing back the added bookmarks)
            return (currentJobRow.RowState == DataRowState.Modified);
        }

		/// <summary>
		/// Copies a property into the row only when the COM value is non-null and not equal to the
		/// row value. A changed J_DATA1 also sets data1Changed. Errors are logged per property.
		/// </summary>
		private void propertyUpdateFromComObject(string propertyName)
		{
			try {
				if (currentJobRow != null) {
                    // Only compare if both values are not null, cannot rule out that comparison is needed as this data is set
                    // in clswsiTypistCurrentJob but someone may have refreshed the current currentRow, leaving null values on the com object.
                    if (clsTypistCurrentJob != null && clsTypistCurrentJob.GetJobproperty(propertyName) != null)
                    {
                        if (!clsTypistCurrentJob.GetJobproperty(propertyName).Equals(currentJobRow[propertyName]))
                        {
                            currentJobRow[propertyName] = clsTypistCurrentJob.GetJobproperty(propertyName);
                            if (propertyName.ToUpper() == "J_DATA1")
                            {
                                data1Changed = true;
                            }
                        }
                    }
                }
			} catch (Exception ex) {
				Logger.Error(string.Format("Error checking property.{0}", propertyName), ex);
			}
		}

		/// <summary>
		/// Runs the reverse of isPropertyUpdateRequired: it pushes the row's values, after the job
		/// type rules, back onto the COM object. PropertiesSave calls it.
		/// </summary>
		private void propertiesUpdateFromCurrentJobRow()
		{
			// Mod note - this is the original vb code of propertiesUpdateFromUserObject, simplified.
			// DevComment - there's no point checking the row unless we're interested in more than one of the row properties.
			propertyUpdateFromCurrentJobRow("J_STDATE");
			propertyUpdateFromCurrentJobRow("J_PRIORITY");
			propertyUpdateFromCurrentJobRow("J_DEPT");
			propertyUpdateFromCurrentJobRow("J_JOBTYPE");
			propertyUpdateFromCurrentJobRow("J_NOTES");
			propertyUpdateFromCurrentJobRow("J_USER1");
			propertyUpdateFromCurrentJobRow("J_USER2");
			propertyUpdateFromCurrentJobRow("J_USER3");
			propertyUpdateFromCurrentJobRow("J_USER4");
			propertyUpdateFromCurrentJobRow("J_USER5");
		}

		/// <summary>
		/// Passes the current value through the job type rules for the row's current job type. An
		/// empty result falls back to the original row value. When the row has an original version,
		/// the COM object is updated only if the current value differs from it.
		/// </summary>
		private void propertyUpdateFromCurrentJobRow(string propertyName)
		{
			DataRow[] lookuprow = LookupData.Tables["JobType"].Select("JT_ID = " + (int)currentJobRow["J_JOBTYPE", DataRowVersion.Current]);
			string newValue = currentJobRow[propertyName, DataRowVersion.Current].ToString();
			JobTypeRules jtr = new JobTypeRules();
			jtr.CheckJobTypeRules(ref newValue, propertyName, lookuprow[0]);
			if (string.IsNullOrEmpty(newValue)) {
				newValue = currentJobRow[propertyName, DataRowVersion.Original].ToString();
			}
			// Comment - if the row hasn't been modified don't touch the value in the recordset.
			if (currentJobRow.HasVersion(DataRowVersion.Original)) {
				if (!currentJobRow[propertyName, DataRowVersion.Current].Equals(clsTypistCurrentJob.GetJobproperty(propertyName))) {
					clsTypistCurrentJob.SetJobproperty(propertyName, newValue);
				}
			} else {
				clsTypistCurrentJob.SetJobproperty(propertyName, newValue);
			}
		}




		/// <summary>
		/// Deletes the whole extracted folder. Returns false when it does not exist or the delete
		/// fails.
		/// </summary>
		private bool removeZipFolder()
		{
			try {
				if (Directory.Exists(zipPath)) {
					Directory.Delete(zipPath, true);
				} else {
					return false;
				}
				return true;
			} catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.removeZipFolder", ex);
				return false;
			}
		}
		
		/// <summary>
		/// Compares full paths, ignoring case, against the recorded entries; returns -1 when the
		/// path is not tracked.
		/// </summary>
		private int zipFilesIndex(string fileName)
		{
			for (int i = 0; i < zipFiles.Count; i++) {
				string fn = Path.GetFullPath(((ZipFile)zipFiles[i]).PathAndFileName);
				if (fn.ToUpper() == fileName.ToUpper()) {
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Reports a change when editing is allowed and either the folder was flagged as updated,
		/// or the top-level files differ from zipFiles in count, name, write time or length. A
		/// missing folder counts as unchanged.
		/// </summary>
		private bool zipFilesChanged()
		{
			Logger.Debug("zipFilesChanged");
			if (!clsTypistSettings.AllowedToEditJobs) {
                Logger.Debug("zipFilesChanged AllowedToEditJobs=false");
                return false;
			}
			if (zipFolderUpdated == true) {
                Logger.Debug("zipFilesChanged zipFolderUpdated=true");
                return true;
			}
			if (!Directory.Exists(zipPath)) {
                Logger.Debug("zipFilesChanged Directory.Exists=false zipPath=" + zipPath);
                return false;
			}
			string[] files = Directory.GetFiles(zipPath, "*.*", SearchOption.TopDirectoryOnly);
			if (files.GetLength(0) != zipFiles.Count) {
                Logger.Debug("zipFilesChanged zipFiles.Count=" + zipFiles.Count);
                return true;
			}
			foreach (string file in files) {
				int index = zipFilesIndex(file);
				if (index == -1) {
					return true;
				} else {
					FileInfo one = new FileInfo(file);
					if (((ZipFile)zipFiles[index]).LastUpdated != one.LastWriteTimeUtc || ((ZipFile)zipFiles[index]).Length != one.Length) {
						Logger.Debug("zipFilesChanged return true");
						return true;
					}
				}
			}
            Logger.Debug("zipFilesChanged return false");
            return false;
		}
		
		/// <summary>
		/// Rebuilds the job zip from the extracted folder when it changed, encrypted with the key
		/// read from the audio. The previous zip is deleted first.
		/// </summary>
		private bool updateZipFile()
		{
			Logger.Debug("updateZipFile");
			bool tempFilesRemoved = true;
			try {
				// Comment - check that the current user has permission to change the zip file.
				if (!clsTypistSettings.AllowedToEditJobs) {
					Logger.Debug("updateZipFile AllowedToEditJobs=false");
					return false;
				}
				if (!zipFilesChanged()) {
					Logger.Debug("updateZipFile zipFilesChanged=false");
					return false;
				}

				// Read the password and store the zip encryption key.
				int password = 0;
				if (GetJobAudioEncryptedData(ref password) == GetJobPasswordReturnCode.failed) {
					tempFilesRemoved = false;
					Logger.Error("Unable to get encryption key for zip file in updateZipFile");
					return false;
				}

				// Create the zip file.
				if (File.Exists(FileNameZip))
					File.Delete(FileNameZip);
                // Entries are compressed for speed and use Zip64 only when the size needs it, per
                // the Ionic library's Default option.
                using (Ionic.Zip.ZipFile zipfile = new Ionic.Zip.ZipFile())
                {
                    zipfile.Password = zipEncryptionKey;
                    zipfile.UseZip64WhenSaving = Zip64Option.Default;
                    zipfile.CompressionLevel = CompressionLevel.BestSpeed;
                    string[] files = Directory.GetFiles(zipPath, "*.*", SearchOption.TopDirectoryOnly);
                    foreach (string file in files)
                    {
                        // Adding with "/" stores every file at the archive root, which matches the
                        // flat layout ZipExtractFiles expects.
                        var e = zipfile.AddFile(file, "/");
                    }
                    zipfile.Save(FileNameZip);
                }

				return true;
			} catch (Exception ex) {
				Logger.Error("Error in updateZipFile", ex);
				tempFilesRemoved = false;
				return false;
			} finally {
				// The temp files are deleted whenever tempFilesRemoved is still true, including
				// the early returns for no permission or no change. Only a key failure or an
				// exception keeps them, and zipTempFilesKept records that for EndJobUpdate.
				zipTempFilesKept = !tempFilesRemoved;
				try {
					if (tempFilesRemoved == true) {
						string[] files = Directory.GetFiles(zipPath, "*.*", SearchOption.TopDirectoryOnly);
						foreach (string file in files) {
							File.Delete(file);
						}
					}
				} catch (Exception ex) {
					Logger.Error("Error in updateZipFile finally clause. ", ex);
				}
			}
		}

		/// <summary>
		/// Determines whether an associated file (xml,rtf,vox) has been updated,
		/// also takes changes in bookmark data into consideration.
		/// </summary>
		/// <param name="fileName"></param>
		private bool associatedFileUpdated(string fileName)
		{
			if (!File.Exists(fileName)) {
				return false;
			}
			if (fileName.Equals(FilenameVOX)) {
				//Bookmark data may have been updated with no detectable change to the vox file.
				//Check the bookmark model to determine if this is the case:
                try
                {
                    if (propertiesView.Bookmarks == null)
                    {
                        Logger.Warning("Warning bookmarks model was detected as null, check log for bookmark related loading error. For safety reasons bookmark changes will be lost");
                        return false;
                    }

                    return propertiesView.Bookmarks.FileChangesMade;

                }
                catch (Exception e)
                {
                    Logger.Error("Failed to ascertain if bookmarks where changed. For safety reasons bookmark changes will be lost ", e.Message);
                    return false;
                }
			}
			else
			{
				FileInfo one = new FileInfo(fileName);
				// Other files count as updated when written more than 10 seconds after the job
				// started. A file written 8 seconds after the start is not uploaded.
				TimeSpan ts = one.LastWriteTime - jobStartedTime;
				return ts.TotalSeconds > 10;
			}
		}

		/// <summary>
		/// Builds the playbar once and registers it for the application commands; a playbar failure
		/// is rethrown. It then takes the event aggregator and builds the properties and bookmark
		/// views and their controller; failures there are only logged, so the job can run without
		/// them.
		/// </summary>
		private void createPlaybar()
		{
			if (playbarJob != null) {
				return;
			}
			try {
				playbarJob = new PlaybarJob(this,formMain.MainEventAggregator);
				

				Commands.Playbar.ApplicationCommands.PlaybarJob = playbarJob;
				playbarJob.Playbar += playbarJob_Playbar;

			} catch (Exception ex) {
				Logger.Error("Failed to initialise the audio playbar. Error: {0}", ex.Message);
				throw;
			}

            try
            {
                eventAggregator = formMain.MainEventAggregator;

                try
                {
                    propertiesView = new PropertiesView(eventAggregator);

                }
                catch (Exception ex)
                {
                    Logger.Error("Failed to initialise the properties View. Error: {0}", ex.Message);
                    throw ex;
                }
                try
                {
                    bookmarkEditView =  new BookmarkEditDialogBoxView(eventAggregator);
                }
                catch (Exception ex)
                {
                    Logger.Error("Failed to initialise the bookmark add and Edit View. Error: {0}", ex.Message);
                    throw ex;
                }
                
                propertiesController = new Playbar.Properties.PropertiesController(eventAggregator, this, propertiesView, bookmarkEditView);
                propertiesController.Initialize();

            }
            
            catch (Exception ex)
            {
                Logger.Error("Failed to initialise the properties Controller. Error: {0}", ex.Message);
               
            }
            
		}
		/// <summary>
		/// Builds the correction form once. Its SpeechRec event goes to the same handler as the
		/// playbar, so correction completion follows the playbar's flow.
		/// </summary>
		private void createSpeechRecForm()
		{
			if (speechRecForm != null) {
				return;
			}
            speechRecForm = new SpeechRecCorrectionForm(this, formMain.speechKitCorrectionsService, formMain.clsTypistSettings, new DevExpressDictionaryService());

			speechRecForm.SpeechRec += playbarJob_Playbar;
		}
		
		// Mod note - start of typingvb code as third-party controls have been removed except where wrapped by IClsVox.
		private bool AudioOpen()
		{
			try {
                jobLengthString = " / " + MainForm.FormatLengthToHHMMSS(Utility.GetSafeInt(currentJobRow["J_LENGTH"])).ToString("##0:00:00");
                if (!MainForm.AudioFileExists(JobNumber))
                    {
				currentJobIsOpen = false;
				return false;
			    }
                if (audioMethodHandler.Open(MainForm.AudioFileName(JobNumber)) != VOXErrors.E_NONE) {
				currentJobIsOpen = false;
				return false;
			}
			audioMethodHandler.Volume = clsTypistSettings.Volume;
			speed = clsTypistSettings.Speed;
			// The length is taken from the handler when it reports embedded audio, and otherwise
			// from the row.
			if (audioMethodHandler.HasEmbeddedAudio) {
				cachedLength = audioMethodHandler.Length;
			} else {
				cachedLength = (int)currentJobRow["J_LENGTH"];
			}

			jobLengthString = " / " + MainForm.FormatLengthToHHMMSS(JobLength).ToString("##0:00:00");

			ResetForwardRewindTimer();

			currentJobIsOpen = true;
			return true;
			} catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.AudioOpen", ex);
				currentJobIsOpen = false;
				return false;
			}
		}
        /// <summary>
        /// Pauses before closing, so the handler is never closed while playing. currentJobIsOpen is
        /// cleared whenever a handler exists, even if it was never initialised.
        /// </summary>
        private void AudioClose(MelteMex.CloseFlag closeType)
        {
            Logger.Debug("AudioClose");
            try
            {
                if (audioMethodHandler != null)
                {
                    if (audioMethodHandler.IsInitialised())
                    {
                        audioMethodHandler.PlayPause();
                        audioMethodHandler.Close(closeType);
                    }
                    currentJobIsOpen = false;
                }
            }
            catch (Exception ex)
            {
				currentJobIsOpen = false;
                Logger.Error("Error in AudioClose", ex);
			}
		}
		
		/// <summary>
		/// Shortcut that sends a value of 0. For PlayPause that means the pause-rewind setting is
		/// applied.
		/// </summary>
		public bool AudioMethods(audioFunction function)
		{
			return AudioMethods(function, 0);
		}
		/// <summary>
		/// Single entry point for playbar and hotkey commands. It refuses zero-length and manual
		/// jobs, stops any winding, and pauses before most commands once playback has been started.
		/// It returns false only for the refusal. A missing bookmark event throws
		/// BookmarksException to the caller.
		/// </summary>
		public bool AudioMethods(audioFunction function, int value)
		{
            Logger.Debug($"AudioMethods function={function} value={value}");
			if (JobLength == 0 || isManualJob) {
				OnAudioPlayStopped(new EventArgs());
				return false;
			}

			if (audioMethodHandler.IsWinding())
				StopWinding();

			// The inner pause passes 1, so the position is not rewound before the command runs.
			if (audioRefreshTimer.Enabled && function != audioFunction.PlayStart && function != audioFunction.PlayPause && function != audioFunction.Position && function != audioFunction.Volume 
                    && function != audioFunction.Speed  && function != audioFunction.WindStop  )
            {
				AudioMethods(audioFunction.PlayPause, 1);
			}

			switch (function) {
				case audioFunction.BlockClear:
					audioMethodHandler.BlockClear();
					break;
				case audioFunction.BlockCut:
					audioMethodHandler.BlockCut();
					MainForm.FireIntegrationEvent(eTypistEvents.onTextCut, string.Empty);
					break;
				case audioFunction.BlockMarkStart:
					audioMethodHandler.BlockMarkStart();
					break;
				case audioFunction.BlockMarkEnd:
					audioMethodHandler.BlockMarkEnd();
					break;
				case audioFunction.BlockPaste:
					audioMethodHandler.BlockPaste();
					MainForm.FireIntegrationEvent(eTypistEvents.onTextPaste, string.Empty);
					break;
				case audioFunction.BookmarkGoto:
                    var bookmarkGoToEvent = this.eventAggregator.GetEvent<GotoBookmarkEvent>();
                    if (bookmarkGoToEvent == null)
                    {
                        throw new BookmarksException("Could not get bookmarkGoToEvent from the aggregator");
                    }

                    bookmarkGoToEvent.Publish(new GotoBookmarkEventArgs(value));
					break;
				case audioFunction.BookmarkInsert:
                    var bookmarkInsertEvent = this.eventAggregator.GetEvent<ShowAddBookmarkDialogEvent>();
                    if(bookmarkInsertEvent == null)
                    {
                        throw new  BookmarksException("Could not get bookmarkInsertEvent from the aggregator");
                    }

                    bookmarkInsertEvent.Publish(new ShowAddBookmarkDialogEventArgs());
					break;
				// launch the bookmark edit dialog
				case audioFunction.BookmarkEdit:
                    var showEditBookmarkDialogEvent = this.eventAggregator.GetEvent<ShowEditSelectedBookmarkDialogEvent>();
                    if (showEditBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowEditSelectedBookmarkDialogEvent from the aggregator");
                    }


                    showEditBookmarkDialogEvent.Publish(new ShowAddBookmarkDialogEventArgs());
					break;
				case audioFunction.BookmarkNext:
                    var nextBookmarkEvent = this.eventAggregator.GetEvent<GotoNextBookmarkEvent>();
                    if (nextBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get nextBookmarkEvent from the aggregator");
                    }
                    nextBookmarkEvent.Publish(new GotoNextBookmarkEventArgs());
					break;
				case audioFunction.BookmarkPrevious:
                    var prevBookmarkEvent = this.eventAggregator.GetEvent<GotoPreviousBookmarkEvent>();
                    if (prevBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get previousBookmarkEvent from the aggregator");
                    }
                    prevBookmarkEvent.Publish(new GotoPreviousBookmarkEventArgs());
                    break;
				case audioFunction.BookmarkRemove:
                    var deleteSelectedEvent = this.eventAggregator.GetEvent<DeleteSelectedBookmarkEvent>();
                    if (deleteSelectedEvent == null)
                    {
                        throw new BookmarksException("Could not get deleteSelectedBookmarkEvent from the aggregator");
                    }

                    deleteSelectedEvent.Publish(new DeleteSelectedBookmarkEventArgs());
					break;
				case audioFunction.BookmarksRemoveAll:
                    var deleteAllBookmarksEvent = this.eventAggregator.GetEvent<DeleteAllBookmarksEvent>();
                    if (deleteAllBookmarksEvent == null)
                    {
                        throw new BookmarksException("Could not get deleteAllBookmarksEvent from the aggregator");
                    }

                    deleteAllBookmarksEvent.Publish(new DeleteAllBookmarksEventArgs());
					break;
				case audioFunction.PlayStart:
					if (!audioMethodHandler.IsPlaying()) {
						audioMethodHandler.PlayStart(JobLength, (short)getPlaybackSpeed());
						audioRefreshTimer.Interval = 100;
						audioRefreshTimer.Start();
						MainForm.FireIntegrationEvent(eTypistEvents.onPlay, string.Empty);
						OnAudioPlayStarted(new EventArgs());
                        try
                        {
                            //SREC Added from Vox converstion this event will trigger our new overlay to stop swallowing the position update request.
                            var playPlayVoxStartEvent = this.eventAggregator.GetEvent<PlayVoxStartEvent>();
                            if (playPlayVoxStartEvent == null)
                            {
                                throw new ContollerIndependentException("Could not get playVoxStartEvent from the aggregator");
                            }

                            playPlayVoxStartEvent.Publish(new PlayVoxStartEventArgs());
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("Was unable to Publish playVoxStartEvent Event", ex);
                        }
					}
					break;
				case audioFunction.PlayPause:
					if (!audioMethodHandler.IsStopped()) {
						audioMethodHandler.PlayPause();
						MainForm.FireIntegrationEvent(eTypistEvents.onPause, string.Empty);
						OnAudioPlayStopped(new EventArgs());
						if (value != 1) {
                            int position = GetAudioPosition();
                            Logger.Debug("Reposition GetAudioPosition=" + position + " PauseRewind=" + clsTypistSettings.PauseRewind);
                            // Steps back by the pause-rewind setting: with PauseRewind 2, a pause
                            // at 45000 ms seeks to 43000.
                            audioMethodHandler.Reposition(GetAudioPosition() - (clsTypistSettings.PauseRewind * 1000));
						}
                        try
                        {
                            //SREC Added from Vox converstion this event will trigger our new overlay to stop swallowing the position update request.
                            var playPlayVoxStartEvent = this.eventAggregator.GetEvent<PlayVoxStopEvent>();
                            if (playPlayVoxStartEvent == null)
                            {
                                throw new ContollerIndependentException("Could not get playVoxStopEvent from the aggregator");
                            }

                            playPlayVoxStartEvent.Publish(new PlayVoxStopEventArgs());
                        }
                        catch (BookmarksException bex)
                        {
                            Logger.Debug("AudioMethods BookmarksException=", bex);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("Was unable to Publish playVoxStartEvent Event", ex);
                        }

                    }
					break;
				case audioFunction.Forward:
					if (!audioMethodHandler.IsWinding()) {
						windDirection = audioFunction.Forward;
						StartWinding();
					}
					break;
				case audioFunction.Rewind:
					if (!audioMethodHandler.IsWinding()) {
						windDirection = audioFunction.Rewind;
						StartWinding();
					}
					break;
				case audioFunction.BeginningOfFile:
					audioMethodHandler.BeginningOfFile();
					MainForm.FireIntegrationEvent(eTypistEvents.onBeginningOfFile, string.Empty);
					break;
				case audioFunction.EndOfFile:
					audioMethodHandler.EndOfFile(JobLength);
					MainForm.FireIntegrationEvent(eTypistEvents.onEndOfFile, string.Empty);
					break;
				case audioFunction.Position:
					if (audioMethodHandler.IsPlaying()) {
						audioMethodHandler.PlayPause();
						Logger.Debug("audioFunction.Position IsPlaying=true JobLength=" + JobLength + " value=" + value);
						// converted to double to work around vb6 integer bug.
                        audioMethodHandler.Reposition((((double)JobLength * 1000) * (double)(double.Parse(value.ToString()))) / 10000);
                        audioMethodHandler.PlayStart(JobLength, getPlaybackSpeed());
					} else {
                        Logger.Debug("audioFunction.Position IsPlaying=false JobLength=" + JobLength + " value=" + value);
                        // converted to double to work around vb6 integer bug.
						audioMethodHandler.Reposition((((double)JobLength * 1000) * (double)(double.Parse(value.ToString()))) / 10000);
					}
					MainForm.FireIntegrationEvent(eTypistEvents.onPosition, string.Empty);
					break;
                // reposition to specific seconds
                case audioFunction.PositionAbsolute:
                    audioMethodHandler.PositionAbsolute(value, getPlaybackSpeed());
                    MainForm.FireIntegrationEvent(eTypistEvents.onPosition, string.Empty);
					break;
				case audioFunction.Volume:
					if (!audioMethodHandler.SupportsVolumeChange) {
						return true;
                    }
					if (value < 0) {
						// Comment - Not sure how this worked in TypingVB.
						// It would be allowed if the button were disabled.
						// Unless there is a tracked line that decrements the volume too far?
						clsTypistSettings.Volume = 0;
					}
					// Values above 10 are clamped to 10 before being sent to the handler.
					audioMethodHandler.Volume = (value <= 10 ? value : 10);
					break;
				case audioFunction.Speed:
					// The speed is clamped to 0–10 and sent to the handler only while it is
					// playing; otherwise the next PlayStart picks it up through getPlaybackSpeed.
					if (value < 0) {
						speed = 0;
					} else {
						speed = (value <= 10 ? value : 10);
                    }
					if (audioMethodHandler.IsPlaying()) {
						audioMethodHandler.Speed(getPlaybackSpeed());
					}
					break;
			}
			return true;
		}
		
		/// <summary>
		/// Near either end, the position jumps to that end and the wind stops immediately.
		/// Otherwise one step is taken and the timer is restarted for the rest.
		/// </summary>
		private void StartWinding()
		{
			if (audioMethodHandler.IsWinding())
				return;

			if (windDirection == audioFunction.Forward) {
				// Forward is refused within 500 ms of the end: a 60-second job at 59600 ms jumps
				// to the end instead.
				if (audioMethodHandler.Position + 500 > (JobLength * 1000)) {
					audioMethodHandler.EndOfFile(JobLength);
					OnAudioWindStopped(new EventArgs());
					MainForm.FireIntegrationEvent(eTypistEvents.onWindForwardStop, string.Empty);
					return;
				} else {
					audioMethodHandler.Forward();
					MainForm.FireIntegrationEvent(eTypistEvents.onWindForward, string.Empty);
					OnAudioWindStarted(new AudioWindEventArgs(true));
				}
			} else if (windDirection == audioFunction.Rewind) {
				if (audioMethodHandler.Position - 500 < 0) {
					audioMethodHandler.BeginningOfFile();
					OnAudioWindStopped(new EventArgs());
					MainForm.FireIntegrationEvent(eTypistEvents.onWindRewindStop, string.Empty);
					return;
				} else {
					audioMethodHandler.Rewind();
					MainForm.FireIntegrationEvent(eTypistEvents.onWindRewind, string.Empty);
					OnAudioWindStarted(new AudioWindEventArgs(false));
				}
			}
			ResetForwardRewindTimer();
			forwardRewindTimer.Start();
		}
		private void StopWinding()
		{
			if (!audioMethodHandler.IsWinding())
				return;
			ResetForwardRewindTimer();
			audioMethodHandler.WindStop();
			OnAudioWindStopped(new EventArgs());
			if (windDirection == audioFunction.Forward) {
				MainForm.FireIntegrationEvent(eTypistEvents.onWindForwardStop, string.Empty);
			} else if (windDirection == audioFunction.Rewind) {
				MainForm.FireIntegrationEvent(eTypistEvents.onWindRewindStop, string.Empty);
			}
		}
		/// <summary>
		/// Sets the base tick to 500 ÷ NormalRewind ms, for example 100 ms when NormalRewind is 5,
		/// and clears the acceleration state.
		/// </summary>
		private void ResetForwardRewindTimer()
		{
            forwardRewindTimer.Interval = 500d / ClsTypistSettings.NormalRewind;
			windingSecondsCounter = 0;
			fastRewind = false;
			forwardRewindTimer.Stop();
		}
		bool fastRewind;
		int windingSecondsCounter;
		public bool DontFirePositionChanged = false;

		private int WindAmount
		{
			get;
			set;
		}

		/// <summary>
		/// Maps the speed step to a percentage: 5 is 100, steps above 5 are 20 times the step (6
		/// gives 120, 10 gives 200), and 0–4 use the table below.
		/// </summary>
		private int getPlaybackSpeed()
		{
			if (speed == 5)
				return 100;
			if (speed >= 5)
				return speed * 20;
			switch (speed) {
				case 0:
					return 70;
				case 1:
					return 74;
				case 2:
					return 78;
				case 3:
					return 85;
				case 4:
					return 95;
				default:
					return 100;
			}
		}
		
		/// <summary>
		/// Reads the position of the vox file in milliseconds, refreshing the cache unless getCached is set.
		/// </summary>
		private int GetAudioPosition(bool getCached = false)
		{
			int position = CachedPosition;

			if (!getCached) {
				position = audioMethodHandler.Position;
				CachedPosition = position;  //CachedPosition also publishes the position change.
			}
			return position;
		}

		/// <summary>
		/// Copies the current row into the COM job object again and rebuilds the user field list.
		/// </summary>
		public void RefreshJobProperties()
		{
			loadComObjectJobProperties(clsTypistCurrentJob, currentJobRow, userFields);
		}
		
		/// <summary>
		/// Drops the job locally when a move fails for the job being typed. It hides the playbar
		/// and raises JobCompleted without calling EndJobUpdate.
		/// </summary>
		public void MoveFailed(int jobNumber)
		{
			if (typingStatus != TypingStatusEnum.NotTyping && jobNumber == JobNumber) {
				typingStatus = TypingStatusEnum.NotTyping;
				hidePlaybar();
				var jobCompletedEvent = new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.PlaybackFinished, false, false);
                OnJobCompleted(jobCompletedEvent);
            }
		}
		/// <summary>
		/// Same as MoveFailed, but reports JobStatusChanged as the close reason.
		/// </summary>
		public void JobStatusChanged(int jobNumber)
		{
			if (typingStatus != TypingStatusEnum.NotTyping && jobNumber == JobNumber) {
				typingStatus = TypingStatusEnum.NotTyping;
				hidePlaybar();
				var jobCompletedEvent = new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.JobStatusChanged, false, false);
                OnJobCompleted(jobCompletedEvent);
            }
        }
		
		/// <summary>
		/// Fills a separate COM job object from any row. loadComObjectJobProperties still repoints
		/// the current author, department and job type rows and macro to this row's lookups.
		/// </summary>
		public clswsiTypistCurrentJob GetComCurrentJob(DataRow jobRow)
		{
			clswsiTypistCurrentJob newComCurrentJob = new clswsiTypistCurrentJob();
			newComCurrentJob.JobPropertyClear();
			ArrayList udList = new ArrayList();
			loadComObjectJobProperties(newComCurrentJob, jobRow, udList);
			return newComCurrentJob;
		}
		
		/// <summary>
		/// Sends one typist log entry. jobLength is the idle seconds since the last logged event.
		/// Login and BreakEnd send 0, BreakEnd also sends the seconds of the break as breakMinutes,
		/// and JobComplete subtracts the job's typing time. Every logged event restarts the idle
		/// clock.
		/// </summary>
		public void UpdateTranLog(Constants.TranLogEventType EventType)
		{
			string eventChar;
			DateTime timeEvent = DateTime.Now;
			int breakMinutes = 0;
			int jobNumber = 0;
			int totalTranSeconds = 0;
			int jobLength = (int)(timeEvent - timeInactivityStarted).TotalSeconds;

			// Calculate any trantimes as required.
			// Tidy up these If statements as it depends on the order the checks happen to work properly.
			if (EventType != Constants.TranLogEventType.JobComplete && TypingStatus != TypingStatusEnum.NotTyping) {
				// This generally only happens if Play > End > Save is pushed really quickly and the result is asynchronous,
				// so just a warning is probably ok since the job has been exited.
				Logger.Error("UpdateTranLog called with eventype: " + EventType + " when TypingStatusEnum = " + TypingStatus);
			}

			switch (EventType) {
				case Constants.TranLogEventType.Login:
					timeInactivityStarted = timeEvent;
					jobLength = 0;
					eventChar = "L";
					break;
				case Constants.TranLogEventType.Logout:
					eventChar = "O";
					break;
				case Constants.TranLogEventType.BreakStart:
					eventChar = "B";
					timeBreakStarted = timeEvent;
					break;
				case Constants.TranLogEventType.BreakEnd:
					eventChar = "E";
					jobLength = 0;
					breakMinutes = (int)(timeEvent - timeBreakStarted).TotalSeconds;
					break;
				case Constants.TranLogEventType.JobComplete:
					eventChar = "J";
					// For example, if the last event was 600 seconds ago and the job started 420
					// seconds ago, totalTranSeconds is 420 and jobLength is 180.
					totalTranSeconds = (int)TotalTypingTime.TotalSeconds;
					jobLength = jobLength - totalTranSeconds;
					if (TypingStatus == TypingStatusEnum.NotTyping) {
						Logger.Error("UpdateTranLog called with eventype: " + EventType + " when TypingStatusEnum = " + TypingStatus);
					}
					jobNumber = JobNumber;
					break;
				default:
					// Comment - shouldn't happen, but log it just in case!
					Logger.Error("Invalid Eventtype:" + EventType + " in UpdateTranLog");
					return;
			}


			timeInactivityStarted = timeEvent;

            clsServerRequests.UpdateTypistLog(timeEvent, eventChar, jobLength, breakMinutes, jobNumber, totalTranSeconds);
		}

		/// <summary>
		/// Returns an empty string when no department row is loaded or the column is null.
		/// </summary>
		public object Department(string columnName)
		{
			if (currentDepartmentRow == null) {
				return string.Empty;
			}
			if (!currentDepartmentRow.IsNull(columnName)) {
				return currentDepartmentRow[columnName];
			}
			return string.Empty;
		}
		
		public object Jobtype(string columnName)
		{
			if (currentJobtypeRow == null) {
				return string.Empty;
			}
			if (!currentJobtypeRow.IsNull(columnName)) {
				return currentJobtypeRow[columnName];
			}
			return string.Empty;
		}
		
		public object Author(string columnName)
		{
			if (currentAuthorRow == null) {
				return string.Empty;
			}
			if (!currentAuthorRow.IsNull(columnName)) {
				return currentAuthorRow[columnName];
			}
			return string.Empty;
		}
		
		/// <summary>
		/// The index is 1-based and out-of-range indexes return an empty string. Every J_USER name
		/// returns the value of the indexed field, whatever digit it carries: UserField(2,
		/// "J_USER5") returns field 2's value.
		/// </summary>
		public object UserField(int index, string columnName)
		{
			if (index < 1 || index > userFields.Count) {
				return string.Empty;
			}
			switch (columnName.ToUpper()) {
				case "J_USER":
				case "J_USER1":
				case "J_USER2":
				case "J_USER3":
				case "J_USER4":
				case "J_USER5":
					return ((UserField)userFields[index - 1]).value;
				case "JT_UDESC":
					return ((UserField)userFields[index - 1]).description;
				case "JT_ULEN":
					return ((UserField)userFields[index - 1]).length;
				case "JT_UMASK":
					return ((UserField)userFields[index - 1]).mask;
				case "JT_UTYPE":
					return ((UserField)userFields[index - 1]).fieldType;
				case "JT_REVIEWF":
					return ((UserField)userFields[index - 1]).isReviewKey;
				case "JT_UTYPEENUM":
					return ((UserField)userFields[index - 1]).type;
				case "COLUMN":
					return ((UserField)userFields[index - 1]).column;
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Public entry to initClass, which resets the per-job state.
		/// </summary>
		public void Clear()
		{
			initClass();
		}
		#region zipFile stuff

		/// <summary>
		/// Empties the job's extracted folder, then unpacks the job zip with the current key and
		/// registers each file. A zip shorter than 23 bytes is treated as corrupt and deleted if
		/// writable. Returns false when there is no zip or anything fails.
		/// </summary>
		public bool ZipExtractFiles()
		{
			//DevComment - there's some redundant code in this function because this was called when writing a new zip.
			//if jobZip1 and vbjobZip1 are still doing any local file handling they'll need to be separated at this point.
			try {
				zipFiles.Clear();
				if (Directory.Exists(zipPath)) {
					// Tidy up the previous extracted files first.
					SetFolderContentsAttrib(zipPath, FileAttributes.Normal);
					DeleteDirectoryContents(zipPath);
				}

				Directory.CreateDirectory(zipPath);
				if (File.Exists(FileNameZip)) {
					FileInfo fileInfo = new FileInfo(FileNameZip);
					if (fileInfo.Length < 23) {
						// Zip file is corrupt
						if (haveAccess(FileNameZip, true, FileIOPermissionAccess.AllAccess)) {
							File.Delete(FileNameZip);
						}
						return false;
					}
					ExtractZip(FileNameZip, zipPath, zipEncryptionKey);
					string[] files = Directory.GetFiles(zipPath, "*.*", SearchOption.TopDirectoryOnly);
					foreach (string file in files) {
						// Registering a file that is already inside zipPath copies nothing, but it
						// still sets zipFolderUpdated.
						ZipAddFile(file, false);
					}
					return true;
				}
			} catch (Exception ex) {
				Logger.Error("Error in extractZipFiles", ex);
				return false;
			}
            return false;
		}
		/// <summary>
		/// Recreates the target folder if needed and extracts the whole archive with the given
		/// password.
		/// </summary>
		private void ExtractZip(string FileNameZip, string zipPath, string password)
		{
			if (string.IsNullOrWhiteSpace(zipPath))
				throw new Exception("The File " + zipPath + " Does not exist.");
			if (!Directory.Exists(zipPath))
				Directory.CreateDirectory(zipPath);

			using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(FileNameZip)) {
				zip.Password = password;
				zip.ExtractAll(zipPath);
			}
		}

		/// <summary>
		/// Copies a file into the extracted folder, replacing a file of the same name, and records
		/// it in zipFiles. A file already recorded by name is not recorded again. With addAsLink, a
		/// shortcut is created in its place. The flag is set before the copy, so every call that
		/// gets this far marks the folder as changed.
		/// </summary>
		public bool ZipAddFile(string fileName, bool addAsLink)
		{
			try {
				if (!Directory.Exists(zipPath)) {
                    Directory.CreateDirectory(zipPath);
				}

				if (!File.Exists(fileName)) {
					return false;
				}
				string fileDir = Path.GetDirectoryName(fileName);
				string newFile = Path.Combine(zipPath, Path.GetFileName(fileName));

				//Add files created by the shortcut creation method, so that it 
                //reuses the naming convention of the exiting not with the shortcut extension,
                //but with the old file extension in the title (e.g. pdf.lnk)
				if (addAsLink) {
					fileName = CreateShortcutFile(fileName);
					newFile = Path.Combine(zipPath, Path.GetFileName(fileName));
				}
				zipFolderUpdated = true;
				// A file already in the folder, as during extraction, is neither deleted nor
				// copied onto itself.
				if (fileDir.ToUpper() != Path.GetDirectoryName(newFile).ToUpper()) {
					zipDeleteFile(newFile);
					File.Copy(fileName, newFile);
				}
				if (zipContainsFile(fileName))
                    return true;
                FileInfo fileInfo = new FileInfo(fileName);
				Constants.fileTypeEnum fileType = Constants.fileTypeEnum.Other;
				switch (Path.GetExtension(fileName).ToUpper()) {
					case ".DOCX":
						fileType = Constants.fileTypeEnum.Docx;
						break;
					case ".DOC":
						fileType = Constants.fileTypeEnum.Doc;
						break;
					case ".RTF":
						fileType = Constants.fileTypeEnum.Rtf;
						break;
					case ".XML":
						fileType = Constants.fileTypeEnum.XmlDoc;
						break;
					case ".PDF":
						fileType = Constants.fileTypeEnum.Pdf;
						break;
					case ".BMP":
					case ".PNG":
					case ".JPG":
						fileType = Constants.fileTypeEnum.Jpg;
						break;
					case ".ZIP":
						fileType = Constants.fileTypeEnum.Zip;
						break;
					case ".TXT":
						fileType = Constants.fileTypeEnum.Txt;
						break;
					case ".PPT":
					case ".PPTX":
						fileType = Constants.fileTypeEnum.Ppt;
						break;
					case ".WAV":
					case ".MP3":
					case ".DSS":
					case ".DS2":
					case ".WMA":
						fileType = Constants.fileTypeEnum.Audio;
						break;
					case ".XLS":
					case ".XLSX":
						fileType = Constants.fileTypeEnum.Xls;
						break;
					case ".HTML":
					case ".HTM":
						fileType = Constants.fileTypeEnum.Html;
						break;
				}
				bool hiddenFile = false;
				// A file named after the eight-digit job number is marked hidden: for job 1234
				// that is "00001234" with any extension.
				if (Path.GetFileNameWithoutExtension(newFile) == JobNumber.ToString("00000000")) {
					hiddenFile = true;
				}
				ZipFile zipFile = new ZipFile(newFile, fileInfo.Length, fileInfo.LastWriteTimeUtc, fileType, hiddenFile);
				zipFiles.Add(zipFile);
				MainForm.FireIntegrationEvent(eTypistEvents.onAttachmentAdded, zipFile.FileName);
				return true;
			} catch (Exception ex) {
				Logger.Error("Error in addZipFile", ex);
				return false;
			}
		}

		/// <summary>
		/// An archive attachment upload needs to be done via a shortcut to avoid problems with Zip packages being expanded by the server as happens with 
		/// .docx files in particular
		/// </summary>
		/// <returns>The name of the shortcut file, this should later be substituted in any of the calls that were made with regular files.</returns>
		private string CreateShortcutFile(string fileName)
		{
            string directory = Path.Combine(Path.GetTempPath(), "DrabeTia", "LnkFiles");

            if (!Directory.Exists(directory))
			{
			    Directory.CreateDirectory(directory);
            }

            DirectoryInfo fileDirInfo = new DirectoryInfo(directory);

            foreach (FileInfo file in fileDirInfo.GetFiles())
			{
                file.Delete();
            }

		    var shortcutFullPath = Path.Combine(directory, Path.GetFileName(fileName)) + ".lnk";
		    var shell = new IWshRuntimeLibrary.WshShellClass();

		    var shortcut = (IWshRuntimeLibrary.IWshShortcut) shell.CreateShortcut(shortcutFullPath);
            shortcut.TargetPath = fileName;
            shortcut.Description = Path.GetFileName(fileName);
            shortcut.WindowStyle = 1;
            shortcut.WorkingDirectory = Path.GetFullPath(fileName);
            shortcut.Save();

            //Lets inform the client that they may have missed something:
		    if (!PathIsNetworkPath(fileName))
		    {
                MainForm.ShowErrorPrompt("You should not be attaching links to local files on your PC", null);
            }

            return shortcutFullPath;
		}

		/// <summary>
		/// Matches on file name only, ignoring case, so files with the same name from different
		/// folders count as one.
		/// </summary>
		public bool zipContainsFile(string FilePath)
		{
			string fileName = Path.GetFileName(FilePath).ToUpper();
			foreach (ZipFile zipFile in zipFiles) {
				if (zipFile.FileName.ToUpper() == fileName) {
					return true;
				}
			}
			return false;
		}
		

		/// <summary>
		/// Finds the hidden .rtf or .docx named after the job number. LoadDocumentManager uses it
		/// when the job has no URI.
		/// </summary>
		public string zipFindAttachedJobDocument()
		{
			try {
                string jobNumberString = JobNumber.ToString("00000000");
				foreach (ZipFile zipFile in zipFiles) {
                    if (zipFile.HiddenFile && Path.GetFileNameWithoutExtension(zipFile.FileName) == jobNumberString)
                    {
						string extension = Path.GetExtension(zipFile.FileName).ToLower();
						if (extension == ".rtf" || extension == ".docx") {
							return zipFile.PathAndFileName;
						}
					}
				}
				return string.Empty;
			} catch (Exception ex) {
				Logger.Error("Exception in DrabeTia.Client.TypistCurrentJob.zipFindAttachedJobDocument", ex);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Builds the expected path of the job's RTF in the extracted folder without checking that
		/// it exists.
		/// </summary>
		public string zipGetZipAttachedJobDocumentName()
		{
			try {
				return Path.Combine(zipPath, JobNumber.ToString("00000000") + ".rtf");
			} catch (Exception ex) {
				Logger.Error("Exception in DrabeTia.Client.TypistCurrentJob.zipGetZipAttachedJobDocumentName", ex);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Deletes only files inside the extracted folder; paths elsewhere return false. It also
		/// drops the matching zipFiles entry and raises onAttachmentDeleted. IO errors are logged
		/// at debug level and return false.
		/// </summary>
		public bool zipDeleteFile(string fileName)
		{
			try {
				fileName = Path.GetFullPath(fileName);
				if (!File.Exists(fileName)) {
					return false;
				}
				string fileDir = Path.GetDirectoryName(fileName);
				if (!fileDir.Equals(Path.GetFullPath(zipPath), StringComparison.OrdinalIgnoreCase)) {
					return false;
				}
				if (File.Exists(fileName)) {
					SetFileAttributes(fileName, FileAttributes.Normal);
					File.Delete(fileName);
					zipFolderUpdated = true;
				}
				int fileIndex = zipFilesIndex(fileName);
				if (fileIndex != -1) {
					zipFiles.RemoveAt(fileIndex);
					MainForm.FireIntegrationEvent(eTypistEvents.onAttachmentDeleted, fileName);
				}
				return true;
			} catch(IOException ioe) {
				Logger.Debug("Caught IOException in TypistCurrentJob.DeleteZipFile:"+ioe.Message);
				return false;
			}
			catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.DeleteZipFile", ex);
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Gets the password from the audio file.
		/// </summary>
		/// <param name="password">The password which was stored as a plain text when the audio file was saved on the client-application.</param>
		/// <returns>Different codes are returned such as "failed", "noPassword" and "passwordFound"</returns>
		public GetJobPasswordReturnCode GetJobAudioEncryptedData(ref int password)
		{
			try {
				password = 0;
				if (Convert.ToInt32(this["J_LENGTH"]) <= 0) {
					return GetJobPasswordReturnCode.noPassword;
				}
				if (Convert.ToInt32(this["J_SOURCE"]) == 2) {
					return GetJobPasswordReturnCode.noPassword;
				}
				string audioName = MainForm.AudioFileName(JobNumber);
				if (!MainForm.AudioFileExists(JobNumber)) {
					return GetJobPasswordReturnCode.failed;
				}
				return GetJobAudioEncryptedData(ref password,audioName);
			} catch (Exception ex) {
				Logger.Error("Error in readPasswordFromAudioFile", ex);
				return GetJobPasswordReturnCode.failed;
			}
		}

		/// <summary>
		/// Reads two four-byte integers at fixed offsets. The first becomes the zip key as "KB"
		/// followed by its decimal value; the second is the password. Files shorter than 10748
		/// bytes report failed without reading.
		/// </summary>
		public GetJobPasswordReturnCode GetJobAudioEncryptedData(ref int password, string audioFilename)
		{
			FileInfo audioFile = new FileInfo(audioFilename);
			if (audioFile.Length >= 10748) {
				FileStream audioStream = File.Open(audioFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				audioStream.Seek(10052, SeekOrigin.Begin);
				byte[] b = new byte[4];
				int readCount = audioStream.Read(b, 0, 4);
				if (readCount != 4) {
					audioStream.Close();
					return GetJobPasswordReturnCode.failed;
				}
				zipEncryptionKey = "KB" + BitConverter.ToInt32(b, 0);
				audioStream.Seek(10060, SeekOrigin.Begin);
				readCount = audioStream.Read(b, 0, 4);
				if (readCount != 4) {
					audioStream.Close();
					return GetJobPasswordReturnCode.failed;
				}
				audioStream.Close();
				password = BitConverter.ToInt32(b, 0);
				//Previous to typingnow having a password creation screen in the record app a value of 500 or -1 would indicate a blank password.
				if (password == 500 || password == -1) {
					password = 0;
				}
				if (password != 0) {
					return GetJobPasswordReturnCode.passwordFound;
				} else {
					return GetJobPasswordReturnCode.noPassword;
				}
			}
			return GetJobPasswordReturnCode.failed;
		}
		
		/// <summary>
		/// Pushes row values to the COM object through propertiesUpdateFromCurrentJobRow.
		/// </summary>
		public void PropertiesSave()
		{
			propertiesUpdateFromCurrentJobRow();
		}
		/// <summary>
		/// Rebuilds the cached user field list only when the job type differs from the cached one.
		/// loadJobTypeFields still repoints currentJobtypeRow to that job type. Returns the
		/// description of the field stored in the given J_USER column, or an empty string.
		/// </summary>
		public string GetUserFieldDescription(int JobtypeId, string ColumnName)
		{
			try {
				if (JobtypeId != userFieldListJobtypeId) {
					// It can happen that the JobTypeID does not match the one we stored in userFieldListJobtypeId
					// as above in jobUserUpdateFromUserObject
					// we call loadJobTypeFields with JobType = 0.
					// So to protect user fields using SetValue to load a new value we will check if we need to update the user fields list again.
					userFieldList.Clear();
					loadJobTypeFields(JobtypeId, null, userFieldList);
					userFieldListJobtypeId = JobtypeId;
				}
				foreach (UserField uf in userFieldList) {
					if (uf.column == ColumnName) {
						return uf.description;
					}
				}
				return string.Empty;
			} catch (Exception ex) {
				Logger.Error("Exception in TypistCurrentJob.GetUserFieldDetails", ex);
				return string.Empty;
			}
		}
		/// <summary>
		/// Reads the slot's type from the job type row. T, A and V map to their types, and anything
		/// else is None.
		/// </summary>
		public Constants.jobtypeUserFieldType GetUserFieldType(int udfDbIndex, int jobtypeId)
		{
			//We have to compare to the database primary key for the index , not just assume you can request them in sequence.
			//Se we have to use a select statement. this works because we can guarantee it's at least performing over the third party 
            //data library and hence smaller!
			DataRow[] lookupRow = dsLookupData.Tables["JOBTYPE"].Select("JT_ID = " + jobtypeId);
			string fieldType = Utility.GetSafeString(lookupRow[0]["JT_UTYPE" + udfDbIndex]).ToUpper();
			Constants.jobtypeUserFieldType type;
			switch (fieldType) {
				case "T":
					type = Constants.jobtypeUserFieldType.jutText;
					break;
				case "A":
					type = Constants.jobtypeUserFieldType.jutAccount;
					break;
				case "V":
					type = Constants.jobtypeUserFieldType.jutValidate;
					break;
				default:
					type = Constants.jobtypeUserFieldType.jutNone;
					break;
			}
			return type;
		}
		/// <summary>
		/// Returns -1 when the job type or the slot's length cannot be read.
		/// </summary>
		public int GetUserFieldLength(int udfDbIndex, int jobtypeId)
		{
			//We have to compare to the database primary key for the index , not just assume you can request them in sequence.
			//Se we have to use a select statement. this works because we can guarantee it's at least performing over the third party data library and hence smaller!
			DataRow[] lookupRow = dsLookupData.Tables["JOBTYPE"].Select("JT_ID = " + jobtypeId);
			int length;
			try {
				length = (int)lookupRow[0]["JT_ULEN" + udfDbIndex];
			} catch {
				return -1;
			}
			return length;
		}

		/// <summary>
		/// Plays the start of a job's audio for PreviewSeconds without loading it as the current
		/// job. A missing audio file is downloaded and marked for deletion when the preview ends.
		/// Returns false while typing, when the download or password check fails, or when the audio
		/// cannot be opened or played.
		/// </summary>
		public bool PreviewJob(int jobNumber)
		{
			Logger.Debug("PreviewJob jobNumber=" + jobNumber);
			StopPreviewIfPreviewing();
			if (typingStatus != TypingStatusEnum.NotTyping) {
				return false;
			}
            if (!File.Exists(MainForm.AudioFileName(jobNumber)))
            {
                Logger.Debug("PreviewJob download job");
                MainForm.deleteJobAfterPreview = jobNumber;
                MainForm.DownloadPreviewJob(jobNumber);
                if (!File.Exists(MainForm.AudioFileName(jobNumber)))
                {
                    Logger.Debug("PreviewJob failed for file=" + MainForm.AudioFileName(jobNumber));
                    return false;
                }
			}
			if (!getJobPassword(MainForm.AudioFileName(jobNumber))) {
				return false;
			}

			CreateAudioMethodHandler();

			// Comment - some unexpected outcomes meant that the preview could be paused the first time, so make sure that clsVox is closed when preview initialises first.
			if (audioMethodHandler.IsInitialised()) {
                Logger.Debug("PreviewJob1-AudioClose");
				AudioClose(MelteMex.CloseFlag.wsCancel);
			}
            if (audioMethodHandler.Open(MainForm.AudioFileName(jobNumber)) != VOXErrors.E_NONE) {
				return false;
			}
			if (previewingJob) {
				previewTimer.Enabled = false;
			}
			audioMethodHandler.Volume = clsTypistSettings.Volume * 6553;

            speed = clsTypistSettings.Speed;
			audioMethodHandler.BeginningOfFile();
			cachedLength = audioMethodHandler.Length;
			AudioMethods(audioFunction.PlayPause);
			// AudioMethods refuses a zero-length recording, so the audio is closed and the preview
			// fails.
			if (!AudioMethods(audioFunction.PlayStart)) {
                Logger.Debug("PreviewJob2-AudioClose");
				AudioClose(MelteMex.CloseFlag.wsCancel);
				return false;
			}
			previewingJob = true;
			previewTimer.Interval = clsTypistSettings.PreviewSeconds * 1000;
			previewTimer.Enabled = true;
			MainForm.FireIntegrationEvent(eTypistEvents.onPlayClicked, this.JobNumber.ToString());
            Logger.Debug("PreviewJob success");
            return true;
        }

		/// <summary>
		/// Stops a running preview and deletes the downloaded preview audio. The deletion sits in
		/// finally, so it runs even when closing fails.
		/// </summary>
		public void StopPreviewIfPreviewing()
		{
			if (previewingJob) {
				try {
					if (isDisposed) {
						return;
					}
					previewTimer.Enabled = false;
					previewingJob = false;
                    Logger.Debug("StopPreviewIfPreviewing-AudioClose");
                    AudioClose(MelteMex.CloseFlag.wsCancel);
				} catch (Exception ex) {
					Logger.Error("Error in TypistCurrentJob.StopPreviewIfPreviewing", ex);
				} finally {
					if (MainForm.deleteJobAfterPreview > 0) {
						if (File.Exists(MainForm.AudioFileName(MainForm.deleteJobAfterPreview))) {
							File.Delete(MainForm.AudioFileName(MainForm.deleteJobAfterPreview));
						}
						MainForm.deleteJobAfterPreview = 0;
					}
				}
			}
		}

		/// <summary>
		/// Uses J_URI, falling back to the hidden job document in the attachments. The literal
		/// "(null)" counts as no URI. With no file, the manager creates a new document from the
		/// template; otherwise it opens the file. Nothing opens when no manager is configured or
		/// found.
		/// </summary>
		public void LoadDocumentManager(string correctedSRText)
		{
            try
            {
                string Uri = Utility.GetSafeString(this.currentJobRow["J_URI"]);
                //Look for an attachment:
                //If we have no Protected Text but the job has an attachment (and is not QC
                if (Uri.Length == 0)
                {
                    Uri = zipFindAttachedJobDocument();
                }

                if (Uri.Equals("(null)", StringComparison.CurrentCultureIgnoreCase))
                {
                    Uri = string.Empty;
                }

                IDocumentManager documentManager = FindDocumentManager(Uri, clsTypistSettings.WordProcessor);
                if (documentManager == null)
                    return;

                if (Uri.Length == 0 || !File.Exists(Uri))
                {
                    documentManager.Open(documentManagerCreateJobInfo(correctedSRText), this.Template);
                }
                else
                {
                    documentManager.Open(Uri, documentManagerCreateJobInfo(correctedSRText));
                }
            }
			catch (Exception e)
            {
                Logger.Error("Exception in TypistCurrentJob.LoadWP", e);
            }
		}

		/// <summary>
		/// Tries to configure an unconfigured manager and returns without opening the manage view.
		/// Otherwise it passes every author, department and job type name, using the author id
		/// where the name is empty.
		/// </summary>
		public void TemplateManagerManage(string SkinName)
		{
			try {
				if (templateManager == null) {
					loadTemplateManager();
				}
				if (templateManager == null) {
					MainForm.ShowErrorMessage(LangStrings.TemplateManagerNotConfiguredError, MessageBoxButtons.OK);
					return;
				}
				if (templateManager.IsConfigured == false) {
					templateManager.ConfigureTemplatePath(SkinName);
					if (templateManager.IsConfigured == false) {
						MainForm.ShowErrorMessage(LangStrings.TemplateManagerNotConfiguredError, MessageBoxButtons.OK);
					}
					return;
				}

				List<string> authors = new List<string>();
				List<string> departments = new List<string>();
				List<string> jobTypes = new List<string>();
				foreach (DataRow item in LookupData.Tables["AUTHOR"].Rows) {
					if (Utility.GetSafeString(item["A_NAME"]).Equals("")) {
						authors.Add(Utility.GetSafeString(item["A_ID"]));
                    }
					else {
						authors.Add(Utility.GetSafeString(item["A_NAME"]));
                    }
				}
				foreach (DataRow item in LookupData.Tables["DEPT"].Rows) {
					departments.Add(Utility.GetSafeString(item["D_DESC"]));
				}
				foreach (DataRow item in LookupData.Tables["JOBTYPE"].Rows) {
					jobTypes.Add(Utility.GetSafeString(item["JT_DESC"]));
				}
				templateManager.Manage(clsTypistSettings.GetFacilityName, authors, departments, jobTypes, SkinName);
			} catch (Exception ex) {
				Logger.Error("Exception in TypistCurrentJob.TemplateManagerManage", ex);
			}
		}

		// Modification note: added a method so that VB code that needs this information can request it more easily. http://stackoverflow.com/questions/3615549/programatically-get-write-permission-for-a-folder
		public bool haveAccess(string path, bool isFile, FileIOPermissionAccess accessType)
		{
			if (isFile) {
				if (!File.Exists(path)) {
					return false;
				}
			} else {
				if (!Directory.Exists(path)) {
					return false;
				}
			}

			FileIOPermission f = new FileIOPermission(FileIOPermissionAccess.Write, path);
			try {
				f.Demand();
			} catch (Exception) {
				return false;
			}
			return true;
		}

		#region "Event Handlers"
		/// <summary>
		/// Handles the server answer to CompleteTyping. A success moves the current job from
		/// StartingJob to Typing. Listed errors refresh the job row and show a message. For the
		/// current job, any error outside 500–530 pauses playback and closes the playbar. Code 103
		/// is handled only by the outermost call, which disables hotkeys and hardware events while
		/// its message shows.
		/// </summary>
		private void clsServerRequests_CompleteTypingComplete(int jobNumber, int returncode)
		{
            try
            {
                errorMsgBoxDisplayed += 1;
                if (isDisposed)
                {
                    return;
                }

                if (returncode != 0)
                {
                    Logger.Debug("clsServerRequests_CompleteTypingComplete returncode=" + returncode.ToString() + " job number=" + jobNumber.ToString());
                    switch (returncode)
                    {
                        case 6:
                            UpdateRow(jobNumber);
                            MainForm.ShowErrorMessage(LangStrings.ReallocatedToAnotherTypist, MessageBoxButtons.OK);
                            break;
                        case 5:
                        case 215:
                        case 216:
                            UpdateRow(jobNumber);
                            MainForm.ShowErrorMessage(MainForm.GetResourceString(1338, jobNumber), MessageBoxButtons.OK);
                            break;
                        case 7:
                            UpdateRow(jobNumber);
                            MainForm.ShowErrorMessage(MainForm.GetResourceString(1339, jobNumber), MessageBoxButtons.OK);
                            break;
                        case 8:
                            MainForm.ShowErrorMessage(MainForm.GetResourceString(1340, jobNumber), MessageBoxButtons.OK);
                            break;
                        case 502:
                        case 505:
                            if (!ignoreHttp502_505_Errors)
                            {
                                MainForm.ShowWsInetError(returncode);
                            }
                            break;
                        case 103:
                            if (errorMsgBoxDisplayed == 1)
                            {
                                Logger.Info("Typist " + clsTypistSettings.UserId + " Invalid job number " + jobNumber);
                                IgnoreHardwareEvents = true;
                                MainForm.hotKeyCommands.Disabled = true;
                                MainForm.ShowWsInetError(returncode);
                            }
                            break;

                        default:
                            MainForm.ShowWsInetError(returncode);
                            break;
                    }
                    // Codes 500–530 leave the job open; they are shown or suppressed by the switch
                    // above.
                    if (JobNumber == jobNumber)
                    {
                        if (returncode < 500 || returncode > 530)
                        {
                            AudioMethods(audioFunction.PlayPause);
                            hidePlaybar();
                            playbarJob.CloseJob(Constants.playbarEventReason.PlaybackFinished);
                        }

                    }
                }
                else if (JobNumber == jobNumber)
                {
                    if (TypingStatus == TypingStatusEnum.StartingJob)
                    {
                        TypingStatus = TypingStatusEnum.Typing;
                    }
                }



            }
            catch (Exception ex)
            {
                Logger.Warning("Error clsServerRequests_CompleteTypingComplete", ex);
            }
            finally
            {
                // Undoes the disabling done for code 103 by the same outermost call.
                if (returncode == 103 && errorMsgBoxDisplayed == 1)
				{
					IgnoreHardwareEvents = false;
                    MainForm.hotKeyCommands.Disabled = false;
                }


                errorMsgBoxDisplayed -= 1;
            }

        }
		
		/// <summary>
		/// Reloads the job's row in the main form so the next open sees the server's current state.
		/// </summary>
		private void UpdateRow(int jobNumber)
		{
			// Refreshes the job associated to this row in the recordset ready for next time.
			this.formMain.GetJobRecordset(jobNumber);
		}

		/// <summary>
		/// Deletes a successfully uploaded file only when its reference minus a fresh counter value
		/// is below 490000. Completed uploads near the counter pass; uploads with the +500000
		/// offset do not. For example, with the counter reaching 1000006, 1000003 gives -3
		/// (deleted) and 1500003 gives 499997 (kept). Failed uploads are ignored.
		/// </summary>
		private void clsServerRequests_CompleteUploadFile(string FileName, int Reference, int returncode)
		{
			try {
				if (isDisposed) {
					return;
				}

				if (returncode == 0) {
					if (Reference - uploadReferenceNumber < 490000) {
						File.Delete(FileName);
					}
					return;
				}
			} catch (Exception ex) {
				Logger.Warning("Error clsServerRequests_CompleteUploadFile", ex);
			}
		}
		/// <summary>
		/// Acts only on events for the job being typed. A finished correction updates the server
		/// before the document is loaded. StartTyping starts typing time. PlaybackFinished only
		/// raises JobCompleted. Every other reason closes the correction form, runs EndJobUpdate
		/// with flags matching the reason, hides the playbar, and may start the next job.
		/// </summary>
		private void playbarJob_Playbar(object sender, PlaybackEventArgs e)
		{
			try {
				Logger.Debug("TypistCurrentJob playbarJob_Playbar");
				if (isDisposed) {
					return;
				}

				string correctedSRText = string.Empty;
				if (TypingStatus == TypingStatusEnum.NotTyping) {
					return;
				}
				if (e.JobNumber != JobNumber) {
					return;
				}
                Logger.Debug("TypistCurrentJob playbarJob_Playbar Reason=" + e.Reason);
                switch (e.Reason) {
					case Constants.playbarEventReason.SpeechRecognitionCorrectionComplete:
						playbarJob.HideSRCheckButtons();
						if (speechRecForm != null) {
							speechRecForm.HideSRForm(true, out correctedSRText);
						}
						// MidJobUpdate runs first, so the server and the row hold the new speech
						// recognition status before the document opens.
						MidJobUpdate(true);
						LoadDocumentManager(correctedSRText);
						SRCheckComplete = true;
						break;

					case Constants.playbarEventReason.StartTyping:
						typingStatus = TypingStatusEnum.Typing;
						OnJobStarted(new JobStartedEventArgs(JobNumber));
						break;
					default:
						if (e.Reason == Constants.playbarEventReason.PlaybackFinished) {
							OnJobCompleted(new JobCompletedEventArgs(e.JobNumber, Constants.playbarCloseReason.PlaybackFinished, false, false));
						} else {
							if (speechRecForm != null && speechRecForm.Visible) {
								speechRecForm.HideSRForm(false, out correctedSRText);
							}
							switch (e.Reason) {
								case Constants.playbarEventReason.UserCancel:
								case Constants.playbarEventReason.FailedToLoad:
									// Cancel and failed loads are passed as failed-to-load, so no
									// typing time, bookmarks or document session are recorded.
									EndJobUpdate(false, true, false, true);
									break;
								case Constants.playbarEventReason.JobStatusChanged:
									EndJobUpdate(false, false, false, true);
									break;
								case Constants.playbarEventReason.CompleteTyping:
								case Constants.playbarEventReason.CompleteTypingNext:
									if (e.Reason == Constants.playbarEventReason.CompleteTypingNext)
									{
										EndJobUpdate(true, false, true, true);
									} else {
										EndJobUpdate(true, false, false, true);
									}
									break;
								case Constants.playbarEventReason.Reject:
									EndJobUpdate(false, false, false, true);
									string s = "SAVEREJECT";
									MainForm.RejectJob(e.JobNumber, ref s);
									Logger.Info("Job Rejection Status: " + s);
									break;
								default:
									// Comment - Fell through the above, which means the reason clause is invalid!
									Logger.Error("Error in TypistCurrentJob.playbarJob_Playbar: Invalid Reason:" + e.Reason);
									break;
							}
						}
						
						hidePlaybar();
						if (e.Reason == Constants.playbarEventReason.CompleteTypingNext) {
							MainForm.StartNextJob();
						}
						if (MainForm.WindowState != FormWindowState.Minimized)
							MainForm.BringToFront();
						break;
				}
			} catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.typistPlaybar_PlaybarClosing", ex);
			}
		}

		/// <summary>
		/// Called on the COM event thread. Posting through the playbar's synchronisation context
		/// runs the handling on that context's thread instead.
		/// </summary>
		private void clsVox_Notify(int NotifyNo)
		{
            //This is executing from the wsVox COMObject, thus allowing the fetching of a Sync Context for the calling thread
            playbarJob.syncContext.Post(state => { VoxNotify(NotifyNo); }, null);   //Or Send, but Send is synchronous so slightly more expensive
        }

        /// <summary>
        /// Codes of 10000 and above are logged as errors. 203 and 10203 pause playback and, during
        /// a preview, end it and delete any downloaded preview audio.
        /// </summary>
        private void VoxNotify(int notifyNo)
        {
            try
            {
                Logger.Debug("clsVox_Notify ={0}", notifyNo);
                if (isDisposed)
                {
                    Logger.Debug("clsVox_Notify isDisposed=True");
                    return;
                }

                if (notifyNo >= 10000)
                {
                    Logger.Error("clsVox_Notify received error:{0}", notifyNo);
                }
                switch (notifyNo)
                {
                    case 203:
                    case 10203:
                        // end of playback
                        Logger.Debug("clsVox_Notify call PlayPause");
                        AudioMethods(audioFunction.PlayPause);
                        if (!previewingJob)
                        {
                            return;
                        }
                        previewTimer.Enabled = false;
                        previewingJob = false;
                        Logger.Debug("clsVox_Notify-AudioClose");
                        AudioClose(MelteMex.CloseFlag.wsCancel);
                        if (MainForm.deleteJobAfterPreview > 0)
                        {
                            if (File.Exists(MainForm.AudioFileName(MainForm.deleteJobAfterPreview)))
                            {
                                File.Delete(MainForm.AudioFileName(MainForm.deleteJobAfterPreview));
                            }
                            MainForm.deleteJobAfterPreview = 0;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in clsVox_Notify NotifyNo=" + notifyNo, ex);
            }
        }

        /// <summary>
        /// Raises AudioPositionChanged only after disposal checks and once the length is known.
        /// </summary>
        private void clsVox_PositionChanged(int PeakValue)
		{
			try {
				if (isDisposed) {
					return;
				}

				if (cachedLength > 0) {
					OnAudioPositionChanged(new EventArgs());
				}
			} catch (Exception ex) {
				Logger.Error("Error in clsVox_PositionChanged", ex);
			}
        }

		/// <summary>
		/// Runs on a thread-pool thread, as System.Timers.Timer does without a synchronising
		/// object. Each tick winds one step and stops within 500 ms of either end. After more than
		/// 3000 ms of winding, the interval is divided once by FastRewind.
		/// </summary>
		private void forwardRewindTimer_Elapsed(object sender, EventArgs e)
		{
			try {
				if (isDisposed) {
					return;
				}
				if (!audioMethodHandler.IsWinding())
					return;

				// Implement acceleration.
				if (!fastRewind) {
					// With a 100 ms base tick, the counter passes 3000 after 31 ticks; FastRewind
					// 4 then makes the interval 25 ms. The interval never drops below 1 ms.
					if (windingSecondsCounter > 3000) {
						forwardRewindTimer.Interval = forwardRewindTimer.Interval / ClsTypistSettings.FastRewind;
						if (forwardRewindTimer.Interval <= 1) {
							forwardRewindTimer.Interval = 1;
						}
						fastRewind = true;
					} else {
                        windingSecondsCounter += (int)forwardRewindTimer.Interval;
					}
				}

				// Call the rewind.
				if (windDirection == audioFunction.Forward) {
					if (audioMethodHandler.Position + 500 <= JobLength * 1000) {
						audioMethodHandler.Forward();
					} else {
						StopWinding();
					}
				} else if (windDirection == audioFunction.Rewind) {
					if (audioMethodHandler.Position - 500 >= 0) {
						audioMethodHandler.Rewind();
					} else {
						StopWinding();
					}
				}
			} catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.forwardRewindTimer_Elapsed", ex);
			}
		}
		
		/// <summary>
		/// Checks elapsed time on each tick and sends MidJobUpdate once at least a minute has
		/// passed while typing. Ticks are skipped after disposal and while the main form ignores
		/// hardware events.
		/// </summary>
		private void audioRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// This method handles the job minute progress update.

			try {
				if (isDisposed) {
					return;
				}
				if (formMain.IgnoreHardwareEvents) {
					return;
				}

                audioRefreshTimer.Interval = 100;
                if (TypingStatus == TypingStatusEnum.Typing)
                {
                    if ((DateTime.Now - timeLastMidJobUpdate).TotalMinutes >= 1)
                    {
                        timeLastMidJobUpdate = DateTime.Now;
                        MidJobUpdate(false);
                    }
                }

            } catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.audioRefreshTimer_Elapsed", ex);
			}
		}

		/// <summary>
		/// Ends a preview without checking that one is running, closes the audio and deletes any
		/// downloaded preview file.
		/// </summary>
		public void DisablePreviewTimer()
		{
			previewTimer.Enabled = false;
			previewingJob = false;
            Logger.Debug("DisablePreviewTimer-AudioClose");
            AudioClose(MelteMex.CloseFlag.wsCancel);
            if (MainForm.deleteJobAfterPreview > 0)
            {
                if (File.Exists(MainForm.AudioFileName(MainForm.deleteJobAfterPreview)))
                {
                    File.Delete(MainForm.AudioFileName(MainForm.deleteJobAfterPreview));
                }
                MainForm.deleteJobAfterPreview = 0;
            }

        }

		/// <summary>
		/// Ends the preview when its time is up. The downloaded audio is deleted in finally, so it
		/// goes even if closing fails.
		/// </summary>
		private void previewTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try {
				if (isDisposed) {
					return;
				}

				previewTimer.Enabled = false;
				previewingJob = false;
                Logger.Debug("previewTimer_Elapsed-AudioClose");
                AudioClose(MelteMex.CloseFlag.wsCancel);
			} catch (Exception ex) {
				Logger.Error("Error in TypistCurrentJob.previewTimer_Elapsed", ex);
			} finally {
				if (MainForm.deleteJobAfterPreview > 0) {
					if (File.Exists(MainForm.AudioFileName(MainForm.deleteJobAfterPreview))) {
						File.Delete(MainForm.AudioFileName(MainForm.deleteJobAfterPreview));
					}
					MainForm.deleteJobAfterPreview = 0;
				}
			}
		}

		#endregion


		#region "Wrapper Methods"
		/// <summary>
		/// Checks the job's department and job type pair against the lookup data through
		/// DeptJobTypeValidator.
		/// </summary>
		public bool DeptJobTypeIsValid()
		{
			return DeptJobTypeValidator.IsValidDeptJobTypeCombo(LookupData, Convert.ToInt32(currentJobRow["J_DEPT"]), Convert.ToInt32(currentJobRow["J_JOBTYPE"]));
		}
		#endregion

	    /// <summary>
	    /// Tells EndDocumentManagerSession whether the job is being completed or kept unfinished;
	    /// EndJobUpdate chooses the value from its isCompleted flag.
	    /// </summary>
	    private enum EndDocumentManagerSessionReason
	    {
	        JobCompleted = 1,
	        JobIncompleted = 2,
	    }
	}
}
