/*
 * Runs a small, always-on-top toolbar window that controls audio playback and job completion for
 * one typist job. A button click either calls currentJob.AudioMethods directly or runs an
 * ApplicationCommands command. Audio events raised by currentJob are posted through syncContext,
 * which keeps the Play, Rewind and Forward check buttons and the position slider in step with the
 * audio. Setting Checked or EditValue from code raises the same handlers a user click does. The
 * Tag of each wind button and of barEditPosition therefore acts as a suppression flag: code sets
 * it before such a change and clears it in a finally block. ShowPlaybar prepares the bar for a
 * job, CloseJob ends the job and raises Playbar, and HidePlaybar tears the bar down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Microsoft.Practices.Prism.Events;

using DrabeTia.Client.Commands.Playbar;
using DrabeTia.Client.Playbar.Properties;
using DrabeTia.Client.Playbar.Properties.Views;
using DrabeTia.Client.Resources;
using DrabeTia.Client.SRSynching;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    public partial class PlaybarJob
    {

        /// <summary>
        /// Ties the form to one job: it subscribes to the job's five audio events, reads the
        /// optional keyboard shortcuts from the registry, and builds the tooltips last.
        /// </summary>
        public PlaybarJob(TypistCurrentJob currentJob, IEventAggregator eventAggregator)
        {
            InitializeComponent();
            this.currentJob = currentJob;
            this.currentJob.AudioPositionChanged += currentJob_AudioPositionChanged;
            this.currentJob.AudioPlayStarted += currentJob_AudioPlayStarted;
            this.currentJob.AudioPlayStopped += currentJob_AudioPlayStopped;
            this.currentJob.AudioWindStarted += currentJob_AudioWindStarted;
            this.currentJob.AudioWindStopped += currentJob_AudioWindStopped;

            this.eventAggregator = eventAggregator;

            // The constructor must run on the UI thread, because every audio-event handler posts
            // its work through this context. If Current is null here, Post throws and those
            // handlers only log the error.
            this.syncContext = SynchronizationContext.Current;

            try
            {
                // Looks up AllowPlaybarShortcuts in three places in turn: the current user's
                // settings key, then the machine key, then the 32-bit view under Wow6432Node.
                // Registry.GetValue returns null when either the key or the value is absent, so
                // each null falls through to the next place.
                string subKey = "HKEY_CURRENT_USER\\SOFTWARE\\Drabetia\\General";
                string keyValue = (string)Microsoft.Win32.Registry.GetValue(subKey,
                                                "AllowPlaybarShortcuts", null);

                if (keyValue == null)
                {
                    subKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Drabetia\\General";
                    keyValue = (string)Microsoft.Win32.Registry.GetValue(subKey, "AllowPlaybarShortcuts", null);
                    if (keyValue == null)
                    {
                        subKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Drabetia\\General";
                        keyValue = (string)Microsoft.Win32.Registry.GetValue(subKey, "AllowPlaybarShortcuts", null);
                    }
                }

                // Only a string equal to "true" in any letter case (for example "True" or "TRUE")
                // turns the shortcuts on. Any other text leaves the bar without shortcuts. A
                // non-string value such as a DWORD makes the cast throw, and the catch below logs
                // it.
                if (keyValue != null)
                {
                    if (keyValue.ToLower().CompareTo("true") == 0)
                    {
                        // Each item gets a Ctrl+letter BarShortcut and the text shown beside it.
                        // The display strings matter later, because the tooltip builders add them
                        // as a second tooltip line.
                        BarShortcut s;                   

                        s = new BarShortcut(Keys.Control | Keys.W);
                        this.buttonStart.ItemShortcut = s;
                        this.buttonStart.ShortcutKeyDisplayString = "CTRL+W";

                        s = new BarShortcut(Keys.Control | Keys.R);
                        this.buttonRewind.ItemShortcut = s;
                        this.buttonRewind.ShortcutKeyDisplayString = "CTRL+R";

                        s = new BarShortcut(Keys.Control | Keys.P);
                        this.buttonPlay.ItemShortcut = s;
                        this.buttonPlay.ShortcutKeyDisplayString = "CTRL+P";

                        s = new BarShortcut(Keys.Control | Keys.F);
                        this.buttonForward.ItemShortcut = s;
                        this.buttonForward.ShortcutKeyDisplayString = "CTRL+F";

                        s = new BarShortcut(Keys.Control | Keys.E);
                        this.buttonEnd.ItemShortcut = s;
                        this.buttonEnd.ShortcutKeyDisplayString = "CTRL+E";

                        s = new BarShortcut(Keys.Control | Keys.C);
                        this.buttonComplete.ItemShortcut = s;
                        this.buttonComplete.ShortcutKeyDisplayString = "CTRL+C";

                        s = new BarShortcut(Keys.Control | Keys.I);
                        this.buttonIncomplete.ItemShortcut = s;
                        this.buttonIncomplete.ShortcutKeyDisplayString = "CTRL+I";

                        s = new BarShortcut(Keys.Control | Keys.J);
                        this.buttonNextJob.ItemShortcut = s;
                        this.buttonNextJob.ShortcutKeyDisplayString = "CTRL+J";

                        s = new BarShortcut(Keys.Control | Keys.V);
                        this.buttonCorrectionComplete.ItemShortcut = s;
                        this.buttonCorrectionComplete.ShortcutKeyDisplayString = "CTRL+V";

                        s = new BarShortcut(Keys.Control | Keys.B);
                        this.buttonPreviousBookmark.ItemShortcut = s;
                        this.buttonPreviousBookmark.ShortcutKeyDisplayString = "CTRL+B";

                        s = new BarShortcut(Keys.Control | Keys.N);
                        this.buttonNextBookmark.ItemShortcut = s;
                        this.buttonNextBookmark.ShortcutKeyDisplayString = "CTRL+N";

                        s = new BarShortcut(Keys.Control | Keys.L);
                        this.buttonAddBookmark.ItemShortcut = s;
                        this.buttonAddBookmark.ShortcutKeyDisplayString = "CTRL+L";

                        s = new BarShortcut(Keys.Control | Keys.K);
                        this.buttonRemoveBookmark.ItemShortcut = s;
                        this.buttonRemoveBookmark.ShortcutKeyDisplayString = "CTRL+K";

                    }
                }
            }

            catch (Exception ex)
            {
                Logger.Error("Couldn't load playbar shortcuts", ex);
            }

            // Must run after the shortcut block. SetupToolTipButton and SetupToolTipCheck read
            // ShortcutKeyDisplayString at the moment they run, so calling this earlier would drop
            // the shortcut lines from the tooltips.
            LocalizeForm();

            this.VisibleChanged += PlaybarJob_VisibleChanged;
            
        }

        /// <summary>
        /// Runs on both showing and hiding, and sends PlayPause whenever Play or a wind button is
        /// still checked. HidePlaybar relies on this: it hides the form before it unchecks the
        /// buttons, so playback is paused as the bar disappears.
        /// </summary>
        private void PlaybarJob_VisibleChanged(object sender, EventArgs e)
        {
            if (this.buttonPlay.Checked || this.buttonRewind.Checked || this.buttonForward.Checked)
            {
                this.currentJob.AudioMethods(audioFunction.PlayPause);
            }
        }

        /// <summary>
        /// Shows playbar window
        /// </summary>
        public void ShowPlaybar()
        {
            // AutoSize lets the window follow the bar's size as items are shown or hidden further
            // down.
            this.AutoSize = true;

            // Reading Handle forces the native window to be created now, before the bar items,
            // Visible and Activate are used below.
            var dummy = this.Handle;

            // Bookmark support comes from the job's audio handler. The properties side is
            // therefore initialized or uninitialized on every show, not once.
            if (this.currentJob.audioMethodHandler.SupportsBookmarks == true)
            {
                InitializeBookmarkController();
            }

            else
            {
                UninitializeBookmarkController();
            }

            // The slider is written only when it differs from the setting, because writing
            // EditValue raises barEditItemVolume_EditValueChanged and that fires an integration
            // event. A null EditValue, as on the first show, always takes the setting. The cast
            // expects the editor to hold a boxed int.
            if (this.barEditItemVolume.EditValue == null || (int)this.barEditItemVolume.EditValue != this.currentJob.ClsTypistSettings.Volume)
            {
                this.barEditItemVolume.EditValue = this.currentJob.ClsTypistSettings.Volume;
            }

            // Same rule for the speed slider, compared with currentJob.Speed instead of a setting.
            if (this.barEditItemSpeed.EditValue == null || (int)this.barEditItemSpeed.EditValue != this.currentJob.Speed)
            {
                this.barEditItemSpeed.EditValue = this.currentJob.Speed;
            }

            // Puts the bar back into standalone mode if it was moved out while hidden;
            // barTypistAudioPlayer_DockChanged enforces the same rule at run time.
            if (this.barTypistAudioPlayer.DockStyle != BarDockStyle.Standalone)
            {
                this.barTypistAudioPlayer.DockStyle = BarDockStyle.Standalone;
            }

            //Set each playbar instance Location the first time it is displayed via the stored Left and Top properties.
            if (!StaticClassMembers.formFirstTimeInitializeDone)
            {
                // The flag is static, so only the first playbar shown in the process restores the
                // saved location. Later shows keep the window wherever it already is.
                FormFirstTimeInit();
            }

            // Visibility is first reset to the full set and then narrowed. The same form is reused
            // across jobs, and a previous job's audio handler may have hidden bookmark or volume
            // items that this job supports.
            ShowAllButtons();

            HideInvalidButtons(this.currentJob.audioMethodHandler);

            // If is SR and check required for job, and Display SR = true, display CorrectionComplete,otherwise do not
            if ((this.currentJob.IsSRCheckRequired) && (this.currentJob.ClsTypistSettings.DisplaySRForm))
            {
                // Correction Complete appears only when the job needs an SR check and the settings
                // allow the SR form.
                this.buttonCorrectionComplete.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.buttonCorrectionComplete.Visibility = BarItemVisibility.Never;
            }

            // If SR job has a copmleted RTF file then display it
            if (this.currentJob.IsSRCheckDone && this.buttonCorrectionComplete.Visibility == BarItemVisibility.Never)
            {
                // Depends on the decision just made: the corrected-text button appears only when
                // the check is done and Correction Complete is hidden. Example: with the check
                // required and DisplaySRForm on, Correction Complete shows and the corrected-text
                // button stays hidden even if IsSRCheckDone is true. With DisplaySRForm off and
                // the check done, only the corrected-text button shows.
                this.buttonDisplayCorrectedText.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.buttonDisplayCorrectedText.Visibility = BarItemVisibility.Never;
            }

            // The window title combines the job number with the author's A_NAME field, passed
            // through Utility.GetSafeString.
            this.Text = LangStrings.JobInfoCaptionFormat(
                                this.currentJob.JobNumber, Utility.GetSafeString(this.currentJob.Author("A_NAME"))
                            );

            // The bar is made visible before JobStarted is raised, so Playbar subscribers see it
            // on screen. The VisibleChanged this raises sends nothing unless a transport button is
            // still checked.
            this.Visible = true;
            
            OnPlaybar(new PlaybackEventArgs(this.currentJob.JobNumber, Constants.playbarEventReason.JobStarted));
            
            // The properties panel opens automatically only when AutoHideProperties is off and
            // either the job has zip attachments or the panel was open last time. A failed publish
            // is logged and does not stop the show.
            if (!currentJob.ClsTypistSettings.AutoHideProperties)
            {
                if (this.currentJob.ZipFiles.Count > 0 || StaticClassMembers.propertiesWereVisibleLastTime)
                {
                    try
                    {
                        var eventService = eventAggregator.GetEvent<ShowPropertiesEvent>();
                        if (eventService == null)
                        {
                            throw new PropertiesException("Could not get showPropertiesEvent from the aggregator");
                        }
                        eventService.Publish(new ShowPropertiesEventArgs(this.currentJob, this));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("PlaybarJob.ShowPlaybar() was unable to Publish showPropertiesEvent event", ex);
                    }
                }
            }


            if (this.currentJob.ClsTypistSettings.MinimizeToTaskbar)
            {
                Logger.Debug("Job opened; minimizing the Typist window.");
                // Minimize returns the main window's previous state. It is kept in
                // previousMainWindowState so HidePlaybar can restore exactly that state. Activate
                // then brings the playbar back to the front.
                this.previousMainWindowState = this.currentJob.MainForm.Minimize();
                this.Activate();
            }


            // The link-visibility file lives in the user's working directory, built with a plain
            // backslash join. It is read here and rewritten by SaveLinksToXML during CloseJob, so
            // links hidden on the toolbar stay hidden from one job to the next.
            xmlFilePath = string.Join("\\", new string[] { this.currentJob.ClsTypistSettings.UserWorkingDirectory, "LinkListUsed.xml" });
            DisableButtonsFromXML();
            // The integration event is fired last, after the bar is fully set up, with the job
            // number as its text.
            this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.typistJobOpened, Convert.ToString(this.currentJob.JobNumber));

        }

        /// <summary>
        /// Publishes InitializePropertiesEvent through the Prism aggregator. A null event or an
        /// exception from a subscriber is logged, never rethrown, so ShowPlaybar continues.
        /// </summary>
        internal void InitializeBookmarkController()
        {
            try
            {
                var eventService = eventAggregator.GetEvent<InitializePropertiesEvent>();
                if (eventService == null)
                {
                    throw new PropertiesException("Could not get InitializePropertiesEvent from the aggregator");
                }
                eventService.Publish(new InitializePropertiesEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Error("PlaybarJob.ShowPlaybar() was unable to Publish InitializePropertiesEventArgs event", ex);
            }
        }

        /// <summary>
        /// Counterpart that publishes UninitializePropertiesEvent. ShowPlaybar calls it when
        /// bookmarks are unsupported, and HidePlaybar calls it every time.
        /// </summary>
        internal void UninitializeBookmarkController()
        {
            try
            {
                var eventService = eventAggregator.GetEvent<UninitializePropertiesEvent>();
                if (eventService == null)
                {
                    throw new PropertiesException("Could not get UninitializePropertiesEvent from the aggregator");
                }
                eventService.Publish(new UninitializePropertiesEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Error("PlaybarJob.ShowPlaybar() was unable to Publish InitializePropertiesEventArgs event", ex);
            }
        }

        /// <summary>
        /// Only hides items and never shows any, so it depends on ShowAllButtons having run first.
        /// </summary>
        private void HideInvalidButtons(BaseAudioMethods audioMethodHandler)
        {
            if (audioMethodHandler.SupportsBookmarks == false)
            {
                HideBookmarkButtons();
            }

            if (audioMethodHandler.SupportsVolumeChange == false)
            {
                HideVolumeSlider();
            }
        }

        private void HideVolumeSlider()
        {
            this.barEditItemVolume.Visibility = BarItemVisibility.Never;
        }

        private void HideBookmarkButtons()
        {
            this.buttonAddBookmark.Visibility = BarItemVisibility.Never;
            this.buttonRemoveBookmark.Visibility = BarItemVisibility.Never;
            this.buttonNextBookmark.Visibility = BarItemVisibility.Never;
            this.buttonPreviousBookmark.Visibility = BarItemVisibility.Never;
        }


        /// <summary>
        /// Sets item Visibility only. The per-link Visible flags on the toolbar are set separately
        /// by DisableButtonsFromXML.
        /// </summary>
        internal void ShowAllButtons()
        {
            this.buttonAddBookmark.Visibility = BarItemVisibility.Always;
            this.buttonRemoveBookmark.Visibility = BarItemVisibility.Always;
            this.buttonNextBookmark.Visibility = BarItemVisibility.Always;
            this.buttonPreviousBookmark.Visibility = BarItemVisibility.Always;
            this.buttonSubItemAudio.Visibility = BarItemVisibility.Always;
            this.barEditPosition.Visibility = BarItemVisibility.Always;
            this.barEditItemVolume.Visibility = BarItemVisibility.Always;
            this.barEditItemSpeed.Visibility = BarItemVisibility.Always;
            // Reject appears only when the settings allow rejecting jobs and the job is not
            // confidential.
            this.buttonSaveReject.Visibility = currentJob.ClsTypistSettings.AllowedToRejectJobs && !currentJob.JobIsConfidential
                ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void DisableButtonsFromXML()
        {
            try
            {
                // When the file does not exist, nothing changes and every link keeps its current
                // state.
                var file = new FileInfo(xmlFilePath);
                if (file.Exists)
                {
                    var xmlDocument = new XmlDocument();
                    // With XmlResolver set to null, loading fetches no external resources such as
                    // a DTD referenced by the file.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(xmlFilePath);
                    var links = xmlDocument.GetElementsByTagName("Link");
                    var childLinks = links.OfType<XmlNode>();

                    var type = GetType();
                    foreach (var temp in childLinks)
                    {
                        // Each Link element's text is taken as the name of a non-public instance
                        // field of this form, looked up by reflection with case-sensitive
                        // matching. Unknown names, and fields that do not hold a BarItem, are
                        // skipped.
                        var linkField = type.GetField(temp.InnerText, BindingFlags.NonPublic | BindingFlags.Instance);
                        if (linkField != null)
                        {
                            var item = linkField.GetValue(this) as BarItem;
                            if (item != null)
                            {
                                var visibility = temp.Attributes["Visible"];
                                // A missing Visible attribute means visible. The value goes
                                // through bool.Parse, so "True" and "False" in any case work, but
                                // any other text throws. That exception ends the loop in the catch
                                // below, leaving the remaining links unchanged.
                                var linkVisibility = visibility == null || bool.Parse(visibility.Value);

                                // The toolbar link is then matched by item Name, ignoring case.
                                // SingleOrDefault gives null for an item that has no link on this
                                // bar, such as barButtonPropertiesSave, so nothing changes. It
                                // throws if two links share the name, which also lands in the
                                // catch.
                                var linkInfo = barTypistAudioPlayer.LinksPersistInfo.Cast<LinkPersistInfo>().SingleOrDefault(x => x.Item.Name.Equals(temp.InnerText, StringComparison.OrdinalIgnoreCase));
                                if (linkInfo != null)
                                {
                                    linkInfo.Link.Visible = linkVisibility;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only as a warning; a damaged file never stops ShowPlaybar.
                Logger.Warning("Error getting information from LinkListUsed.xml", ex);
            }
        }

        /// <summary>
        /// Hides playbar window
        /// </summary>
        public void HidePlaybar()
        {
            try
            {
                // Hides the corrected-text window if it is open. Any failure is swallowed so
                // hiding always continues.
                if ((this.rtbForm != null) && (!this.rtbForm.IsDisposed) && (this.rtbForm.Visible))
                {
                    rtbForm.HideMe();
                }
            }
            catch { }

            // Order matters here. Hiding first raises VisibleChanged while Play or a wind button
            // is still checked, which pauses playback. The unchecking that follows runs with the
            // wind buttons' Tag false, so a checked wind button also sends WindStop, and
            // unchecking Play resets its glyph.
            if (this.Visible)
            {
                this.Visible = false;
                // Reset the state of the FF and RW buttons
                this.buttonRewind.Checked = false;
                this.buttonPlay.Checked = false;
                this.buttonForward.Checked = false;
            }

            try
            {
                var eventService = eventAggregator.GetEvent<HidePropertiesEvent>();
                if (eventService == null)
                {
                    throw new PropertiesException("Could not get hidePropertiesEvent from the aggregator");
                }
                eventService.Publish(new HidePropertiesEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Error("PlaybarJob.HidePlaybar() was unable to Publish hidePropertiesEvent event", ex);
            }

            // Runs on every hide, whether or not the job supported bookmarks.
            UninitializeBookmarkController();

            // Restores the main window to the state saved when ShowPlaybar minimized it.
            if (this.currentJob.ClsTypistSettings.MinimizeToTaskbar)
            {
                this.currentJob.MainForm.SetWindowState(this.previousMainWindowState);
            }
        }

        /// <summary>
        /// Hides the speech recognition check buttons
        /// </summary>
        public void HideSRCheckButtons()
        {
            this.buttonCorrectionComplete.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Displays error confirm message box
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public DialogResult ShowErrorMessage(string message)
        {
            // Gives the playbar focus before the main form shows the prompt, passing the job's
            // TypistPlaybar along with the message.
            this.Focus();
            return currentJob.MainForm.ShowErrorPrompt(message, this.currentJob.TypistPlaybar);
        }

        /// <summary>
        /// Displays question confirm message box
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public DialogResult ShowQuestionMessage(string message)
        {
            this.Focus();
            return currentJob.MainForm.ShowQuestionMessage(message, this.currentJob.TypistPlaybar);
        }

        //-----------------------------------------------------------------------------------------
        // Routine to allow the set to the proper X, Y if available
        //-----------------------------------------------------------------------------------------
        private void FormFirstTimeInit()
        {
            // A PlaybarLeft of 0 means no saved position, so the default location is kept;
            // FormClosing stores 0,0 when the window was on no screen. Top is never tested on its
            // own. Screen.FromPoint returns the nearest screen even for a point outside every
            // screen, hence the Contains test. Example: a saved point at (-3000, 200) with one
            // screen starting at 0 fails the test, and the location stays unchanged.
            if (currentJob.ClsTypistSettings.PlaybarLeft != 0)
            {
                var s = Screen.FromPoint(new Point(currentJob.ClsTypistSettings.PlaybarLeft, currentJob.ClsTypistSettings.PlaybarTop));
                if (s.Bounds.Contains(new Point(currentJob.ClsTypistSettings.PlaybarLeft, currentJob.ClsTypistSettings.PlaybarTop)))
                {
                    this.Location = new Point(currentJob.ClsTypistSettings.PlaybarLeft, currentJob.ClsTypistSettings.PlaybarTop);
                }
            }
            // Set even when no location was applied, so the restore is attempted once per process.
            StaticClassMembers.formFirstTimeInitializeDone = true;
        }

        /// <summary>
        /// Perform the necessary tasks to close typing/speech recognition correctioni for the current job.
        /// </summary>
        public bool CloseJob(Constants.playbarEventReason Reason)
        {
            // Properties are saved before any check, so they are saved even when the close is
            // refused further down. Only an ErrorSavingJob close skips the save.
            if (Reason != Constants.playbarEventReason.ErrorSavingJob)
                SaveJobProperties();

            // Only a job that is starting or being typed can be closed. Any other TypingStatus
            // returns false with nothing else done.
            if (currentJob.TypingStatus != TypingStatusEnum.StartingJob
                    && currentJob.TypingStatus != TypingStatusEnum.Typing)
                return false;

            // Check there are no open files
            var fileList = PropertiesView.FileList;

            // Make sure all the attachments are closed
            var openedFileNames = CheckAllFiles(fileList);

            // The warning lists the open file names separated by single spaces, for example "a.doc
            // b.xls". It is built even when no file is open, and in that case CanCloseJob ignores
            // it.
            var fileOpenwhileJobIncompleteWarningMessage = LangStrings.FileOpenWhileJobIncompleteWarningFormat(string.Join(" ", openedFileNames));

            if (!this.CanCloseJob(openedFileNames, fileOpenwhileJobIncompleteWarningMessage))
            {
                return false;
            }

            // Confirmation applies only when ConfirmEndJobCommands is on and the reason is not
            // ErrorSavingJob. JobComplete and JobDoNotTypeAfterAll ask ConfirmCompleteJob;
            // JobReturned and JobSent ask nothing; every other reason asks
            // ConfirmDocumentIncomplete. Any answer but Yes returns false, after the properties
            // have already been saved.
            if (currentJob.ClsTypistSettings.ConfirmEndJobCommands
                && Reason != Constants.playbarEventReason.ErrorSavingJob)
            {
                if (Reason == Constants.playbarEventReason.JobComplete ||
                    Reason == Constants.playbarEventReason.JobDoNotTypeAfterAll)
                {
                    if (currentJob.MainForm.ShowQuestionMessage
                        (LangStrings.ConfirmCompleteJob, this.currentJob.TypistPlaybar) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                else
                {
                    switch (Reason) // No confirmation required for these
                    {
                        case Constants.playbarEventReason.JobReturned:
                        case Constants.playbarEventReason.JobSent:
                            break;
                        default:
                            if (currentJob.MainForm.ShowQuestionMessage
                                (LangStrings.ConfirmDocumentIncomplete, this.currentJob.TypistPlaybar) != DialogResult.Yes)
                            {
                                return false;
                            }
                            break;
                    }
                }
            }


            // A returned or sent job whose SR check is still pending, shown by Correction Complete
            // still being visible, ends the check here. Because false is passed, there is no
            // confirmation and no SpeechRecognitionCorrectionComplete event.
            if (Reason == Constants.playbarEventReason.JobReturned ||
                Reason == Constants.playbarEventReason.JobSent)
            {
                if (this.currentJob.IsSRCheckRequired &&
                    this.buttonCorrectionComplete.Visibility == BarItemVisibility.Always)
                {
                    SRCheckEnding(false);
                }
            }

            // Link visibility is written before Playbar is raised. SaveLinksToXML has no catch, so
            // an I/O error there leaves CloseJob before the event fires and before the file list
            // is cleared.
            SaveLinksToXML();
            OnPlaybar(new PlaybackEventArgs(this.currentJob.JobNumber, Reason));

            // The list is reached through the PropertiesView type, so it is shared. Clearing it
            // last means the next job starts with no attachments listed.
            PropertiesView.FileList.Clear();

            return true;
        }

        /// <summary>
        /// Writes one Link element per link on barTypistAudioPlayer, in toolbar order, such as
        /// &lt;Link Visible="True"&gt;buttonStart&lt;/Link&gt;. The file is overwritten each time.
        /// bool.ToString yields "True" or "False", which bool.Parse in DisableButtonsFromXML reads
        /// back.
        /// </summary>
        private void SaveLinksToXML()
        {
            var barLinkList = new Dictionary<string, bool>();

            foreach (LinkPersistInfo link in barTypistAudioPlayer.LinksPersistInfo)
            {
                // Keys are item names, so two links to items with the same Name make Add throw
                // ArgumentException.
                barLinkList.Add(link.Item.Name, link.Link.Visible);
            }

            var xmlTextWriter = new XmlTextWriter(xmlFilePath, null);
            xmlTextWriter.WriteStartDocument();
            xmlTextWriter.WriteComment("List of links which are wanted on the playbar");
            xmlTextWriter.WriteStartElement("LinkList");

            foreach (var item in barLinkList)
            {
                xmlTextWriter.WriteStartElement("Link");
                xmlTextWriter.WriteAttributeString("Visible", item.Value.ToString());
                xmlTextWriter.WriteString(item.Key);
                xmlTextWriter.WriteEndElement();
            }

            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndDocument();
            xmlTextWriter.Close();
        }

        /// <summary>
        /// Returns false only when files are open and the warning box returns OK. With no open
        /// files it returns true without showing anything.
        /// </summary>
        private bool CanCloseJob(List<string> openedFileNames, string msg)
        {

            if (openedFileNames.Count > 0)
            {
                if (this.currentJob.MainForm.ShowWarningMessageWithOkButton(msg)
                            == DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Treats each Hashtable key as a full path and returns just the file names of those in
        /// use. For example, a key ending in \notes\a.doc that another program holds open yields
        /// "a.doc".
        /// </summary>
        private List<string> CheckAllFiles(Hashtable fileNames)
        {
            List<string> openedFileNames = new List<string>();
            foreach (DictionaryEntry fileObject in fileNames)
            {
                // Make sure all the attachments are closed
                var path = fileObject.Key.ToString();
                var IsFileOpen = FileInUse(path);
                if (IsFileOpen)
                {
                    openedFileNames.Add(Path.GetFileName(path));
                }
            }
            return openedFileNames;
        }
        /// <summary>
        /// Method to check the file in use or not
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>true if the file is in use, false if otherwise</returns>
        private bool FileInUse(string path)
        {
            if (path == null) return false;

            try
            {
                // FileMode.Open with this constructor asks for read/write access and shares only
                // reading. A file another process holds with incompatible sharing therefore makes
                // the open throw; otherwise the stream is closed at once.
                using (FileStream fs = new FileStream(path, FileMode.Open)) { }
                return false;
            }
            catch (System.IO.IOException ex)
            {
                // The result depends on the exception text: only an IOException whose text
                // contains this phrase counts as in use. A missing file raises
                // FileNotFoundException, an IOException without the phrase, so it counts as not in
                // use. Non-IO exceptions such as UnauthorizedAccessException are not caught here.
                if (ex.ToString().Contains("The process cannot access the file"))
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Publishes SavePropertiesEvent; failures are only logged, so CloseJob always goes on.
        /// </summary>
        private void SaveJobProperties()
        {
            try
            {
                var eventService = eventAggregator.GetEvent<SavePropertiesEvent>();
                if (eventService == null)
                {
                    throw new PropertiesException("Could not get savePropertiesEvent from the aggregator");
                }
                eventService.Publish(new SavePropertiesEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Error("PlaybarJob.SaveJobProperties() was unable to Publish savePropertiesEvent event", ex);
            }
        }


        /// <summary>
        /// Ends the SR check for the current job
        /// </summary>
        /// <param name="isCheckComplete"></param>
        public void SRCheckEnding(bool isCheckComplete)
        {
            // The prompt appears only when the setting is on and the call marks a finished check.
            // The single & evaluates both bools but gives the same result as &&. With
            // isCheckComplete false, only the button is hidden: no prompt and no completion event.
            if ((currentJob.ClsTypistSettings.ConfirmEndJobCommands & isCheckComplete) &&
                (currentJob.MainForm.ShowQuestionMessage(LangStrings.SpeechRecConfirmCorrectionsComplete, null) != DialogResult.Yes))
            {
                return;
            }

            HideSRCheckButtons();

            // Send end event if the reason for calling this method was a check complete event
            if (isCheckComplete)
            {
                OnPlaybar(new PlaybackEventArgs(this.currentJob.JobNumber, Constants.playbarEventReason.SpeechRecognitionCorrectionComplete));
            }
        }

        private void buttonComplete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Job-level buttons delegate to ApplicationCommands instead of acting on the form
            // directly.
            ApplicationCommands.JobComplete.Execute();
        }

        private void buttonIncomplete_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationCommands.JobIncomplete.Execute();
        }

        private void buttonNextJob_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationCommands.NextJob.Execute();
        }

        private void buttonDisplayCorrectedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when the job's RTF file is missing.
            if (!File.Exists(this.currentJob.FilenameRTF))
            {
                return;
            }

            try
            {
                // The corrected-text window is reused until it is disposed, so repeated clicks
                // reload the same window rather than opening new ones. Any exception while loading
                // or showing it is swallowed.
                if (rtbForm == null || rtbForm.IsDisposed)
                {
                    rtbForm = new FormCorrectedText();
                }
                this.rtbForm.LoadRTF(this.currentJob.FilenameRTF, LangStrings.SpeechRecognitionCorrectedText,
                    LangStrings.Ok, LangStrings.Copy);
                this.rtbForm.Show();
            }

            catch { }
        }

        private void buttonCorrectionComplete_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The integration event fires before SRCheckEnding, so it is sent even if the user
                // then declines the confirmation.
                this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.typistSpeechRecognitionChecked, "");
                SRCheckEnding(true);
            }

            catch (Exception f)
            {
                Logger.Error($"Error in buttonCorrectionComplete_ItemClick", f);
            }
        }

        /// <summary>
        /// Fires approprite event when job properties button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPropertiesShow_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same publish as in ShowPlaybar, but on failure only the exception message is
                // logged.
                var eventService = eventAggregator.GetEvent<ShowPropertiesEvent>();
                if (eventService == null)
                {
                    throw new PropertiesException("Could not get showPropertiesEvent from the aggregator");
                }
                eventService.Publish(new ShowPropertiesEventArgs(this.currentJob, this));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Performs the required action when play navigation button is checked/unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPlay_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Only changes the tooltip and glyph: checked shows Pause, unchecked shows Play.
                // It sends no audio command, which is why code that sets buttonPlay.Checked needs
                // no Tag guard.
                if (buttonPlay.Checked)
                {
                    DevExpress.Utils.SuperToolTipSetupArgs ge = new DevExpress.Utils.SuperToolTipSetupArgs();
                    ge.Contents.Text = LangStrings.PauseCaption;
                    buttonPlay.SuperTip.Setup(ge);
                    buttonPlay.Glyph = Properties.Resources.PauseNormal;
                }

                else
                {
                    DevExpress.Utils.SuperToolTipSetupArgs ge = new DevExpress.Utils.SuperToolTipSetupArgs();
                    ge.Contents.Text = LangStrings.PlayCaption;
                    buttonPlay.SuperTip.Setup(ge);
                    buttonPlay.Glyph = Properties.Resources.Play1Normal;
                }
            }

            catch (Exception f)
            {
                Logger.Error("Error in buttonPlay_CheckedChanged", f);
            }
        }

        private void buttonPlay_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The check state seen here decides the action: unchecked means stop. When a wind
            // button is down, PlayPause gets 1 as its extra argument, otherwise none. A checked
            // Play starts playback.
            if (buttonPlay.Checked == false)
            {
                if (buttonRewind.Checked || buttonForward.Checked)
                {
                    this.currentJob.AudioMethods(audioFunction.PlayPause, 1);
                }

                else
                {
                    this.currentJob.AudioMethods(audioFunction.PlayPause);
                }
                return;
            }

            this.currentJob.AudioMethods(audioFunction.PlayStart);
        }

        internal void PlayToggle()
        {
            // If playing, pause and return. If winding, send WindStop and then PlayStart. In any
            // other state, send PlayStart.
            if (this.currentJob.AudioState == AudioStates.playing)
            {
                this.currentJob.AudioMethods(audioFunction.PlayPause);
                return;
            }
            else if (this.currentJob.AudioState == AudioStates.winding)
            {
                this.currentJob.AudioMethods(audioFunction.WindStop);
            }
            this.currentJob.AudioMethods(audioFunction.PlayStart);
        }

        private void buttonStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationCommands.GotoStart.Execute();
        }

        internal void GotoStart()
        {

            try
            {
                //Check if ff or rw are checked. Uncheck if checked.
                if (buttonRewind.Checked)
                {
                    // Setting Tag before unchecking makes the wind button's CheckedChanged return
                    // at once, so no WindStop is sent ahead of the jump. The finally block clears
                    // both flags even if BeginningOfFile throws.
                    this.buttonRewind.Tag = true;
                    this.buttonRewind.Checked = false;
                }
                if (buttonForward.Checked)
                {
                    this.buttonForward.Tag = true;
                    this.buttonForward.Checked = false;
                }
                this.currentJob.AudioMethods(audioFunction.BeginningOfFile);
            }

            finally
            {
                this.buttonRewind.Tag = false;
                this.buttonForward.Tag = false;
            }
        }

        private void buttonEnd_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationCommands.GotoEnd.Execute();
        }

        /// <summary>
        /// Same pattern as GotoStart, but jumping to EndOfFile.
        /// </summary>
        internal void GotoEnd()
        {
            try
            {
                //Check if ff or rw are checked. Uncheck if checked.
                if (buttonRewind.Checked)
                {
                    this.buttonRewind.Tag = true;
                    this.buttonRewind.Checked = false;
                }
                if (buttonForward.Checked)
                {
                    this.buttonForward.Tag = true;
                    this.buttonForward.Checked = false;
                }
                this.currentJob.AudioMethods(audioFunction.EndOfFile);
            }

            finally
            {
                this.buttonRewind.Tag = false;
                this.buttonForward.Tag = false;
            }
        }

        /// <summary>
        /// Shows a plain MessageBox with a fixed title and the error icon. Unlike the one-argument
        /// overload, it does not go through the main form; FormClosing's catch uses it.
        /// </summary>
        public DialogResult ShowErrorMessage(string message, MessageBoxButtons buttons)
        {
            string errortitle = "Drabetia";

            try
            {
                errortitle = "Drabetia";
            }
            catch (Exception Msgex)
            {
                Logger.Error("Couldn't get the resource string with ID of 102 in ShowErrorMessage.", Msgex);
            }

            DialogResult result = MessageBox.Show(message, errortitle, buttons, MessageBoxIcon.Error);
            return result;
        }

        private void buttonRewind_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A true Tag means the change came from code that handles the audio itself, so
                // this handler does nothing.
                if ((bool)this.buttonRewind.Tag)
                {
                    return;
                }

                // Checking Rewind silently unchecks Forward, whose Tag stops its handler from
                // sending WindStop, and then sends Rewind. Unchecking Rewind sends WindStop. The
                // finally block clears only buttonForward.Tag; buttonRewind.Tag is cleared by
                // whichever code set it.
                if (buttonRewind.Checked)
                {
                    if (buttonForward.Checked)
                    {
                        this.buttonForward.Tag = true;
                        this.buttonForward.Checked = false;
                    }
                    this.currentJob.AudioMethods(audioFunction.Rewind);
                }

                else
                {
                    this.currentJob.AudioMethods(audioFunction.WindStop);
                }
            }

            catch (Exception f)
            {
                Logger.Error("Error in buttonRewind_CheckedChanged", f);
            }

            finally
            {
                this.buttonForward.Tag = false;
            }
        }

        private void buttonForward_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Mirror of buttonRewind_CheckedChanged, with Forward and Rewind swapped.
                if ((bool)this.buttonForward.Tag)
                {
                    return;
                }

                if (buttonForward.Checked)
                {
                    if (buttonRewind.Checked)
                    {
                        this.buttonRewind.Tag = true;
                        this.buttonRewind.Checked = false;
                    }
                    this.currentJob.AudioMethods(audioFunction.Forward);
                }

                else
                {
                    this.currentJob.AudioMethods(audioFunction.WindStop);
                }
            }

            catch (Exception f)
            {
                Logger.Error("Error in buttonForward_CheckedChanged", f);
            }

            finally
            {
                this.buttonRewind.Tag = false;
            }
        }

        private void barStaticItemSecs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the time text flips the CountdownTimer setting.
            if (currentJob.ClsTypistSettings.CountdownTimer)
            {
                currentJob.ClsTypistSettings.CountdownTimer = false;
            }
            else
            {
                currentJob.ClsTypistSettings.CountdownTimer = true;
            }
        }

        private void buttonNextBookmark_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationCommands.NextBookmark.Execute();
        }
        private void buttonPreviousBookmark_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationCommands.PreviousBookmark.Execute();
        }

        private void buttonAddBookmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplicationCommands.AddBookmark.Execute();
        }

        private void buttonRemoveBookmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplicationCommands.RemoveBookmark.Execute();
        }

        private void buttonRemoveAllBookmarks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplicationCommands.RemoveAllBookmarks.Execute();
        }

        internal void NextBookmark()
        {
            // After the jump, the slider and time text are refreshed straight away, not left to
            // the next AudioPositionChanged.
            this.currentJob.AudioMethods(audioFunction.BookmarkNext);
            UpdateSliderPosition();
        }

        internal void PreviousBookmark()
        {
            this.currentJob.AudioMethods(audioFunction.BookmarkPrevious);
            UpdateSliderPosition();
        }

        /// <summary>
        /// The bookmark insert, remove, remove-all and edit calls only send the command and do not
        /// refresh the slider.
        /// </summary>
        internal void AddBookmark()
        {
            this.currentJob.AudioMethods(audioFunction.BookmarkInsert);
        }

        internal void RemoveBookmark()
        {
            this.currentJob.AudioMethods(audioFunction.BookmarkRemove);
        }

        internal void RemoveAllBookmarks()
        {
            this.currentJob.AudioMethods(audioFunction.BookmarksRemoveAll);
        }

        internal void EditBookmark()
        {
            this.currentJob.AudioMethods(audioFunction.BookmarkEdit);
        }

        private void UpdateSliderPosition()
        {
            // With Tag true, repositoryItemTrackBarPosition_EditValueChanged ignores this write,
            // so showing the current position does not send a Position command back to the audio.
            this.barEditPosition.Tag = true;
            barEditPosition.EditValue = this.currentJob.PositionSlider;
            barStaticItemSecs.Caption = this.currentJob.PositionString;
            this.barEditPosition.Tag = false;
        }

        private void repositoryItemTrackBarPosition_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips updates made by code. The slider's Maximum is 10000, so th.Value sent with
                // Position lies in 0..10000. A sender that is not a TrackBarControl leaves th
                // null, and the exception is logged.
                if ((bool)this.barEditPosition.Tag)
                {
                    return;
                }
                TrackBarControl th = sender as TrackBarControl;
                currentJob.AudioMethods(audioFunction.Position, th.Value);
            }

            catch (Exception f)
            {
                Logger.Error("Error in repositoryItemTrackBarPosition_EditValueChanged", f);
            }
        }
        private void repositoryItemZoomTrackBarVolume_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                ZoomTrackBarControl th = sender as ZoomTrackBarControl;
                // The volume value goes straight to the audio handler. The integration event for
                // volume comes separately, from barEditItemVolume_EditValueChanged.
                currentJob.AudioMethods(audioFunction.Volume, th.Value);
            }

            catch (Exception f)
            {
                Logger.Error("Error in repositoryItemZoomTrackBarVolume_EditValueChanged", f);
            }
        }
        private void repositoryItemZoomTrackBarSpeed_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                ZoomTrackBarControl th = sender as ZoomTrackBarControl;
                // Speed is stored on the job rather than sent as an audio command; ShowPlaybar
                // reads it back from currentJob.Speed.
                this.currentJob.Speed = th.Value;
            }

            catch (Exception f)
            {
                Logger.Error("Error in repositoryItemZoomTrackBarSpeed_EditValueChanged", f);
            }
        }

        private void barEditItemVolume_EditValueChanged(object sender, EventArgs e)
        {
            // These two EditValueChanged handlers only notify integrations; the audio change
            // itself is made by the repository-item handlers.
            this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.typistVolumeAdjust, "");
        }

        private void barEditItemSpeed_EditValueChanged(object sender, EventArgs e)
        {
            this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.typistPlaybackSpeedAdjust, "");
        }

        private void currentJob_AudioPositionChanged(object sender, EventArgs e)
        {
            try
            {
                // The event can arrive after the form is disposed, and possibly on another thread.
                // Work is only posted to the UI context while the form is alive, and the posted
                // delegate runs later, not inside this call.
                if (this.Disposing || this.IsDisposed)
                {
                    return;
                }
                syncContext.Post((a) =>
                    {
                        try
                        {
                            this.barEditPosition.Tag = true;//Tag is here to indicate to set the position of the slider ignoring change index events; this is in EditValueChanged.
                            barEditPosition.EditValue = this.currentJob.PositionSlider;
                            barStaticItemSecs.Caption = this.currentJob.PositionString;
                        }

                        catch (Exception g)
                        {
                            Logger.Error("Error in currentJob_AudioPositionChanged", g);
                        }

                        finally
                        {
                            this.barEditPosition.Tag = false;
                        }
                    }, null);
            }
            catch (Exception f)
            {
                Logger.Error("Error in currentJob_AudioPositionChanged", f);
            }
            finally
            {
                this.barEditPosition.Tag = false;
            }
        }

        private void currentJob_AudioPlayStopped(object sender, EventArgs e)
        {
            try
            {
                if (this.Disposing || this.IsDisposed)
                {
                    return;
                }
                syncContext.Post((a) =>
                    {
                        try
                        {
                            // Playback stopping only releases the Play button; the wind buttons
                            // are handled by currentJob_AudioWindStopped.
                            if (this.buttonPlay.Down)
                                this.buttonPlay.Down = false;
                        }

                        catch (Exception f)
                        {
                            Logger.Error("Error in currentJob.currentJob_AudioPlayStopped", f);
                        }
                    }, null);
            }

            catch (Exception f)
            {
                Logger.Error("Error in currentJob.currentJob_AudioPlayStopped", f);
            }
        }

        private void currentJob_AudioPlayStarted(object sender, EventArgs e)
        {
            try
            {
                if (this.Disposing || this.IsDisposed)
                {
                    return;
                }
                syncContext.Post((a) =>
                {
                    try
                    {
                        // When playback starts, the wind buttons are released silently, with no
                        // WindStop. Play is checked only once the job is loaded, and checking it
                        // runs buttonPlay_CheckedChanged, which switches the glyph to Pause.
                        if (this.buttonRewind.Checked)
                        {
                            this.buttonRewind.Tag = true;
                            this.buttonRewind.Checked = false;
                        }
                        if (this.buttonForward.Checked)
                        {
                            this.buttonForward.Tag = true;
                            this.buttonForward.Checked = false;
                        }
                        if (this.currentJob.IsJobLoaded && this.buttonPlay.Checked == false)
                        {
                            this.buttonPlay.Checked = true;
                        }
                    }
                    catch (Exception f)
                    {
                        Logger.Error("Error in currentJob.currentJob_AudioPlayStarted", f);
                    }
                    finally
                    {
                        this.buttonRewind.Tag = false;
                        this.buttonForward.Tag = false;
                    }
                }, null);
            }
            catch (Exception f)
            {
                Logger.Error("Error in currentJob.currentJob_AudioPlayStarted", f);
            }
        }

        private void currentJob_AudioWindStopped(object sender, EventArgs e)
        {
            try
            {
                // If no fast forward or rewind supported return and do nothing
                if (this.currentJob.audioMethodHandler.SupportsFastForwardAndRewind == false)
                {
                    return;
                }

                syncContext.Post((a) =>
                {
                    try
                    {
                        if (this.buttonRewind.Checked)
                        {
                            this.buttonRewind.Tag = true;
                            this.buttonRewind.Checked = false;
                        }
                        if (this.buttonForward.Checked)
                        {
                            this.buttonForward.Tag = true;
                            this.buttonForward.Checked = false;
                        }
                    }
                    catch (Exception f)
                    {
                        Logger.Error("Error in currentJob.currentJob_AudioWindStopped", f);
                    }
                    finally
                    {
                        this.buttonForward.Tag = false;
                        this.buttonRewind.Tag = false;
                    }
                }, null);
            }

            catch (Exception f)
            {
                Logger.Error("Error in currentJob.currentJob_AudioWindStopped", f);
            }
        }
        private void currentJob_AudioWindStarted(object sender, EventArgs e)
        {
            try
            {
                if (this.Disposing || this.IsDisposed)
                {
                    return;
                }
                syncContext.Post((a) =>
                    {
                        try
                        {
                            // The event args must be AudioWindEventArgs; any other type leaves tag
                            // null, and the resulting exception is logged. Forward true checks
                            // Forward and clears Rewind, otherwise the reverse, always with Tag
                            // set so neither handler sends a command back. Play is then unchecked
                            // without a guard, which only resets its glyph.
                            AudioWindEventArgs tag = (e as AudioWindEventArgs);
                            if (tag.Forward)
                            {
                                if (this.buttonForward.Checked == false)
                                {
                                    this.buttonForward.Tag = true;
                                    this.buttonForward.Checked = true;
                                }
                                if (this.buttonRewind.Checked)
                                {
                                    this.buttonRewind.Tag = true;
                                    this.buttonRewind.Checked = false;
                                }
                            }

                            else
                            {
                                if (this.buttonForward.Checked)
                                {
                                    this.buttonForward.Tag = true;
                                    this.buttonForward.Checked = false;
                                }
                                if (this.buttonRewind.Checked == false)
                                {
                                    this.buttonRewind.Tag = true;
                                    this.buttonRewind.Checked = true;
                                }
                            }
                            if (this.buttonPlay.Checked)
                            {
                                this.buttonPlay.Checked = false;
                            }
                        }

                        catch (Exception f)
                        {
                            Logger.Error("Error in currentJob.currentJob_AudioWindStarted", f);
                        }

                        finally
                        {
                            this.buttonRewind.Tag = false;
                            this.buttonForward.Tag = false;
                        }
                    }, null);

            }

            catch (Exception f)
            {
                Logger.Error("Error in currentJob.currentJob_AudioWindStarted", f);
            }
        }

        private void PlaybarJob_FormClosing(object sender,
                                            FormClosingEventArgs e)
        {
            try
            {
                // Check to see if closed by the user
                if (e.CloseReason == CloseReason.UserClosing && this.Visible)
                {
                    // A user close while the bar is visible becomes a job return. The close is
                    // cancelled so the form survives for reuse, and CloseJob(JobReturned) runs; it
                    // may still refuse and leave the job open.
                    e.Cancel = true;

                    // While the wait-for-download form is open, the window is restored and kept
                    // out of the taskbar, the same rule PlaybarJob_Resize applies.
                    var waitForDownloadJobFormOpened = Client.FormMain.GetWaitForDownloadJobFormValue();
                    if (waitForDownloadJobFormOpened == true)
                    {
                        this.ShowInTaskbar = false;
                        this.WindowState = FormWindowState.Normal;
                    }

                    CloseJob(Constants.playbarEventReason.JobReturned);
                }
                else
                {
                    // Remember the playbar location in the settings
                    if (Screen.FromPoint(this.Location).Bounds.Contains(this.Location))
                    {
                        // Other closes, such as a program exit or a close while hidden, store the
                        // location. A location on no screen is stored as 0,0, which
                        // FormFirstTimeInit treats as no saved position.
                        this.currentJob.ClsTypistSettings.PlaybarLeft = this.Location.X;
                        this.currentJob.ClsTypistSettings.PlaybarTop = this.Location.Y;
                    }
                    else
                    {
                        this.currentJob.ClsTypistSettings.PlaybarLeft = 0;
                        this.currentJob.ClsTypistSettings.PlaybarTop = 0;
                    }
                }
            }
            catch (Exception f)
            {
                // The error is shown to the user as well as logged.
                this.ShowErrorMessage(f.Message, MessageBoxButtons.OK);
                Logger.Error("Error in PlaybarJobAttachments_FormClosing", f);
            }

        }

        private void barTypistAudioPlayer_DockChanged(object sender, EventArgs e)
        {
            // This bar should not be allowed to be used in a draggable state, so dock it back as a standalone bar and release the standalone dock control.
            if (this.barTypistAudioPlayer.DockStyle != BarDockStyle.Standalone)
            {
                // The bar must stay standalone, so a drag that changes its DockStyle is undone
                // here. In the other branch, the StandaloneBarDockControl reference is cleared.
                this.barTypistAudioPlayer.DockStyle = BarDockStyle.Standalone;
            }
            else
            {
                if (this.barTypistAudioPlayer.StandaloneBarDockControl != null)
                {
                    this.barTypistAudioPlayer.StandaloneBarDockControl = null;
                }
            }
        }

        private void barEditPosition_ItemPress(object sender, ItemClickEventArgs e)
        {
            try
            {
                // If rewind or forward on when clicked then turn off
                if (this.buttonRewind.Checked)
                {
                    // Pressing the position slider releases both wind buttons without sending
                    // WindStop, because Tag makes their handlers return. The flags are cleared in
                    // finally.
                    this.buttonRewind.Tag = true;
                    this.buttonRewind.Checked = false;
                }
                if (this.buttonForward.Checked)
                {
                    this.buttonForward.Tag = true;
                    this.buttonForward.Checked = false;
                }
            }

            finally
            {
                this.buttonForward.Tag = false;
                this.buttonRewind.Tag = false;
            }
        }

        private void LocalizeForm()
        {
            // Tooltips come from localized strings, and buttons with shortcuts get the shortcut as
            // a second line. Play's tooltip is replaced by buttonPlay_CheckedChanged whenever its
            // check state changes.
            SetupToolTipButton(LangStrings.PlaybarStart, ref this.buttonStart);
            SetupToolTipButton(LangStrings.PlaybarProperties, ref this.buttonPropertiesShow);
            SetupToolTipButton(LangStrings.PlaybarPreviousBookmark, ref this.buttonPreviousBookmark);
            SetupToolTipButton(LangStrings.PlaybarNextJob, ref this.buttonNextJob);
            SetupToolTipButton(LangStrings.PlaybarNextBookmark, ref this.buttonNextBookmark);
            SetupToolTipButton(LangStrings.PlaybarAddBookmark, ref this.buttonAddBookmark);
            SetupToolTipButton(LangStrings.PlaybarRemoveBookmark, ref this.buttonRemoveBookmark);

            SetupToolTipButton(LangStrings.PlaybarIncomplete, ref this.buttonIncomplete);
            SetupToolTipButton(LangStrings.PlaybarEnd, ref this.buttonEnd);
            SetupToolTipButton(LangStrings.PlaybarComplete, ref this.buttonComplete);
            SetupToolTipButton(LangStrings.PlaybarCorrectionComplete, ref this.buttonCorrectionComplete);
            SetupToolTipButton(LangStrings.PlaybarCorrectedText, ref this.buttonDisplayCorrectedText);

            SetupToolTipCheck(LangStrings.PlaybarForward, ref this.buttonForward);
            SetupToolTipCheck(LangStrings.PlaybarRewind, ref this.buttonRewind);
            SetupToolTipCheck(LangStrings.PlaybarPlay, ref this.buttonPlay);

            SetupToolTipSubItem(LangStrings.PlaybarAudio, ref this.buttonSubItemAudio);
            SetupToolTipEdit(LangStrings.PlaybarPosition, ref this.barEditPosition);

        }

        private void SetupToolTipSubItem(string title, ref BarSubItem button)
        {
            DevExpress.Utils.SuperToolTip toolTip = new DevExpress.Utils.SuperToolTip();

            // Create a title item.
            DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();

            // Create an item.
            DevExpress.Utils.ToolTipItem item = new DevExpress.Utils.ToolTipItem();
            titleItem.Text = title;

            // The sub-item and edit-item builders add only the title string, with no shortcut
            // line.
            toolTip.Items.Add(title);

            button.SuperTip = toolTip;
        }


        private void SetupToolTipEdit(string title, ref BarEditItem button)
        {
            DevExpress.Utils.SuperToolTip toolTip = new DevExpress.Utils.SuperToolTip();

            // Create a title item.
            DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();

            // Create an item.
            DevExpress.Utils.ToolTipItem item = new DevExpress.Utils.ToolTipItem();
            titleItem.Text = title;

            toolTip.Items.Add(title);

            button.SuperTip = toolTip;
        }

        private void SetupToolTipCheck(string title, ref BarCheckItem button)
        {
            DevExpress.Utils.SuperToolTip toolTip = new DevExpress.Utils.SuperToolTip();

            // Create a title item.
            DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();

            // Create an item.
            DevExpress.Utils.ToolTipItem item = new DevExpress.Utils.ToolTipItem();
            titleItem.Text = title;
            // The shortcut text becomes a second tooltip line only when it is not empty, which is
            // the case only when the constructor enabled shortcuts.
            item.Text = button.ShortcutKeyDisplayString;
            toolTip.Items.Add(title);
            if (item.Text.Length > 0)
            {
                toolTip.Items.Add(item);
            }


            button.SuperTip = toolTip;

        }

        private void SetupToolTipButton(string title, ref BarButtonItem button)
        {
            DevExpress.Utils.SuperToolTip toolTip = new DevExpress.Utils.SuperToolTip();

            // Create a title item.
            DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();

            // Create an item.
            DevExpress.Utils.ToolTipItem item = new DevExpress.Utils.ToolTipItem();
            titleItem.Text = title;
            // Same as SetupToolTipCheck, but for plain buttons. The ref parameter only passes the
            // field; the SuperTip is set on the item object it points to.
            item.Text = button.ShortcutKeyDisplayString;
            toolTip.Items.Add(title);
            if (item.Text.Length > 0)
            {
                toolTip.Items.Add(item);
            }


            button.SuperTip = toolTip;

        }
        private void PlaybarJob_Resize(object sender, EventArgs e)
        {
            // Ensure that if minimized ShowInTaskbar will be restored
            if (FormWindowState.Minimized == this.WindowState)
            {
                // A minimized playbar appears in the taskbar so it can be restored, since the
                // designer sets ShowInTaskbar false. Once it is back to Normal while the
                // wait-for-download form is open, it leaves the taskbar again.
                this.ShowInTaskbar = true;
            }

            var waitForDownloadJobFormValue = Client.FormMain.GetWaitForDownloadJobFormValue();
            if (waitForDownloadJobFormValue == true && this.WindowState == FormWindowState.Normal)
            {
                this.ShowInTaskbar = false;
            }
        }

        internal void Forward()
        {
            // Toggles fast forward from code. If checked, it sends WindStop and unchecks;
            // otherwise it checks Forward, silently clears Rewind and sends Forward. The changes
            // to buttonForward.Checked here carry no Tag, so buttonForward_CheckedChanged runs for
            // them as well.
            if (this.buttonForward.Checked)
            {
                this.currentJob.AudioMethods(audioFunction.WindStop);
                this.buttonForward.Checked = false;
            }
            else
            {
                this.buttonForward.Checked = true;

                if (this.buttonRewind.Checked)
                {
                    this.buttonRewind.Tag = true;
                    this.buttonRewind.Checked = false;
                }
                this.currentJob.AudioMethods(audioFunction.Forward);
            }
        }

        internal void Rewind()
        {
            try
            {
                // Rewind keeps its own Tag set across both of its changes, so
                // buttonRewind_CheckedChanged never acts here and this method sends WindStop or
                // Rewind itself. Forward is cleared silently, and the finally block clears both
                // flags.
                if (this.buttonRewind.Checked)
                {
                    this.currentJob.AudioMethods(audioFunction.WindStop);
                    this.buttonRewind.Tag = true;
                    this.buttonRewind.Checked = false;
                    return;
                }

                this.buttonRewind.Tag = true;
                this.buttonRewind.Checked = true;

                if (this.buttonForward.Checked)
                {
                    this.buttonForward.Tag = true;
                    this.buttonForward.Checked = false;
                }
                this.currentJob.AudioMethods(audioFunction.Rewind);
            }

            finally
            {
                this.buttonRewind.Tag = false;
                this.buttonForward.Tag = false;
            }
        }

        private void buttonSaveReject_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reject goes through ApplicationCommands; the button is only visible when
            // ShowAllButtons allowed it.
            ApplicationCommands.SaveReject.Execute();
        }
    }
}
