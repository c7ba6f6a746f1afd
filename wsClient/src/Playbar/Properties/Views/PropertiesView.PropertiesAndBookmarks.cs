/*
 * Manages the job properties form's attachment, property card and bookmark tabs. Zip attachments
 * are picked through the job's attachment selector, added to currentJob.ZipFiles and shown with
 * cached shell icons. The property card view is filled from the first row of currentJob.JobTable,
 * and each committed edit saves, reloads and refreshes the job. Department and job type lookups
 * share LookupData, where a JOBTYPE–DEPTTYPE relation and a filter string limit job types to the
 * chosen department. Bookmark buttons and grid events send Goto, Insert, Edit, Remove and play
 * commands to currentJob.AudioMethods, and selection changes travel out through the event
 * aggregator and back into the grid via OnSelectedBookmarkHasChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevExpress.Data;
using DevExpress.Export;
using DevExpress.Printing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.Layout.Engine;

using DrabeTia.Client;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.Bookmarks;
using Drabetia.Client.Bookmarks;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Windows.InputDevice;
using DrabeTia.Client.Windows;
using DrabeTia.Libraries.Diagnostics;


namespace DrabeTia.Client.Playbar.Properties.Views
{
    public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, IBookmarksView
    {
        /// <summary>
        /// Lets the user pick files for the job's zip, adds each to currentJob.ZipFiles and
        /// refreshes the grid. The selector returns either blank text, which adds nothing, a single
        /// path, or a NUL-separated list whose first entry is a directory and whose other entries
        /// are file names in it. Any of these may carry a "[LINK]" prefix, which adds the files as
        /// links.
        /// </summary>
        private void zipAddFiles()
        {
            string zipFilenames = string.Empty;
            //Don't let them add to the zip file if the current job type doesnt support the attachment type as it wont be viewable in the jobtype.
            if (!currentJob.GetAttachment.SupportsAttachments())
            {
                // An unsupported job type only gets an audible warning; nothing is added and no
                // message is shown.
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }
            // This is recorded before anything is added because an empty grid must be rebound
            // afterwards rather than just refreshed.
            bool gridWasEmpty = false;
            if (currentJob.ZipFiles.Count == 0)
            {
                gridWasEmpty = true;
            }
            DrabeTia.Client.clsAttachments attachmentsForm = new DrabeTia.Client.clsAttachments();
            // The selector is given the job's author, department and job type IDs and the values
            // of all five user fields.
            attachmentsForm.SetData(currentJob.Author("A_ID"), currentJob.Department("D_ID"), currentJob.Jobtype("JT_ID"), currentJob.UserField(1, "J_USER"), currentJob.UserField(2, "J_USER"), currentJob.UserField(3, "J_USER"), currentJob.UserField(4, "J_USER"), currentJob.UserField(5, "J_USER"));
            zipFilenames = currentJob.GetAttachment.SelectAttachment(attachmentsForm);
            if (zipFilenames.Trim().Length > 0)
            {
                bool Link = false;
                // The "[LINK]" marker is stripped so the rest can be split, and the single Link
                // flag then applies to every file in this selection.
                if (zipFilenames.Substring(0, 6).CompareTo("[LINK]") == 0)
                {
                    Link = true;
                    zipFilenames = zipFilenames.Substring(6, zipFilenames.Length - 6);
                }

                // Example: "C:\Docs\0a.txt\0b.txt" splits into three entries and adds
                // C:\Docs\a.txt and C:\Docs\b.txt. One entry on its own is used as a full path.
                string[] arrFilenames = zipFilenames.Split('\0');
                if (arrFilenames.Length == 1)
                {
                    currentJob.ZipAddFile(arrFilenames[0], Link);
                }
                else
                {
                    string directory = arrFilenames[0];
                    // The loop starts at 1 because entry 0 is the directory, not a file.
                    for (int i = 1; i <= arrFilenames.Length - 1; i++)
                    {
                        currentJob.ZipAddFile(Path.Combine(directory, arrFilenames[i]), Link);
                    }
                }

                if (gridWasEmpty)
                {
                    // Setting null first forces the grid to rebind to the collection, which was
                    // empty when it was last bound.
                    gridZipFiles.DataSource = null;
                    gridZipFiles.DataSource = currentJob.ZipFiles;
                }
                else
                {
                    gridViewZipFiles.RefreshData();
                }
            }
        }

        /// <summary>
        /// Returns the imageList1 index of the small shell icon for the file's extension, or -1
        /// when there is no usable extension. Each extension is looked up in the shell only once
        /// and then cached in fileExtensionImageIndex, so later files with the same extension reuse
        /// that index.
        /// </summary>
        private int zipGetFileTypeImage(string fileName)
        {
            IntPtr result = default(IntPtr);
            PlaybarJob.SHFILEINFO shinfo = new PlaybarJob.SHFILEINFO();
            string extension = Path.GetExtension(fileName);
            // Path.GetExtension includes the dot, so a length under 2 means there is no extension
            // or only a bare dot.
            if (extension.Length < 2) {
                return -1;
            }
            // Add a file type icon to the image list
            if (fileExtensionImageIndex.ContainsKey(extension)) {
                return Convert.ToInt32(fileExtensionImageIndex[extension]);
            }

            // SHGetFileInfo with SHGFI_ICON | SHGFI_SMALLICON fills shinfo.hIcon with the file's
            // small associated icon. The returned value held in result is not used afterwards.
            result = PlaybarJob.Win32.SHGetFileInfo(fileName, 0, ref shinfo,
                (uint)Marshal.SizeOf(shinfo), PlaybarJob.Win32.SHGFI_ICON | PlaybarJob.Win32.SHGFI_SMALLICON);

            imageList1.Images.Add(Icon.FromHandle(shinfo.hIcon));
            // The icon was just appended, so its index is Count - 1. For example, with 3 icons
            // already in the list the new one gets index 3.
            fileExtensionImageIndex.Add(extension, imageList1.Images.Count - 1);
            return imageList1.Images.Count - 1;
        }

        /// <summary>
        /// Reports whether the selected zip row is a hidden file. No selection, an empty or invalid
        /// selection, and any exception all return true, so uncertain cases count as hidden.
        /// </summary>
        private bool zipIsSelectedRowHiddenFile()
        {
            try {
                if (gridViewZipFiles.SelectedRowsCount == 0) {
                    return true;
                }
                int[] selectedRows = gridViewZipFiles.GetSelectedRows();
                if ((selectedRows.GetLength(0) == 0) || (gridViewZipFiles.IsValidRowHandle(selectedRows[0]) == false)) {
                    return true;
                }
                // When several rows are selected, only the first selected row is checked.
                ZipFile zipFile = (ZipFile)gridViewZipFiles.GetRow(selectedRows[0]);
                return zipFile.HiddenFile;

            } catch (Exception ex) {
                Logger.Error("Error in zipIsSelectedRowHiddenFile", ex);
                return true;
            }

        }
        /// <summary>
        /// Supplies values for the card view's unbound columns from row 0 of currentJob.JobTable.
        /// Confidential, user and notes fields are matched but given no value here. Date and
        /// duration columns are converted for display, and phone and email come from the job's
        /// author. Any failure is logged as a warning.
        /// </summary>
        private void cardViewProperties_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            //To Display non Editable Job properties in the Job Properties tab
            try {
                var jobTable = currentJob.JobTable;
                    if (e.IsGetData) {
                    switch (e.Column.FieldName) {
                        case "J_USER1CONFIDENTIAL":
                        case "J_USER2CONFIDENTIAL":
                        case "J_USER3CONFIDENTIAL":
                        case "J_USER4CONFIDENTIAL":
                        case "J_USER5CONFIDENTIAL":
                        case "J_NOTESCONFIDENTIAL":
                        case "J_USER1":
                        case "J_USER2":
                        case "J_USER3":
                        case "J_USER4":
                        case "J_USER5":
                        case "J_NOTES":
                            break;
                        case "J_STDATE_LOCAL":
                        case "J_CODATE_LOCAL":
                        case "J_REDATE_LOCAL":
                            // For the three date columns, the column's Tag names the JobTable
                            // column to read. Its server time is converted to local time, and a
                            // missing column or null value leaves the cell unset.
                            if (jobTable.Columns.Contains(Convert.ToString(e.Column.Tag)) && !jobTable.Rows[0].IsNull(Convert.ToString(e.Column.Tag))) {
                                e.Value = currentJob.MainForm.ServerTimeToLocalTime((DateTime)jobTable.Rows[0][Convert.ToString(e.Column.Tag)]);
                            }
                            break;
                        case "J_LENGTH_LOCAL":
                            if (jobTable.Columns.Contains("J_LENGTH") && !jobTable.Rows[0].IsNull("J_LENGTH")) {
                                e.Value = currentJob.MainForm.FormatLengthToHHMMSS((int)jobTable.Rows[0]["J_LENGTH"]);
                            }
                            break;
                        case "J_TRANTIME_LOCAL":
                            if (jobTable.Columns.Contains("J_TRANTIME") && !jobTable.Rows[0].IsNull("J_TRANTIME")) {
                                // The TRANTIME_TOUCHED marker is shown as the numeric
                                // TRANTIME_NOTSET value instead of being formatted. Any other
                                // value is formatted as HH:MM:SS, like J_LENGTH.
                                e.Value = ((int)jobTable.Rows[0]["J_TRANTIME"] == (int) eJOB_UPDATES.TRANTIME_TOUCHED
                                    ? (object)(int) eJOB_UPDATES.TRANTIME_NOTSET
                                    : currentJob.MainForm.FormatLengthToHHMMSS((int)jobTable.Rows[0]["J_TRANTIME"]));
                            }
                            break;
                        case "J_LENGTH_MINS_LOCAL":
                            if (jobTable.Columns.Contains("J_LENGTH") && !jobTable.Rows[0].IsNull("J_LENGTH")) {
                                // J_LENGTH is divided by 60.0 and rounded to one decimal. For
                                // example, 100 gives 1.666… and shows as 1.7.
                                e.Value = Math.Round(Convert.ToInt32(jobTable.Rows[0]["J_LENGTH"]) / 60.0, 1);
                            }
                            break;
                        case "J_DOWNLOADED":
                            if (jobTable.Columns.Contains("J_JNUMBER")) {
                                // The value is whether an audio file exists for the job number.
                                // Only the column's presence is checked before the cast.
                                e.Value = currentJob.MainForm.AudioFileExists((int)jobTable.Rows[0]["J_JNUMBER"]);
                            }
                            break;
                        case "A_WPHONE":
                            e.Value = currentJob.Author("A_WPHONE");
                            break;
                        case "A_EMAIL":
                            e.Value = currentJob.Author("A_EMAIL");
                            break;
                    }
                }

            } catch (Exception ex) {
                Logger.Warning("Error in cardViewProperties_CustomUnboundColumnData assigning unbound data", ex);
            }

        }
        /// <summary>
        /// Shows a message box with an error icon, captioned "Drabetia" and using the given
        /// buttons, and returns the button the user chose.
        /// </summary>
        public DialogResult ShowErrorMessage(string message, MessageBoxButtons buttons)
        {
            string drabetia = "Drabetia";

            DialogResult result;

            try {
                drabetia = "Drabetia";
            } catch (Exception e) {
                Logger.Error("Couldn't get the resource string with ID of 102 in ShowErrorMessage.", e);
            }
            result = MessageBox.Show(message, drabetia, buttons, MessageBoxIcon.Error);


            return result;
        }

        /// <summary>
        /// Every committed card edit saves the whole job, reloads it and refreshes the card, so the
        /// derived unbound columns show the saved data. If save or reload fails, the error is shown
        /// and rethrown to the outer handler, which logs it. In that case the priority event below
        /// is not fired.
        /// </summary>
        private void cardViewProperties_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try {
                try {
                    SaveProperties();
                    LoadProperties(currentJob);
                    cardViewProperties.RefreshData();
                } catch (Exception ex) {
                    Logger.Error(ex);
                    ShowErrorMessage(ex.Message, MessageBoxButtons.OK);

                    throw;
                }

                if (e.Column.FieldName == "J_PRIORITY") {
                    // A priority change fires an integration event: JobPriorityUrgent for
                    // PRI_URGENT and JobPriorityNormal for any other value.
                    if ((int) e.Value == (int) ePriorities.PRI_URGENT) {
                        currentJob.MainForm.FireIntegrationEvent(eTypistEvents.JobPriorityUrgent, string.Empty);
                    } else {
                        currentJob.MainForm.FireIntegrationEvent(eTypistEvents.JobPriorityNormal, string.Empty);
                
                    }
            
                }
            } catch (Exception outerEx) {
                Logger.Error("Error in cardViewProperties_CellValueChanged", outerEx);
            }

        }

        /// <summary>
        /// Only save is 'dirty'
        /// </summary>
        public void SaveProperties()
        {
            // Closing the active editor first pushes a pending in-place edit into the row. When
            // UpdateCurrentRow returns false, or there is no current job, nothing is saved.
            cardViewProperties.CloseEditor();
            if (cardViewProperties.UpdateCurrentRow()) {
                if (currentJob != null) {
                    currentJob.PropertiesSave();
                }

            }
        }

        /// <summary>
        /// The edited target date is written back to J_STDATE in server time only for users with
        /// manage or advanced allocation rights. For other users the JobTable is not changed.
        /// </summary>
        private void repositoryItemDateEditTargetDate_EditValueChanged(object sender, EventArgs e)
        {
            //Is the user allowed to change the reporting date - only if he has update rights
            if (currentJob.ClsTypistSettings.AllowedToManage > 0 || currentJob.ClsTypistSettings.AllowedAdvancedAllocation) {
                DateEdit thisEdit = (DateEdit)sender;
                currentJob.JobTable.Rows[0]["J_STDATE"] = currentJob.MainForm.LocalTimeToServerTime((DateTime)thisEdit.EditValue);
            }

        }

        /// <summary>
        /// Opens the default mail handler addressed to the author, with the card caption in the
        /// subject, then moves focus to the notes column. The wait cursor is cleared in finally, so
        /// it is reset even when the launch fails.
        /// </summary>
        private void repositoryItemTextEditEmail_Click(object sender, EventArgs e)
        {
            try {
                string emailAddress = currentJob.Author("A_EMAIL").ToString();

                if (emailAddress.Length > 0) {
                    this.UseWaitCursor = true;

                    string mailspec = "mailto:" + emailAddress + "?subject=Drabetia " + cardViewProperties.GetCardCaption(cardViewProperties.FocusedRowHandle);
                    Process.Start(mailspec);
                }
                cardViewProperties.FocusedColumn = cardViewProperties.Columns["J_NOTES"];

            } catch (Exception ex) {
                Logger.Error("Error in repositoryItemTextEditEmail_Click", ex);
            } finally {
                this.UseWaitCursor = false;
            }

        }





        public bool BookmarksViewVisible
        {
            // The bookmarks tab's visibility is read from and written to xtraTabPage3.
            get => xtraTabPage3.PageVisible;
            set => xtraTabPage3.PageVisible = value;
        }

        /// <summary>
        /// This method and JobAudioPlayingStopped keep the bookmark play button's caption in step
        /// with the job's audio playback.
        /// </summary>
        public void JobAudioPlayingStarted()
        {
            SetPlayButtonTextToStop();
        }

        public void JobAudioPlayingStopped()
        {
            SetPlayButtonTextToPlay();
        }
        /// <summary>
        /// In the case where the form may no longer be wired to LookupData we should swap that out for our bindingsource
        /// </summary>
        private void AssignLookupDataSources()
        {
            //make sure we actually have our models to work with...
            if (currentJob == null || currentJob.LookupData == null) return;

            // Author, department, typist and typist group lookups bind directly to LookupData
            // tables. Job type goes through bindingSourceJobType so that it can be filtered by
            // department.
            repositoryItemLookUpEditAuthor.DataSource = currentJob.LookupData.Tables["AUTHOR"];
            repositoryItemLookUpEditDepartment.DataSource = currentJob.LookupData.Tables["DEPT"];
            repositoryItemLookUpEditTypist.DataSource = currentJob.LookupData.Tables["TRANS"];
            //May not be present, if trading compaines are not existent
            repositoryItemLookUpEditTypistGroup.DataSource = currentJob.LookupData.Tables["TRANGRP"];

            // direct the LOOKUPEDIT control for Document Type to use 'bindingSourceJobType'
            repositoryItemLookUpEditJobtype.DataSource = bindingSourceJobType;

            // ====================================================================================
            // Now relate JOBTYPE with DEPTTYPE so that we can filter on the job types available  
            // for the assigned department - EXACTLY as this is done in the 'Job Details' window.
            //======================================================================================
            currentJob.LookupData.Relations.Clear();
            // Existing relations are cleared first, so repeated calls do not add a second relation
            // with the same name, which DataRelationCollection.Add would reject. The relation
            // makes JOBTYPE the parent of DEPTTYPE, matching JT_ID to DT_JOBTYPE.
            DataRelation rel = new DataRelation("relJobTypeDJobType", currentJob.LookupData.Tables["JOBTYPE"].Columns["JT_ID"], currentJob.LookupData.Tables["DEPTTYPE"].Columns["DT_JOBTYPE"]);
            currentJob.LookupData.Relations.Add(rel);
            // we need to add a Column 'JT_NAME' to the table 'DEPTTYPE'
            // since we need to display that column in the Job Types grid
            // and it is missing from the ERN model.
            if (currentJob.LookupData.Tables["DEPTTYPE"].Columns["JT_NAME"] == null) {
                // The expression "Parent.JT_DESC" reads through the relation added just above, so
                // this column must be created after it. It is added only when the table does not
                // already have a JT_NAME column.
                currentJob.LookupData.Tables["DEPTTYPE"].Columns.Add(new DataColumn("JT_NAME", typeof(string), "Parent.JT_DESC"));
            }
            // wire the BindingSource 'bindingSourceJobType' to the dataset
            bindingSourceJobType.DataSource = currentJob.LookupData;
            // select the 'DEPTTYPE' table in the lookup dataset  to display
            // as the data source in the BindingSource 'bindingSourceJobType'
            bindingSourceJobType.DataMember = "DEPTTYPE";
            // and we are done!
        }

        /// <summary>
        /// Builds the bindingSourceJobType filter. Example: deptId 4, jobTypeId 9 not valid for
        /// dept 4, DEPTTYPE's first row for type 9 under dept 2, and deptBoxHasChanged false gives
        /// "DT_DEPTID = 4 or (DT_JOBTYPE = 9 and DT_DEPTID = 2)". Both callers in this file pass
        /// true, so they get "DT_DEPTID = 4".
        /// </summary>
        private string GetJobTypeFilterString(int deptId, int jobTypeId, bool deptBoxHasChanged)
        {
            //the "default filter" (i.e. the return value of this procedure) is meant
            //to extract only Job Types which are valid for the current User's Department.
            //Here are the cases to contemplate:
            //    a) If the selected Job type ("JT") is valid for the User's Department
            //       -> then everything is OK: simply filter by the current User's Department.
            //    b) If the current User's Department has changed
            //       -> then everything is OK: simply filter by the current User's Department.
            //    c) If the selected Job Type ("JT") is not valid for the current User's Department
            //       -> then the default filter should return the combination:
            //              - selected Job Type / currently selected job department
            //          This combination would be NOT be filtered out by the default filter.
            string defaultFilterString = "DT_DEPTID = " + deptId.ToString();
            //Let's ascertain whether the Job Type is valid for the current User's Dept. (i.e. (a) or not (c) ?)
            bool jobTypeValidForDept = DeptJobTypeValidator.IsValidDeptJobTypeCombo(currentJob.LookupData, deptId, jobTypeId);
            //Let's quit altogether for either case (a) or (b).
            if (jobTypeValidForDept || deptBoxHasChanged) {
                return defaultFilterString;
            }
            //Otherwise, we are in case (c); therefore we need to find a 'DEPTTYPE' row in the tale
            DataRow dtRow = currentJob.LookupData.Tables["DEPTTYPE"].Rows.Cast<DataRow>().
                            Where(x => Convert.ToInt32(x["DT_JOBTYPE"]) == jobTypeId).FirstOrDefault();
            //Now we are ready to build up an additional filter and concatenate it with the default one,
            //which would extract only Job Types valid for the current User's Dept.
            if (dtRow == null) {
                //in case this Job Type, which is not valid for the current User's Dept., is not
                //listed in the 'DEPTTYPE' table... Strange thing could have happened in the DB...
                return defaultFilterString;
            }
            //So, let's build up an additional filter for that Job Type...
            int deptIdOfTypeInTheTable = Convert.ToInt32(dtRow["DT_DEPTID"]);
            // string.Format fills {0} and {1} with the column names. Only the first DEPTTYPE row
            // for this job type is used.
            string filter = string.Format(defaultFilterString +
                                " or ({0} = " + jobTypeId.ToString() + " and {1} = " + deptIdOfTypeInTheTable.ToString() + ")",
                                           "DT_JOBTYPE", "DT_DEPTID");
            //OK, now we are ready to go home:
            return filter;
        }

        private void propertiesSetReadOnly()
        {
            // itemUrgent is true when the user may not edit jobs, and it makes the department, job
            // type and priority editors read-only.
            var itemUrgent = !currentJob.ClsTypistSettings.AllowedToEditJobs;

            if (!itemUrgent && (currentJob.ClsTypistSettings.AllowedToManage > 0 || currentJob.ClsTypistSettings.AllowedAdvancedAllocation)) {
                // The target date stays editable only for users who may edit jobs and also have
                // manage or advanced allocation rights.
                cardViewProperties.Columns["J_STDATE_LOCAL"].RealColumnEdit.ReadOnly = false;
            } else {

                //Changing the filter to readonly
                RepositoryItemDateEdit readOnly_editState = new RepositoryItemDateEdit();
                readOnly_editState.ShowDropDown = ShowDropDown.Never;
                readOnly_editState.Buttons.Clear();
                readOnly_editState.ReadOnly = true;

                cardViewProperties.Columns["J_STDATE_LOCAL"].RealColumnEdit.ReadOnly = true;
                // Otherwise the column gets a new read-only date editor with no buttons and no
                // dropdown, so the calendar cannot be opened.
                cardViewProperties.Columns["J_STDATE_LOCAL"].ColumnEdit = readOnly_editState;
            }
            cardViewProperties.Columns["J_DEPT"].RealColumnEdit.ReadOnly = itemUrgent;
            cardViewProperties.Columns["J_JOBTYPE"].RealColumnEdit.ReadOnly = itemUrgent;
            cardViewProperties.Columns["J_PRIORITY"].RealColumnEdit.ReadOnly = itemUrgent;
        }
        /// <summary>
        /// Shows the first UserFieldsCount of the five J_USERn columns, each captioned from
        /// JT_UDESC and tagged with the field's COLUMN value. For example, a count of 2 shows
        /// J_USER1 and J_USER2 and hides J_USER3 to J_USER5.
        /// </summary>
        private void propertiesSetupUserFields()
        {
            GridColumn userCol;
            for (int i = 1; i <= 5; i++) {
                userCol = cardViewProperties.Columns["J_USER" + Convert.ToString(i)];
                if (i <= Convert.ToInt32(currentJob.UserFieldsCount)) {
                    userCol = cardViewProperties.Columns["J_USER" + Convert.ToString(i)];
                    userCol.Visible = true;
                    userCol.Caption = (string)currentJob.UserField(i, "JT_UDESC");
                    userCol.Tag = currentJob.UserField(i, "COLUMN");
                } else {
                    userCol.Visible = false;
                }
            }
        }

        #region Bookmarks

        private void btnBookmarkPlayState_ItemClick(object sender, ItemClickEventArgs e)
        {
            try {
                // The button toggles playback: when audio is stopped it plays from the selected
                // bookmark, otherwise it pauses.
                if (currentJob.AudioState == AudioStates.stopped) {
                    PlayBookmarkStart(getCurrentSelectedBookmark());
                } else {
                    PlayBookmarkStop();
                }
            } catch (Exception ex) {
                Logger.Error("Error in btnBookmarkPlayState_ItemClick", ex);
            }

        }

        /// <summary>
        /// Called by the bookmark grid view's double-click. A null selection still starts playback
        /// from the current position.
        /// </summary>
        private void PlaySelectedBookmark()
        {
            try {
                PlayBookmarkStart(getCurrentSelectedBookmark());
            } catch (Exception ex) {
                Logger.Error("Error in btnBookmarkPlayState_ItemClick", ex);
            }
        }


        private void btnBookmarkAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            try {
                AddBookmarkBookmark();
            } catch (Exception ex) {
                 Logger.Error("Error in btnBookmarkAdd_ItemClick", ex);
            }

        }

        /// <summary>
        /// The focused row handle is mapped to its data source index before publishing, so the
        /// index matches the bookmark list even when the grid is sorted.
        /// </summary>
        private void gridControlBookmarks_DoubleClick(object sender, EventArgs e)
        {
            try {
                if (bookmarksBindingSource.DataSource == null) return;
                if (gridViewBookmarks.IsValidRowHandle(gridViewBookmarks.FocusedRowHandle)) {
                    ChangeCurrentSelectedBookmark(gridViewBookmarks.GetDataSourceRowIndex(gridViewBookmarks.FocusedRowHandle));
                }
            } catch (Exception ex) {
                Logger.Error("Error in gridControlBookmarks_DoubleClick", ex);
            }

        }

        private void gridControlBookmarks_Click(object sender, EventArgs e)
        {
            // A single click publishes the focused row as the selected bookmark, using the same
            // checks as a double-click.
            changeSelectedBookmark(gridViewBookmarks.FocusedRowHandle);
        }

        private void changeSelectedBookmark(int row)
        {
            try {
                if (bookmarksBindingSource.DataSource == null) return;
                if (gridViewBookmarks.IsValidRowHandle(row))
                {
                    ChangeCurrentSelectedBookmark(gridViewBookmarks.GetDataSourceRowIndex(row));
                }
            } catch (Exception ex) {
                Logger.Error("Error in OnSelectedBookmarkHasChanged", ex);
            }

        }

       
        private void btnBookmarkEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            try {
                EditBookmarkCurrentSelectedBookmark(getCurrentSelectedBookmark());
            } catch (Exception ex) {
                Logger.Error("Error in btnBookmarkEdit_ItemClick", ex);
            }
        }

        private void btnBookmarkRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            try {
                DeleteBookmark(getCurrentSelectedBookmark());
            } catch (Exception ex) {
                Logger.Error("Error in btnBookmarkRemove_ItemClick", ex);
            }
        }
        /// <summary>
        /// Turns off the 'auto' expanding of the gridview
        /// first line
        /// </summary>
        private void gridViewBookmarks_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // For the first visible column, the master-detail expand button is removed on rows
            // that have no detail rows.
            if (e.Column.VisibleIndex == 0 && view.IsMasterRowEmpty(e.RowHandle))
                (e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo).CellButtonRect = Rectangle.Empty;
        }

        private void gridViewBookmarks_DoubleClick(object sender, EventArgs e)
        {
            PlaySelectedBookmark();
        }

        #endregion


        /// <summary>
        /// Returns the bookmark behind the focused row. A negative data source index, meaning no
        /// focused data row, or any exception returns null, and callers treat null as "no
        /// bookmark".
        /// </summary>
        private IJobBookmark getCurrentSelectedBookmark()
        {
            try {
                int currentSelectedIndex = gridViewBookmarks.GetDataSourceRowIndex(gridViewBookmarks.FocusedRowHandle);
                if (currentSelectedIndex < 0 || currentSelectedIndex > Bookmarks.Count) {
                    return null;
                }
                return Bookmarks[currentSelectedIndex];

            } catch (Exception e) {
                Logger.Error("Error in getCurrentSelectedBookmark(), was unable to return data grid selected index", e);
                return null;
            }

        }

        /// <summary>
        /// The "&amp;" prefix makes the first letter of the caption the button's keyboard mnemonic.
        /// </summary>
        private void SetPlayButtonTextToPlay() => btnBookmarkPlayState.Caption = "&" + LangStrings.ButtonPlayDisplayName;

        private void SetPlayButtonTextToStop() => btnBookmarkPlayState.Caption = "&" + LangStrings.ButtonStopDisplayName;


        /// <summary>
        /// Follows a selection published elsewhere by focusing and selecting the matching grid row.
        /// A call from another thread is passed to the UI thread with Invoke, which re-enters this
        /// method. An index of -1, or the index already focused, leaves the grid unchanged, so a
        /// selection that started in this grid is not applied a second time.
        /// </summary>
        internal void OnSelectedBookmarkHasChanged(SelectedBookmarkHasChangedEventArgs selectedBookmarkHasChangedEventArgs)
        {
            //Keep the UI in sync 
            try {
                if (InvokeRequired) {
                    Invoke(new Action<SelectedBookmarkHasChangedEventArgs>(OnSelectedBookmarkHasChanged), selectedBookmarkHasChangedEventArgs);
                    return;
                }
                int currentSelectedFromGridview = gridViewBookmarks.GetDataSourceRowIndex(gridViewBookmarks.FocusedRowHandle);

                if (selectedBookmarkHasChangedEventArgs.Index != -1 && selectedBookmarkHasChangedEventArgs.Index != currentSelectedFromGridview) {
                    // GetRowHandle converts the data source index back into the view's row handle,
                    // so sorting does not shift the selection.
                    int row = gridViewBookmarks.GetRowHandle(selectedBookmarkHasChangedEventArgs.Index);
                    gridViewBookmarks.FocusedRowHandle = row;
                    gridViewBookmarks.SelectRange(row, row);
                }
            } catch (Exception ex) {
                Logger.Error("Error in OnSelectedBookmarkHasChanged", ex);
            }

        }

        /// <summary>
        /// No UI change is made when the playing bookmark changes.
        /// </summary>
        internal void OnPlayingBookmarkHasChanged(CurrentPlayingBookmarkHasChangedEventArgs currentPlayingBookmarkHasChangedEventArgs)
        {
        }




        /// <summary>
        /// Editing is done by the audio layer in two steps: Goto moves to the bookmark by Id, then
        /// BookmarkEdit acts on the bookmark now current, so the order matters. A null bookmark or
        /// missing model does nothing, and errors are shown through the main form.
        /// </summary>
        internal void EditBookmarkCurrentSelectedBookmark(IJobBookmark bookmark)
        {
            try {

                if (bookmarksBindingSource.DataSource == null) {
                    Logger.Warning("Attempting to edit a bookmark while model is null, Attempt will be ignored");
                    return;
                }
                if (bookmark == null) {
                    return;
                }

                currentJob.AudioMethods(audioFunction.BookmarkGoto, bookmark.Id);
                currentJob.AudioMethods(audioFunction.BookmarkEdit);
            } catch (Exception e) {
                currentJob.MainForm.ShowErrorMessage(e.Message, MessageBoxButtons.OK);
            }

        }
        /// <summary>
        /// Inserting goes through the audio layer. ResetBindings(false) then makes the grid re-read
        /// the list's values without rebuilding its columns.
        /// </summary>
        internal void AddBookmarkBookmark()
        {

            try {
                if (bookmarksBindingSource.DataSource == null) {
                    Logger.Warning("Attempting to add a bookmark while model is null, Attempt will be ignored");
                    return;
                }

                currentJob.AudioMethods(audioFunction.BookmarkInsert);

                bookmarksBindingSource.ResetBindings(false);


            } catch (Exception e) {
                currentJob.MainForm.ShowErrorMessage(e.Message, MessageBoxButtons.OK);
            }


        }
        /// <summary>
        /// The bookmark's voice note file is deleted first, then Goto and Remove run in that order
        /// and the grid is refreshed. If the file deletion throws, the bookmark stays and the error
        /// is shown.
        /// </summary>
        internal void DeleteBookmark(IJobBookmark bookmark)
        {
            try {
                if (bookmarksBindingSource.DataSource == null) {
                    Logger.Warning("Attempting to delete a bookmark while model is null, Attempt will be ignored");
                    return;
                }
                if (bookmark == null) {
                    return;
                }
                //necessary to remove the voice note so we don't have lots of them in the job.zip file.
                var vnFile = GetVoiceNoteFilename(bookmark.Id);
                if (!string.IsNullOrEmpty(vnFile)) {
                    File.Delete(vnFile);
                }

                currentJob.AudioMethods(audioFunction.BookmarkGoto, bookmark.Id);
                currentJob.AudioMethods(audioFunction.BookmarkRemove);

                bookmarksBindingSource.ResetBindings(false);
            } catch (Exception e) {
                currentJob.MainForm.ShowErrorMessage(e.Message, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// If the bookmark is null or the model is missing, no Goto is sent, and PlayStart plays
        /// from wherever the audio currently is.
        /// </summary>
        internal void PlayBookmarkStart(IJobBookmark bookmark)
        {
            try {
                if (bookmarksBindingSource.DataSource == null) {
                    Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                    bookmark = null;
                }

                if (bookmark != null) {
                    currentJob.AudioMethods(audioFunction.BookmarkGoto, bookmark.Id);
                }


                currentJob.AudioMethods(audioFunction.PlayStart);

            } catch (Exception e) {
                currentJob.MainForm.ShowErrorMessage(e.Message, MessageBoxButtons.OK);
            }

        }

        internal void PlayBookmarkStop()
        {
            try {
                // Unlike the other bookmark actions, a missing model here is only logged, and the
                // pause is still sent.
                if (bookmarksBindingSource.DataSource == null) {
                    Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                }

                currentJob.AudioMethods(audioFunction.PlayPause);


            } catch (Exception e) {
                currentJob.MainForm.ShowErrorMessage(e.Message, MessageBoxButtons.OK);
            }

        }


        /// <summary>
        /// Selecting a bookmark does not change the grid directly. It publishes the index on the
        /// event aggregator. A missing event is raised as a BookmarksException and ends up in the
        /// error message box.
        /// </summary>
        internal void ChangeCurrentSelectedBookmark(int index)
        {

            try {
                if (bookmarksBindingSource.DataSource == null) {
                    Logger.Warning("Attempting to change current selected bookmark while model is null, Attempt will be ignored");
                    return;
                }

                CurrentSelectedBookmarkChangedEvent currentSelectedBookmarkChangedEvent = eventAggregator.GetEvent<CurrentSelectedBookmarkChangedEvent>();
                if (currentSelectedBookmarkChangedEvent == null) {
                    throw new BookmarksException("Could not get CurrentSelectedBookmarkChangedEvent from the aggregator");
                }

                currentSelectedBookmarkChangedEvent.Publish(new CurrentSelectedBookmarkChangedEventArgs(index));

            } catch (Exception e) {
                currentJob.MainForm.ShowErrorMessage(e.Message, MessageBoxButtons.OK);
            }

        }
        

        private void repositoryItemLookUpEditJobtype_EditValueChanged(object sender, EventArgs e)
        {
            // The department is read from the card's first data row and combined with the newly
            // chosen job type to refilter the job type list.
            int deptId = Convert.ToInt32(this.cardViewProperties.GetDataRow(0)["J_DEPT"]);
            LookUpEdit editor = sender as LookUpEdit;
            if (editor == null) {
                Logger.Error("Could not retrieve LookupEdit from the repositorylookupedit control.  Method = repositoryItemLookUpEditJobtype_EditValueChanged");
                return;
            }
            int jobTypeId = Convert.ToInt32(editor.EditValue);
            this.bindingSourceJobType.Filter = this.GetJobTypeFilterString(deptId, jobTypeId, true);
        }

        private void repositoryItemLookUpEditDepartment_EditValueChanged(object sender, EventArgs e)
        {
            // The job type is read from the card's first data row and combined with the newly
            // chosen department.
            int jobTypeId = Convert.ToInt32(this.cardViewProperties.GetDataRow(0)["J_JOBTYPE"]);
            LookUpEdit editor = sender as LookUpEdit;
            if (editor == null) {
                Logger.Error("Could not retrieve LookupEdit from the repositorylookupedit control.  Method = repositoryItemLookUpEditJobtype_EditValueChanged");
                return;
            }
            int deptId = Convert.ToInt32(editor.EditValue);
            this.bindingSourceJobType.Filter = this.GetJobTypeFilterString(deptId, jobTypeId, true);

            // When the new department does not allow the current job type, the job is saved,
            // reloaded and refreshed so the job type lookup reflects the new department. Any
            // exception from this propagates to the caller.
            if (!DeptJobTypeValidator.IsValidDeptJobTypeCombo(currentJob.LookupData, deptId, jobTypeId)) {
                //Fix: 36001. Fails to track new Job Types when applied to any job when dept has been changed
                //For some reason the jobType datasource with the visible field is not updated to
                //the new dept so we need to save and refresh.
                try {
                    SaveProperties();
                    LoadProperties(currentJob);
                    cardViewProperties.RefreshData();
                } catch {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds
        /// &lt;UserWorkingDirectory&gt;\TempZipFiles&lt;JobNumber&gt;\DrabetiaBookmarks&lt;bookmarkId&gt;.vnf.
        /// For example, job 42 and bookmark 3 give TempZipFiles42\DrabetiaBookmarks3.vnf. An empty
        /// string means the file does not exist, which DeleteBookmark treats as nothing to delete.
        /// </summary>
        private string GetVoiceNoteFilename(int bookmarkId)
        {
            string distinctZipFolder = Path.Combine(currentJob.UserWorkingDirectory, "TempZipFiles" + currentJob.JobNumber.ToString());
            string distinctZipFile = Path.Combine(distinctZipFolder, "DrabetiaBookmarks" + bookmarkId.ToString() + ".vnf");
            if (File.Exists(distinctZipFile)) {
                Logger.Debug("GetVoiceNoteFilename found filename=" + distinctZipFile);
                return distinctZipFile;
            } else {
                return string.Empty;
            }

        }

        private bool VoiceNotePlaying()
        {
            // Whether a voice note is playing is worked out only from the button's caption.
            if (btnVoiceNote.Caption == LangStrings.ButtonStopVoiceNote)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The voice note toggle does nothing unless job audio is stopped. When starting, it sends
        /// PlayPause before PlayVoiceNoteStart with the selected bookmark, which may be null.
        /// </summary>
        private void btnVoiceNote_ItemClick(object sender, ItemClickEventArgs e)
        {
            try {
                if ((currentJob.AudioState != AudioStates.stopped)) {
                    return;
                }

                if (!VoiceNotePlaying()) {
                    currentJob.AudioMethods(audioFunction.PlayPause);
                    PlayVoiceNoteStart(getCurrentSelectedBookmark());
                } else {
                    PlayVoiceNoteStop();
                }
            } catch (Exception ex) {
                Logger.Error("Error in barButtonAttachmentOpen_ItemClick", ex);
            }
        }

    }
}
