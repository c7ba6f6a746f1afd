/*
 * Turns grid selections, remote requests and the next-job button into calls to StartJob, switches
 * the break state, shows the options dialog, and prints or exports the job grid. Job rows come
 * from the "Job" table of dsLocalJobData. When online, StartNextJob asks dataProviderClient for a
 * job, merges it into that table and starts it on a thread-pool thread. The overdue filters build
 * DataTable filter strings in server time through LocalTimeToServerTime, with the group list from
 * GetGroupsFilterString. A remote start keeps its target in jobRemoteDataRows and
 * jobRemoteJobNumber, which the timer callback reads later, so both fields are set before
 * StartRemoteTimer is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using UpgradeHelpers.VB6;
using DrabeTia.Client.Events.HotKeys;
using DrabeTia.Client.Importer.Manager;
using DrabeTia.Client.Resources;
using Drabetia.Client.Services.DataProvider;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Libraries.Diagnostics;
using IADODB = ADODB;

namespace DrabeTia.Client
{
    public partial class FormMain
    {
        /// <summary>
        /// Converts a Local time to Server local time for the filter strings
        /// Ultimately they are converted to UTC time, but it avoids a conversion from server to UTC, and back to server time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public object LocalTimeToServerTime(System.DateTime dateTime)
        {
            // Subtracts TimeZoneOffsetMins, so an offset of 60 turns a local 10:00 into 09:00. The
            // result is a boxed DateTime typed as object, so callers such as the overdue filters
            // cast it back to DateTime.
            return dateTime.AddMinutes(-TimeZoneOffsetMins);
        }

        public string JobAssociatedFilename(int jobNumber, string extension)
        {
            // The job number is zero-padded to eight digits and appended straight to the working
            // directory with no separator added, so that setting must end with one. For example,
            // job 1234 with ".zip" gives "<dir>00001234.zip".
            return clsTypistSettings.UserWorkingDirectory + jobNumber.ToString("00000000") + extension;
        }

        // Called from clsOnlineTypist just before the files are deleted/renamed after transcription
        public void FireIntegrationEvent(eTypistEvents eventId, string info)
        {
            // Events raised while the form is still initializing or after it is disposed are
            // dropped.
            if (IsDisposed || IsInitializing)
                return;

            // From a non-UI thread the same call is posted asynchronously to the UI thread, where
            // it re-enters and takes the remoteControl branch. ObjectDisposedException is
            // swallowed because the form can be disposed between the check above and BeginInvoke.
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new Action<eTypistEvents, string>(FireIntegrationEvent), eventId, info);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else if (remoteControl != null)
                remoteControl.FireIntegrationEvent(eventId, info);
        }

        public int GetSelectedJobNumber()
        {
            // Stays 0 when no valid row is selected. With several rows selected, each valid row
            // overwrites the value, so the last one in GetSelectedRows order wins.
            int jNumber = 0;

            foreach (int j in gridJobsView1.GetSelectedRows())
            {
                if (gridJobsView1.IsValidRowHandle(j))
                {
                    DataRowView tranRow = gridJobsView1.GetRow(j) as DataRowView;
                    jNumber = (int)tranRow["J_JNUMBER"];
                }
            }


            return jNumber;
        }


        /// <summary>
        /// Faster than GetSelectedJobNumber, because it doesit directly, instead of the GetSelectedRows()
        /// </summary>
        /// <returns></returns>
        private int GetEitherSelectedJob()
        {
            // Uses -1 for "no job", whereas GetSelectedJobNumber uses 0.
            int jNumber = -1;

            if (gridJobs.MainView == layoutView1)
            {
                // In the layout view the row at VisibleRecordIndex is read. When RowCount is 0 the
                // row stays null and the job number becomes -1.
                DataRow tranRow =
                    (layoutView1.RowCount > 0) ?
                    layoutView1.GetDataRow(layoutView1.VisibleRecordIndex) : null;
               
                // Reads the job number by position, the fifth item of the row, not by the
                // J_JNUMBER name, so it depends on the column order of the Job table.
                jNumber = (layoutView1.RowCount > 0) ? (int)tranRow.ItemArray[4] : -1;
            
            }
            else
            {
                DataRowView tranRow;
                int[] rows = gridJobsView1.GetSelectedRows();

                // Stops at the first valid selected handle, whereas GetSelectedJobNumber keeps the
                // last one.
                foreach (int j in rows)
                {
                    if (gridJobsView1.IsValidRowHandle(j))
                    {
                        tranRow = gridJobsView1.GetRow(j) as DataRowView;
                        jNumber = (int)tranRow["J_JNUMBER"];
                        break;
                    }
                }
            }

            return jNumber;
        }


        public DataRow GetJobRow(int jobNumber)
        {
            // Returns null when no rows or more than one row match, so a duplicated job number is
            // treated as not found.
            DataRow[] rows = dsLocalJobData.Tables["Job"].Select("J_JNUMBER = " + jobNumber);
            if (rows.Length != 1)
                return null;

            return rows[0];
        }


        /// <summary>
        /// This upload routine should be done after every job is finished, whether the user is online or not.
        /// </summary>
        /// <param name="jobNumber"></param>
        public void UpLoadJobAssociatedFiles(int jobNumber)
        {
            // Uploads the zip, rtf and xml files named by JobAssociatedFilename, in that order.
            UploadRecordingDirectoryFile(JobAssociatedFilename(jobNumber, ".zip"));
            UploadRecordingDirectoryFile(JobAssociatedFilename(jobNumber, ".rtf"));
            UploadRecordingDirectoryFile(JobAssociatedFilename(jobNumber, ".xml"));
        }

        private void ExportToExcel()
        {
            try
            {
                // ExpandAllDetails makes detail rows appear in the exported sheet as well.
                gridJobsView1.OptionsPrint.ExpandAllDetails = true;
                // GetTempFileName creates an empty .tmp file. ChangeExtension changes only the
                // name string, so the export writes a separate .xls beside it, which Process.Start
                // then opens with its associated application. Any failure is logged at Info level
                // and not shown to the user.
                string temp = System.IO.Path.GetTempFileName();
                temp = System.IO.Path.ChangeExtension(temp, ".xls");

                gridJobsView1.ExportToXls(temp);
                System.Diagnostics.Process.Start(temp);
            }
            catch (Exception ex)
            {
                Logger.Info("Export failed. Probably don't have excel", ex);
            }
        }

        private string myOverDueJobsFilter(string sFilterGroups)
        {
            // J_STDATE is compared with the current server time in round-trip "o" format, so a job
            // counts as overdue once its start date is earlier than now.
            var serverTime = (DateTime)LocalTimeToServerTime(DateTime.Now);

            // If the typist may both allocate to themselves and select jobs, in-allocate jobs in
            // their groups count as overdue (sFilterGroups such as "3,7"), as well as split jobs
            // assigned to their user id. Otherwise only the assigned split jobs count. In the
            // filter AND binds tighter than OR, so the second half groups as (split and J_TRANS
            // match).
            var typistWorksInGroup = clsTypistSettings.AllowedToAllocateToThemselves && clsTypistSettings.AllowedToSelectJobs;

            return typistWorksInGroup
                ? $"(J_STDATE < '{serverTime:o}') AND ((J_STATUS = {(int)Constants.TranStatus.TRAN_INALLOCATE} and J_TGROUP in ( {sFilterGroups} )) or J_STATUS in ({(int)Constants.TranStatus.TRAN_SPLITTED1},{(int)Constants.TranStatus.TRAN_SPLITTED2}) and J_TRANS = {clsTypistSettings.UserId})"
                : $"(J_STDATE < '{serverTime:o}') AND (J_STATUS in ({(int)Constants.TranStatus.TRAN_SPLITTED1},{(int)Constants.TranStatus.TRAN_SPLITTED2}) and J_TRANS = {clsTypistSettings.UserId})";
        }

        private string managedOverDueJobsFilter()
        {
            var serverTime = (DateTime)LocalTimeToServerTime(DateTime.Now);

            // && binds tighter than ||, so a manager is someone with both allocate and select
            // rights, or with AllowedToManage nonzero. Managers see every overdue in-allocate or
            // split job. Everyone else sees every overdue split job. Neither filter checks the
            // user id.
            var userIsManager = clsTypistSettings.AllowedToAllocateToThemselves && clsTypistSettings.AllowedToSelectJobs || clsTypistSettings.AllowedToManage != 0;

            return userIsManager ? $"(J_STDATE < '{serverTime:o}') AND (J_STATUS in ({(int)Constants.TranStatus.TRAN_INALLOCATE},{(int)Constants.TranStatus.TRAN_SPLITTED1},{(int)Constants.TranStatus.TRAN_SPLITTED2}))"
                : $"(J_STDATE < '{serverTime:o}') AND (J_STATUS in ({(int)Constants.TranStatus.TRAN_SPLITTED1},{(int)Constants.TranStatus.TRAN_SPLITTED2}))";
        }

        private string GetGroupsFilterString()
        {
            string groups = string.Empty;

            // Joins the memberships with commas, so groups 3 and 7 give "3,7,", which the TrimEnd
            // below turns into "3,7".
            foreach (int groupId in listTypistGroupMembership)
            {
                groups = groups + groupId.ToString() + ",";
            }

            if (groups.Length == 0)
            {
                // With no memberships, "-1" keeps the IN ( ) clause of the filters from being
                // empty.
                groups = "-1";
            }
            else
            {
                groups = groups.TrimEnd(',');
            }

            return groups;
        }

        private void CloseReminderForm()
        {
            // Works whether or not an alert form is open, and always clears both the displaying
            // flag and the reference.
            if (frmAlert != null)
            {
                frmAlert.Close();
            }

            displayingReminder = false;
            frmAlert = null;
        }

        private void SetLocationAndSize()
        {
            // An empty Rectangle at the origin is passed, so the working area measured is the one
            // of the screen holding that point.
            Rectangle r = new Rectangle();
            int screenWidth = Screen.GetWorkingArea(r).Width;
            int screenHeight = Screen.GetWorkingArea(r).Height;

            int minLeft = clsTypistSettings.MainFormLeft;
            int minTop = clsTypistSettings.MainformTop;
            int minWidth = clsTypistSettings.MainFormWidth;
            int minHeight = clsTypistSettings.MainFormHeight;

            // The maximised state is applied first. SetBounds below still sets the normal bounds
            // that the form returns to.
            WindowState = (clsTypistSettings.WindowMaximised) ? System.Windows.Forms.FormWindowState.Maximized : System.Windows.Forms.FormWindowState.Normal;

            // A negative position, or one within 100 pixels of the right or bottom edge, resets to
            // 0. For example, on a 1920-wide area a saved left of 1850 exceeds 1820 and becomes 0.
            if (clsTypistSettings.MainFormLeft < 0)
            {
                minLeft = 0;
            }

            if (clsTypistSettings.MainformTop < 0)
            {
                minTop = 0;
            }

            if (clsTypistSettings.MainFormLeft > screenWidth - 100)
            {
                minLeft = 0;
            }

            if (clsTypistSettings.MainformTop > screenHeight - 100)
            {
                minTop = 0;
            }

            // Saved sizes under 500x400 fall back to half the screen, so a width of 300 on a
            // 1920-wide area becomes 960.
            if (clsTypistSettings.MainFormWidth < 500)
            {
                minWidth = screenWidth / 2;
            }

            if (clsTypistSettings.MainFormHeight < 400)
            {
                minHeight = screenHeight / 2;
            }

            // make sure the form doesn't open off the visible screen.
            if (minHeight > screenHeight)
            {
                minHeight = screenHeight / 2;
            }

            if (minWidth > screenWidth)
            {
                minWidth = screenWidth / 2;
            }

            SetBounds(minLeft, minTop, minWidth, minHeight);
        }

        private void SaveLocationAndSize()
        {
            // When maximised, only the flag is saved, so the last normal bounds are kept for the
            // next start. A minimised window saves nothing.
            if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                clsTypistSettings.WindowMaximised = true;
                return;
            }

            if (WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                clsTypistSettings.MainFormLeft = Left;
                clsTypistSettings.MainformTop = Top;
                clsTypistSettings.MainFormWidth = Width;
                clsTypistSettings.MainFormHeight = Height;
                clsTypistSettings.WindowMaximised = false;
            }
        }

        private void SetOnBreak(bool onBreak)
        {
            try
            {
                // The field is set before the tran log update. If UpdateTranLog or the event
                // throws, the catch skips every UI change below while the field keeps the new
                // value.
                _OnBreak = onBreak;
                if (onBreak)
                {
                    currentJob.UpdateTranLog(DrabeTia.Client.Constants.TranLogEventType.BreakStart);
                    FireIntegrationEvent(eTypistEvents.eTSOnBreak, string.Empty);
                }
                else
                {
                    currentJob.UpdateTranLog(DrabeTia.Client.Constants.TranLogEventType.BreakEnd);
                    FireIntegrationEvent(eTypistEvents.eTSOffBreak, string.Empty);
                }

                // The nav bar, the job grid and the hotkeys follow the break state. Each ribbon
                // group is hidden and its items disabled, and then the toolbar items are disabled.
                navBarControl1.Enabled = !onBreak;
                gridJobs.Enabled = !onBreak;
                hotKeyCommands.Disabled = onBreak;

                ribbonPageGroup2.Visible = !onBreak;
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonPageGroup2.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                ribbonPageGroupFolders.Visible = !onBreak;
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonPageGroupFolders.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                ribbonPageGroupActions.Visible = !onBreak;
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonPageGroupActions.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                ribbonPageGroupTranscribe.Visible = !onBreak;
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonPageGroupTranscribe.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                ribbonPageGroupTypistGroups.Visible = !onBreak;
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonPageGroupTypistGroups.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                ribbonPageGroupTypistJobs.Visible = !onBreak;
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonPageGroupTypistJobs.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                foreach (DevExpress.XtraBars.BarItemLink item in ribbonControl1.Toolbar.ItemLinks)
                {
                    item.Item.Enabled = !onBreak;
                }

                // Runs after the loops, so any of these buttons inside the groups or toolbar
                // disabled above end up enabled during a break, including the break button itself.
                if (onBreak)
                {
                    barButtonBreak.Enabled = true;
                    barCheckItemChatActive.Enabled = true;
                    barButtonItemSendMessage.Enabled = true;
                    barButtonOptions.Enabled = true;
                    barButtonScripts.Enabled = true;
                    barButtonPassword.Enabled = true;
                    barButtonTemplates.Enabled = true;
                }

                // Find is handled separately and follows the break state in both directions.
                barButtonFind.Enabled = !onBreak;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in FormMain.SetOnBreak", ex);
            }
        }

        private void ShowOptions()
        {
            Logger.Debug("ShowOptions start");
            // Hotkeys are turned off while the dialog is open and restored to their earlier value
            // afterwards, so a disable set by a break survives. The binder is handed to the dialog
            // inside a new container under the name "HotKeyBinder".
            var testcontainer1 = new System.ComponentModel.Container();
            var savedDisabeled = hotKeyCommands.Disabled;
            hotKeyCommands.Disabled = true;
            testcontainer1.Add(hotKeyCommands, "HotKeyBinder");
            Logger.Debug("ShowOptions DEPT1");

            // Uses the DEPT table in the local lookup tables dataset to create a [whatever datatype] list item object

            // This dictionary holds both the deptid and the description
            Dictionary<int, string> fullListItem = new Dictionary<int, string>();

            // Maps DEPT ids to descriptions. A row with a non-numeric id or a repeated id throws
            // on parse or Add and is skipped by the empty catch.
            var rows = dsLocalLookupData.Tables["DEPT"].Select();

            foreach (DataRow row in rows)
            {
                try
                {
                    fullListItem.Add(int.Parse(row["D_ID"].ToString()), row["D_DESC"].ToString());
                }
                catch { }
            }

            Logger.Debug("ShowOptions DEPT2");
            // The descriptions are sorted, and the dictionary is rebuilt in that order by looking
            // up the id of the first entry with each description. If two departments share a
            // description, both lookups give the same id, so the second Add throws and only one
            // entry is kept.
            var depts = fullListItem.Values.ToList();
            Logger.Debug("ShowOptions DEPT3");
            depts.Sort();

            Dictionary<int, string> sortedListitem = new Dictionary<int, string>();

            foreach (var listItem in depts)
            {
                try
                {
                    sortedListitem.Add(fullListItem.FirstOrDefault(x => x.Value == listItem).Key, listItem);
                }
                catch { }
            }

            Logger.Debug("ShowOptions AUTHOR");
            Dictionary<int, string> httpGetRecordsetClientFullListItem = new Dictionary<int, string>();

            // AUTHOR rows are mapped the same way, from id to name, and are left unsorted.
            rows = dsLocalLookupData.Tables["AUTHOR"].Select();

            foreach (DataRow row in rows)
            {
                try
                {
                    httpGetRecordsetClientFullListItem.Add(int.Parse(row["A_ID"].ToString()), row["A_NAME"].ToString());
                }
                catch { }
            }

            Logger.Debug("ShowOptions create form");
            // The dialog is modal, so optionsDialogFormClosing and the hotkey restore run only
            // after it closes.
            var f = new OptionsDialog(testcontainer1, clsTypistSettings, defaultLookAndFeel1, currentJob, HardwareEventsHandler, importerManager, addInsManager, sortedListitem, httpGetRecordsetClientFullListItem);
            f.ShowDialog(this);
            optionsDialogFormClosing();
            hotKeyCommands.Disabled = savedDisabeled;
            Logger.Debug("ShowOptions finished");
        }

        private void optionsDialogFormClosing()
        {
            try
            {
                // ColumnAutoWidth is the inverse of UseJobScrollbar: with the scrollbar on,
                // columns keep their width and the grid scrolls. Each option is assigned only when
                // it differs.
                if (gridJobsView1.OptionsView.ColumnAutoWidth != !clsTypistSettings.UseJobScrollbar)
                {
                    gridJobsView1.OptionsView.ColumnAutoWidth = !clsTypistSettings.UseJobScrollbar;
                }
                if (gridJobsView1.OptionsView.ShowPreview != clsTypistSettings.ReadingPaneDisplayed)
                {
                    gridJobsView1.OptionsView.ShowPreview = clsTypistSettings.ReadingPaneDisplayed;
                }

                if (importerManager != null)
                {
                    // Passes the skin chosen in the dialog on to the importer.
                    importerManager.SkinName = defaultLookAndFeel1.LookAndFeel.SkinName;
                }

                Focus();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in optionsDialogForm_FormClosing", ex);
            }
        }

        private void printJobs(printType printType)
        {
            if (!gridJobs.IsPrintingAvailable)
                return;

            // The header content lists the left, center and right parts in order: date, time and
            // user placeholders, then the localized title, then image 0.
            string pageHeaderTitle = DrabeTia.Client.Resources.LangStrings.PrintJobsHeaderTitle;

            // Build the header area and assign it the left, center and right header elements.
            var header = new PageHeaderArea();
            header.Content.AddRange(new string[] {
        "[Date Printed] [Time Printed] [User Name]",
        pageHeaderTitle,        // DrabeTia.Client.Resources.LangStrings.PrintJobsHeaderTitle
        "[Image 0]"
        });

            // Change the font to bold.
            header.Font = new System.Drawing.Font(header.Font, System.Drawing.FontStyle.Bold);

            // Assign the header for the component link to be the header just defined.
            printableComponentLink1.PageHeaderFooter = new PageHeaderFooter(header, null);

            // create the print preview document.
            printableComponentLink1.CreateDocument();

            // Scales the document to one page wide.
            printingSystem1.Document.AutoFitToPagesWidth = 1;

            switch (printType)
            {
                // print shows the printer dialog. printPreview hides the scale, zoom, close and
                // fit commands and points export defaults at the temp folder, using a name taken
                // from a newly created temp file. quickPrint prints to the printer named in a
                // fresh PrintDialog's settings and falls back to the dialog when that name is
                // empty.
                case printType.print:
                    printableComponentLink1.PrintDlg();
                    break;
                case printType.printPreview:
                    printingSystem1.SetCommandVisibility(PrintingSystemCommand.ScaleFactor, CommandVisibility.None);
                    printingSystem1.SetCommandVisibility(PrintingSystemCommand.ZoomTrackBar, CommandVisibility.None);
                    printingSystem1.SetCommandVisibility(PrintingSystemCommand.ClosePreview, CommandVisibility.None);
                    printingSystem1.SetCommandVisibility(PrintingSystemCommand.AutoFitToPagesWidth, CommandVisibility.None);
                    printingSystem1.ExportOptions.PrintPreview.DefaultDirectory = Path.GetTempPath();
                    printingSystem1.ExportOptions.PrintPreview.DefaultFileName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
                    printableComponentLink1.ShowPreview();
                    break;
                case printType.quickPrint:
                    var printDialog = new PrintDialog();
                    if (printDialog.PrinterSettings.PrinterName.Length > 0)
                    {
                        printableComponentLink1.Print(printDialog.PrinterSettings.PrinterName);
                    }
                    else
                    {
                        printableComponentLink1.PrintDlg();
                    }
                    break;
            }
        }

        public void startSelectedJobByRemote(EventArgs e)
        {
            // Any event args other than RemoteApiEventArgs are ignored. The fields are cleared
            // first so a rejected request leaves no old target behind. strInfo is used as text in
            // the filter and is then parsed, and a parsed value of 0 aborts.
            RemoteApiEventArgs e2 = e as RemoteApiEventArgs;
            if (e2 != null)
            {
                jobRemoteDataRows = null;
                jobRemoteJobNumber = 0;
                jobRemoteDataRows = dsLocalJobData.Tables["job"].Select(string.Format("j_jnumber = {0}", e2.strInfo));
                if (jobRemoteDataRows == null)
                {
                    return;
                }
                if (jobRemoteDataRows.Count() == 0)
                {
                    return;
                }
                jobRemoteJobNumber = Utility.GetSafeInt(e2.strInfo);
                if (jobRemoteJobNumber == 0)
                {
                    return;
                }

                // The job is started later by the timer callback, not in this call.
                StartRemoteTimer(startSelectedJobByTimer);
            }
        }

        private void startSelectedJobByTimer(object state)
        {
            // Stops the periodic timer before the job starts, so StartJob runs only once.
            StopRemoteTimer(state);
            // Uses the row and number stored by startSelectedJobByRemote.
            StartJob(jobRemoteJobNumber, jobRemoteDataRows[0]);
        }

        public void StartNextJobByRemote()
        {
            StartRemoteTimer(startNextJobByTimer);
        }

        private void startNextJobByTimer(object state)
        {
            StopRemoteTimer(state);
            StartNextJob();
        }

        public void startSelectedJob(EventArgs e)
        {
            if (StartJobCheck())
            {
                DataRow dr;
                int jNumber;

                // A non-null e is read as mouse event args. A hit on something other than a data
                // row, such as a group row or header, has a negative handle and aborts.
                if (e != null)
                {
                    var mouseEvents = e as System.Windows.Forms.MouseEventArgs;
                    GridHitInfo hitInfo;
                    hitInfo = gridJobsView1.CalcHitInfo(mouseEvents.X, mouseEvents.Y);
                    if (hitInfo.RowHandle < 0)
                    {
                        return;
                    }
                }

                // In the grid view exactly one selected row is required. In the layout view the
                // focused row is used.
                if (gridJobs.DefaultView.Name == gridJobsView1.Name)
                {
                    int[] rows;
                    rows = gridJobsView1.GetSelectedRows();
                    if (rows.GetLength(0) != 1)
                    {
                        System.Media.SystemSounds.Exclamation.Play();
                        return;
                    }
                    dr = gridJobsView1.GetDataRow(rows[0]);
                }
                else
                {
                    int rows = gridJobsView1.GetDataSourceRowIndex(gridJobsView1.FocusedRowHandle);
                    dr = layoutView1.GetFocusedDataRow();
                }
                jNumber = (int)dr["J_JNUMBER"];
                // An on-hold job is refused with a sound and a message.
                if ((bool)dr["J_ONHOLD"])
                {
                    SystemSounds.Exclamation.Play();
                    ShowErrorMessage(LangStrings.JobOnHoldError, MessageBoxButtons.OK);
                    return;
                }
                StartJob(jNumber, dr);
            }
        }

        /// <summary>
        /// Start the next job from the job list
        /// Call this when
        /// - the start next job button is pressed
        /// - a job is completed and Typist user is online
        /// If Typist user is online, ask the server to provide the job and then open the file.
        /// If Typist user is offline, then get the job off the existing job list.
        ///
        /// </summary>
        public async void StartNextJob()
        {
            Logger.Debug();

            // A next job can start only when nothing is being typed.
            if (currentJob.TypingStatus != TypingStatusEnum.NotTyping)
            {
                SystemSounds.Exclamation.Play();
                Logger.Error("Failed to start next job. Typist status needs to be not typing. Current typist status = {0}", currentJob.TypingStatus.ToString());
                return;
            }

            if (clsTypistSettings.OnLine)
            {
                Logger.Debug("Typist is online.");

                // The rejected jobs go to the server as a comma-separated list, such as "12,15".
                var rejectedJobsString = string.Join(",", rejectedJobs);

                Logger.Debug("Requesting to get next job.");
                // The result is disposed when the using block ends, after the row has been copied
                // into local tables.
                using (var result = await dataProviderClient.GetNextJobAsync(rejectedJobsString))
                {
                    if (result.ResultCode == Drabetia.Dictation.Core.Services.ServiceResultCode.Failed)
                    {
                        System.Media.SystemSounds.Exclamation.Play();
                        Logger.Error("Failed to get next job. Rejected jobs = {0}", rejectedJobsString);
                        return;
                    }

                    try
                    {
                        var adapter = new RecordsetDataAdapter();
                        var onlineDataTable = new System.Data.DataTable("Job");


                        // Fills a DataTable from the returned ADODB recordset and keys it on
                        // J_JNUMBER. An empty result plays a sound.
                        adapter.Fill(onlineDataTable, result.ResultValue.InnerRecordset);

                        onlineDataTable.PrimaryKey = new DataColumn[] { onlineDataTable.Columns["J_JNUMBER"] };
                        if (onlineDataTable.Rows.Count == 0)
                        {
                            SystemSounds.Exclamation.Play();
                            return;
                        }

                        // Only the first returned row is used. If it is not yet in the local Job
                        // table, it is merged in and looked up again.
                        var rows = dsLocalJobData.Tables["Job"].Select("J_JNUMBER = " + onlineDataTable.Rows[0]["J_JNUMBER"]);
                        if (rows.GetLength(0) == 0)
                        {
                            MergeColumns(dsLocalJobData.Tables["Job"], onlineDataTable);
                            rows = dsLocalJobData.Tables["Job"].Select("J_JNUMBER = " + onlineDataTable.Rows[0]["J_JNUMBER"]);
                        }

                        if (rows.GetLength(0) > 0)
                        {
                            // StartJob runs on a thread-pool thread with the looked-up row
                            // captured by the lambda, and this method returns at once.
                            ThreadPool.QueueUserWorkItem(o => StartJob(Utility.GetSafeInt(rows[0]["J_JNUMBER"]), rows[0]));
                        }
                        else
                        {
                            SystemSounds.Exclamation.Play();
                        }
                    }
                    catch (Exception ex)
                    {
                        DrabeTia.Libraries.Diagnostics.Logger.Warning("Error clsServerRequests_JobRecordsetComplete", ex);
                    }
                }

                return;
            }
            else
            {
                Logger.Debug("Typist is offline. Looking locally for a job.");

                // When offline, up to four searches run, each sorted by J_PRKEY and each used only
                // if the previous one found nothing. First, split jobs assigned to this user with
                // J_Split null or 12 long. Then in-allocate jobs with J_Split null or 12 long.
                // Then assigned split jobs with J_Split 8 long. Then in-allocate jobs with J_Split
                // 8 long. All of them exclude on-hold jobs.
                var

               jobsToDo = dsLocalJobData.Tables["Job"].Select(
                    "J_STATUS in (" + (int)Constants.TranStatus.TRAN_SPLITTED1 + "," + (int)Constants.TranStatus.TRAN_SPLITTED2 + ") and " +
                    "(J_Split is null or len(J_Split) = 12) and " +
                    "J_Trans = " + clsTypistSettings.UserId + " and " +
                    "J_Onhold = 0", "J_PRKEY");

                if (jobsToDo == null || jobsToDo.GetLength(0) == 0)
                {
                    jobsToDo = dsLocalJobData.Tables["Job"].Select(
                        $"J_STATUS = {(int)Constants.TranStatus.TRAN_INALLOCATE} and (J_Split is null or len(J_Split) = 12) and J_ONHOLD = 0", "J_PRKEY");
                }

                if (jobsToDo == null || jobsToDo.GetLength(0) == 0)
                {
                    jobsToDo = dsLocalJobData.Tables["Job"].Select(
                        "J_STATUS in (" + (int)Constants.TranStatus.TRAN_SPLITTED1 + "," + (int)Constants.TranStatus.TRAN_SPLITTED2 + ") and len(J_Split) = 8 and J_Trans = " + clsTypistSettings.UserId + " and J_Onhold = 0", "J_PRKEY");
                }

                if (jobsToDo == null || jobsToDo.GetLength(0) == 0)
                {
                    jobsToDo = dsLocalJobData.Tables["Job"].Select(
                        $"J_STATUS = {(int)Constants.TranStatus.TRAN_INALLOCATE} and len(J_Split) = 8  and J_ONHOLD = 0", "J_PRKEY");
                }

                // Starts the first row of the search that matched, the one with the lowest
                // J_PRKEY, on a thread-pool thread.
                if (jobsToDo.GetLength(0) > 0)
                {
                    ThreadPool.QueueUserWorkItem(o => StartJob(Utility.GetSafeInt(jobsToDo[0]["J_JNUMBER"]), jobsToDo[0]));
                    return;
                }
                else
                {
                    SystemSounds.Exclamation.Play();
                }
            }
        }

        private void previewSelectedJob()
        {
            if (!StartJobCheck())
            {
                return;
            }
            // Preview needs exactly one selected grid row. A false result from PreviewJob plays a
            // sound.
            var rows = gridJobsView1.GetSelectedRows();
            if (rows.GetLength(0) != 1)
            {
                SystemSounds.Exclamation.Play();
                return;
            }
            if (!currentJob.PreviewJob(Utility.GetSafeInt(gridJobsView1.GetRowCellValue(rows[0], gridJobsView1.Columns["J_JNUMBER"]))))
            {
                SystemSounds.Exclamation.Play();
            }
        }

        /// <summary>
        /// Refuses a start when the user may not select jobs or is already typing.
        /// </summary>
        private bool StartJobCheck()
        {
            if (!clsTypistSettings.AllowedToSelectJobs)
            {
                System.Media.SystemSounds.Exclamation.Play();
                return false;
            }
            if (currentJob.TypingStatus != TypingStatusEnum.NotTyping)
            {
                System.Media.SystemSounds.Exclamation.Play();
                return false;
            }
            // The selection count is checked only while the grid view is the default view, so the
            // layout view always passes this check.
            if (gridJobsView1.SelectedRowsCount != 1 && gridJobs.DefaultView.Name == gridJobsView1.Name)
            {
                System.Media.SystemSounds.Exclamation.Play();
                return false;
            }
            return true;
        }
    }
}
