/*
 * Handles the main form's jobs grid and its trees. The jobs grid builds display-only columns from
 * the local Job table's default view, styles rows and cells by priority, transcription time,
 * status and dates, and refreshes custom-field captions and the allocate and reject buttons when
 * the selection changes. The groups-and-typists tree gets typist nodes whose Tag holds a row
 * filter expression, loads children on first expand, validates renamed folder nodes, shows
 * logged-on typists in bold and fills a range of checks on shift+click. When currentJob raises
 * started or completed events, the handlers update shared static fields, copy changed properties
 * back into the local row, reload data when online and then clear currentJob. The flags
 * checkingNodes, editingNewTreeFolder and addingNewTreeFolder are shared between handlers, and
 * most handlers catch and log exceptions so they do not propagate.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Drawing;
using System.Windows.Forms;
using DrabeTia.Libraries.Diagnostics;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DrabeTia.Client.Resources;
using Drabetia.Dictation.Client.Client2;
using System.ServiceModel;
using DrabeTia.Client.Shared.Extensions;
using System.ServiceModel.Security;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Authentication;
using System.Xml.Serialization;
using System.Linq.Expressions;
using DevExpress.XtraGrid.Columns;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DrabeTia.Client
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Local Methods
        /// <summary>
        /// Appends one child node under parentNodeId for each row of the TRANS lookup table, but
        /// only for users who may manage or have advanced allocation.
        /// </summary>
        private void LoadAllTypistGroup(int parentNodeId)
        {
            if (clsTypistSettings.AllowedToManage != 0 || clsTypistSettings.AllowedAdvancedAllocation)
            {
                // Orders the rows by T_NAME, so typists are appended alphabetically.
                var transData = (from x in dsLocalLookupData.Tables["TRANS"].Select() orderby x["T_NAME"] select x);

                // Batches the appends so the tree does not rebuild for every node.
                treeListGroupsAndTypists.BeginUnboundLoad();

                foreach (DataRow row in transData)
                {
                    // The node values follow the tree's column order: name, id, two false flags,
                    // then T_LOGGEDON in column 4, which treeList_CustomDrawNodeCell reads to draw
                    // the name in bold.
                    DevExpress.XtraTreeList.Nodes.TreeListNode typistNode = treeListGroupsAndTypists.AppendNode(new object[] { row["T_NAME"], row["T_ID"], false, false, row["T_LOGGEDON"] }, parentNodeId, 10, 10, -1);
                    if (clsTypistSettings.AllowedToManage != 0)
                    {
                        // For managers the Tag is a plain filter expression, e.g. T_ID 7 gives
                        // "J_TRANS = 7".
                        typistNode.Tag = "J_TRANS = " + row["T_ID"]?.ToString(); ;
                    }
                    else
                    {
                        // For everyone else the typist clause is ANDed with the user's own id. For
                        // example, T_ID 7 and UserId 3 give "J_TRANS = 7 and J_TRANS = 3", which
                        // matches rows only when both ids are the same.
                        typistNode.Tag = "J_TRANS = " + row["T_ID"]?.ToString() + " and J_TRANS = " + clsTypistSettings.UserId;
                    }

                }
            }

            treeListGroupsAndTypists.EndUnboundLoad();
        }
        #endregion

        #region Grid events
        /// <summary>
        /// Supplies values for the grid's unbound columns. e.ListSourceRowIndex indexes the Job
        /// table's DefaultView, so the grid must be bound to that view in the same row order.
        /// </summary>
        private void gridJobsView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Only reads are served. Values the grid tries to write back into unbound columns are
            // ignored.
            if (e.IsGetData)
            {
                try
                {
                    switch (e.Column.FieldName)
                    {
                        // These three columns share one path: e.Column.Tag names the source date
                        // column, and the server time is converted to local time. A missing column
                        // or a null value leaves the cell blank.
                        case "J_STDATE_LOCAL":
                        case "J_CODATE_LOCAL":
                        case "J_REDATE_LOCAL":
                            if (dsLocalJobData.Tables["Job"].Columns.Contains((string)e.Column.Tag) && !dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex].Row.IsNull((string)e.Column.Tag)) e.Value = ServerTimeToLocalTime((DateTime)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex][(string)e.Column.Tag]);
                            break;
                        // The integer J_LENGTH is passed through FormatLengthToHHMMSS. A null
                        // value leaves the cell blank.
                        case "J_LENGTH_LOCAL":
                            if (dsLocalJobData.Tables["Job"].Columns.Contains("J_LENGTH") && !dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex].Row.IsNull("J_LENGTH")) e.Value = FormatLengthToHHMMSS((int)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_LENGTH"]);
                            break;
                        case "J_CURPOS_LOCAL":
                            if (dsLocalJobData.Tables["Job"].Columns.Contains("J_CURPOS") && !dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex].Row.IsNull("J_CURPOS")) e.Value = FormatLengthToHHMMSS((int)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_CURPOS"]);
                            break;
                        case "J_TRANTIME_LOCAL":
                            // A J_TRANTIME of exactly 1 is shown as 0 and every other value is
                            // formatted. gridJobsView1_RowStyle also treats values up to 1
                            // specially.
                            if (dsLocalJobData.Tables["Job"].Columns.Contains("J_TRANTIME") && !dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex].Row.IsNull("J_TRANTIME"))
                            {
                                if ((int)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_TRANTIME"] == 1)
                                    e.Value = 0;
                                else
                                    e.Value = FormatLengthToHHMMSS((int)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_TRANTIME"]);
                            }
                            break;
                        case "J_LENGTH_MINS_LOCAL":
                            // Dividing by 60.0 keeps the fraction, since integer division would
                            // give 95 / 60 = 1. The result is rounded to one decimal with halves
                            // away from zero, e.g. 15 gives 0.25, which rounds to 0.3 rather than
                            // 0.2.
                            if (dsLocalJobData.Tables["Job"].Columns.Contains("J_LENGTH") && !dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex].Row.IsNull("J_LENGTH")) e.Value = Math.Round((int)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_LENGTH"] / 60.0, 1, MidpointRounding.AwayFromZero);
                            break;
                        // Computed per row from whether AudioFileExists finds the file for
                        // J_JNUMBER. This work repeats each time the grid asks for the value.
                        case "J_DOWNLOADED":
                            if (dsLocalJobData.Tables["Job"].Columns.Contains("J_JNUMBER"))
                                e.Value = AudioFileExists((int)dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_JNUMBER"]);
                            break;
                        case "J_USERDESC1":
                        case "J_USERDESC2":
                        case "J_USERDESC3":
                        case "J_USERDESC4":
                        case "J_USERDESC5":
                            // The job type is read through layoutView1 by converting the list
                            // source index to that view's row handle, not through gridJobsView1.
                            int rowHandle = layoutView1.GetRowHandle(e.ListSourceRowIndex);
                            string userFieldDescription =
                                currentJob.GetUserFieldDescription(Utility.GetSafeInt(layoutView1.GetRowCellValue(rowHandle, layoutView1.Columns["J_JOBTYPE"])),
                                    e.Column.Tag.ToString());
                            // A non-empty description becomes a label with a trailing colon, e.g.
                            // "Ward" becomes "Ward:". Otherwise the cell is empty.
                            if (userFieldDescription.Length > 0)
                            {
                                e.Value = userFieldDescription + ":";
                            }
                            else
                            {
                               e.Value = string.Empty;
                            }
                            break;
                        case "J_AUTHORID":
                            // GetSafeInt turns J_AUTHOR into an int for a numeric author id
                            // column.
                            e.Value = Utility.GetSafeInt(dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_AUTHOR"]);
                            break;
                        case "J_USER1CONFIDENTIAL":
                        case "J_USER2CONFIDENTIAL":
                        case "J_USER3CONFIDENTIAL":
                        case "J_USER4CONFIDENTIAL":
                        case "J_USER5CONFIDENTIAL":
                        case "J_NOTESCONFIDENTIAL":
                        case "J_REVIEWCONFIDENTIAL":
                            string confidentialPassowrd = string.Empty;
                            // int.Parse throws on an empty or non-numeric J_PASSWORD. The outer
                            // catch then logs a warning and the cell stays blank.
                            confidentialPassowrd = Utility.GetSafeString(dsLocalJobData.Tables["Job"].DefaultView[e.ListSourceRowIndex]["J_PASSWORD"]);
                            // Jobs with a J_PASSWORD level of 2 or more show the localized text
                            // for that security item instead of their content.
                            if (int.Parse(confidentialPassowrd) >= 2)
                            {
                                ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
                                e.Value = resources.GetString("repositorySecurity.Items6");
                            }
                            else
                            {
                                // The job id is taken by position 4 in the row's ItemArray, so it
                                // depends on the Job table's column order.
                                string jobId = ((DataRowView)e.Row).Row.ItemArray[4].ToString();
                                // The looked-up row only confirms that the job exists locally. The
                                // displayed value still comes from e.Row.
                                DataRow dataRow = GetJobRow(int.Parse(jobId));
                                if (dataRow != null)
                                {
                                    // Maps each field to a fixed position in the ItemArray. This
                                    // mapping also depends on column order, and -1 means no match.
                                    int arrayIndex = -1;
                                    switch (e.Column.FieldName)
                                    {
                                        case "J_USER1CONFIDENTIAL":
                                            arrayIndex = 12;
                                            break;
                                        case "J_USER2CONFIDENTIAL":
                                            arrayIndex = 13;
                                            break;
                                        case "J_USER3CONFIDENTIAL":
                                            arrayIndex = 14;
                                            break;
                                        case "J_USER4CONFIDENTIAL":
                                            arrayIndex = 15;
                                            break;
                                        case "J_USER5CONFIDENTIAL":
                                            arrayIndex = 16;
                                            break;
                                        case "J_NOTESCONFIDENTIAL":
                                            arrayIndex = 2;
                                            break;
                                        case "J_REVIEWCONFIDENTIAL":
                                            arrayIndex = 5;
                                            break;
                                    }
                                    if (arrayIndex != -1)
                                    {
                                        e.Value = ((DataRowView)e.Row).Row.ItemArray[arrayIndex];
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                    }


                }
                catch (Exception ex)
                {
                    // Any failure leaves e.Value unset for this cell only, so one bad row does not
                    // stop the rest of the grid from rendering.
                    Logger.Warning("Error assigning unbound data", ex);
                }

            }
        }

        /// <summary>
        /// Rewrites group row text so summary counts read correctly: a count of 1 uses the singular
        /// wording and zero minutes uses its own wording.
        /// </summary>
        private void gridJobsView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            try
            {
                GridGroupRowInfo info = e.Info as GridGroupRowInfo;
                if (info == null) return;
                // A resource manager is created on every group row draw and read from the form's
                // resources.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
                // Each Replace formats the plural template with a specific value and swaps in the
                // replacement text only if that exact string appears in the group text.
                info.GroupText = info.GroupText.Replace(string.Format(resources.GetString("GridGroupSummaryJobMinutes"), 1), resources.GetString("GridGroupSummaryJobMinute"));
                info.GroupText = info.GroupText.Replace(string.Format(resources.GetString("GridGroupSummaryJobMinutes"), 0), resources.GetString("GridGroupSummaryJobMinutesZero"));
                // Zero is tried both as the integer 0 and as the double 0.0, because the formatted
                // text can differ between the two. Whichever matches is replaced.
                info.GroupText = info.GroupText.Replace(string.Format(resources.GetString("GridGroupSummaryJobMinutes"), 0.0), resources.GetString("GridGroupSummaryJobMinutesZero"));
                info.GroupText = info.GroupText.Replace(string.Format(resources.GetString("GridGroupSummaryJobCountPlural"), 1), resources.GetString("GridGroupSummaryJobCountSingular"));

            }
            catch (Exception ex)
            {
                Logger.Warning("Error drawing group text", ex);
            }
        }
        /// <summary>
        /// Colors priority-0 rows and makes rows with a J_TRANTIME of 1 or less bold.
        /// </summary>
        private void gridJobsView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            try
            {
                // Negative handles are group and other non-data rows, which have no job cells to
                // read.
                if (e.RowHandle >= 0)
                {
                    // The int casts throw on null or DBNull cells. The catch logs a warning and
                    // the row keeps its default style.
                    int jobPriority = (int)view.GetRowCellValue(e.RowHandle, view.Columns["J_PRIORITY"]);
                    int jobTranTime = (int)view.GetRowCellValue(e.RowHandle, view.Columns["J_TRANTIME"]);
                    if (jobPriority == 0)
                    {
                        // Both colors are the same, so the background is a flat pale red with no
                        // gradient.
                        e.Appearance.BackColor = Color.FromArgb(0xFC, 0xDE, 0xD8);
                        e.Appearance.BackColor2 = Color.FromArgb(0xFC, 0xDE, 0xD8);
                    }
                    if (jobTranTime <= 1)
                    {
                        e.Appearance.Font = new System.Drawing.Font(e.Appearance.GetFont(), System.Drawing.FontStyle.Bold);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Warning("Error setting Grid RowStyle", ex);
            }
        }
        /// <summary>
        /// Derives up to five custom-field captions for the user columns from the JOBTYPE lookup
        /// row of the given job.
        /// </summary>
        private void UpdateUserColumnHeaders(DataRow dataRow)
        {
            var headers = new string[5];
            var isConfidential = false;
            if (dataRow != null)
            {
                // Confidential jobs, those with J_PASSWORD of 2 or more, keep every header empty,
                // so the captions fall back to "Custom 1" to "Custom 5".
                isConfidential = (int)dataRow["J_PASSWORD"] >= 2;
            }
            var counter = 0;
            if (dataRow != null && dsLocalLookupData != null && !isConfidential)
            {
                var jobType = (int)dataRow["J_JOBTYPE"];
                var jobTypeTable = dsLocalLookupData.Tables["JOBTYPE"];
                if (jobTypeTable == null)
                {
                    // Returns before FillUserColumnHeaders runs, so the captions keep whatever
                    // they showed before.
                    Logger.Warning(@"JobType table is not available in lookup data yet! Can't update user column headers.");
                    return;
                }
                // Exactly one JOBTYPE row must match. With none or several, the headers stay empty
                // and the defaults are shown.
                var jobTypeDataRow = jobTypeTable.Select(string.Format("JT_ID = {0}", jobType));
                if (jobTypeDataRow != null && jobTypeDataRow.Length == 1)
                {
                    // Scans slots JT_UTYPE0 to JT_UTYPE9 and skips those of type "V", taking the
                    // first five that remain. For example, if slots 0 and 2 are "V", the headers
                    // come from slots 1, 3, 4, 5 and 6.
                    for (var i = 0; i < 10; i++)
                    {
                        var userType = jobTypeDataRow[0][string.Format("JT_UTYPE{0}", i)].ToString();
                        if (userType != null)
                        {
                            if (userType != "V")
                            {
                                headers[counter] = jobTypeDataRow[0][string.Format("JT_UDESC{0}", i)].ToString();
                                counter++;
                            }
                        }
                        else
                        {
                            Logger.Warning(@"UpdateUserColumnHeaders-userType " + i + @" is null");
                        }
                        if (counter == 5) break;
                    }
                }
            }
            // Also runs for a null row or when no match is found, which resets the captions to
            // their defaults.
            FillUserColumnHeaders(gridJobsView1.Columns, headers);
        }
        /// <summary>
        /// headers must have at least five entries. A null or empty entry shows "Custom N" for its
        /// column.
        /// </summary>
        private void FillUserColumnHeaders(GridColumnCollection cols, string[] headers)
        {
            cols["J_USER1CONFIDENTIAL"].Caption = headers[0].IsNullOrEmpty() ? "Custom 1" : headers[0];
            cols["J_USER2CONFIDENTIAL"].Caption = headers[1].IsNullOrEmpty() ? "Custom 2" : headers[1];
            cols["J_USER3CONFIDENTIAL"].Caption = headers[2].IsNullOrEmpty() ? "Custom 3" : headers[2];
            cols["J_USER4CONFIDENTIAL"].Caption = headers[3].IsNullOrEmpty() ? "Custom 4" : headers[3];
            cols["J_USER5CONFIDENTIAL"].Caption = headers[4].IsNullOrEmpty() ? "Custom 5" : headers[4];
        }
        /// <summary>
        /// Order matters here: the selected job number is stored before the allocate and reject
        /// buttons are re-evaluated against the new selection.
        /// </summary>
        private void gridJobsView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            TryStoreSelectedJobNumber();
            updateAllocateEnabled();
            
            updateRejectEnabled();
            
            // With one selected row, the focused row is used for both the headers and the job
            // controls.
            if (gridJobsView1.SelectedRowsCount == 1)
            {
                DataRow dr = gridJobsView1.GetDataRow(gridJobsView1.FocusedRowHandle);
                UpdateUserColumnHeaders(dr);
                //Set the Scribe and Edit buttons based on the selected filetype support.
                JobSelectionControlsRefresh(dr);
            }
            // With several rows selected, the real headers are shown only if all of them share the
            // first row's job type. For example, job types 3, 3 and 5 reset the captions to the
            // defaults.
            if (gridJobsView1.SelectedRowsCount>1)
            {
                int[] selectedRows = gridJobsView1.GetSelectedRows();
                DataRow dr = gridJobsView1.GetDataRow(selectedRows[0]);
                int firstRowJobType = (int)dr["J_JOBTYPE"];
                foreach (int rowHandle in selectedRows)
                {
                    DataRow drSelected = gridJobsView1.GetDataRow(rowHandle);
                    int jobType = (int)drSelected["J_JOBTYPE"];
                    if (jobType != firstRowJobType)
                    {
                        string[] headers = new string[5];
                        FillUserColumnHeaders(gridJobsView1.Columns, headers);
                        return; //if other row job type is different leave with empty headers.
                    }
                }
                UpdateUserColumnHeaders(dr);
            }
        }

        /// <summary>
        /// The allocate button is enabled only if allowedToAllocate accepts the jobs returned by
        /// GetSelectedTypistJobs.
        /// </summary>
        private void updateAllocateEnabled()
        {
            var selectedTypistJobs = GetSelectedTypistJobs();
            barButtonAllocate.Enabled = allowedToAllocate(selectedTypistJobs);
        }

        /// <summary>
        /// Same pattern as updateAllocateEnabled, applied to the reject button.
        /// </summary>
        private void updateRejectEnabled()
        {
            var selectedTypistJobs = GetSelectedTypistJobs();
            barButtonReject.Enabled = allowedToReject(selectedTypistJobs);
        }

        /// <summary>
        /// Shows the grid's context menu on a right-click inside a data row. Clicks elsewhere in
        /// the grid do nothing.
        /// </summary>
        private void gridJobs_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The hit test uses the event's client coordinates, while the popup opens at
                // MousePosition in screen coordinates.
                GridHitInfo gridInfo = gridJobsView1.CalcHitInfo(new Point(e.X, e.Y));
                if (gridInfo.InRow)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        popupMenuGrid.ShowPopup(MousePosition);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in gridJobs_MouseUp", ex);
            }
        }
        /// <summary>
        /// Sets the text color of each data cell from its job row's status and dates, using
        /// GetJobForeColor.
        /// </summary>
        private void gridJobsView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (gridJobsView1.IsDataRow(e.RowHandle))
                {
                    DataRow dr = gridJobsView1.GetDataRow(e.RowHandle);
                    e.Appearance.ForeColor = GetJobForeColor(e.Appearance.ForeColor, dr);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridJobsView1_CustomDrawCell", ex);
            }
        }
        /// <summary>
        /// Returns red when J_STDATE has already passed in server time and orange when more than
        /// 80% of the time from J_REDATE to J_STDATE has gone by. Otherwise it returns the color
        /// passed in.
        /// </summary>
        private Color GetJobForeColor(Color defaultColor, DataRow dr)
        {
            try
            {
                // Only jobs whose status is Ready_for_typing or lower get a warning color.
                if ((int)dr["J_STATUS"] > (int)Constants.JobStatus.Ready_for_typing)
                    return defaultColor;

                object stDateObj = dr["J_STDATE"];
                if (stDateObj == null || stDateObj == DBNull.Value)
                    return defaultColor;

                DateTime stTime = (DateTime)stDateObj;
                object reTime = dr["J_REDATE"];

                // The current local time is converted to server time before comparing, because
                // J_STDATE is held in server time.
                if (stTime < (DateTime)LocalTimeToServerTime(DateTime.Now))
                    return Color.Red;

                if (reTime != null && reTime != DBNull.Value)
                {
                    DateTime timeRe = (DateTime)reTime;
                    TimeSpan spanReSt = stTime - timeRe;
                    TimeSpan spanStNow = (DateTime)LocalTimeToServerTime(DateTime.Now) - timeRe;

                    // Example: J_REDATE 10:00 and J_STDATE 12:00 give a span of 120 minutes. At
                    // 11:42 the ratio is 102 / 120 = 0.85, which gives orange; at 11:30 it is
                    // 0.75, which keeps the default color.
                    double processPercentage = spanStNow.TotalMinutes / spanReSt.TotalMinutes;

                    if (processPercentage > 0.8)
                        return Color.Orange;
                }

                return defaultColor;
            }
            catch (Exception ex)
            {
                // The log text names the draw handler, because that is this method's only caller
                // shown here.
                Logger.Error("Error in gridJobsView1_CustomDrawCell", ex);
                return defaultColor;
            }
        }
        /// <summary>
        /// Double-clicking starts the selected job. Any error is logged rather than shown to the
        /// user.
        /// </summary>
        private void gridJobs_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                startSelectedJob(e);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridJobs_DoubleClick", ex);
            }
        }
        #endregion
        /// <summary>
        /// Runs when playback of a job starts. It hides the break button while typing, records the
        /// job as the last one typed, resets the last edited job and fires the typing integration
        /// event with the job number as a string.
        /// </summary>
        private void currentJob_JobStarted(object sender, JobStartedEventArgs e)
        {
            try
            {
                UseWaitCursor = false;
                barButtonBreak.Visibility = BarItemVisibility.Never;
                staticClassMembers.lastJobTyped = e.JobNumber;
                staticClassMembers.lastJobEdited = 0;
                FireIntegrationEvent(eTypistEvents.stEVENT_TYPIST_TYPING, e.JobNumber.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error("Error in currentJob_JobStarted", ex);
            }



        }
        /// <summary>
        /// Runs when the playbar closes a job. Every path through it clears currentJob, and only a
        /// normal close for the matching job copies the properties back and reloads the data.
        /// </summary>
        private void currentJob_JobCompleted(object sender, JobCompletedEventArgs e)
        {
            try
            {
                Logger.Debug("currentJob_JobCompleted job=" + currentJob.JobNumber);
                UseWaitCursor = false;
                staticClassMembers.lastJobTypedEndDate = DateTime.Now;
                staticClassMembers.lastUserActivity = DateTime.Now;
                barButtonBreak.Visibility = BarItemVisibility.Always;
                // An event for a different job than currentJob is logged and discarded without
                // touching any row.
                if (currentJob.JobNumber != e.JobNumber)
                {
                    Logger.Error("Error in FormMain.currentJob_JobCompleted. CurrentJob=" + currentJob.JobNumber.ToString() + " but event job=" + e.JobNumber.ToString() + " [" +
                        e.PropertiesChanged + "," + e.Reason + "]");
                    currentJob.Clear();
                    return;
                }

                // ERROR and STOLEN show a message, while NO_AUDIO and JOB_DELETED clear quietly.
                // All four return before any row update or reload.
                if (e.Reason == Constants.playbarCloseReason.ERROR)
                {
                    currentJob.Clear();
                    ShowErrorMessage(LangStrings.UnableToStartJobErrorFormat(e.JobNumber));
                    return;
                }
                if (e.Reason == Constants.playbarCloseReason.STOLEN)
                {
                    currentJob.Clear();
                    ShowErrorMessage(LangStrings.CannotWorkOnJobAsStatusChangedByManagerError);
                    return;
                }

                if (e.Reason == Constants.playbarCloseReason.NO_AUDIO)
                {
                    currentJob.Clear();
                    return;
                }
                if (e.Reason == Constants.playbarCloseReason.JOB_DELETED)
                {
                    currentJob.Clear();
                    return;
                }



                // If the job is missing from the local data, the error is logged but the online
                // reload and the clear still run.
                DataRow dataRow = GetJobRow(e.JobNumber);
                if (dataRow == null)
                {
                    Logger.Error("FormMain.currentJob_JobCompleted: Error finding job " + e.JobNumber + " in local recordset");
                }
                else
                {
                    if (!clsTypistSettings.OnLine)
                    {
                        // When offline there is no server reload, so a cancelled or repeated job
                        // is put back to NEW in the local row directly.
                        if (Constants.playbarCloseReason.CANCEL == e.Reason || Constants.playbarCloseReason.REPEAT == e.Reason)
                        {
                            dataRow["J_STATUS"] = Constants.JobStatus.NEW;
                        }
                    }
                    if (e.PropertiesChanged)
                    {
                        // Copies the ten editable fields from currentJob into the row and then
                        // persists them through UpdateRowProperties. This has to happen before
                        // currentJob.Clear.
                        dataRow["J_PRIORITY"] = currentJob["J_PRIORITY"];    //Priority
                        dataRow["J_DEPT"] = currentJob["J_DEPT"];            //Division
                        dataRow["J_JOBTYPE"] = currentJob["J_JOBTYPE"];      //Job Type
                        dataRow["J_STDATE"] = currentJob["J_STDATE"];        //Start Date/Time
                        dataRow["J_NOTES"] = currentJob["J_NOTES"];          //Instructions/Comments
                        dataRow["J_USER1"] = currentJob["J_USER1"];          //User field 1
                        dataRow["J_USER2"] = currentJob["J_USER2"];          //User field 2
                        dataRow["J_USER3"] = currentJob["J_USER3"];          //User field 3
                        dataRow["J_USER4"] = currentJob["J_USER4"];          //User field 4
                        dataRow["J_USER5"] = currentJob["J_USER5"];          //User field 5

                        UpdateRowProperties(dataRow);
                    }
                }
                if (clsTypistSettings.OnLine)
                {
                    // When online, the local job data is reloaded so the grid shows the server's
                    // state after the job.
                    LoadLocalJobsData(true, true);
                }
                // Clearing comes last because every step above still reads currentJob.
                currentJob.Clear();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in currentJob_JobCompleted", ex);
            }
        }

        /// <summary>
        /// The row is valid exactly when UpdateRowProperties succeeds. If it throws, the error is
        /// logged and e.Valid is left unchanged.
        /// </summary>
        private void layoutView1_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                // allowSavingMutex is set before UpdateRowProperties runs, so that call sees it as
                // true.
                allowSavingMutex = true;
                DataRowView editedRow = (DataRowView)e.Row;

                if (UpdateRowProperties(editedRow.Row))
                {
                    e.Valid = true;
                }
                else
                {
                    e.Valid = false;
                }
            }

            catch (Exception ex)
            {
                Logger.Error("Exception in FormMain.layoutView1_ValidateRow", ex);
            }
        }
        #region Tree Events
        private void treeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            try
            {
                // Removes the user-defined filter of the node being left before focus moves to the
                // new node.
                tree_RemoveUserDefinedFilter(e.OldNode);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error removing user defined filter", ex);
            }
        }
        /// <summary>
        /// Runs after a tree node gains focus. It applies that node's grid filter, refreshes the
        /// item count and copies the node's Tag onto the first root node of the groups tree.
        /// </summary>
        private void treeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            try
            {
                editingNewTreeFolder = false;
                // A folder that has just been added keeps its editor open for this one focus
                // change. The flag is used up here, so the next change closes the editor.
                if (!addingNewTreeFolder)
                {
                    tree_DisableNodeEditor(e.Node.TreeList);
                }
                else
                {
                    addingNewTreeFolder = false;
                }
                tree_SetGridFilter(e.Node);
                toolbar_DisplayItemCount();
                // These guards stop the Tag copy when the groups tree has no root node. The filter
                // and count above still run.
                if (treeListGroupsAndTypists == null)
                    return;
                if (treeListGroupsAndTypists.Nodes == null)
                    return;
                if (treeListGroupsAndTypists.Nodes.Count == 0)
                    return;
                if (treeListGroupsAndTypists.Nodes[0] == null)
                    return;

                treeListGroupsAndTypists.Nodes[0].Tag = e.Node.Tag;
            }
            catch (Exception ex)
            {
                Logger.Warning("Error after focus node on treeview", ex);
            }
        }
        /// <summary>
        /// Loads typists under a group the first time it is expanded, using the group id from
        /// column 1. Nodes that already have children are not reloaded.
        /// </summary>
        private void treeListGroupsAndTypists_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                AddTypistsToTree((int)e.Node.GetValue(1), e.Node);
            }
        }
        private void treeList_ValidateNode(object sender, ValidateNodeEventArgs e)
        {
            e.Valid = ValidateNode(e.Node);
        }
        /// <summary>
        /// Only nodes with the column 3 flag set are checked; any other node is valid. An empty
        /// name in column 0 is rejected. The first successful check copies the name into column 2,
        /// closes the editor, sets column 6 and updates the job counts, and column 6 makes later
        /// checks return true at once.
        /// </summary>
        private bool ValidateNode(TreeListNode node)
        {


            if ((bool)node.GetValue(3))
            {
                try
                {
                    if ((string)node.GetValue(0) == string.Empty)
                    {
                        return false;
                    }
                    if ((bool)node.GetValue(6))
                    {
                        return true;
                    }
                    node.SetValue(2, node.GetValue(0));
                    tree_DisableNodeEditor(node.TreeList);
                    node.SetValue(6, true);
                    tree_UpdateJobCounts();
                    return true;
                }
                catch (Exception ex)
                {
                    // A failed cast, for example a non-bool value in column 3 or column 6, ends up
                    // here and marks the node invalid.
                    Logger.Warning("Error in validate node for treeview", ex);
                    return false;
                }
            }
            return true;

        }
        private void treeList_MouseUp(object sender, MouseEventArgs e)
        {
            var treeList = sender as TreeList;
            try
            {
                // The My Jobs tree always shows its menu. Other trees show it only to users who
                // may manage.
                if (treeList.Equals(treeListMyJobs))
                    tree_DisplayPopupMenu(treeList, e);
                else
                {
                    if (clsTypistSettings.AllowedToManage != 0)
                    {
                        tree_DisplayPopupMenu(treeList, e);
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.Warning("Error treeList_MouseUp", ex);
            }
        }

        private void treeList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Return or Tab ends editing. The editor is closed if column 0 is editable, and
                // the key is marked handled so it is not processed further.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    var treeList = sender as TreeList;
                    if (treeList.Columns[0].OptionsColumn.AllowEdit)
                    {
                        tree_DisableNodeEditor(treeList);
                        e.Handled = true;
                    }
                    // The tree is validated before editingNewTreeFolder is reset, because
                    // ValidateTreeList checks nodes only while that flag is set. The result is not
                    // used here.
                    ValidateTreeList(treeList);
                    editingNewTreeFolder = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeList_KeyUp", ex);
            }
        }
        /// <summary>
        /// Leaving the tree ends editing the same way as Return or Tab.
        /// </summary>
        private void treeList_Leave(object sender, System.EventArgs e)
        {
            var treeList = sender as TreeList;
            try
            {
                tree_DisableNodeEditor(treeList);
                ValidateTreeList(treeList);
                editingNewTreeFolder = false;
            }
            catch (Exception ex)
            {
                Logger.Warning("Error treeList_Leave", ex);
            }
        }
        /// <summary>
        /// Returns false for an empty tree. Otherwise it returns true unless a new folder is being
        /// edited, in which case every node must pass the recursive check.
        /// </summary>
        private bool ValidateTreeList(TreeList thisTreeList)
        {
            if (thisTreeList.Nodes.Count > 0)
            {
                if (editingNewTreeFolder)
                {
                    foreach (TreeListNode node in thisTreeList.Nodes)
                    {
                        if (!ValidateNodes(node))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Walks depth-first and stops at the first invalid node, so nodes after it are not checked
        /// and get no column 2 or column 6 updates.
        /// </summary>
        private bool ValidateNodes(TreeListNode node)
        {
            if (!ValidateNode(node))
            {
                return false;
            }
            if (node.Nodes != null)
            {
                foreach (TreeListNode childNode in node.Nodes)
                {
                    if (!ValidateNodes(childNode))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        private void treeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            try
            {
                // Column 4 is T_LOGGEDON for typist nodes (a boolean, false for the others), so a
                // logged-on typist shows in bold.
                if (e.Column.AbsoluteIndex == 0)
                {
                    if (Convert.ToBoolean(e.Node.GetValue(4)))
                    {
                        e.Appearance.Font = new Font(e.Appearance.GetFont(), System.Drawing.FontStyle.Bold);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Warning("Error treeList_CustomDrawNodeCell", ex);
            }
        }
        /// <summary>
        /// On shift+click of an unchecked sibling, checks every sibling between the nearest checked
        /// one above it and the clicked node. It relies on node Ids rising in sibling order.
        /// </summary>
        private void treeListGroupsAndTypists_AfterCheckNode(object sender, NodeEventArgs e)
        {
            try
            {
                // Setting Checked below raises this event again, and the flag stops that nested
                // call from running the range logic.
                if (checkingNodes) return;
                //we only do this on shift+click
                if (System.Windows.Forms.Control.ModifierKeys != Keys.Shift) return;

                if (e.Node.Checked && e.Node.ParentNode != null)
                {
                    int first_unchecked_node_id = -1;
                    int last_checked_node_id = -1;

                    bool checkchildren = false;
                    // Walks the siblings before the clicked node. It keeps the Id of the last
                    // checked one, and first_unchecked_node_id actually ends up holding the last
                    // unchecked Id seen.
                    foreach (TreeListNode childNode in e.Node.ParentNode.Nodes)
                    {

                        if (childNode.Id == e.Node.Id)
                        {
                            // A range is filled only when a checked sibling exists with an
                            // unchecked one after it. For example, with Ids 1 to 5, 2 checked and
                            // 3 and 4 unchecked, shift-clicking 5 gives last checked 2 and
                            // unchecked 4, so 3 and 4 get checked.
                            if (last_checked_node_id >= 0 && first_unchecked_node_id > last_checked_node_id)
                            {
                                checkchildren = true;
                            }
                            break;
                        }

                        if (childNode.Checked)
                        {
                            last_checked_node_id = childNode.Id;
                        }
                        if (!childNode.Checked)
                        {
                            first_unchecked_node_id = childNode.Id;
                        }
                    }

                    if (checkchildren)
                    {
                        checkingNodes = true;
                        foreach (TreeListNode childNode in e.Node.ParentNode.Nodes)
                        {
                            if (childNode.Id > last_checked_node_id && childNode.Id < e.Node.Id)
                            {
                                childNode.Checked = true;
                            }
                            if (childNode.Id == e.Node.Id)
                            {
                                break;
                            }
                        }
                        checkingNodes = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in treeListGroupsAndTypists_AfterCheckNode", ex);
            }
        }
        #endregion
    }
}
