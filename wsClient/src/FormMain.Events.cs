/*
 * Handles opening a job for typing and the mouse, drag-and-drop and cell-edit events of the main
 * form's job grid, tree lists and layout view. StartJob asks for confirmations, runs the online
 * preliminary checks and picks a path from the job's status and owner. It then either opens the
 * job at once by assigning currentJob.CurrentJobRow, or starts a background audio download plus a
 * size check whose result reaches AudioFileSizeCheckCompleted, which does the assignment instead.
 * A drag starts in the grid: MouseDown stores hit info in the shared staticClassMembers.hitInfo,
 * and MouseMove reads it back to start a drag with a string marker. The tree lists' DragEnter and
 * DragOver set the allowed effect, and their DragDrop handlers reassign the selected grid jobs or
 * move typists between groups. Edits in layoutView1 pass through validation into UpdateDueDate or
 * UpdateUdf, which change the row in dsLocalJobData and reload the jobs data when online.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Data.Services.ADODB;
using DrabeTia.Client.Modules;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Services;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Core;
using Drabetia.Dictation.Client.Scripts;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    public partial class FormMain
    {
/// <summary>
/// Opens a job from its data row and returns nothing. The job counts as opened only once
/// currentJob.CurrentJobRow is assigned, either further down for local audio or manual jobs, or
/// later in AudioFileSizeCheckCompleted after a download succeeds. Every early return leaves the
/// job unopened.
/// </summary>
private void StartJob(int jobNumber, DataRow jobRow)
        {
            // Callers may be off the UI thread. Invoke re-runs this method synchronously on the UI
            // thread, so every dialog and control access below happens there.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, DataRow>(StartJob), jobNumber, jobRow);
                return;
            }

            // Manual jobs skip the preliminary checks and the remote download. The J_SOURCE cast
            // throws if the column is missing or not an int, and the job is then treated as not
            // manual.
            var jobIsAManualJob = false;
            try
            {
                jobIsAManualJob = (int)jobRow["J_SOURCE"] == (int)Constants.JobSources.ManualNoUploadRequired;
            }
            catch (Exception e)
            {
                // may come up if using an old dataprovider so report for investigation
                Logger.Warning("Dataprovider is old, upgrade to open manual jobs with no audio.", e);
            }

            Logger.Debug("StartJob start job=" + jobNumber + " manualJob=" + jobIsAManualJob);

            // This runs before any confirmation, so the preview timer stays disabled even when the
            // user declines below.
            currentJob.DisablePreviewTimer();

            // Can be set by the preliminary check result or by the status tests further down. Once
            // true it is never reset.
            bool getAudioRemote = false;

            // A J_SPLIT value whose text is exactly 8 characters is treated as a parent job, and
            // only a Yes lets the start continue. The flag stops the same question being asked
            // again after the preliminary checks.
            bool askedAboutIsParentJob = false;
            if ((jobRow["J_SPLIT"] != null) && (jobRow["J_SPLIT"] != System.DBNull.Value) && (jobRow["J_SPLIT"].ToString().Length == 8))
            {
                askedAboutIsParentJob = true;
                if (ShowQuestionMessage(LangStrings.ThisIsAParentJob, null) != DialogResult.Yes)
                    return;
            }

            // Preliminary checks run only when online and for jobs that are not manual.
            if (clsTypistSettings.OnLine && !jobIsAManualJob)
            {
                try
                {
                    Logger.Debug("waitForPreliminaryChecksJobForm open");
                    // A modal dialog that receives the job number, the data provider client and
                    // LoadReturnedJobRecordset as a callback.
                    var waitForPreliminaryCheckForm = new DrabeTia.Client.Modules.WaitForAction.WaitForPreliminaryJobChecks.WaitForPreliminaryJobChecks(jobNumber, dataProviderClient, LoadReturnedJobRecordset);
                    var result = waitForPreliminaryCheckForm.ShowDialog(this);
                    Logger.Debug("waitForPreliminaryChecksJobForm opened");
                    // Success and Error both let the start continue, and only a CheckResult of
                    // DownloadJobAudio forces a fresh download. Any other dialog result refreshes
                    // the job's recordset through GetJobRecordset and abandons the start.
                    switch (result)
                    {
                        case DrabeTia.Client.Modules.WaitForAction.View.WaitForActionDialogResult.Success:
                        case DrabeTia.Client.Modules.WaitForAction.View.WaitForActionDialogResult.Error:

                            if (waitForPreliminaryCheckForm.CheckResult == StartJobCheckFlags.DownloadJobAudio)
                            {
                                    Logger.Debug("Audio may be stale so request to be downloaded.");
                                    getAudioRemote = true;
                            }
                            break;

                        default:
                            GetJobRecordset(jobNumber);
                            Logger.Error("Preliminarily job checks failed job will not be opened");
                            return;
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the checks is only logged, and opening goes on with
                    // getAudioRemote as it stood.
                    Logger.Error("An error occured while performing preliminary checks on job {0}. Continue opening job regardless.\n{1}", jobNumber, ex.ToString());
                }
                
                // Repeats the J_SPLIT test after the checks. The flag ensures the user is never
                // asked twice in one call.
                if ((jobRow["J_SPLIT"] != null) && (jobRow["J_SPLIT"] != System.DBNull.Value) && (jobRow["J_SPLIT"].ToString().Length == 8) && !askedAboutIsParentJob)
                {
                    askedAboutIsParentJob = true;
                    if (ShowQuestionMessage(LangStrings.ThisIsAParentJob, null) != DialogResult.Yes)
                        return;
                }
                
                // J_SRSTATUS values 1, 2 and 3 need the user to confirm a speech recognition job.
                // Values of 0 or less and values of 4 or more pass without a question.
                int jobSrStatusValue = Utility.GetSafeInt(jobRow["J_SRSTATUS"]);
                if ((jobSrStatusValue > 0) && (jobSrStatusValue < 4))
                {
                    if (ShowQuestionMessage(LangStrings.ThisJobIsASpeechRecognitionJob, null) != DialogResult.Yes)
                        return;
                }
            }

            // Passed unchanged to DownloadJobFiles in both download branches below.
            JobDownloadReason reason = JobDownloadReason.wsJobDownloadForTyping; // default is downloaded by ourselves and we wait for it

            // Online, the job's status and owner decide the path. For example, a job in the server
            // queue always requests audio. A job in the typist queue or in progress with J_TRANS
            // equal to our UserId requests audio only when the local file is missing. Any other
            // job gets a warning and is not opened.
            if (clsTypistSettings.OnLine)
            {
                // Read from the row and used to build the audio file name that the waits watch,
                // while jobNumber is what the download is started with.
                int jobNumber2 = (int)(jobRow["J_JNUMBER"]);
                // IsNull is checked before the J_TRANS cast so an unassigned job in the typist
                // queue falls through to the next test instead of throwing.
                if ((int)jobRow["J_STATUS"] == (int)Constants.JobStatuses.InTypistQueue && !jobRow.IsNull("J_TRANS") && (int)jobRow["J_TRANS"] == clsTypistSettings.UserId)
                {
                    // is our job
                    if (!AudioFileExists(((int)(jobRow["J_JNUMBER"]))))
                    {
                        // file doesn't exist so ask server to transmit it
                        Logger.Debug("Audio does not exist locally, request to be downloaded.");
                        getAudioRemote = true;
                    }
                    else
                    {
                        // file exists so no need to do anything except hope the file doesn't change before we open it
                        Logger.Debug("Audio file found.");
                    }

                }
                else if ((int)jobRow["J_STATUS"] == (int)Constants.JobStatuses.InServerQueue)
                {
                    // ask server to transmit it
                    Logger.Debug("In server queue, request to be downloaded.");
                    getAudioRemote = true;
                }
                else if ((int)jobRow["J_STATUS"] == (int)Constants.JobStatuses.InProgress && (int)jobRow["J_TRANS"] == clsTypistSettings.UserId)
                {// is our job
                    if (!AudioFileExists(((int) (jobRow["J_JNUMBER"]))))
                    {
                        Logger.Debug("Allow typist to open jobs being typed by them.");
                        getAudioRemote = true;
                    }
                    // file exists so no need to do anything except hope the file doesn't change before we open it
                }

                else
                {
                    // is not our job
                    Logger.Error(LangStrings.CannotStartJobNotInYourQueueOrSharedQueueError);
                    ShowWarningMessage(LangStrings.CannotStartJobNotInYourQueueOrSharedQueueError);

                    return;
                }


                // Cleared after the wait dialog closes, and by AudioFileSizeCheckCompleted on
                // TimedOut or JobDownloadError.
                this.UseWaitCursor = true;

                // Manual jobs never download, even when an earlier step set getAudioRemote.
                if (getAudioRemote && !jobIsAManualJob)
                {
                    // Chooses between a modal wait dialog and a silent background size check. Both
                    // start the same download first.
                    bool showWaitForDownloadJob = GetWaitForDownloadJobFormValue();
                    Logger.Debug("Waiting for audio to be downloaded.");

                    if (showWaitForDownloadJob)
                    {
                        // open the dialog to await the downloading of the audio file
                        // using the older pattern doing the download externally
                        Logger.Debug("DownloadJobFiles1 request");
                        // The download runs on a thread-pool task so the UI thread stays free to
                        // show the dialog while the file arrives.
                        System.Threading.Tasks.Task.Factory.StartNew(()
                            =>
                        {
                            DownloadJobFiles(jobNumber, reason, true);
                        });

                        // The dialog watches the audio file by name. CheckJobDownloadCancelled and
                        // JobNumbersOfBadDownloads let it stop when a download is reported bad.
                        // The dialog is kept in a field, so the latest one stays reachable from
                        // other members.
                        waitForDownloadingJobForm =
                            new DrabeTia.Client.Modules.WaitForAction.WaitForDownloadingJob.WaitForDownloadingJob(
                                AudioFileName(jobNumber2), jobRow, CheckJobDownloadCancelled, this.clsServerRequests, JobNumbersOfBadDownloads, clsTypistSettings);

                        // Attached before ShowDialog so the completion result reaches
                        // AudioFileSizeCheckCompleted, which is where the job is actually opened.
                        waitForDownloadingJobForm.AudioFileCheckCompleted +=
                            this.AudioFileSizeCheckCompleted;

                        Logger.Debug("show the WaitForDownloadJob dialog opened");
                        // Blocks until the dialog closes. The wait cursor is cleared only after
                        // that.
                        waitForDownloadingJobForm.ShowDialog(this);
                        UseWaitCursor = false;
                        Logger.Debug("WaitForDownloadJob dialog closed");

                    }
                    else
                    {
                        // download the files ourselves, we still download again - the check will be faster if it is already downloaded
                        Logger.Debug("DownloadJobFiles2 request");
                        System.Threading.Tasks.Task.Factory.StartNew(()
                                                                            =>
                        {
                            DownloadJobFiles(jobNumber, reason, true);
                        });


                        Logger.Debug("showWaitForDownloadJob=False");
                        // Without the dialog, the size check runs on its own thread and raises its
                        // completion event from that thread. The handler marshals back to the UI
                        // thread.
                        var q = new AudioFileSizeCheck(AudioFileName(jobNumber2), jobRow, CheckJobDownloadCancelled);

                        q.AudioFileSizeCheckCompleted += AudioFileSizeCheckCompleted;
                        var audioFileSizeCheckThread = new Thread(q.CheckFileSize);

                        audioFileSizeCheckThread.Start();

                    }
                }
                else
                {
                    // Direct open for jobs whose audio is already local or that are manual.
                    // Assigning CurrentJobRow opens the job, and ChangeDataSetTypistId records our
                    // UserId on the row.
                    Logger.Debug("Setting currentJobRow to our current job object, this will manage the playbar.");

                    // open our own jobs
                    currentJob.CurrentJobRow = jobRow;
                    ChangeDataSetTypistId(jobRow, clsTypistSettings.UserId);


                }
            }
            else
            {
                // we're in offline mode
                Logger.Debug("Typist is offline.");
                // Offline, a job with a positive J_LENGTH needs local audio. A job with a J_LENGTH
                // of zero opens without it.
                if (((int)jobRow["J_LENGTH"] > 0) && (!AudioFileExists(jobNumber)))
                {
                    ShowErrorMessage(LangStrings.JobAudioFileNotFoundError);
                    return;
                }

                Logger.Debug("Checking the job status.");

                // Offline, only jobs in our own typist queue open. Any other job gets just an
                // exclamation sound and a log entry, with no dialog.
                if ((int)jobRow["J_STATUS"] != (int)Constants.JobStatuses.InTypistQueue || (int)jobRow["J_TRANS"] != clsTypistSettings.UserId)
                {
                    SystemSounds.Exclamation.Play();
                    Logger.Error("The job is not in our users local queue");
                    return;
                }
                Logger.Debug("Setting currentJobRow to our current job object, this will manage the playbar.");

                // open our own jobs
                currentJob.CurrentJobRow = jobRow;
                ChangeDataSetTypistId(jobRow, clsTypistSettings.UserId);

            }
            Logger.Debug("StartJob finished");
        }
  
        /// <summary>
        /// Returns true at most once per reported bad download. The first call for a job number
        /// found in JobNumbersOfBadDownloads removes it and returns true, so a second call returns
        /// false. The lock guards the shared dictionary, because the size-check thread calls this
        /// as a callback.
        /// </summary>
        private bool CheckJobDownloadCancelled(int jobNumber)
        {
            lock (JobNumbersOfBadDownloads)
            {
                if (JobNumbersOfBadDownloads.ContainsKey(jobNumber))
                {
                    JobNumbersOfBadDownloads.Remove(jobNumber);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Raised from the size-check thread or the wait dialog. BeginInvoke posts the call to the
        /// UI thread without making the caller wait for it.
        /// </summary>
        private void AudioFileSizeCheckCompleted(object sender, AudioFileSizeCheckCompletedEventArgs e)
        {
            Logger.Debug("AudioFileSizeCheckCompleted");

            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, AudioFileSizeCheckCompletedEventArgs>(AudioFileSizeCheckCompleted), sender,e);
               return;
            }

            // Only FileDownloadedOkay opens the job. TimedOut shows an error and clears the
            // cursor, JobDownloadError only clears the cursor, UserCancelledCheck does nothing,
            // and any other value throws.
            switch (e.Result)
            {
                case JobDownloadCheckResult.FileDownloadedOkay:
                    // Here the typist id is set before CurrentJobRow, the reverse of the order
                    // used on StartJob's direct path.
                    ChangeDataSetTypistId(e.JobRow, clsTypistSettings.UserId);
                    currentJob.CurrentJobRow = e.JobRow;
                    break;

                case JobDownloadCheckResult.TimedOut:
                    ShowErrorMessage(LangStrings.AudioFileAccessError);
                    UseWaitCursor = false;
                    break;

                case JobDownloadCheckResult.JobDownloadError:
                    UseWaitCursor = false;
                    break;

                case JobDownloadCheckResult.UserCancelledCheck:
                    // no action needed
                    break;

                default:
                    throw new ArgumentOutOfRangeException("e",e.Result, "Invalid JobDownloadCheckResult passed in e.Result");
            }
        }


        /// <summary>
        /// Stores the hit point in staticClassMembers.hitInfo, which gridJobs_MouseMove uses as the
        /// drag origin. A press on a row also refreshes the job selection controls.
        /// </summary>
        private void gridJobs_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                staticClassMembers.hitInfo = gridJobsView1.CalcHitInfo(new Point(e.X, e.Y));

                if (staticClassMembers.hitInfo.InRow)
                {
                    System.Data.DataRow selrow = gridJobsView1.GetDataRow(staticClassMembers.hitInfo.RowHandle);
                    JobSelectionControlsRefresh(selrow);
                }

            }
            catch (Exception exception)
            {
                Logger.Warning("Error in gridJobs_MouseDown", exception);
            }

        }

        private void gridJobs_MouseMove(object sender, MouseEventArgs e)
        {

            try
            {
                // Every move counts as user activity, whether or not a drag follows.
                staticClassMembers.lastUserActivity = DateTime.Now;

                if (staticClassMembers.hitInfo == null)
                {
                    return;
                }

                if (!staticClassMembers.hitInfo.InRow)
                {
                    return;
                }

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // A drag starts only once the pointer leaves a system drag-size rectangle centred
                // on the press point. For example, with a 4 by 4 drag size and a press at (100,
                // 50), the rectangle covers x 98 to 101 and y 48 to 51, so a move to (102, 50)
                // starts the drag.
                Rectangle dragRect = new Rectangle(new Point(
                                                           staticClassMembers.hitInfo.HitPoint.X -
                                                               SystemInformation.DragSize.Width / 2,
                                                           staticClassMembers.hitInfo.HitPoint.Y -
                                                               SystemInformation.DragSize.Height / 2),
                                                  SystemInformation.DragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // The payload is only a string marker, not the job rows. The drop handlers
                    // compare against it and then act on the grid's current selection.
                    gridJobs.DoDragDrop("Drabetia Jobs", DragDropEffects.Copy);
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Error in gridJobs_MouseMove", exception);
            }

        }

        /// <summary>
        /// The groups-and-typists tree refuses drops from users not allowed to allocate to other
        /// typists. Every other tree offers a copy.
        /// </summary>
        private void treeList_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                var tl = sender as DevExpress.XtraTreeList.TreeList;

                if ((tl.Name == treeListGroupsAndTypists.Name) && !clsTypistSettings.AllowedToAllocateToOtherTypists)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeList_DragEnter", ex);
            }
        }

        private void treeList_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                var tl = sender as DevExpress.XtraTreeList.TreeList;

                if ((tl.Name == treeListGroupsAndTypists.Name) && !clsTypistSettings.AllowedToAllocateToOtherTypists)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // Drag event coordinates are in screen space, so they are converted with
                // PointToClient before the hit test.
                DevExpress.XtraTreeList.TreeListHitInfo reportMembersHitInfo = tl.CalcHitInfo(tl.PointToClient(new Point(e.X, e.Y)));

                // Validate drop location
                if (reportMembersHitInfo.Node == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                if (tl.Name == treeListGroupsAndTypists.Name)
                {
                    // Nodes in the groups-and-typists tree whose column 1 value is negative never
                    // accept a drop.
                    if ((int)reportMembersHitInfo.Node.GetValue(1) < 0)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        // check we're not trying to drop a typist into a personal typist group or a personal typist on a personal typist group
                        string payload = (string)e.Data.GetData(typeof(string));
                        if (payload != "Drabetia Jobs")
                        {
                            DevExpress.XtraTreeList.Nodes.TreeListNode tempTreeListNode =
                                e.Data.GetData(typeof (DevExpress.XtraTreeList.Nodes.TreeListNode)) as
                                DevExpress.XtraTreeList.Nodes.TreeListNode;

                            if (tempTreeListNode == null)
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }

                            if (reportMembersHitInfo.Node.ParentNode != null)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.Copy;
                            }
                        }
                        else
                        {
                            // is a job 
                            if (reportMembersHitInfo.Node.Id <= 1) // first 2 rows are just titles  or groups that don't support this
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.Copy;
                            }
                        }
                    }
                }
                else
                {
                    // In the other trees, column 1 holds a string group key, and only these six
                    // keys accept jobs. These are the same keys that treeList_DragDrop switches
                    // on.
                    string typistGroupSelected = (string) reportMembersHitInfo.Node.GetValue(1);
                    if (typistGroupSelected == "MyJobs" ||
                        typistGroupSelected == "PersonalJobs" ||
                        typistGroupSelected == "MyWIP" ||
                        typistGroupSelected == "ManageWIP" ||
                        typistGroupSelected == "ShareJobsMyJobs" ||
                        typistGroupSelected == "SharedJobsManagedJobs")
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeList_DragOver", ex);
            }
        }

        private void treeListGroupsAndTypists_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            try
            {
                // Top-level nodes can never be dragged, and child nodes can be dragged only when
                // AllowedToManage is non-zero.
                if ((e.Node.ParentNode == null) || (clsTypistSettings.AllowedToManage == 0))
                {
                    e.CanDrag = false;
                }
                else
                {
                    e.CanDrag = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeListGroupsAndTypists_BeforeDragNode", ex);
            }

        }

        /// <summary>
        /// Reassigns the jobs selected in the grid according to the group key of the dropped-on
        /// node. Anything other than the job marker gets an exclamation sound.
        /// </summary>
        private void treeList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                var tl = sender as DevExpress.XtraTreeList.TreeList;

                string payload = (string)e.Data.GetData(typeof(string));

                if (payload != "Drabetia Jobs")
                {
                    SystemSounds.Exclamation.Play();
                    return;
                }

                DevExpress.XtraTreeList.TreeListHitInfo reportMembersHitInfo2 = tl.CalcHitInfo(tl.PointToClient(new Point(e.X, e.Y)));

                if (reportMembersHitInfo2.Node == null)
                {
                    return;
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode selectedNode = reportMembersHitInfo2.Node;

                // end at the top of a group, this is the default group for the group
                while ((bool)selectedNode.GetValue(3))
                {
                    if (selectedNode.ParentNode != null)
                    {
                        selectedNode = selectedNode.ParentNode;
                    }
                    else
                    {
                        // no parent so not a typist
                        SystemSounds.Exclamation.Play();
                        return;
                    }
                }
                // still a typist so give up
                if ((bool)selectedNode.GetValue(3))
                {
                    SystemSounds.Exclamation.Play();
                    return;
                }

                string dragToTypistGroupID = (string)selectedNode.GetValue(1);

                // do the drop
                switch (dragToTypistGroupID)
                {
                    case "MyJobs":
                    case "PersonalJobs":
                    case "MyWIP":
                    case "ManageWIP":
                        ChangeSelectedJobs(Constants.JobAction.ChangeTypist, Constants.TypistChanges.Typist, Constants.TypistGroupChanges.DontChange, clsTypistSettings.UserId);
                        break;

                    case "ShareJobsMyJobs":
                    case "SharedJobsManagedJobs":
                        ChangeSelectedJobs(Constants.JobAction.ChangeTypist, Constants.TypistChanges.Group, Constants.TypistGroupChanges.DontChange);
                        break;

                    default:
                        SystemSounds.Exclamation.Play();
                        break;
                }
                // clear the jobs that were highlighted because we were dragging them
                gridJobsView1.ClearSelection();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeListMyJobs_DragDrop", ex);
            }
        }

        /// <summary>
        /// Performs drag and drop behaviour for managing typist groups
        /// </summary>
        private void treeListGroupsAndTypists_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The effect is reset to None, and nothing below sets it again.
                e.Effect = DragDropEffects.None;

                bool payLoadIsAJob = true;
                DevExpress.XtraTreeList.Nodes.TreeListNode tempTreeListNode = null;

                // A typist payload must be a node with a parent, and top-level group nodes are
                // rejected. The dragged node and its parent are marked Checked before the target
                // is known, and those marks remain even when the drop later returns early.
                string payload = (string)e.Data.GetData(typeof(string));
                if (payload != "Drabetia Jobs")
                {
                    tempTreeListNode =
                        e.Data.GetData(typeof (DevExpress.XtraTreeList.Nodes.TreeListNode)) as
                        DevExpress.XtraTreeList.Nodes.TreeListNode;

                    if ((tempTreeListNode == null) || // not a usable payload
                        (tempTreeListNode.ParentNode == null)) // and a typist group
                    {
                        SystemSounds.Exclamation.Play();
                        return;
                    }

                    tempTreeListNode.Checked = true;
                    tempTreeListNode.ParentNode.Checked = true;
                    payLoadIsAJob = false;
                }

                DevExpress.XtraTreeList.TreeListHitInfo reportMembersHitInfo2 =
                    treeListGroupsAndTypists.CalcHitInfo(treeListGroupsAndTypists.PointToClient(new Point(e.X, e.Y)));

                if (reportMembersHitInfo2.Node == null)
                {
                    return;
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode selectedNode = reportMembersHitInfo2.Node;

                // A target that has a parent counts as a principal typist unless its parent's Tag
                // text contains the J_TGROUP = -3 filter. The Tag must therefore be non-null for
                // any child target.
                bool targetTypistIsPrincipalTypist1 = false;

                if (selectedNode.ParentNode != null)
                {
                    var tempObj = selectedNode.ParentNode.Tag;

                    targetTypistIsPrincipalTypist1 = !tempObj.ToString().Contains("J_TGROUP = -3");
                }

                // A typist payload dropped on a root or principal target is added to the focused
                // target. A job payload dropped on a child assigns the typist in column 1 together
                // with the parent's group. A job payload dropped on a root assigns only the group,
                // with -1 for the typist.
                if (selectedNode.ParentNode == null | targetTypistIsPrincipalTypist1)
                {
                    // selected typist or group being dragged to a typist i.e. to make personal or principal typists
                    if (!payLoadIsAJob)
                    {
                        treeListGroupsAndTypists.FocusedNode = selectedNode;
                        TypistGroupAddOrRemoveTypist(true);
                    }
                    else
                    {
                        // are jobs selected in myJobs so have to also check the typist is not personal ONLY the group
                        if (selectedNode.ParentNode != null)
                        {
                            // typist group so assign jobs to typist group and to the owner as well
                            ChangeSelectedJobs(Constants.JobAction.ChangeTypist, Constants.TypistChanges.Typist, Constants.TypistGroupChanges.AssignTypistGroupToo, (int)(selectedNode.GetValue(1)), (int)(selectedNode.ParentNode.GetValue(1)));
                        }
                        else
                        {
                            // typist only group so just assign the owner
                            ChangeSelectedJobs(Constants.JobAction.ChangeTypist, Constants.TypistChanges.Group, Constants.TypistGroupChanges.AssignTypistGroupToo, -1, (int)(selectedNode.GetValue(1)));
                        }

                    }
                }
                else if (!payLoadIsAJob)
                {
                    // selected typist or group being dragged to a typist group i.e. to move to a new typist group
                    if (tempTreeListNode.ParentNode != null)
                    {
                        // Focus moves to the target's parent group so that
                        // TypistGroupAddOrRemoveTypist adds the dragged typist to that group.
                        treeListGroupsAndTypists.FocusedNode = selectedNode.ParentNode;
                    }
                    else
                    {
                        SystemSounds.Exclamation.Play();
                        return;
                    }

                    TypistGroupAddOrRemoveTypist(true);
                }
                else
                {
                    // The remaining case is a job dropped on a child of a J_TGROUP = -3 group. It
                    // passes the typist and group ids but with DontChange as the group change
                    // flag.
                    ChangeSelectedJobs(Constants.JobAction.ChangeTypist, Constants.TypistChanges.Typist, Constants.TypistGroupChanges.DontChange, (int)(selectedNode.GetValue(1)), (int)(selectedNode.ParentNode.GetValue(1)));
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeListGroupsAndTypists_DragObjectDrop", ex);
            }
        }

        private void popupMenuTypistGroups_CloseUp(object sender, EventArgs e)
        {
            // Both member buttons are enabled again on every close, so disabling done for one
            // popup does not carry over to the next.
            barButtonItemTypistGroupAddMember.Enabled = true;
            barButtonItemTypistGroupRemoveMember.Enabled = true;
        }

        public bool hasLogonSucceeded()
        {
            return this.logonSucceeded;
        }

        public bool IsDataSourceNull()
        {
            if (gridJobs.DataSource == null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The view's EditingValue is taken as the old value and compared with the new value as
        /// text, and an unchanged text does nothing. Only users with AllowedToEditJobs can make a
        /// change. The due date column goes to UpdateDueDate, and other columns must pass validUDF.
        /// Jobs whose J_PASSWORD level is securityHigh or higher are not updated.
        /// </summary>
        private void layoutView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if ((e.Column.View.EditingValue != null) && (e.Value != null))
            {
                string oldValue = e.Column.View.EditingValue.ToString();
                string newValue = e.Value.ToString();
                if (newValue == oldValue)
                    return;

                if (clsTypistSettings.AllowedToEditJobs)
                {
                    if (e.Column.FieldName == "J_STDATE_LOCAL") 
                    {
                        if (UpdateDueDate(newValue, e.Column, e.RowHandle) == false)
                            return;
                    }
                    else // must be a User Field
                    {
                        if (validUDF(e.RowHandle, e.Column.FieldName))
                        {
                            int jobSecurity = Utility.GetSafeInt(layoutView1.GetRowCellValue(e.RowHandle, layoutView1.Columns["J_PASSWORD"]));

                            if (jobSecurity < (int)Constants.jobSecurityLevel.securityHigh)
                            {
                                int jobTypeId = Utility.GetSafeInt(layoutView1.GetRowCellValue(e.RowHandle, layoutView1.Columns["J_JOBTYPE"]));
                                string fieldName = e.Column.FieldName;
                                validateUpdateUDF(e.Column, e.RowHandle, jobTypeId, fieldName, oldValue, newValue);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Maps the confidential column names to user field slots 1 to 5, and the notes column is
        /// always valid. A slot is valid only when the row's job type has a non-empty description
        /// for J_USER plus the slot number. For example, J_USER3CONFIDENTIAL on job type 7 needs a
        /// description for J_USER3 under type 7.
        /// </summary>
        private bool validUDF(int rowHandle, string fieldName)
        {
            bool valid = false;

            int udfFieldNum = 0;

            switch (fieldName)
            {
                case "J_USER1CONFIDENTIAL":
                    udfFieldNum = 1;
                    break;
                case "J_USER2CONFIDENTIAL":
                    udfFieldNum = 2;
                    break;
                case "J_USER3CONFIDENTIAL":
                    udfFieldNum = 3;
                    break;
                case "J_USER4CONFIDENTIAL":
                    udfFieldNum = 4;
                    break;
                case "J_USER5CONFIDENTIAL":
                    udfFieldNum = 5;
                    break;

                case "J_NOTESCONFIDENTIAL":
                    // userfield notes
                    return true;

                default:
                    return false;
            }

            int jobTypeId = Utility.GetSafeInt(layoutView1.GetRowCellValue(rowHandle, layoutView1.Columns["J_JOBTYPE"]));
            valid = (string.IsNullOrEmpty(currentJob.GetUserFieldDescription(jobTypeId, "J_USER" + udfFieldNum)) == false);

            if (udfFieldNum == 0 || valid == false)
                return false; // not a udf or not valid for this job so don't open options

            return true;
        }

        /// <summary>
        /// Maps the column to a client slot, converts it to a database index with
        /// getDbUdfIndex_FromClient and asks remainingChars how much room is left. Notes skip all
        /// of this and are written under slot -1.
        /// </summary>
        private bool validateUpdateUDF(GridColumn column, int rowHandle, int jobTypeId, string fieldName, string oldValue, string proposedValue)
        {

        string newValue = proposedValue;

            if (oldValue == proposedValue)
                return false;

            int udfFieldNum = 0;

            switch (fieldName)
            {
                case "J_USER1CONFIDENTIAL": udfFieldNum = 1; break;
                case "J_USER2CONFIDENTIAL": udfFieldNum = 2; break;
                case "J_USER3CONFIDENTIAL": udfFieldNum = 3; break;
                case "J_USER4CONFIDENTIAL": udfFieldNum = 4; break;
                case "J_USER5CONFIDENTIAL": udfFieldNum = 5; break;

                case "J_NOTESCONFIDENTIAL": // userfield notes always returns true so return
                    return UpdateUdf(newValue, column, rowHandle, -1);

                default:
                    return false;
            }

            int dbUdfIndex = getDbUdfIndex_FromClient(udfFieldNum, rowHandle);

            int remChars = remainingChars(dbUdfIndex, jobTypeId, newValue);

            // A negative remChars is the overflow. For example, a 23-character value with remChars
            // of -3 keeps Substring(0, 20). Truncation happens only when validEntry accepts the
            // value for the field type.
            if (validEntry(newValue, currentJob.GetUserFieldType(dbUdfIndex, jobTypeId)) && remChars < 0)
            { // truncate the amount of chars to the jobtype max chars limit
              // remChars is negative(overflow), remove this amount of chars from end of newValue
                newValue = newValue.Substring(0, newValue.Length + remChars);
            }


            // retain the user field
            if (UpdateUdf(newValue, column, rowHandle, udfFieldNum) == false)
            {
                // If the write fails, the J_USER value currently shown in the grid is written
                // back. If that also fails, an exception is thrown, so a false return means the
                // revert took effect.
                Logger.Debug("Warning: Could not set the new value: " + newValue + " rowHandle:" + rowHandle.ToString() + " udfClientIndex: " + udfFieldNum.ToString() + " ... Attempting to revert field.");
                newValue = layoutView1.GetRowCellValue(rowHandle, "J_USER" + udfFieldNum.ToString()).ToString();
                if (UpdateUdf(newValue, column, rowHandle, udfFieldNum) == false)
                {
                    throw new System.Exception("Error: Could not restore original UDF value: " + newValue);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the row's job number is not found in the local dataset. The new
        /// text is stored in J_STDATE as it stands.
        /// </summary>
        private bool UpdateDueDate(string newValue,
            GridColumn column, int rowHandle)
        {

            // View updates are suspended while the row changes, which is why the not-found branch
            // calls EndDataUpdate before it returns.
            layoutView1.BeginDataUpdate();

            int jobNumber = Utility.GetSafeInt(layoutView1.GetRowCellValue(rowHandle, layoutView1.Columns["J_JNUMBER"]));

            // find it in our dataset
            DataRow r = GetJobRow(int.Parse(jobNumber.ToString()));

            if (r == null)
            {
                Logger.Error("FormMain.UpdateDueDate: Error finding job " + jobNumber.ToString() + " in local recordset");
                layoutView1.EndDataUpdate();
                return false;
            }

            // The row is written once directly and once through its index in the Job table of
            // dsLocalJobData.
            int index = this.dsLocalJobData.Tables["Job"].Rows.IndexOf(r);

            // update local copies of jobdata file

            r["J_STDATE"] = newValue;

            dsLocalJobData.Tables["Job"].Rows[index]["J_STDATE"] = newValue;


            layoutView1.EndDataUpdate();

            if (clsTypistSettings.OnLine)
            {    // update db
                // Online, the jobs data is reloaded after the local edit. Offline, the change
                // exists only in dsLocalJobData.
                LoadLocalJobsData(true, true);
            }
            layoutView1.SetRowCellValue(rowHandle, "J_STDATE", newValue);

            return true;
        }
        /// <summary>
        /// A udfFieldNum of -1 selects J_NOTES, and the values 1 to 5 select J_USERn. After the
        /// reload, both the plain and the CONFIDENTIAL grid cells for the slot receive the value.
        /// </summary>
        private bool UpdateUdf(string newValue,
            GridColumn column, int rowHandle, int udfFieldNum)
        {

            layoutView1.BeginDataUpdate();

            int jobNumber = Utility.GetSafeInt(layoutView1.GetRowCellValue(rowHandle, layoutView1.Columns["J_JNUMBER"]));

            // find it in our dataset
            DataRow r = GetJobRow(int.Parse(jobNumber.ToString()));

            if (r == null)
            {
                Logger.Error("FormMain.UpdateUdf: Error finding job " + jobNumber.ToString() + " in local recordset");
                layoutView1.EndDataUpdate();
                return false;
            }

            int index = this.dsLocalJobData.Tables["Job"].Rows.IndexOf(r);

            // update local copies of jobdata file
            if(udfFieldNum != -1)
            {
                r["J_USER" + udfFieldNum.ToString()] = newValue;
                dsLocalJobData.Tables["Job"].Rows[index]["J_USER" + udfFieldNum.ToString()] = newValue;
            }
            else
            {
                r["J_NOTES"] = newValue;
                dsLocalJobData.Tables["Job"].Rows[index]["J_NOTES"] = newValue;
            }
            
            layoutView1.EndDataUpdate();

            if (clsTypistSettings.OnLine)
            {    // update db
                LoadLocalJobsData(true, true);
            }
            layoutView1.SetRowCellValue(rowHandle, "J_USER"+ udfFieldNum.ToString(), newValue);
            layoutView1.SetRowCellValue(rowHandle, "J_USER" + udfFieldNum.ToString() + "CONFIDENTIAL", newValue);

            return true;
        }

        /// <summary>
        /// Numeric fields accept an empty string or anything int.TryParse can parse, so 42 passes
        /// and 4.2 fails. Character fields accept any text, and any other type returns false.
        /// </summary>
        private bool validEntry(string value, Constants.jobtypeUserFieldType type)
        {
            switch (type)
            {
                case Constants.jobtypeUserFieldType.Numeric:
                    if (value == string.Empty)
                        return true;
                    else
                    {
                        int i = 0;
                        return int.TryParse(value, out i);
                    }

                case Constants.jobtypeUserFieldType.Character:
                    if (value == string.Empty)
                        return true;
                    else
                        return true;

                default:
                    return false;
            }
        }
    }
}
