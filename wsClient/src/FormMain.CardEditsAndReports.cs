/*
 * Keeps the job card view, the reports submenu and a few form-wide controls in step with user
 * actions. Edits to the five confidential user columns are checked against the job type's field
 * definitions, mapping each column to a database field slot through the JOBTYPE lookup row, then
 * cut or reverted through UpdateUdf. Report buttons carry a table name in Tag[1] and a name list
 * in Description. NewReport creates them, SaveMostRecent and LoadMostRecent keep them in
 * RecentReports.xml, and a click turns the names back into ids to chart a filtered copy of the job
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using Microsoft.Win32;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Resources;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Data;
using DrabeTia.Libraries.Diagnostics;
using Constants = DrabeTia.Client.Constants;

namespace DrabeTia.Client
{
	/// <summary>
	/// Main form.
	/// </summary>
	public partial class FormMain
	{
		/// <summary>
		/// Acts only on the five confidential user columns of the card view, and only when the edit
		/// changes the text compared with the view's editing value. A value is written back through
		/// UpdateUdf only when it must be altered: cut to the field length, or replaced by the old
		/// value when a decimal field gets text.
		/// </summary>
		private void layoutView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
            if (e.Column == null || e.Column.View.EditingValue == null)
            {
                return;
            }
            // not continue if field assigned value is equal with old assigned value
            string oldValue = e.Column.View.EditingValue.ToString();
            string newValue = e.Value.ToString();
            if (oldValue == newValue)
            {
                return;
            }
            
            string value = newValue;
			bool truncate = false;
            bool forceOldValue = false;
            int index = -1;
			// The row's job type decides which user field definitions apply; it is read through
			// GetSafeInt rather than a direct cast.
			int jobtypeId = Utility.GetSafeInt(layoutView1.GetRowCellValue(e.RowHandle, layoutView1.Columns["J_JOBTYPE"]));

			// Maps the column to its client index 1 to 5; any other column ends the check here.
			switch (e.Column.FieldName)
			{
				case "J_USER1CONFIDENTIAL":
					index = 1;
					break;
				case "J_USER2CONFIDENTIAL":
					index = 2;
					break;
				case "J_USER3CONFIDENTIAL":
					index = 3;
					break;
				case "J_USER4CONFIDENTIAL":
					index = 4;
					break;
				case "J_USER5CONFIDENTIAL":
					index = 5;
					break;
				default:
					return;
			}

			// The description is looked up under J_USER plus the client index, e.g. J_USER3 for
			// J_USER3CONFIDENTIAL.
			if (String.IsNullOrEmpty(currentJob.GetUserFieldDescription(jobtypeId, "J_USER" + index.ToString())))
			{
				// column has empty description for this job type; not continue
				return;
			}

			// Client indexes count only the configurable slots, so they must be translated to the
			// database slot number before field type and length can be read; a failed mapping is
			// raised as an exception rather than ignored.
			int fieldnumErrorCheck = getDbUdfIndex_FromClient(index, e.RowHandle);
			if (fieldnumErrorCheck == -1)
			{
				throw new Exception("Error: User Defined Field index not found or able to be mapped from the database");
			}

			Constants.jobtypeUserFieldType jobtypeUserFieldType =
				currentJob.GetUserFieldType(fieldnumErrorCheck, jobtypeId);

			// Fields without a type and date fields get no length or numeric check here.
			if (jobtypeUserFieldType == Constants.jobtypeUserFieldType.Jobtype_UserFieldType_None ||
				jobtypeUserFieldType == Constants.jobtypeUserFieldType.Jobtype_UsertFieldType_DateTime)
			{
				return;
			}

			int fieldLength = currentJob.GetUserFieldLength(fieldnumErrorCheck, jobtypeId);
			// Example: a field length of 10 and the input ABCDEFGHIJKL (12 characters) leaves
			// ABCDEFGHIJ to be written back.
			if (newValue.Length > fieldLength)
			{
				// value is too big to fit in the database
				value = newValue.Substring(0, fieldLength);
				truncate = true;
			}

			if (jobtypeUserFieldType == Constants.jobtypeUserFieldType.Jobtype_UserFieldType_Decimal)
			{
				// not allow to enter text
				if (!string.IsNullOrEmpty(newValue))
				{
					int var;
					// Only whole numbers in Int32 range pass, so 12.5 or 1,000 count as invalid
					// just as 12a does; an empty value is accepted.
					bool isValidInt = Int32.TryParse(newValue, out var);
					if (!isValidInt)
					{
						forceOldValue = true;
					}
				}
			}

            // A rejected decimal value wins over truncation: the old value is restored even if the
            // new one was also too long.
            if (truncate || forceOldValue)
            {
                if (forceOldValue)
                {
                    value = oldValue;
                }

                UpdateUdf(value, e.Column, e.RowHandle, index);
            }
        }

        /// <summary>
        /// returns the index in user table that maps to the keys, -1 if error
        /// </summary>
        /// <param name="udfClientIndex"> indexed 1-n where keys has been filtered for A & T in alphabetical order </param>
        /// <returns></returns>
        private int getDbUdfIndex_FromClient(int udfClientIndex, int rowHandle)
        {

            // The mapping depends on the JT_UTYPE0 to JT_UTYPE9 settings of the given row's job
            // type.
            int jobtypeId = Utility.GetSafeInt(layoutView1.GetRowCellValue(rowHandle, layoutView1.Columns["J_JOBTYPE"]));

            DataTable DbUdfType = dsLocalLookupData.Tables["JOBTYPE"];

            // Before lookup data has loaded there is no JOBTYPE table, and -1 makes the caller
            // raise its mapping error.
            if (DbUdfType == null)
            {
                Logger.Warning("JobType table is not available in lookup data yet! Can't update user column headers.");
                return -1;
            }

            // First() throws when no JOBTYPE row has this JT_ID, so an unknown job type ends in an
            // exception instead of -1.
            DataRow myJobTypeTable = DbUdfType.Select(String.Format("JT_ID = {0}", jobtypeId)).First();

            Dictionary<int, char> dbKeysAllITypeJobTypes =
                new Dictionary<int, char>();
            // Collects the type letter of each of the ten slots; a cell whose ToString is empty,
            // DBNull included, is left out, and only the first character of a longer value is
            // kept.
            for (int udfIndex = 0; udfIndex < 10; udfIndex++)
            {
                object keysAsObject = myJobTypeTable[String.Format("JT_UTYPE{0}", udfIndex)];
                // apparently may not always be a string
                if (!string.IsNullOrEmpty(keysAsObject.ToString()))
                {
                    char key = keysAsObject.ToString()[0];
                    dbKeysAllITypeJobTypes.Add(udfIndex, key);
                }
            }

            // build dict with key = udf client index, value = udf server index
            Dictionary<int, int> adjustedKeys = new Dictionary<int, int>();


            // Numbers the A and T slots 1, 2, 3 in the order the dictionary enumerates them.
            // Example: UTYPE0 = T, UTYPE1 = D, UTYPE2 = A, UTYPE4 = T maps client 1 to slot 0, 2
            // to slot 2 and 3 to slot 4; client index 4 then has no slot.
            int iClientIndex = 1;
            foreach (KeyValuePair<int, char> port in dbKeysAllITypeJobTypes)
            {
                // only include A and T for indexing
                if (port.Value.CompareTo('T') == 0 ||
                   port.Value.CompareTo('A') == 0)
                {
                    adjustedKeys[iClientIndex] = port.Key;
                    iClientIndex++;
                }
            }

            // In the Client, the user columns are indexed 1 - 5 corresponding to J_USER1CONFIDENTIAL - J_USER5CONFIDENTIAL
            // However, only a certain subset of the usertypes are configurable in the account settings.
            // Only the A & T types are configurable.

            // UserIndex to keysDict
            int returnIndex;
            // A client index beyond the number of A and T slots is reported as -1.
            bool success = adjustedKeys.TryGetValue(udfClientIndex, out returnIndex);
            if (success == false)
            {
                return -1;
            }

            return returnIndex;
        }



        /// <summary>
        /// Returns how many more characters the user field can take for this job type; the result
        /// is negative when the value is already too long, e.g. length 20 and hello gives 15,
        /// length 3 and hello gives -2.
        /// </summary>
        private int remainingChars(int fieldnum, int jobTypeId, string value)
        {
            int length =
                currentJob.GetUserFieldLength(fieldnum, jobTypeId);

            return length - value.Length;
        }

        /// <summary>
        /// Clears the pending department or job type change flag and calls
        /// FilterJobTypesByDepartment before the permission checks, so both happen even for users
        /// who may not edit jobs.
        /// </summary>
        private void layoutView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            deptJobTypeHasBeenChanged = false;
            FilterJobTypesByDepartment(true);
            // Users who may not edit jobs get no change of the read-only state here.
            if (clsTypistSettings.AllowedToEditJobs == false)
            {
                return;
            }

            // Without manage rights a user may edit only jobs assigned to them, J_TRANS equal to
            // their user id; with manage rights any job is editable unless its J_PASSWORD value is
            // 2 or more.
            if (clsTypistSettings.AllowedToManage == 0)
            {
                if (Utility.GetSafeInt(layoutView1.GetRowCellValue(e.FocusedRowHandle, layoutView1.Columns["J_TRANS"])) != clsTypistSettings.UserId)
                {
                    layoutViewSetReadOnly(true);
                }
                else
                {
                    layoutViewSetReadOnly(false);
                }
            }
            else
            {
                if (Utility.GetSafeInt(layoutView1.GetRowCellValue(e.FocusedRowHandle, layoutView1.Columns["J_PASSWORD"])) >= 2)
                {
                    layoutViewSetReadOnly(true);
                }
                else
                {
                    layoutViewSetReadOnly(false);
                }
            }
        }

        /// <summary>
        /// Returns the window state from before minimizing so a caller can hand it back to
        /// SetWindowState to restore the window.
        /// </summary>
        public FormWindowState Minimize()
        {
            FormWindowState state = this.WindowState;
            SetWindowState(FormWindowState.Minimized);
            return state;
        }

        public void SetWindowState(FormWindowState state)
        {
            // Can be called from any thread; off the UI thread the call is re-sent through Invoke
            // so the window state is set on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action<FormWindowState>(SetWindowState), state);
                return;
            }

            WindowState = state;
            if (WindowState != System.Windows.Forms.FormWindowState.Minimized)
                Activate();		 // needed otherwise wil remain on top
        }

        private void FormMain_Activated(object sender, EventArgs e)
        {
            FireIntegrationEvent(eTypistEvents.TypistEvent_AppUnMinimize, string.Empty);
        }

        /// <summary>
        /// Single sign-on sessions and an InactivityMins of 0 or less never log off here. When the
        /// idle time exceeds the limit and no job is being typed, the timer is stopped and auto
        /// refresh paused while the logon dialog is shown, so neither fires during it; a failed
        /// logon closes the form.
        /// </summary>
        private void timerAutologoff_Tick(object sender, System.EventArgs eArgs)
        {
            if (isSingleSignOn)
            {
                return;
            }

            if (clsTypistSettings.InactivityMins > 0)
            {
                var diff = DateTime.Now - staticClassMembers.lastUserActivity;
                if (diff.TotalMinutes > clsTypistSettings.InactivityMins && currentJob.TypingStatus == TypingStatusEnum.NotTyping)
                {
                    //turn of timerAutologoff from firing due to no user input
                    timerAutologoff.Enabled = false;
                    bool autoRefreshStatus = pauseAutoRefresh;
                    pauseAutoRefresh = true;
                    string reason = "Autologoff";
                    if (!clsTypistSettings.Logon(reason, this, true))
                    {
                        Close();
                        return;
                    }

                    //reset lastUserActivity
                    staticClassMembers.lastUserActivity = DateTime.Now;

                    // Auto refresh goes back to the setting it had before the logon, not simply to
                    // running.
                    pauseAutoRefresh = autoRefreshStatus;

                    // When online the server session is renewed as well; if that fails the error
                    // is shown and the form closes. On either early close the timer is left
                    // disabled.
                    if (clsTypistSettings.OnLine)
                    {
                        if (!clsTypistSettings.Relogon(clsTypistSettings.UserId, clsTypistSettings.SecurityCode))
                        {
                            // Close program since they are Autologgedoff
                            ShowWsInetError(2001);
                            Close();
                            return;
                        }
                    }

                    //turn timerAutologoff back on
                    timerAutologoff.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Adds a button for a new report to the reports submenu. The button keeps dtFilter and
        /// tableName in its Tag and shows the chosen items as names in its Description, which is
        /// what a click later reads back.
        /// </summary>
        public void NewReport(DataTable dtFilter, string tableName, string chosenItems)
        {
            var item = new BarButtonItem();
            item.Tag = new object[] { dtFilter, tableName };
            item.ItemClick += item_ItemClick;
            item.Name = string.Format("barItemPrevious{0}", Guid.NewGuid().ToString());
            item.Caption = this.GetCaption(tableName);
            item.Description = this.GetDescription(chosenItems, tableName);
            item.LargeGlyph = imageRibbonBar.Images[29];
            item.Glyph = imageRibbonBar.Images[29];
           
            // Up to five links the item is appended. Beyond that the list is rebuilt: the
            // productivity report first when it is the first link, then the new item, then the old
            // links except the last one and the productivity one. Example: Prod, R1 to R5 becomes
            // Prod, New, R1 to R4, so the count stays at six.
            if (this.barSubItemReports.ItemLinks.Count <= 5)
            {
                this.barSubItemReports.AddItem(item);
            }
            else
            {
                List<BarItem> items = new List<BarItem>();
                if (this.barSubItemReports.ItemLinks[0].Item.Name == "barButtonItemReportProductivity")
                {
                    items.Add(this.barSubItemReports.ItemLinks[0].Item);
                }
                items.Add(item);

                for (int i = 0; i < this.barSubItemReports.ItemLinks.Count - 1; i++)
                {
                    var link = this.barSubItemReports.ItemLinks[i];
                    if (link.Item.Name != "barButtonItemReportProductivity")
                    {
                        items.Add(link.Item);
                    }
                }

                this.barSubItemReports.ClearLinks();
                this.barSubItemReports.AddItems(items.ToArray());
            }
        }

        /// <summary>
        /// Maps one of the five supported lookup table names to its language string; any other name
        /// throws.
        /// </summary>
        internal string GetCaption(string tableName)
        {
            string caption;
            switch (tableName)
            {
                case "TRANS":
                    caption = LangStrings.Typist;
                    break;
                case "AUTHOR":
                    caption = LangStrings.Author;
                    break;
                case "DEPT":
                    caption = LangStrings.Department;
                    break;
                case "JOBTYPE":
                    caption = LangStrings.JobType;
                    break;
                case "TRANGRP":
                    caption = LangStrings.TypistGroup;
                    break;
                default:
                    throw new Exception("Failed to get table");
            }

            return caption;
        }

        /// <summary>
        /// Turns a list of ids such as (3,5) into a list of names such as (name3, name5) from the
        /// lookup table. Parts that are not integers and ids with no row are skipped, so the result
        /// can be (); SingleOrDefault throws if two rows share the id.
        /// </summary>
        private string GetDescription(string chosenItems, string tableName)
        {
            chosenItems = chosenItems.Replace("(", "").Replace(")", "");
            var param = chosenItems.Split(',');
            var list = new List<string>();

            foreach (var p in param)
            {
                int id;
                var successParse = int.TryParse(p, out id);
                if (successParse)
                {
                    DataRow row;

                    switch (tableName)
                    {
                        case "TRANS":
                            row =
                            dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (int)x["T_ID"] == id)
                            .SingleOrDefault();
                            if (row != null)
                            {
                                list.Add(row["T_NAME"].ToString());
                            }
                            
                            break;
                        case "AUTHOR":
                            row =
                            dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (int)x["A_ID"] == id)
                            .SingleOrDefault();
                            if (row != null)
                            {
                                list.Add(row["A_NAME"].ToString());
                            }
                        break;
                        case "DEPT":
                            row =
                            dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (int)x["D_ID"] == id)
                            .SingleOrDefault();
                            if (row != null)
                            {
                                list.Add(row["D_DESC"].ToString());
                            }
                        break;
                        case "JOBTYPE":
                            row =
                            dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (int)x["JT_ID"] == id)
                            .SingleOrDefault();
                            if (row != null)
                            {
                                list.Add(row["JT_DESC"].ToString());
                            }
                        break;
                        case "TRANGRP":
                            row =
                            dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (int)x["TG_ID"] == id)
                            .SingleOrDefault();
                            if (row != null)
                            {
                                list.Add(row["TG_DESC"].ToString());
                            }
                        break;
                        default:
                        throw new Exception("Failed to get table");
                    }
                }
            }
            // Names are joined with a comma and space inside parentheses, the form GetFilterIds
            // splits again.
            var description = "(" + string.Join(", " , list.ToArray()) + ")";

            return description;
        }

        /// <summary>
        /// Removes the sixth link of the reports submenu; ItemLinks[5] throws when there are fewer
        /// than six.
        /// </summary>
        private void RemoveLast()
        {
            var item = this.barSubItemReports.ItemLinks[5];
            this.barSubItemReports.ItemLinks.Remove(item);
        }

        /// <summary>
        /// Opens a chart for a report button. The ids are rebuilt from the names in the button's
        /// Description rather than from the Tag, so an entry whose name no longer matches a lookup
        /// row drops out of the chart's filter.
        /// </summary>
        void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            
            // The lookup data is copied so the chart gets its own data set rather than the one the
            // form uses.
            var ds = dsLocalLookupData.Copy();
            var tag = e.Item.Tag as object[];
            var filterDescription = e.Item.Description;
            filterDescription = filterDescription.Trim();
          
            // Tag[1] holds the table name for buttons from NewReport as well as for those restored
            // by LoadMostRecent.
            var tableName = tag[1].ToString().Trim();
            
            var filterId = this.GetFilterIds(filterDescription, tableName);
            // An empty string comes from an unknown table name, "()" from names that no longer
            // match anything: there is nothing to chart then.
            if (filterId == string.Empty || filterId == "()")
            {
                return;
            }
            var filter = string.Empty;
            // Each table maps to the job column holding that id, e.g. TRANS with (4, 7) gives
            // J_TRANS in (4, 7).
            switch (tableName)
            {
                case "TRANS":
                    filter = "J_TRANS in " + filterId;
                    break;
                case "AUTHOR":
                    filter = "J_AUTHOR in " + filterId;
                    break;
                case "DEPT":
                    filter = "J_DEPT in " + filterId;
                    break;
                case "JOBTYPE":
                    filter = "J_JOBTYPE in " + filterId;
                    break;
                case "TRANGRP":
                    filter = "J_TGROUP in " + filterId;
                    break;
                default:
                Logger.Debug("item_ItemClick could not match to tableName of " + tableName);
                return;
            }            

            var ds1 = dsLocalJobData.Copy();
            // If the copied table's default view already has a row filter, the id filter is joined
            // to it with and, the old filter in parentheses; otherwise it stands alone.
            if(ds1.Tables[0].DefaultView.RowFilter.Trim() == "")
            {
                ds1.Tables[0].DefaultView.RowFilter = filter;
            }
            else
            {
                ds1.Tables[0].DefaultView.RowFilter = filter +
                                                  " and (" + ds1.Tables[0].DefaultView.RowFilter.Trim() + ")";
            }

            var dataTable = ds1.Tables[0];            
            // The chart receives the table whose default view carries the filter, plus the lookup
            // copy and this form; afterwards SetMostRecent rebuilds the submenu.
            var chartingForm = new ChartingForm(dataTable, ds, this, tableName);
            chartingForm.Show();
            this.SetMostRecent();
        }


        /// <summary>
        /// Reverse of GetDescription: each trimmed name is matched exactly against the table's name
        /// or description column and replaced by its id. Unknown names are skipped, giving () when
        /// none match; an unknown table returns an empty string at once. SingleOrDefault throws if
        /// two rows share a name.
        /// </summary>
        private string GetFilterIds(string chosenItems, string tableName)
        {
            // ex (name1, name2, name3) -> (1, 2, 3)
            chosenItems = chosenItems.Replace("(", "").Replace(")", "");
            // A name that itself contains a comma is split into two parts here and matches
            // neither.
            var param = chosenItems.Split(',');
            var list = new List<string>();

            foreach (var p in param)
            {
                var name = Utility.GetSafeString(p).Trim();
                DataRow row;

                switch (tableName)
                {
                    case "TRANS":
                        row =
                        dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (string)x["T_NAME"] == name)
                        .SingleOrDefault();
                        if (row != null)
                        {
                            list.Add(row["T_ID"].ToString());
                        }
                        break;
                    case "AUTHOR":
                        row =
                        dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (string)x["A_NAME"] == name)
                        .SingleOrDefault();
                        if (row != null)
                        {
                            list.Add(row["A_ID"].ToString());
                        }
                        break;
                    case "DEPT":
                        row =
                        dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (string)x["D_DESC"] == name)
                        .SingleOrDefault();
                        if (row != null)
                        {
                            list.Add(row["D_ID"].ToString());
                        }
                        break;
                    case "JOBTYPE":
                        row =
                        dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (string)x["JT_DESC"] == name)
                        .SingleOrDefault();
                        if (row != null)
                        {
                            list.Add(row["JT_ID"].ToString());
                        }
                        break;
                    case "TRANGRP":
                        row =
                        dsLocalLookupData.Tables[tableName].Rows.Cast<DataRow>().Where(x => (string)x["TG_DESC"] == name)
                        .SingleOrDefault();
                        if (row != null)
                        {
                            list.Add(row["TG_ID"].ToString());
                        }
                        break;
                    default:
                        Logger.Debug("GetFilterIds could not match to tableName of " + tableName);
                        return string.Empty;
                }
            }
            var ids = "(" + string.Join(", ", list.ToArray()) + ")";

            return ids;
        }

        /// <summary>
        /// Rebuilds the reports submenu: the first link's item stays at the top, followed by the
        /// items GetRecentLink lists, leaving out the productivity report. Links not in that recent
        /// list are not added back.
        /// </summary>
        private void SetMostRecent()
        {
            List<BarItem> items = new List<BarItem>();

            // add default repoort 
            items.Add(this.barSubItemReports.ItemLinks[0].Item);

            // Adds all the active links
            for (int i = 0; i < this.barSubItemReports.ItemLinks.RecentLinkCount; i++)
            {
                var link = this.barSubItemReports.ItemLinks.GetRecentLink(i);
                if (link.Item.Name != "barButtonItemReportProductivity")
                {
                    items.Add(link.Item);
                }
            }
            this.barSubItemReports.ItemLinks.Clear();
            this.barSubItemReports.ItemLinks.AddRange(items.ToArray());
        }

        /// <summary>
        /// Shows a warning box with only an OK button and returns the button result.
        /// </summary>
        public DialogResult ShowWarningMessageWithOkButton(string message)
        {
            return ShowMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
        }

        /// <summary>
        /// Writes every report button except the productivity report to RecentReports.xml in the
        /// user working directory. Columns are filled by position: Tag[0] goes to Table and Tag[1]
        /// to Filter, and LoadMostRecent rebuilds the Tag in the same order, so Tag[1] still holds
        /// the table name after a restart.
        /// </summary>
        private void SaveMostRecent()
        {
            var dt = new DataTable();
            var ds = new DataSet();
            dt.TableName = "MostRecent";
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Table", typeof(string));
            dt.Columns.Add("Filter", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("Caption", typeof(string));
            foreach (BarItemLink link in this.barSubItemReports.ItemLinks)
            {
                if (link.Item.Name != "barButtonItemReportProductivity")
                {
                    var tag = link.Item.Tag as object[];
                    dt.Rows.Add(link.Item.Name, tag[0].ToString(), tag[1].ToString(), link.Item.Description, link.Item.Caption); 
                }
            }

            ds.Tables.Add(dt);
            // WriteXml overwrites the earlier file with the current list of buttons.
            ds.WriteXml(Path.Combine(clsTypistSettings.UserWorkingDirectory, "RecentReports.xml"));
        }

        /// <summary>
        /// Restores the buttons saved by SaveMostRecent, appending them after the links already in
        /// the submenu and wiring each to item_ItemClick. A missing file means nothing to restore;
        /// a read error is logged, and buttons added before it stay.
        /// </summary>
        private void LoadMostRecent()
        {
            try
            {
                var ds = new DataSet();
                string reportConfig = Path.Combine(clsTypistSettings.UserWorkingDirectory, "RecentReports.xml");
                if (!File.Exists(reportConfig))
                {
                    return;
                }

                ds.ReadXml(reportConfig);

                var table = ds.Tables["MostRecent"];
                if (table != null && table.Rows != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        var item = new BarButtonItem();
                        item.Name = row["ID"].ToString();
                        item.Caption = row["Caption"].ToString();
                        item.Description = row["Description"].ToString();
                        item.Tag = new object[] { row["Table"].ToString(), row["Filter"].ToString() };
                        item.LargeGlyph = imageRibbonBar.Images[29];
                        item.Glyph = imageRibbonBar.Images[29];
                        item.ItemClick += item_ItemClick;
                        this.barSubItemReports.ItemLinks.Add(item);
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Error("Error parsing RecentReports.xml", e);
            }
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
			// F3 toggles the connection: online users go offline only when offline access is
			// allowed, offline users go online with no such check.
			if (e.KeyCode == Keys.F3)
			{
				if (clsTypistSettings.OnLine)
				{
					if (clsTypistSettings.AllowedOfflineAccess)
					{
						GoOffLine();
					}
				}
				else
				{
					GoOnline();
				}
			}

			// F7 assigns the selected jobs to the current typist; no group is given, so the group
			// stays (a group change to none would leave the job where it is).
			if (e.KeyCode == Keys.F7)
			{
				ChangeSelectedJobs(Constants.JobAction.Job_Assign, Constants.TypistChanges.TypistChanges_ChangeTypist, Constants.TypistGroupChanges.DontChange, clsTypistSettings.UserId, -1);
			}

			// A hot key pressed while the program has the focus reaches its command here as well
			// (where the system sends no global hot keys).
			hotKeyCommands?.OnHotKeyPressed(new Events.HotKeys.HotKeyBinding(e));
        }

        /// <summary>
        /// Double-clicking the ribbon application button closes the form.
        /// </summary>
        private void ribbonControl1_ApplicationButtonDoubleClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Records the focused node and, only while the typists and groups pane is active, filters
        /// the job grid to it and updates the item count. Errors are logged as warnings instead of
        /// being raised from the event.
        /// </summary>
        private void treeListGroupsAndTypists_AfterFocusNode(object sender, NodeEventArgs e)
        {
            try
            {
                // not allow editing the folder name unless clicked twice on it
                editingNewTreeFolder = false;
                focusedNodeGroupsAndTypist = e.Node;

                if (navBarControl1.ActiveGroupName.Equals(navBarGroupTypistsAndGroups.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // While a new folder is being added, tree_DisableNodeEditor is skipped once
                    // and the flag cleared, so the next focus change disables the editor again.
                    if (!addingNewTreeFolder)
                    {
                        // not allow editing the folder name unless clicked twice on it, not now after clicking on other node too long
                        tree_DisableNodeEditor(e.Node.TreeList);
                    }
                    else
                    {
                        addingNewTreeFolder = false;
                    }

                    tree_SetGridFilter(e.Node);

                    toolbar_DisplayItemCount();

                    if(treeListGroupsAndTypists == null)
                    {
                        return;
                    }
                    if(treeListGroupsAndTypists.Nodes == null || treeListGroupsAndTypists.Nodes.Count == 0)
                    {
                        return;
                    }
                    if(treeListGroupsAndTypists.Nodes[0] == null)
                    {
                        return;
                    }

                    // The first root node's Tag is set to the focused node's Tag; the checks above
                    // stop this when the tree has no nodes.
                    treeListGroupsAndTypists.Nodes[0].Tag = e.Node.Tag;
                }
            }
            catch (Exception exception)
            {
                Logger.Warning("Error after focus node on treeview", exception);
            }
        }

        /// <summary>
        /// Replaces the grid's clear-sorting menu action: instead of no sort, jobs are sorted by
        /// priority and then by start date, both ascending. The columns are looked up on the
        /// focused view while the sort is set on gridJobsView1, and Handled = true keeps the grid
        /// from running its own clear.
        /// </summary>
        private void gridJobsView1_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            if (e.MenuType != GridMenuType.Column ||
                e.DXMenuItem.Tag.ToString() != "MenuColumnClearSorting")
            {
                return;
            }

            GridView view = this.gridJobs.FocusedView as GridView;

            // Do clearing and sorting to new columns
            this.gridJobsView1.SortInfo.ClearAndAddRange(new[]
                {
                    new GridColumnSortInfo(view.Columns["J_PRIORITY"], DevExpress.Data.ColumnSortOrder.Ascending),
                    new GridColumnSortInfo(view.Columns["J_STDATE_LOCAL"], DevExpress.Data.ColumnSortOrder.Ascending)
                });

            e.Handled = true;
        }

        /// <summary>
        /// Creates and initializes the hot key commands before checking for HotKeys.xml, so
        /// FormMain_KeyDown has an object to forward to even with no settings file. Bindings from
        /// the file are added to that set; a read or parse error is logged and shown, and the
        /// commands stay without those mappings.
        /// </summary>
        private void InitializeHotKeys()
        {
            hotKeyCommands = new Events.HotKeys.HotKeyCommands();
            hotKeyCommands.Initialize();

            var fi = new FileInfo(Path.Combine(clsTypistSettings.UserWorkingDirectory, "HotKeys.xml"));
            if(!fi.Exists)
            {
                return;
            }

            try
            {
                var serializer = new Events.HotKeys.HotKeyBindingsSerializer<Events.HotKeys.HotKeyBindings>();
                var bindings = serializer.Deserialize(File.ReadAllText(fi.FullName));
                hotKeyCommands.AddMappings(bindings);
            }
            catch (Exception ex)
            {
                Logger.Error("Couldn't load hot key settings", ex);
                ShowErrorMessage("Couldn't load hot key settings: " + ex, MessageBoxButtons.OK, null);
            }
        }

        /// <summary>
        /// Only in the card view: marks a department change, which layoutView1_FocusedRowChanged
        /// clears on the next row, refilters job types for the chosen department and writes the id
        /// into the focused row's J_DEPT before UpdateRowProperties.
        /// </summary>
        private void repositoryDepartment_EditValueChanged(object sender, EventArgs e)
        {
            if (this.gridJobs.MainView != this.layoutView1) return;

            this.deptJobTypeHasBeenChanged = true;
            var editor = sender as ImageComboBoxEdit;
            if (editor == null)
            {
                Logger.Error(
                    "Could not retreive ImageComboBoxEdit from the repositoryDepartmnet control.  Method = repositoryDepartment_EditValueChanged");
                return;
            }

            // Convert.ToInt32 gives 0 for a null edit value.
            var deptId = Convert.ToInt32(editor.EditValue);
            this.FilterJobTypesByDepartment(deptId, false);

            var row = this.layoutView1.GetFocusedDataRow();
            row["J_DEPT"] = deptId;
            UpdateRowProperties(row);
        }

        /// <summary>
        /// Same steps for a job type change, except that FilterJobTypesByDepartment is called
        /// without a department id and the id goes into J_JOBTYPE.
        /// </summary>
        private void repositoryJobType_EditValueChanged(object sender, EventArgs e)
        {
            if (this.gridJobs.MainView != this.layoutView1) return;
            this.deptJobTypeHasBeenChanged = true;

            var editor = sender as ImageComboBoxEdit;
            if (editor == null)
            {
                Logger.Error("Could not retreive ImageComboBoxEdit from the repositoryDepartmnet control.  Method = repositoryJobType_EditValueChanged");
                return;
            }

            var jobtypeId = Convert.ToInt32(editor.EditValue);
            this.FilterJobTypesByDepartment(false);

            var row = this.layoutView1.GetFocusedDataRow();
            row["J_JOBTYPE"] = jobtypeId;
            UpdateRowProperties(row);
        }
    }
}
