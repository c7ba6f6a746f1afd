/*
 * Moves a job between typists and typist groups and mirrors the move in the local job data. It
 * also downloads selected jobs, opens the report wizard, switches the job grid between table and
 * card layouts, configures chat and manages user-defined filter folders in the navigation trees.
 * MoveJob first has a MoveJobHandler validate the request, then calls the data provider client for
 * the matching allocation. It updates the job's DataRow through ChangeDataSetTypistGroup and
 * ChangeDataSetTypistId, both of which call RefreshDataGrid, and finally runs scripts and
 * integration events. The layout methods share layoutView1, dsLocalLookupData and the job-type
 * combo repository. The tree methods share treeNodeIdLookup, which maps folder ids to tree node
 * ids and must already hold a parent before a child folder can be loaded under it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DrabeTia.Client.Models;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Shared.Extensions;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    public partial class FormMain : RibbonForm
    {
        /// <summary>
        /// Each of these five builders puts the job-number message from LangStrings first and one
        /// specific reason after it, joined by a single space, for the errorMessage that MoveJob
        /// hands back.
        /// </summary>
        private string JobCanOnlyBeMovedToOriginalTypistAndGroupWhenCompletedError(int jobNumber) => LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                                                                           LangStrings.CompletedJobsCanOnlyMoveBackToOriginalTypistAndGroup;

        private string JobCannotBeMovedInsufficientRightsError(int jobNumber) => LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                                                                   LangStrings.InsufficientUserRightsError;

        private string JobCannotBeMovedConfidentialJobError(int jobNumber) => LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                                                               LangStrings.ConfidentialJobError;

        private string JobCannotBeMovedInternalError(int jobNumber) => LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                                                        LangStrings.InternalError;

        private string JobCannotBeMovedUnknownErrorTalkingToServer(int jobNumber) => LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                                                                      LangStrings.UnknownErrorTalkingToServer;

        /// <summary>
        /// Returns a JobChangeReturnCode and reports detail through errorMessage, which goes into
        /// the handler and is then replaced by the handler's message. The group switch below is
        /// used whenever the handler's GroupChange is anything other than None; otherwise the
        /// typist-only switch is used.
        /// </summary>
        public Constants.JobChangeReturnCode MoveJob(int jobNumber, Constants.TypistChanges typistChange,
                                                     Constants.TypistGroupChanges groupChange, int targetTypistId, int targetGroupId,
                                                     ref string errorMessage)
        {
            // Only assigned in the catch block, because every path through the try returns
            // directly.
            Constants.JobChangeReturnCode result;

            try
            {
                // The same DataRow is edited in place below, so the grid shows the new typist,
                // group and status as soon as the server call is made.
                DataRow row = GetJobRow(jobNumber);
                JobData jobData = new JobData(row);

                MoveJobHandler moveJobHandler = new MoveJobHandler(errorMessage, clsTypistSettings, jobData, groupHelper, typistChange,
                    groupChange, targetTypistId, targetGroupId);

                // Validation runs before any server call. The switches below read GroupChange,
                // TypistChange, TargetTypistId and TargetGroupId from the handler rather than from
                // the parameters.
                Constants.JobChangeReturnCode moveJobValidationResult = moveJobHandler.MoveJob();
                errorMessage = moveJobHandler.ErrorMessage;

                if (moveJobValidationResult == Constants.JobChangeReturnCode.Success && moveJobHandler.IsMovable)
                {
                    // A held job must pass OnHoldSucceeded first, and any non-success code from it
                    // is returned as is, before the row or server is touched.
                    if (jobData.OnHold)
                    {
                        Constants.JobChangeReturnCode onHoldResult = OnHoldSucceeded(jobData, ref errorMessage);
                        if (onHoldResult != Constants.JobChangeReturnCode.Success) return onHoldResult;
                    }

                    // Stays -1 when a case breaks without calling the server, and any non-zero
                    // value is passed to a completion request after the switch.
                    int returnCode = -1;

                    // If this job is the one last typed on this client, that marker is reset to 0
                    // so it no longer points at the moved job.
                    if (jobData.JobNumber == staticClassMembers.lastJobTyped)
                    {
                        staticClassMembers.lastJobTyped = 0;
                    }

                    // No group change was requested, so each case checks the row's J_TRANS column
                    // to decide whether the job already sits where it should.
                    if (moveJobHandler.GroupChange == Constants.TypistGroupChanges.None)
                    {
                        switch (moveJobHandler.TypistChange)
                        {
                            case Constants.TypistChanges.RemoveFromTypist:
                                // A null J_TRANS means no typist holds the job, so it already sits
                                // with its group and nothing is sent.
                                if (row.IsNull("J_TRANS"))
                                {
                                    //ok already allocated to group
                                    return Constants.JobChangeReturnCode.Success;
                                }
                                else
                                {
                                    // Otherwise the server is asked to allocate the job to the
                                    // target group. The row gets that group and typist -1, which
                                    // ChangeDataSetTypistId turns into status Ready_for_typing.
                                    returnCode = dataProviderClient.AllocateToAGroupCheck(jobNumber, targetGroupId);

                                    ChangeDataSetTypistGroup(row, targetGroupId);
                                    ChangeDataSetTypistId(row, -1);
                                }

                                break;

                            case Constants.TypistChanges.AllocateToTypist:
                                // Only jobs past Typed need work here; for a job at or below Typed
                                // the request counts as done at once.
                                if (jobData.JobStatus > Constants.JobStatus.Typed)
                                {
                                    // With no typist in J_TRANS the handler's target becomes the
                                    // current user, and the case breaks without a server call,
                                    // leaving returnCode at -1.
                                    if (row.IsNull("J_TRANS"))
                                    {
                                        moveJobHandler.TargetTypistId = clsTypistSettings.UserId;
                                    }
                                    else
                                    {
                                        //This is a retype, use current typist to indicate a retype request
                                        moveJobHandler.TargetTypistId = (int)row["J_TRANS"];

                                        returnCode = dataProviderClient.AllocateToATypistWithRetypeFlag(jobNumber, targetTypistId, false, true);

                                        ChangeDataSetTypistId(row, targetTypistId);
                                    }
                                }
                                else
                                {
                                    return Constants.JobChangeReturnCode.Success;
                                }

                                break;

                            case Constants.TypistChanges.AllocateToAnotherTypist:
                                if (!row.IsNull("J_TRANS"))
                                {
                                    // The server call is skipped when J_TRANS already equals the
                                    // target typist and the job is not past Typed. The same typist
                                    // on a job past Typed still goes through the allocation.
                                    if (moveJobHandler.TargetTypistId == (int)row["J_TRANS"] && jobData.JobStatus <= Constants.JobStatus.Typed)
                                    {
                                        //ok already allocated to typist
                                        return Constants.JobChangeReturnCode.Success;
                                    }
                                }

                                // Also reached when J_TRANS is null, so a job with no typist is
                                // allocated directly.
                                returnCode = dataProviderClient.AllocateToATypistCheck(jobNumber, targetTypistId);

                                ChangeDataSetTypistId(row, targetTypistId);

                                break;

                            // Any other TypistChange value is logged and returned as Failure with
                            // the internal error text.
                            default:
                                Logger.Error("Invalid typistChange parameter passed to MoveJob");
                                errorMessage = JobCannotBeMovedInternalError(jobData.JobNumber);
                                return Constants.JobChangeReturnCode.Failure;
                        }
                    }
                    else
                    {
                        // Group switch: the job's current typist and group are taken from jobData,
                        // not from the row, and are compared with the handler's target group.
                        switch (moveJobHandler.TypistChange)
                        {
                            case Constants.TypistChanges.RemoveFromTypist:
                                // Nothing to do when no typist is set and the job's group already
                                // equals the target group.
                                if (
                                    (!jobData.TypistId.HasValue && jobData.TypistGroup == moveJobHandler.TargetGroupId)
                                    )
                                {
                                    //ok already allocated to group
                                    return Constants.JobChangeReturnCode.Success;
                                }
                                else
                                {
                                    returnCode = dataProviderClient.AllocateToAGroupCheck(jobNumber, targetGroupId);

                                    ChangeDataSetTypistGroup(row, targetGroupId);
                                    ChangeDataSetTypistId(row, -1);
                                }

                                break;

                            case Constants.TypistChanges.AllocateToTypist:
                                // A job not past Typed that is already in the target group needs
                                // no change, whoever is typing it.
                                if (jobData.JobStatus <= Constants.JobStatus.Typed && (jobData.TypistGroup == moveJobHandler.TargetGroupId))
                                {
                                    //ok already allocated to group
                                    return Constants.JobChangeReturnCode.Success;
                                }

                                // Without a typist only the group allocation is sent, so J_TRANS
                                // and J_STATUS in the row keep their values.
                                if (!jobData.TypistId.HasValue)
                                {
                                    // With no typist the job goes to the new group alone, so only
                                    // the group column of the row is updated.
                                    returnCode = dataProviderClient.AllocateToAGroupCheck(jobNumber, targetGroupId);

                                    ChangeDataSetTypistGroup(row, targetGroupId);
                                }
                                else
                                {
                                    // The job keeps its current typist and only its group changes.
                                    // The parameter is replaced by the existing typist id, and
                                    // that id is also what the completion request receives later.
                                    targetTypistId = jobData.TypistId.Value;

                                    returnCode = dataProviderClient.AllocateToATypistAndGroup(jobNumber, targetTypistId, targetGroupId);

                                    ChangeDataSetTypistGroup(row, targetGroupId);
                                    ChangeDataSetTypistId(row, targetTypistId);
                                }

                                break;

                            case Constants.TypistChanges.AllocateToAnotherTypist:
                                // All four conditions must hold to skip the server: a typist is
                                // set, it equals the target, the group is the same and the status
                                // is not past Typed.
                                if (jobData.TypistId.HasValue
                                    && moveJobHandler.TargetTypistId == jobData.TypistId
                                    && (jobData.TypistGroup == moveJobHandler.TargetGroupId)
                                    && jobData.JobStatus <= Constants.JobStatus.Typed)
                                {
                                    //ok already allocated to typist and group
                                    return Constants.JobChangeReturnCode.Success;
                                }

                                // For the same group, or for the allocate-to-anyone tree entry,
                                // only the typist allocation is sent. A different positive group
                                // needs the combined typist-and-group call.
                                if ((jobData.TypistGroup == moveJobHandler.TargetGroupId) || (moveJobHandler.TargetGroupId == TREE_ALLOCATETOANYONE))
                                {
                                    returnCode = dataProviderClient.AllocateToATypistCheck(jobNumber, targetTypistId);

                                    ChangeDataSetTypistId(row, targetTypistId);
                                }
                                else if (moveJobHandler.TargetGroupId > 0)
                                {
                                    returnCode = dataProviderClient.AllocateToATypistAndGroup(jobNumber, targetTypistId, targetGroupId);

                                    ChangeDataSetTypistGroup(row, targetGroupId);
                                    ChangeDataSetTypistId(row, targetTypistId);
                                }
                                else
                                {
                                    //This is an error - the typist should always belong to a group

                                    if (targetTypistId == clsTypistSettings.UserId)
                                    {
                                        // This is a non-positive target group other than
                                        // allocate-to-anyone. If the target is the current user,
                                        // Success is returned without a server call; any other
                                        // typist gets a plain typist allocation.
                                        return Constants.JobChangeReturnCode.Success;
                                    }
                                    else
                                    {
                                        returnCode = dataProviderClient.AllocateToATypistCheck(jobNumber, targetTypistId);

                                        ChangeDataSetTypistId(row, targetTypistId);
                                    }
                                }

                                break;

                            default:
                                Logger.Error("Invalid typistChange parameter passed to MoveJob");
                                errorMessage = JobCannotBeMovedInternalError(jobData.JobNumber);
                                return Constants.JobChangeReturnCode.Failure;
                        }
                    }

                    // Zero from the allocation call needs no completion request. Any other code,
                    // for example -1 from a case that made no call, goes to the completion request
                    // that matches GroupChange. A non-zero answer from that request fails the move
                    // with an empty message.
                    if (returnCode != 0)
                    {
                        int updateReturnCode = returnCode;

                        if (moveJobHandler.GroupChange == Constants.TypistGroupChanges.None)
                        {
                            updateReturnCode = clsServerRequests_AllocateToATypistComplete(jobNumber, targetTypistId, returnCode);
                        }
                        else
                        {
                            updateReturnCode = clsServerRequests_AllocateToATypistAndGroupComplete(jobNumber, targetTypistId, targetGroupId, returnCode);
                        }

                        if (updateReturnCode != 0)
                        {
                            errorMessage = string.Empty;
                            return Constants.JobChangeReturnCode.Failure;
                        }
                    }

                    // Notifications follow the kind of change. De-allocation runs only a script. A
                    // reallocation to the current user fires JobReallocatedToMe before the
                    // reallocation script. Every other move runs the allocation script and then
                    // fires JobAllocated.
                    if (moveJobHandler.TypistChange == Constants.TypistChanges.RemoveFromTypist)
                    {
                        scripts_RunScript(Constants.ScriptEvent.Job_DeAllocation, row);
                    }
                    else if ((moveJobHandler.TypistChange == Constants.TypistChanges.AllocateToAnotherTypist) &&
                             moveJobHandler.TargetTypistId == this.clsTypistSettings.UserId)
                    {
                        FireIntegrationEvent(eTypistEvents.JobReallocatedToMe, jobData.JobNumber.ToString());

                        scripts_RunScript(Constants.ScriptEvent.Job_ReAllocation, row);
                    }
                    else
                    {
                        scripts_RunScript(Constants.ScriptEvent.Job_Allocation, row);

                        FireIntegrationEvent(eTypistEvents.JobAllocated, jobData.JobNumber.ToString());
                    }

                    // The retype event is extra and can follow any of the three branches above.
                    if (moveJobHandler.RetypeRequest)
                    {
                        FireIntegrationEvent(eTypistEvents.JobFlaggedForRetype, jobData.JobNumber.ToString());
                    }

                    return Constants.JobChangeReturnCode.Success;
                }
                else
                {
                    // A refused move reloads the local job data so the grid shows fresh rows, and
                    // the handler's code is returned unchanged.
                    LoadLocalJobsData(true, true);

                    return moveJobValidationResult;
                }
            }
            catch (Exception e)
            {
                // Any exception raised in the try block becomes Failure with the generic server
                // error text.
                Logger.Error("Error in MoveJob", e);
                errorMessage = JobCannotBeMovedUnknownErrorTalkingToServer(jobNumber);
                result = Constants.JobChangeReturnCode.Failure;
            }
            finally
            {
                // Runs on every exit, including the early returns inside the switches, so the wait
                // cursor is cleared each time.
                Application.UseWaitCursor = false;
            }

            return result;
        }

        /// <summary>
        /// Downloads the files of every selected grid row, but only while online. With no selection
        /// it only plays the exclamation sound.
        /// </summary>
        private void DownloadSelectedJobs()
        {
            if (gridJobsView1.SelectedRowsCount == 0)
            {
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            // Check to see if the typist is online.
            if (!clsTypistSettings.OnLine)
            {
                ShowErrorMessage("Job action cancelled. You must be on-line to perform this action", MessageBoxButtons.OK);
                return;
            }

            int[] selectedRows = gridJobsView1.GetSelectedRows();

            // Each valid row handle starts its own task. The lambda captures that iteration's
            // RowIndex and reads the DataRow when the task runs, not when it is queued.
            foreach (var RowIndex in selectedRows)
            {
                if (gridJobsView1.IsValidRowHandle(RowIndex))
                {
                    //DownloadJobFiles does ShowProgress - so must launch each one in a thread
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        DownloadJobFiles(gridJobsView1.GetDataRow(RowIndex), true, false);
                    });
                }
            }
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread it calls itself again through Invoke,
        /// which blocks until the UI thread has run it.
        /// </summary>
        private void RefreshDataGrid()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { RefreshDataGrid(); }));
            }
            else
            {
                // BeginUpdate and EndUpdate bracket the data source refresh so the grid is redrawn
                // once.
                gridJobs.BeginUpdate();

                gridJobs.RefreshDataSource();

                gridJobs.EndUpdate();
            }
        }

        /// <summary>
        /// Groups are stored negated in J_TGROUP, so group 5 is written as -5. The grid is
        /// refreshed after the write.
        /// </summary>
        private void ChangeDataSetTypistGroup(DataRow row, int groupId)
        {
            row["J_TGROUP"] = groupId * -1;
            RefreshDataGrid();
        }

        /// <summary>
        /// Typist -1, used when a job goes back to its group, sets status Ready_for_typing; any id
        /// of 0 or above sets status Typed. Example: a call with 12 writes J_TRANS 12 and J_STATUS
        /// Typed.
        /// </summary>
        private void ChangeDataSetTypistId(DataRow row, int typistId)
        {
            row["J_TRANS"] = typistId;

            if (typistId < 0)
                row["J_STATUS"] = Constants.JobStatus.Ready_for_typing;
            else
                row["J_STATUS"] = Constants.JobStatus.Typed;

            RefreshDataGrid();
        }

        #region Methods.Reporting

        private void barButtonItemReportProductivity_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            showReportWizard();
        }

        /// <summary>
        /// Needs both local data sets. Without job data the user sees an error; without lookup data
        /// it only logs and returns. The wizard receives copies, so edits to its tables do not
        /// reach the form's own data, and it opens modeless.
        /// </summary>
        private void showReportWizard()
        {
            if (dsLocalJobData == null)
            {
                Logger.Warning("Error in showReportWizard, can not show Report Wizard form as dsLocalJobData was found null. Typist likely has no job in there queue");
                ShowErrorMessage(LangStrings.ReportWizardNoJobsError, MessageBoxButtons.OK);
                return;
            }

            if (dsLocalLookupData == null)
            {
                Logger.Warning("Error in showReportWizard, can not show Report Wizard form as dsLocalLookupData was found null");
                return;
            }

            DataTable jobTable = dsLocalJobData.Tables["Job"].Copy();
            DataSet lookupTables = dsLocalLookupData.Copy();
            ReportWizardForm reportWizard = new ReportWizardForm(jobTable, lookupTables, this);
            reportWizard.Show();
        }

        #endregion Methods.Reporting

        #region Methods.GridView.Layout

        /// <summary>
        /// Switches the job grid between the card layout in layoutView1 and the table view in
        /// gridJobsView1. It returns false when leaving the card view is refused because of an
        /// invalid department and job type pair, or when an exception is caught.
        /// </summary>
        private bool gridChangeView(bool layoutView)
        {
            try
            {
                if (layoutView)
                {
                    //transfer sorting order
                    gridJobs.MainView = layoutView1;

                    //check for changes in sorting
                    GridColumnReadOnlyCollection SortedMyColumns = gridJobsView1.SortedColumns;
                    // The table view's sort is copied to the card view only when it differs:
                    // either a different number of sorted columns, or one of them sorted another
                    // way in the card view. Columns are matched by Name, so a name missing from
                    // the card view throws and is caught below.
                    bool SortOrderChanged = false;
                    if (SortedMyColumns.Count != layoutView1.SortedColumns.Count)
                    {
                        SortOrderChanged = true;
                    }
                    else
                    {
                        foreach (GridColumn myColumn in SortedMyColumns)
                        {
                            if (layoutView1.Columns[myColumn.Name].SortOrder != myColumn.SortOrder)
                            {
                                SortOrderChanged = true;
                                break;
                            }
                        }
                    }

                    if (SortOrderChanged)
                    {
                        layoutView1.ClearSorting();
                        foreach (GridColumn myColumn in SortedMyColumns)
                        {
                            layoutView1.Columns[myColumn.Name].SortOrder = myColumn.SortOrder;
                        }
                    }

                    //for editing, we need the Typist Id ...
                    if (clsTypistSettings.AllowedToEditJobs)
                    {
                        if (clsTypistSettings.AllowedToManage == 0)
                        {
                            if (Utility.GetSafeInt(layoutView1.GetFocusedRowCellValue(layoutView1.Columns["J_TRANS"])) != clsTypistSettings.UserId)
                            {
                                //read-only up to status Ready for typing if user is not the one typing ...
                                layoutViewSetReadOnly(true);
                            }
                            else
                            {
                                layoutViewSetReadOnly(false);
                            }
                        }
                        else
                        {
                            layoutViewSetReadOnly(false);
                        }
                    }
                    else
                    {
                        layoutViewSetReadOnly(true);
                    }

                    // The card view shows the embedded navigator and limits the job-type list to
                    // the focused job's department, keeping its current type, before refocusing
                    // the cached job.
                    gridJobs.UseEmbeddedNavigator = true;

                    FilterJobTypesByDepartment(true);
                    SetVisibleAndFocusedRowFromJobNumber(cachedSelectedJob);
                }
                else
                {
                    // Leaving the card view after a department or job type edit checks the pair
                    // against the lookup data. An invalid pair shows an error and returns false
                    // before MainView changes, and deptJobTypeHasBeenChanged stays set, so the
                    // check runs again next time.
                    if (deptJobTypeHasBeenChanged)
                    {
                        var updatedRow = layoutView1.GetFocusedDataRow();

                        if (!DeptJobTypeValidator.IsValidDeptJobTypeCombo(dsLocalLookupData, Convert.ToInt32(updatedRow["J_DEPT"]),
                                                                          Convert.ToInt32(updatedRow["J_JOBTYPE"])))
                        {
                            ShowErrorMessage(Properties.Resources.InvalidDeptJobTypeCardView, MessageBoxButtons.OK);
                            return false;
                        }
                    }

                    // The selected job is stored first, then caching is disabled while MainView
                    // changes and the job is refocused. The finally block re-enables caching on
                    // every exit.
                    TryStoreSelectedJobNumber();

                    disableJobNumberCaching = true;

                    gridJobs.MainView = gridJobsView1;

                    gridJobs.UseEmbeddedNavigator = false;

                    // -1 is not a positive department, so the table view gets the full job-type
                    // list.
                    FilterJobTypesByDepartment(-1, true);
                    SetVisibleAndFocusedRowFromJobNumber(cachedSelectedJob);
                }

                deptJobTypeHasBeenChanged = false;

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in FormMain.gridChangeView", ex);
                return false;
            }
            finally
            {
                disableJobNumberCaching = false;
            }
        }

        /// <summary>
        /// Uses the department of the card view's focused row and does nothing when no row is
        /// focused.
        /// </summary>
        private void FilterJobTypesByDepartment(bool includeCurrentJobType)
        {
            DataRow processingJob = layoutView1.GetFocusedDataRow();

            if (processingJob != null)
            {
                int deptId = Convert.ToInt32(processingJob["J_DEPT"]);

                FilterJobTypesByDepartment(deptId, includeCurrentJobType);
            }
        }

        /// <summary>
        /// For a positive department, only job types mapped to it in DEPTTYPE are offered, plus the
        /// job's current type if requested. Otherwise every JOBTYPE row is offered. The combo items
        /// are rebuilt on each call, with JT_DESC as text and JT_ID as value.
        /// </summary>
        private void FilterJobTypesByDepartment(int deptId, bool includeCurrentJobType)
        {
            DataTable jobTypeTable = dsLocalLookupData.Tables["JOBTYPE"];

            if (deptId > 0)
            {
                DataRow processingJob = layoutView1.GetFocusedDataRow();
                int currentJobType = Convert.ToInt32(processingJob["J_JOBTYPE"]);

                var jobTypeList = GetJobTypesForDepartment(deptId, currentJobType, includeCurrentJobType);

                repositoryJobType.Items.Clear();

                repositoryJobType.Items.AddRange(jobTypeTable.Rows
                    .Cast<DataRow>()
                    .Where(x => jobTypeList.Contains(Convert.ToInt32(x["JT_ID"])))
                    .Select(x => new ImageComboBoxItem(x["JT_DESC"].ToString(), x["JT_ID"]))
                    .ToArray()
                    );
            }
            else
            {
                repositoryJobType.Items.Clear();

                repositoryJobType.Items.AddRange(jobTypeTable.Rows
                    .Cast<DataRow>()
                    .Select(x => new ImageComboBoxItem(x["JT_DESC"].ToString(), x["JT_ID"]))
                    .Distinct().ToArray()
                    );
            }
        }

        /// <summary>
        /// Example: DEPTTYPE maps department 3 to job types 1 and 4, and the focused job has type
        /// 7. With includeCurrentJobType true the result is 1, 4, 7; with false it is 1, 4. A
        /// current type already in the list is not added twice.
        /// </summary>
        private IEnumerable<int> GetJobTypesForDepartment(int deptId, int currentJobType, bool includeCurrentJobType)
        {
            IList<int> result = new List<int>();

            result = dsLocalLookupData.Tables["DEPTTYPE"].Rows
                .Cast<DataRow>()
                .Where(row => Convert.ToInt32(row["DT_DEPTID"]) == deptId)
                .Select(x => Convert.ToInt32(x["DT_JOBTYPE"])).ToList();

            if (includeCurrentJobType && !result.Contains(currentJobType))
                result.Add(currentJobType);

            return result;
        }

        /// <summary>
        /// Locks or unlocks the department, job type, priority and the confidential user and notes
        /// fields together. The start date follows its own rule and ignores the ReadOnly argument:
        /// it is editable only for users allowed to edit jobs who can also manage or use advanced
        /// allocation, and those two checks use currentJob's settings.
        /// </summary>
        private void layoutViewSetReadOnly(bool ReadOnly)
        {
            layoutView1.Columns["J_DEPT"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_JOBTYPE"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_PRIORITY"].RealColumnEdit.ReadOnly = ReadOnly;

            if (clsTypistSettings.AllowedToEditJobs &&
                (currentJob.ClsTypistSettings.AllowedToManage > 0 ||
                 currentJob.ClsTypistSettings.AllowedAdvancedAllocation))
            {
                layoutView1.Columns["J_STDATE_LOCAL"].RealColumnEdit.ReadOnly = false;
            }
            else
            {
                // Otherwise the column gets a new date editor with no drop-down and no buttons, so
                // no date can be picked. A fresh editor is created on each such call.
                RepositoryItemDateEdit custom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                custom.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
                custom.Buttons.Clear();
                custom.ReadOnly = true;
                layoutView1.Columns["J_STDATE_LOCAL"].RealColumnEdit.ReadOnly = true;
                layoutView1.Columns["J_STDATE_LOCAL"].ColumnEdit = custom;
            }

            layoutView1.Columns["J_USER1CONFIDENTIAL"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_USER2CONFIDENTIAL"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_USER3CONFIDENTIAL"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_USER4CONFIDENTIAL"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_USER5CONFIDENTIAL"].RealColumnEdit.ReadOnly = ReadOnly;
            layoutView1.Columns["J_NOTESCONFIDENTIAL"].RealColumnEdit.ReadOnly = ReadOnly;
        }

        #endregion Methods.GridView.Layout

        #region Methods Chat

        /// <summary>
        /// The first call creates the chat and initializes it with the logged-on typists, the user
        /// name and the active skin; later calls only switch its Status. If the lookup data is not
        /// loaded, the list is null and the method returns before Initialize, the button update and
        /// the settings save.
        /// </summary>
        private void ChatConfigure(bool chatEnabled)
        {
            if (chat == null)
            {
                chat = new Chat.Chat();

                var users = ChatTypistListCreate();

                if (users == null)
                    return;

                if (chatEnabled)
                    chat.Initialize(Chat.Chat.ServerStatus.Available, users, clsTypistSettings.UserName, defaultLookAndFeel1.LookAndFeel.ActiveSkinName);
                else
                    chat.Initialize(Chat.Chat.ServerStatus.Unavailable, users, clsTypistSettings.UserName, defaultLookAndFeel1.LookAndFeel.ActiveSkinName);
            }
            else
            {
                chat.Status = (chatEnabled ? Chat.Chat.ServerStatus.Available : Chat.Chat.ServerStatus.Unavailable);
            }

            if (chatEnabled)
            {
                barButtonItemSendMessage.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barButtonItemSendMessage.Visibility = BarItemVisibility.Never;
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds display name to computer name pairs for typists marked as logged on, taken in
        /// T_NAME order, and skips any without a computer name. Returns null when the lookup data
        /// is missing, but an empty list when no typist qualifies.
        /// </summary>
        private SortedList<string, string> ChatTypistListCreate()
        {
            var typistList = new SortedList<string, string>();

            if (dsLocalLookupData == null)
            {
                return null;
            }

            var onlyLogged = dsLocalLookupData.Tables["TRANS"].Select("T_LOGGEDON = 1", "T_NAME");
            foreach (var typist in onlyLogged)
            {
                var computerName = Utility.GetSafeString(typist["T_LOGGEDONCOMPUTER"]);
                var userName = Utility.GetSafeString(typist["T_NAME"]);

                if (!computerName.IsNullOrEmpty())
                {
                    //check for duplicate name - add numerics
                    var tempName = userName;
                    var count = 0;
                    // Duplicate names get a counter, so three typists called Ann become Ann, Ann
                    // (1) and Ann (2). Each suffix is built from the plain name, so suffixes never
                    // stack.
                    while (typistList.ContainsKey(userName))
                    {
                        userName = $"{tempName} ({++count})";
                    }

                    typistList.Add(userName, computerName);
                }
            }

            return typistList;
        }

        private void ChatShow()
        {
            // Chat can only be opened while online. When no chat exists yet, the chat-enabled
            // editor is set to true before Show is called.
            if (!clsTypistSettings.OnLine)
            {
                ShowErrorMessage(LangStrings.MustBeOnlineToPerformThisActionError, MessageBoxButtons.OK);
                return;
            }

            if (chat == null)
            {
                barEditItemChatEnabled.EditValue = true;
            }

            chat.Show();
        }

        /// <summary>
        /// Enumerate the Active Typist list looking for new typists to add to the Chat
        /// </summary>
        private void ChatUpdateUsers()
        {
            // The list is replaced only when the chat exists and is Available, so an unavailable
            // chat keeps its old user list.
            if (chat != null)
            {
                //Only update if chat is running
                if (chat.Status == Chat.Chat.ServerStatus.Available)
                {
                    chat.Users = ChatTypistListCreate();
                }
            }
        }

        #endregion Methods Chat

        #region Methods.Tree

        /// <summary>
        /// Moves the node one place up among its siblings and refocuses the tree. A root node,
        /// having no parent, stays where it is; MoveNodeDown works the same way one place down.
        /// </summary>
        private void MoveNodeUp(TreeListNode node)
        {
            TreeListNode parentNode = node.ParentNode;
            TreeList tree = node.TreeList;
            if (parentNode != null)
            {
                int index = parentNode.Nodes.IndexOf(node);
                tree.SetNodeIndex(node, index - 1);
                node.TreeList.Select();
            }
        }

        private void MoveNodeDown(TreeListNode node)
        {
            TreeListNode parentNode = node.ParentNode;
            TreeList tree = node.TreeList;
            if (parentNode != null)
            {
                int index = parentNode.Nodes.IndexOf(node);
                tree.SetNodeIndex(node, index + 1);
                node.TreeList.Select();
            }
        }

        /// <summary>
        /// For user-defined folders, a taken folderId gets the running retry count appended until
        /// the id is free, and the display text gets the final count. Example: with NewFolder and
        /// NewFolder1 taken, the loop gives NewFolder1 and then NewFolder12, and the text ends with
        /// 2. Ids that are not user-defined are not renamed.
        /// </summary>
        private TreeListNode tree_CreateNode(TreeList targetTree, string displayText, string folderId, bool isUserDefined, int parentId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            if (isUserDefined)
            {
                int retryCount = 0;
                while (treeNodeIdLookup.ContainsKey(folderId))
                {
                    retryCount++;
                    folderId += retryCount;
                }

                if (retryCount > 0)
                {
                    displayText += retryCount;
                }
            }

            // AppendNode fills seven columns, and SetValue then rewrites columns 1 to 6. Column 6
            // therefore ends true for every node, even though the array passes !isUserDefined.
            TreeListNode Node = targetTree.AppendNode(new object[] { displayText, folderId, displayText, isUserDefined, 0, 0, !isUserDefined }, parentId, imageIndex, selectImageIndex, stateImageIndex);

            Node.SetValue(1, folderId);
            Node.SetValue(2, displayText);
            Node.SetValue(3, isUserDefined);
            Node.SetValue(4, 0);
            Node.SetValue(5, 0);
            Node.SetValue(6, true);

            // Each created node is registered under its final folderId, so folders loaded later
            // can find their parent's node id.
            treeNodeIdLookup.Add(folderId, Node.Id);

            return Node;
        }

        private void tree_CreateUserDefinedFolder()
        {
            // A new folder stores the grid's current filter in its Tag, so a filter must be
            // active.
            if (gridJobsView1.ActiveFilterString.Length == 0)
            {
                ShowErrorMessage(LangStrings.MustHaveFilterEnabledToCreateNewFolderError, MessageBoxButtons.OK);
                return;
            }

            TreeList targetTree;
            // The folder goes under the focused node of the My Jobs or Managed Jobs tree,
            // whichever nav group is open. Any other group only plays the exclamation sound.
            if (navBarControl1.ActiveGroup.Name == "navBarGroupMyJobs")
            {
                targetTree = treeListMyJobs;
            }
            else if (navBarControl1.ActiveGroup.Name == "navBarGroupManagedJobs")
            {
                targetTree = treeListManagedJobs;
            }
            else
            {
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            TreeListNode newNode = tree_CreateNode(targetTree, LangStrings.NewFolderDefaultName, "NewFolder", true, targetTree.FocusedNode.Id, 6, 6, -1);

            newNode.Tag = gridJobsView1.ActiveFilterString;

            addingNewTreeFolder = true;
            editingNewTreeFolder = true;

            tree_EnableNodeEditor(newNode);
        }

        private void tree_LoadUserDefinedFolders(TreeList thisTreeList)
        {
            // Only rows whose treeView matches this tree's Name are loaded. A folder is created
            // only if its parent id is already in treeNodeIdLookup, so a row listed before its
            // parent's row is skipped.
            if (dsLocalLookupData.Tables.Contains("UserFolders"))
            {
                DataRow[] foldersToLoad = dsLocalLookupData.Tables["UserFolders"].Select("treeView = '" + thisTreeList.Name + "'");

                foreach (DataRow dr in foldersToLoad)
                {
                    if (treeNodeIdLookup.ContainsKey(dr["folderParentId"]))
                    {
                        TreeListNode Node = tree_CreateNode(thisTreeList, (string)dr["folderName"], (string)dr["folderId"], true, (int)treeNodeIdLookup[dr["folderParentId"]], 26, 26, -1);

                        Node.Tag = dr["folderFilter"];
                    }
                }
            }
            // The tree is expanded even when there is no UserFolders table.
            thisTreeList.ExpandAll();
        }

        private void tree_SaveUserDefinedFolders()
        {
            // The old UserFolders table is removed, or emptied when the collection cannot remove
            // it, so no rows from an earlier save remain. Every node of both trees is then walked
            // with an iterator given the same data set.
            if (dsLocalLookupData.Tables.Contains("UserFolders"))
            {
                if (dsLocalLookupData.Tables.CanRemove(dsLocalLookupData.Tables["UserFolders"]))
                {
                    dsLocalLookupData.Tables.Remove("UserFolders");
                }
                else
                {
                    dsLocalLookupData.Tables["UserFolders"].Clear();
                }
            }
            treeListMyJobs.NodesIterator.DoOperation(new tree_IteratorSaveUserDefinedFolder(dsLocalLookupData));
            treeListManagedJobs.NodesIterator.DoOperation(new tree_IteratorSaveUserDefinedFolder(dsLocalLookupData));
        }

        private void tree_RemoveUserDefinedFilter(TreeListNode Node)
        {
            // Clears the grid filter only when the node is user-defined, per column 3, and its
            // stored filter equals the active one. A null node or a built-in node changes nothing.
            if (Node != null)
            {
                if ((bool)Node.GetValue(3))
                {
                    if ((string)Node.Tag == gridJobsView1.ActiveFilterString)
                    {
                        gridJobsView1.ActiveFilterString = string.Empty;
                    }
                }
            }
        }

        #endregion Methods.Tree
    }
}
