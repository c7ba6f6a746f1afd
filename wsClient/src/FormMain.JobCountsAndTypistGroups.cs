/*
 * Counts jobs in the local job table for reminder alerts, rebuilds the lookup combo boxes, and
 * builds the Typists and Groups tree with one filter string per node. ReminderJobs turns
 * notification settings into a department and author filter, hands it to each Count method, and
 * sends the counts to the notifier for the desktop alert, email and sounds. Each Count method
 * builds a DataView.RowFilter expression from status codes, the current user id or group ids, plus
 * that extra filter. Lookup loading goes through AssignEditControlsDataSource. It rebuilds the
 * group tree only after both the group table and the membership table have arrived, counted by a
 * shared static counter.
 */
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Drabetia.Dictation.Client.Client2;
using static Drabetia.Dictation.Client.Client2.RETTools;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
	public partial class FormMain
		: DevExpress.XtraBars.Ribbon.RibbonForm
	{
		
		/// <summary>
		/// Counts jobs assigned to the current user (J_TRANS) whose status is open or typing,
		/// within the extra filter. It returns 0 when the data set, the Job table or its view
		/// manager is missing.
		/// </summary>
		private int CountMyJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			// CreateDataView returns a new view, so setting RowFilter here leaves the data set's
			// default view and the grid unchanged.
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_OPEN).ToString();
			string strTypingJob = ((int) RETTools.RETDocumentStatus.STATUS_TYPING).ToString();
			// The outer parenthesis is left open so that globalJobsFilter, which is empty or
			// starts with "AND (", can be added before it closes. For example, with an empty extra
			// filter the text is ((J_STATUS IN (...)) AND (J_TRANS = id) ).
			string sFilter = $"((J_STATUS IN ({strTypingJob},{strOpenJob})) AND (J_TRANS = {this.clsTypistSettings.UserId}) ";
			sFilter += globalJobsFilter + ")";
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		private int CountMyPriorityJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_OPEN).ToString();
			string strTypingJob = ((int) RETTools.RETDocumentStatus.STATUS_TYPING).ToString();
			// Same as CountMyJobs, with an extra J_PRIORITY = 0 condition. Rows are counted as
			// priority only when that column is zero.
			string sFilter = $"((J_PRIORITY = 0) AND (J_STATUS IN ({strTypingJob},{strOpenJob})) AND (J_TRANS = {this.clsTypistSettings.UserId}) ";
			sFilter += globalJobsFilter + ")";
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		/// <summary>
		/// Counts the current user's open or typing jobs whose J_STDATE is before the current time.
		/// That time is converted to server time first, so it compares against server-side dates.
		/// </summary>
		private int CountMyOverdueJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			System.DateTime currTime = (System.DateTime) LocalTimeToServerTime(System.DateTime.Now);
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_OPEN).ToString();
			string strTypingJob = ((int) RETTools.RETDocumentStatus.STATUS_TYPING).ToString();
			// The "o" round-trip format gives an ISO 8601 text inside quotes, which RowFilter
			// compares against J_STDATE. As in the other counts, the trailing parenthesis is
			// closed only after globalJobsFilter is added.
			string sFilter = "( (J_STDATE < '" + currTime.ToString("o") + "') AND (J_STATUS in (" + strTypingJob + "," + strOpenJob + ") and J_TRANS = " + this.clsTypistSettings.UserId.ToString() + ")";
			sFilter += globalJobsFilter + ")";
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		/// <summary>
		/// Counts shared jobs, meaning transcribed jobs (not tied to J_TRANS) whose typist group is
		/// one of the current user's groups.
		/// </summary>
		private int CountSharedJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			// ListGroups returns the group ids as text that is placed straight inside the IN (...)
			// list of the filter.
			string sGroups = this.groupHelper.ListGroups(this.clsTypistSettings.UserId);
			// Despite its name, strOpenJob holds the STATUS_TRANSCRIBED code here, and in the two
			// shared counts below.
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_TRANSCRIBED).ToString();
			string sFilter = $"( (J_STATUS = {strOpenJob}) AND (J_TGROUP IN ({sGroups})) ";
			sFilter += globalJobsFilter + ")";
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		private int CountSharedPriorityJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			string sGroups = this.groupHelper.ListGroups(this.clsTypistSettings.UserId);
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_TRANSCRIBED).ToString();
			string sFilter = $"( (J_PRIORITY = 0) AND (J_STATUS = {strOpenJob}) AND (J_TGROUP IN ({sGroups})) ";
			sFilter += globalJobsFilter + ")";
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		/// <summary>
		/// Shared transcribed jobs in the user's groups whose J_STDATE is already past in server
		/// time.
		/// </summary>
		private int CountSharedOverdueJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			string sGroups = this.groupHelper.ListGroups(this.clsTypistSettings.UserId);
			System.DateTime currTime = (System.DateTime) LocalTimeToServerTime(System.DateTime.Now);
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_TRANSCRIBED).ToString();
			string sFilter = "( (J_STDATE < '" + currTime.ToString("o") + "') AND (J_STATUS = " + strOpenJob + ") AND (J_TGROUP in ( " + sGroups + " ) ) ";
			sFilter += globalJobsFilter + ")";
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		/// <summary>
		/// Counts priority jobs that are open or typing in any group from GetGroupsFilterString,
		/// for any typist. ReminderJobs uses it in place of CountMyPriorityJobs while the managed
		/// jobs panel is expanded.
		/// </summary>
		private int CountMgrMyPriorityJobs(string globalJobsFilter)
		{
			if (this.dsLocalJobData == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return 0;
			}
			if (this.dsLocalJobData.DefaultViewManager == null)
			{
				return 0;
			}
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			string sGroups = GetGroupsFilterString();
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_OPEN).ToString();
			string strTypingJob = ((int) RETTools.RETDocumentStatus.STATUS_TYPING).ToString();
			string sFilter = $"( (J_PRIORITY = 0) AND (J_STATUS in ({strOpenJob},{strTypingJob})) AND (J_TGROUP IN ({sGroups})) ";
			sFilter += globalJobsFilter + ")";
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		/// <summary>
		/// Counts overdue jobs that are open or typing in the user's groups, for any typist.
		/// CountFilterGenerator builds the filter with all three conditions on, and an empty result
		/// from it gives 0.
		/// </summary>
		private int CountMgrMyOverdueJobs(string globalJobsFilter)
		{
			DataView dv = this.dsLocalJobData.DefaultViewManager.CreateDataView(this.dsLocalJobData.Tables["Job"]);
			string sFilter = CountFilterGenerator(globalJobsFilter, true, true, true);
			if (string.IsNullOrEmpty(sFilter))
			{
				return 0;
			}
			dv.RowFilter = sFilter;
			return dv.Count;
		}
		
		/// <summary>
		/// Builds a RowFilter by joining the chosen conditions with " and ". firstEntry records
		/// whether a condition is already present, so no joiner is written before the first one. It
		/// returns string.Empty when there is no data set or Job table. With every flag false and
		/// no extra filter, the result is "()".
		/// </summary>
		private string CountFilterGenerator(string additionalFilter, bool overdue, bool filterByGroups, bool inTypistQueueOrBeingTyped)
		{
			if (this.dsLocalJobData == null)
			{
				return string.Empty;
			}
			if (this.dsLocalJobData.Tables["Job"] == null)
			{
				return string.Empty;
			}
			System.DateTime currTime = (System.DateTime) LocalTimeToServerTime(System.DateTime.Now);
			string strTranscribedJob = ((int) RETTools.RETDocumentStatus.STATUS_TRANSCRIBED).ToString();
			string sFilterGroups = this.groupHelper.ListGroups(this.clsTypistSettings.UserId);
			string sFilterGroups_getFromGlobals = GetGroupsFilterString();
			// The group list from groupHelper and the one from GetGroupsFilterString must match,
			// or this throws and no count is made.
			if (sFilterGroups != sFilterGroups_getFromGlobals)
			{
				throw new Exception("check sFilterGroups calc");
			}
			string strOpenJob = ((int) RETTools.RETDocumentStatus.STATUS_OPEN).ToString();
			string strTypingJob = ((int) RETTools.RETDocumentStatus.STATUS_TYPING).ToString();
			bool firstEntry = false;
			string sFilter = "(";
			if (overdue)
			{
				sFilter = sFilter + "(J_STDATE < '" + currTime.ToString("o") + "')";
				firstEntry = true;
			}
			if (filterByGroups)
			{
				if (firstEntry)
				{
					sFilter += " and ";
				}
				sFilter = sFilter + "(J_TGROUP in ( " + sFilterGroups + " ))";
				firstEntry = true;
			}
			if (inTypistQueueOrBeingTyped)
			{
				if (firstEntry)
				{
					sFilter += " and ";
				}
				// Example with all three flags on and groups "1,4": ((J_STDATE < '...') and
				// (J_TGROUP in ( 1,4 )) and  (J_STATUS in (open,typing)) ...).
				sFilter = sFilter + " (J_STATUS in (" + strOpenJob + "," + strTypingJob + "))";
				firstEntry = true;
			}
			
			// additionalFilter is appended after a single " and " joiner. A value from
			// buildJobFilterString already starts with "AND (", so that leading AND is dropped first.
			// Any change to either method has to keep the joined text valid for
			// DataView.RowFilter.
			if (!string.IsNullOrWhiteSpace(additionalFilter))
			{
				string extraFilter = additionalFilter.TrimStart();
				if (extraFilter.StartsWith("AND ", StringComparison.OrdinalIgnoreCase) || extraFilter.StartsWith("AND(", StringComparison.OrdinalIgnoreCase))
				{
					// Substring(3) drops only the three letters "AND", keeping the space or
					// parenthesis after them. For example, "AND ( ( J_DEPT = 3 ) )" becomes " ( (
					// J_DEPT = 3 ) )".
					extraFilter = extraFilter.Substring(3);
				}
				if (firstEntry)
				{
					sFilter += " and ";
				}
				sFilter += extraFilter;
			}
			// Closes the "(" opened at the start, so the whole expression stays one parenthesised
			// group.
			sFilter += ")";
			return sFilter;
		}

		/// <summary>
		/// Runs one reminder cycle: it counts the six job categories, then shows a desktop alert,
		/// sends an email and plays sounds as the notifier decides from those counts. At the end it
		/// records the time and the interval in the shared static members.
		/// </summary>
		private void ReminderJobs()
		{
			// Nothing is counted or sent when reminders are off, or when every one of the six
			// job-category notifications is off.
			if (!this.clsTypistSettings.NotifyReminder || (!this.clsTypistSettings.NotifyMyJobs && !this.clsTypistSettings.NotifyMyPriorityJobs && !this.clsTypistSettings.NotifyMyOverdueJobs && !this.clsTypistSettings.NotifyOtherJobs && !this.clsTypistSettings.NotifyOtherPriorityJobs && !this.clsTypistSettings.NotifyOtherOverdueJobs))
			{
				return;
			}
			bool deptFilteringEnabled;
			List<int> DeptsToFilterBy = this.clsTypistSettings.NotificationDepts_get(out deptFilteringEnabled);
			bool authorFilteringEnabled;
			List<int> AuthorsToFilterBy = this.clsTypistSettings.NotificationAuthors_get(out authorFilteringEnabled);
			// The department and author lists become one "AND (...)" suffix, or an empty string.
			// The same suffix is passed to every count below, so all six numbers use the same
			// department and author limits.
			string strDeptAndTypistFilter = buildJobFilterString(deptFilteringEnabled, DeptsToFilterBy, authorFilteringEnabled, AuthorsToFilterBy);
			int nMyJobs = CountMyJobs(strDeptAndTypistFilter);
			int nMyPriorityJobs = 0;
			int nMyOverdueJobs = 0;
			// The expanded state of the managed jobs panel decides whether priority and overdue
			// counts cover the user's groups (manager counts) or only the user's own jobs.
			if (this.navBarGroupManagedJobs.Expanded)
			{
				nMyPriorityJobs = CountMgrMyPriorityJobs(strDeptAndTypistFilter);
				nMyOverdueJobs = CountMgrMyOverdueJobs(strDeptAndTypistFilter);
			}
			else
			{
				nMyPriorityJobs = CountMyPriorityJobs(strDeptAndTypistFilter);
				nMyOverdueJobs = CountMyOverdueJobs(strDeptAndTypistFilter);
			}
			int nSharedJobs = CountSharedJobs(strDeptAndTypistFilter);
			int nSharedPriorityJobs = CountSharedPriorityJobs(strDeptAndTypistFilter);
			int nSharedOverdueJobs = CountSharedOverdueJobs(strDeptAndTypistFilter);
			string cReminder = this.notify.CreateDesktopAlertString(nMyJobs, nMyPriorityJobs, nMyOverdueJobs, nSharedJobs, nSharedPriorityJobs, nSharedOverdueJobs);
			// The alert is skipped when the notifier returns an empty text, or while the
			// displayingReminder flag is set.
			if (cReminder.Length > 0 && !this.displayingReminder)
			{
				AlertInfo oAlerter = new AlertInfo("Drabetia" + " " + LangStrings.Reminder, cReminder);
				// Integration listeners get the shown event before the alert is shown and the
				// closed event right after the Show call, both with the same alert text.
				FireIntegrationEvent(eTypistEvents.DesktopAlertShown, cReminder);
				this.alertReminder.Show(this, oAlerter);
				FireIntegrationEvent(eTypistEvents.DesktopAlertClosed, cReminder);
			}
			string cEmailMsg = this.notify.CreateEmailAlertString(nMyJobs, nMyPriorityJobs, nMyOverdueJobs, nSharedJobs, nSharedPriorityJobs, nSharedOverdueJobs);
			if (cEmailMsg.Length > 0)
			{
				this.notify.SendEmail(cEmailMsg);
			}
			this.notify.PlaySoundNotifications(nMyJobs, nMyPriorityJobs, nMyOverdueJobs, nSharedJobs, nSharedPriorityJobs, nSharedOverdueJobs);
			// lastReminder and reminderIntervalMins are static, so they hold the schedule for the
			// next reminder.
			staticClassMembers.lastReminder = DateTime.Now;
			// An empty interval setting falls back to 10 minutes. Any other value goes through
			// Convert.ToInt32, which throws a FormatException on text that is not a number.
			staticClassMembers.reminderIntervalMins = (this.clsTypistSettings.NotifyReminderInterval.Length == 0) ? 10 : Convert.ToInt32(this.clsTypistSettings.NotifyReminderInterval);
		}
		
		/// <summary>
		/// Builds an extra row filter that ORs the selected departments and then the selected
		/// authors, each block starting with "AND (". For example, departments [3,5] give AND ( (
		/// J_DEPT = 3 ) OR  ( J_DEPT = 5 ) ). A block appears only when its filtering is enabled
		/// and its list is non-empty, so with both off the result is empty.
		/// </summary>
		private static string buildJobFilterString(bool deptFilteringEnabled, List<int> DeptsToFilterBy, bool authorFilteringEnabled, List<int> AuthorsToFilterBy)
		{
			string result = string.Empty;
			if (deptFilteringEnabled && DeptsToFilterBy.Count > 0)
			{
				result += "AND (";
				int i = 0;
				foreach (int d in DeptsToFilterBy)
				{
					i++;
					result += " ( ";
					result = result + "J_DEPT = " + d.ToString();
					result += " ) ";
					// The counter i stops "OR " from following the last entry in the list.
					if (i < DeptsToFilterBy.Count)
					{
						result += "OR ";
					}
				}
				result += ")";
			}
			// The author block comes straight after the department block, giving ...)AND ( (
			// J_AUTHOR = ...), so both conditions must hold.
			if (authorFilteringEnabled && AuthorsToFilterBy.Count > 0)
			{
				result += "AND (";
				int i = 0;
				foreach (int a in AuthorsToFilterBy)
				{
					i++;
					result += " ( ";
					result = result + "J_AUTHOR = " + a.ToString();
					result += " ) ";
					if (i < AuthorsToFilterBy.Count)
					{
						result += "OR ";
					}
				}
				result += ")";
			}
			return result;
		}
		
		/// <summary>
		/// Only a table named "TRANS" (typists) changes the tree. It runs the tree_SyncTypists
		/// operation over every node between BeginUpdate and EndUpdate, so the control repaints
		/// once.
		/// </summary>
		private void SyncTreeList(DataTable dtTempTable)
		{
			string sTableName = dtTempTable.TableName;
			if (sTableName == "TRANS")
			{
				//Typist table
				
				this.treeListGroupsAndTypists.BeginUpdate();
				this.treeListGroupsAndTypists.NodesIterator.DoOperation(new tree_SyncTypists(dtTempTable));
				this.treeListGroupsAndTypists.EndUpdate();
				
			}
		}
		
		/// <summary>
		/// Rebuilds groupHelper from every group membership row, then fills
		/// listTypistGroupMembership with the groups this user may see. After that it resets the
		/// tree view filters and hides the group panels when the user has no groups.
		/// </summary>
		private void LoadUserGroupMembership()
		{
			if (this.groupHelper != null)
			{
				this.groupHelper = null;
			}
			DataRow[] rs = this.dsLocalLookupData.Tables["TRANGRPM"].Select();
			// groupHelper is built from all rows, not only the user's rows, so ListGroups can look
			// up any user's groups.
			this.groupHelper = new GroupHelper(rs);
			// By default only this user's membership rows count. A manager for all groups gets
			// every membership row instead.
			rs = this.dsLocalLookupData.Tables["TRANGRPM"].Select("TGM_TRANID = " + this.clsTypistSettings.UserId.ToString());
			if (this.clsTypistSettings.AllowedToManage == UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_YES)
			{
				rs = this.dsLocalLookupData.Tables["TRANGRPM"].Select();
			}
			this.listTypistGroupMembership.Clear();
			foreach (DataRow r in rs)
			{
				// Several membership rows can name the same group, for example one per typist.
				// Each group id is added once.
				if (!(this.listTypistGroupMembership.Contains((int) r["TGM_GROUP"])))
				{
					this.listTypistGroupMembership.Add((int) r["TGM_GROUP"]);
				}
			}
			string sfilterGroups = GetGroupsFilterString();
			tree_AssignTreeViewFilters(sfilterGroups);
			// A user with no groups who is not a manager for all groups loses both the Typists and
			// Groups panel and the Managed Jobs panel.
			if (this.listTypistGroupMembership.Count == 0 && this.clsTypistSettings.AllowedToManage != UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_YES)
			{
				this.navBarGroupTypistsAndGroups.Visible = false;
				this.navBarGroupManagedJobs.Visible = false;
			}
		}
		
		/// <summary>
		/// Binds the job grid to new data, then reapplies the filter of the focused tree node for
		/// the active panel and refreshes the tree counts.
		/// </summary>
		private void AssignGridDataSource(object dataSource)
		{
			// Calls from other threads are re-run on the UI thread through Invoke, and the thread
			// that called only waits for that.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<object>(AssignGridDataSource), new object[]{dataSource});
				return;
			}
			// The grid is unbound before the new source is set inside BeginUpdate and EndUpdate.
			this.gridJobs.DataSource = null;
			gridJobs.BeginUpdate();
			gridJobs.DataSource = dataSource;
			gridJobs.EndUpdate();
			// Only the My Jobs and Managed Jobs panels reapply a tree filter here. Any other
			// active panel keeps the grid without a tree filter.
			switch (this.navBarControl1.ActiveGroup.Name)
			{
				case "navBarGroupMyJobs" :
					tree_SetGridFilter(this.treeListMyJobs.FocusedNode) ;
					break;
				case "navBarGroupManagedJobs" :
					tree_SetGridFilter(this.treeListManagedJobs.FocusedNode) ;
					break;
			}
			tree_UpdateJobCounts();
		}
		
		/// <summary>
		/// Loads each lookup table that is present, in a fixed order. TRANGRP comes before
		/// TRANGRPM, so the membership list is current when the second of the two builds the group
		/// tree.
		/// </summary>
		private void AssignEditControlsDataSource()
		{
			if (this.dsLocalLookupData.Tables.Contains("AUTHOR"))
			{
				AssignEditControlsDataSource("AUTHOR");
			}
			if (this.dsLocalLookupData.Tables.Contains("TRANS"))
			{
				AssignEditControlsDataSource("TRANS");
			}
			if (this.dsLocalLookupData.Tables.Contains("JOBTYPE"))
			{
				AssignEditControlsDataSource("JOBTYPE");
			}
			if (this.dsLocalLookupData.Tables.Contains("DEPT"))
			{
				AssignEditControlsDataSource("DEPT");
			}
			if (this.dsLocalLookupData.Tables.Contains("TRANGRP"))
			{
				AssignEditControlsDataSource("TRANGRP");
			}
			if (this.dsLocalLookupData.Tables.Contains("TRANGRPM"))
			{
				AssignEditControlsDataSource("TRANGRPM");
			}
		}
		
		/// <summary>
		/// Sends one lookup table to its loader. The table name is upper-cased, so it matches
		/// case-insensitively.
		/// </summary>
		private void AssignEditControlsDataSource(string tableName)
		{
			switch (tableName.ToUpper())
			{
				case "AUTHOR" :
					LoadAuthors();
					break;
				case "TRANS" : 
					LoadTypists();
					bool bChatEnabled = this.clsTypistSettings.ChatEnabled;
					this.barEditItemChatEnabled.EditValue = bChatEnabled;
					if (bChatEnabled)
					{
						ChatConfigure(true);
					}
					LoadImporter();
					break;
				case "JOBTYPE" : 
					LoadJobTypes();
					break;
				case "DEPT" : 
					LoadDepartments();
					break;
				case "TRANGRP" : 
					// typistGroupRecordCount is shared by the TRANGRP and TRANGRPM cases. The tree
					// is rebuilt only on the second arrival, then reset. For example, TRANGRP
					// raises it to 1 with no rebuild, then TRANGRPM raises it to 2, rebuilds the
					// tree and sets it back to 0.
					staticClassMembers.typistGroupRecordCount++;
					if (staticClassMembers.typistGroupRecordCount > 1)
					{
						AddGroupsToTree();
						staticClassMembers.typistGroupRecordCount = 0;
					}
					LoadTypistGroups();
					break;
				case "TRANGRPM" : 
					// Membership is reloaded before the counter check, so AddGroupsToTree sees the
					// user's current groups.
					LoadUserGroupMembership();
					staticClassMembers.typistGroupRecordCount++;
					if (staticClassMembers.typistGroupRecordCount > 1)
					{
						AddGroupsToTree();
						staticClassMembers.typistGroupRecordCount = 0;
					}
					break;
			}
		}
		
		/// <summary>
		/// Replaces every typist combo item with one per TRANS row, showing T_NAME and holding
		/// T_ID. The author, job type and department loaders below follow the same pattern with
		/// their own columns.
		/// </summary>
		private void LoadTypists()
		{
			this.repositoryTypist.BeginUpdate();
			this.repositoryTypist.Items.Clear();
			DataTable transTable = this.dsLocalLookupData.Tables["TRANS"];
			foreach (DataRow r in transTable.Rows)
			{
				ImageComboBoxItem item = new ImageComboBoxItem();
				item.Description = r["T_NAME"].ToString();
				item.Value = r["T_ID"];
				this.repositoryTypist.Items.Add(item);
			}
			this.repositoryTypist.EndUpdate();
		}
		
		private void LoadAuthors()
		{
			this.repositoryAuthor.BeginUpdate();
			this.repositoryAuthor.Items.Clear();
			DataTable authorTable = this.dsLocalLookupData.Tables["AUTHOR"];
			foreach (DataRow r in authorTable.Rows)
			{
				ImageComboBoxItem item = new ImageComboBoxItem();
				item.Description = r["A_NAME"].ToString();
				item.Value = r["A_ID"];
				this.repositoryAuthor.Items.Add(item);
			}
			this.repositoryAuthor.EndUpdate();
		}
		
		private void LoadJobTypes()
		{
			this.repositoryJobType.BeginUpdate();
			this.repositoryJobType.Items.Clear();
			DataTable jobTypeTable = this.dsLocalLookupData.Tables["JOBTYPE"];
			foreach (DataRow r in jobTypeTable.Rows)
			{
				ImageComboBoxItem item = new ImageComboBoxItem();
				item.Description = r["JT_DESC"].ToString();
				item.Value = r["JT_ID"];
				this.repositoryJobType.Items.Add(item);
			}
			this.repositoryJobType.EndUpdate();
		}
		
		/// <summary>
		/// Refills the typist group combo from TRANGRP, skipping items the list already contains.
		/// It then refreshes tree counts and reapplies the focused node filter for the panel
		/// recorded in groupName.
		/// </summary>
		private void LoadTypistGroups()
		{
			this.repositoryTypistGroup.BeginUpdate();
			this.repositoryTypistGroup.Items.Clear();
			DataTable transGroupsTable = this.dsLocalLookupData.Tables["TRANGRP"];
			foreach (DataRow r in transGroupsTable.Rows)
			{
				ImageComboBoxItem item = new ImageComboBoxItem();
				item.Description = r["TG_DESC"].ToString();
				item.Value = r["TG_ID"];
				if (!this.repositoryTypistGroup.Items.Contains(item))
				{
					this.repositoryTypistGroup.Items.Add(item);
				}
			}
			this.repositoryTypistGroup.EndUpdate();
			
			ImageComboBoxItem zero = new ImageComboBoxItem();
			zero.Description = LangStrings.AllTypistGroup;
			zero.Value = -1;
			bool found = false;
			foreach (ImageComboBoxItem o in this.repositoryTypistGroup.Items)
			{
				if (zero.Description == o.Description && zero.Value == o.Value)
				{
					found = true;
				}
			}
			if (found)
			{
				this.repositoryTypistGroup.Items.Add(zero);
			}
			tree_UpdateJobCounts();
			// This switch uses the groupName field and also covers the Typists and Groups panel,
			// unlike AssignGridDataSource, which reads the active nav bar group.
			switch (this.groupName)
			{
				case "navBarGroupMyJobs" :
					tree_SetGridFilter(this.treeListMyJobs.FocusedNode) ;
					break;
				case "navBarGroupManagedJobs" :
					tree_SetGridFilter(this.treeListManagedJobs.FocusedNode) ;
					break;
				case "navBarGroupTypistsAndGroups" :
					tree_SetGridFilter(this.treeListGroupsAndTypists.FocusedNode) ;
					break;
			}
		}
		
		private void LoadDepartments()
		{
			this.repositoryDepartment.BeginUpdate();
			this.repositoryDepartment.Items.Clear();
			DataTable transDeptTable = this.dsLocalLookupData.Tables["DEPT"];
			foreach (DataRow r in transDeptTable.Rows)
			{
				ImageComboBoxItem item = new ImageComboBoxItem();
				item.Description = r["D_DESC"].ToString();
				item.Value = r["D_ID"];
				this.repositoryDepartment.Items.Add(item);
			}
			this.repositoryDepartment.EndUpdate();
		}
		
		/// <summary>
		/// Rebuilds the root level of the Typists and Groups tree. It holds a Current View node
		/// (key -1), an All Groups node (key -2), one node per visible group sorted by TG_DESC, and
		/// optionally the allocate-to-anyone node. Each node's Tag is the RowFilter text for that
		/// node. Previously expanded roots and the first node's Tag are kept across the rebuild.
		/// Each step has its own try block, so one failure is logged and the other nodes are still
		/// added.
		/// </summary>
		private void AddGroupsToTree()
		{
			try
			{
				if (this.dsLocalLookupData == null)
				{
					Logger.Warning("When trying to add filterByGroups to tree, dsLocalLookupData is null. Returning.");
					return;
				}
				if (!this.dsLocalLookupData.Tables.Contains("TRANS"))
				{
					Logger.Warning("When trying to add filterByGroups to tree, dsLocalLookupData did not contain a TransTable. Returning.");
				}
				
			    //User Typist not assigned to any groups
				if (this.listTypistGroupMembership.Count == 0)
				{
					Logger.Info("When trying to add filterByGroups to tree, Typist Group Membership count was 0. Returning.");
					return;
				}
				List<int> lExpandedNodes = new List<int>();
				string sOrgFilter = string.Empty;
				//Save expanded nodes
				try
				{
					// Expanded root nodes are recorded by column 1, the node key, so they can be
					// matched again after the rebuild. The Tag of the first node, Current View, is
					// saved before all nodes are cleared.
					if (this.treeListGroupsAndTypists.Nodes.Count > 0)
					{
						foreach (TreeListNode node in this.treeListGroupsAndTypists.Nodes)
						{
							if (node.Expanded)
							{
								if (node.ParentNode == null)
								{
									lExpandedNodes.Add(Utility.GetSafeInt(node.GetValue(1)));
								}
							}
						}
						//save the curr filter as well
						sOrgFilter = this.treeListGroupsAndTypists.Nodes[0].Tag.ToString();
						this.treeListGroupsAndTypists.Nodes.Clear();
					}
				}
				catch (Exception ex)
				{
					Logger.Error("Error occurred  in AddGroupsToTree() while saving current expanded nodes", ex);
				}
				// Joins the membership ids into an IN list. For example, groups [2,7] give "2,7".
				// An empty list gives "-1", so the IN list is never empty.
				string sTGMMembershipBelongsInDbToNumSetForIn = string.Empty;
				IEnumerator it = this.listTypistGroupMembership.GetEnumerator();
				while (it.MoveNext())
				{
					int item = ((int) it.Current);
					sTGMMembershipBelongsInDbToNumSetForIn += item.ToString() + ",";
				}
				if (sTGMMembershipBelongsInDbToNumSetForIn.Length == 0)
				{
					sTGMMembershipBelongsInDbToNumSetForIn = "-1";
				}
				else
				{
					sTGMMembershipBelongsInDbToNumSetForIn = sTGMMembershipBelongsInDbToNumSetForIn.TrimEnd(',');
				}
				DataRow[] rs = null;
				// A manager for all groups sees every group. Other users see only the groups in
				// their membership list.
				switch (this.clsTypistSettings.AllowedToManage)
				{
					case UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_YES :
						rs = this.dsLocalLookupData.Tables["TRANGRP"].Select(string.Empty, "TG_DESC");
						break;
					default:
						rs = this.dsLocalLookupData.Tables["TRANGRP"].Select("TG_ID in (" + sTGMMembershipBelongsInDbToNumSetForIn + ")", "TG_DESC");
						break;
				}
				// takeFilterConstantsIntoAccount holds for any manage setting other than the "no"
				// value. In that case node filters show other typists' jobs as well as the user's
				// own.
				bool takeFilterConstantsIntoAccount = (this.clsTypistSettings.AllowedToManage != UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_NO);
				// groupTypistMode holds for users who may both allocate jobs to themselves and
				// select jobs, and for anyone with a manage setting other than "no". Other users
				// get filters that exclude transcribed jobs.
				bool groupTypistMode = ((this.clsTypistSettings.AllowedToAllocateToThemselves && this.clsTypistSettings.AllowedToSelectJobs) || this.clsTypistSettings.AllowedToManage != UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_NO);
				//Start loading tree
				this.treeListGroupsAndTypists.BeginUnboundLoad();
				// Non-managers in groupTypistMode see their own jobs plus transcribed jobs.
				// Managers get an empty Tag, meaning no extra condition. Archived jobs are
				// excluded in both non-empty forms. The Current View Tag set here is later
				// overwritten with the saved sOrgFilter.
				try
				{
					//Add current view node
					try
					{
						//Tag is the FILTER [may not exist] OVER THE TABLE.
						TreeListNode newFilter0 = this.treeListGroupsAndTypists.AppendNode(new object[]{LangStrings.CurrentView, -1, true, false, false}, -1, 15, 15, -1);
						//TreeListNode current built filter for current view is set as new tag. then this is overridden in dataloader routine 
						if (groupTypistMode)
						{
							if (takeFilterConstantsIntoAccount)
							{
								newFilter0.Tag = string.Empty;
							}
							else
							{
								newFilter0.Tag = "(J_TRANS = " + this.clsTypistSettings.UserId.ToString() + " or J_STATUS = " + ((int)RETDocumentStatus.STATUS_TRANSCRIBED).ToString() + ") and (J_ARCHIVED = 0)";
							}
						}
						else
						{
							newFilter0.Tag = "(J_STATUS <> " + ((int)RETDocumentStatus.STATUS_TRANSCRIBED).ToString() + ") and (J_ARCHIVED = 0)";
						}
					}
					catch (Exception ex)
					{
						Logger.Error("Error occurred  in AddGroupsToTree() adding CurrentView tree node", ex);
					}
					//Add All Groups Node
					try
					{
						TreeListNode newFilter = this.treeListGroupsAndTypists.AppendNode(new object[]{LangStrings.AllGroups, -2, true, false, false}, -1, 8, 8, -1);
						if (groupTypistMode)
						{
							if (takeFilterConstantsIntoAccount)
							{
								newFilter.Tag = string.Empty;
							}
							else
							{
								newFilter.Tag = "(J_TRANS = " + this.clsTypistSettings.UserId.ToString() + " or J_STATUS = " + ((int)RETDocumentStatus.STATUS_TRANSCRIBED).ToString() + ") and (J_ARCHIVED = 0)";
							}
						}
						else
						{
							newFilter.Tag = "(J_STATUS <> " + ((int)RETDocumentStatus.STATUS_TRANSCRIBED).ToString() + ") and (J_ARCHIVED = 0)";
						}
					}
					catch (Exception ex)
					{
						Logger.Error("Error occurred in AddGroupsToTree() adding AllGroups tree node", ex);
					}
					//Add Groups Node
					try
					{
						foreach (DataRow r in rs)
						{
							try
							{
								// The values array holds the name, key, a flag, false and false,
								// matching the columns used by the typist nodes. HasChildren is
								// set so the node shows an expand button, although typists are
								// added to it separately.
								TreeListNode newNode = this.treeListGroupsAndTypists.AppendNode(new object[] { r["TG_DESC"], r["TG_ID"], true, false, false}, -1, 11, 11, -1);
								newNode.HasChildren = true;
								if (groupTypistMode)
								{
									if (takeFilterConstantsIntoAccount)
									{
										newNode.Tag = "(J_TGROUP = " + r["TG_ID"].ToString() + ") and (J_ARCHIVED = 0)";
									}
									else
									{
										newNode.Tag = "((J_TRANS = " + this.clsTypistSettings.UserId.ToString() + " and J_TGROUP = " + r["TG_ID"].ToString() + ") or (J_STATUS = " + ((int)RETDocumentStatus.STATUS_TRANSCRIBED).ToString() + " and J_TGROUP = " + r["TG_ID"].ToString() + ")) and (J_ARCHIVED = 0)";
									}
								}
								else
								{
									newNode.Tag = "(J_STATUS <> " + ((int)RETDocumentStatus.STATUS_TRANSCRIBED).ToString() + " and J_TGROUP = " + r["TG_ID"].ToString() + ") and (J_ARCHIVED = 0)";
								}
							}
							catch (Exception ex)
							{
								Logger.Error("Error occurred  in AddGroupsToTree() adding a Typist Groups tree node", ex);
							}
						}
					}
					catch (Exception ex)
					{
						Logger.Error("Error occurred  in AddGroupsToTree() adding Typist Groups tree nodes", ex);
					}
					//Add All Typist Group  Node
					try
					{
						// The allocate-to-anyone node appears only for users with a manage setting
						// other than "no", or with advanced allocation. Without manager rights,
						// its filter also requires J_TRANS to be the current user.
						if (this.clsTypistSettings.AllowedToManage != UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_NO || this.clsTypistSettings.AllowedAdvancedAllocation)
						{
							TreeListNode f1 = this.treeListGroupsAndTypists.AppendNode(new object[]{LangStrings.AllTypistGroup, TREE_ALLOCATETOANYONE, true, false, false}, -1, 11, 11, -1);

							f1.HasChildren = true;
							if (takeFilterConstantsIntoAccount)
							{
								f1.Tag = "(J_TGROUP = " + TREE_ALLOCATETOANYONE.ToString() + ") and (J_ARCHIVED = 0)";
							}
							else
							{
								f1.Tag = "(J_TGROUP = " + TREE_ALLOCATETOANYONE.ToString() + " and J_TRANS = " + this.clsTypistSettings.UserId.ToString() + ") and (J_ARCHIVED = 0)";
							}
						}
					}
					catch (Exception ex)
					{
						Logger.Error("Error occurred  in AddGroupsToTree() adding AllTypistGroup tree node", ex);
					}
				}
				finally
				{
					//END Load Tree
					this.treeListGroupsAndTypists.EndUnboundLoad();
				}
				//Reapply expanded nodes
				try
				{
					// Roots whose key was expanded before are expanded again. Putting sOrgFilter
					// back on node 0 keeps the Current View filter the user had.
					foreach (TreeListNode node in this.treeListGroupsAndTypists.Nodes)
					{
						if (node.ParentNode == null && lExpandedNodes.Contains(Utility.GetSafeInt(node.GetValue(1))))
						{
							node.Expanded = true;
						}
					}
					this.treeListGroupsAndTypists.Nodes[0].Tag = sOrgFilter;
				}
				catch (Exception ex)
				{
					Logger.Error("Error occurred  in AddGroupsToTree() while reloading the pervious expanded nodes", ex);
				}
			}
			catch (Exception ex)
			{
				Logger.Error("Error occurred  in AddGroupsToTree()", ex);
			}
		}
		
		/// <summary>
		/// Adds the typist child nodes under one group node. For the allocate-to-anyone key, with
		/// the same permission check as the tree build, LoadAllTypistGroup is used instead.
		/// </summary>
		private void AddTypistsToTree(int groupId, TreeListNode parentNode)
		{
			if (groupId == TREE_ALLOCATETOANYONE)
			{
				if (this.clsTypistSettings.AllowedToManage != UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_NO || this.clsTypistSettings.AllowedAdvancedAllocation)
				{
					LoadAllTypistGroup(parentNode.Id);
				}
			}
			else
			{
				// Collects the member typist ids of the group into an IN list, or "-1" when the
				// group has no members, so the Select text stays a valid expression.
				DataRow[] rsmem = this.dsLocalLookupData.Tables["TRANGRPM"].Select("TGM_GROUP = " + groupId.ToString());
				string validTypists = string.Empty;
				for (int i = 0; i < rsmem.Length; i++)
				{
					validTypists = validTypists + rsmem[i]["TGM_TRANID"].ToString() + ",";
				}
				if (validTypists.Length == 0)
				{
					validTypists = "-1";
				}
				else
				{
					validTypists = validTypists.TrimEnd(',');
				}
				bool takeFilterConstantsIntoAccount = (this.clsTypistSettings.AllowedToManage != UserSettings.ALLOWANCE_MANAGER_FOR_ALL_GROUPS_NO);
				DataRow[] rs = this.dsLocalLookupData.Tables["TRANS"].Select("T_ID in (" + validTypists + ")", "T_NAME");
				this.treeListGroupsAndTypists.BeginUnboundLoad();
				foreach (DataRow r in rs)
				{
					// Children are added under parentNode.Id and sorted by T_NAME. The last value
					// is T_LOGGEDON, so each node carries the typist's logged-on state.
					TreeListNode newNode = this.treeListGroupsAndTypists.AppendNode(new object[]{r["T_NAME"], r["T_ID"], false, false, r["T_LOGGEDON"]}, parentNode.Id, 10, 10, -1);
					// Managers filter by the typist alone. For other users the Tag also requires
					// J_TRANS to be the current user, so it matches rows only under that user's
					// own node.
					if (takeFilterConstantsIntoAccount)
					{
						newNode.Tag = "J_TRANS = " + r["T_ID"].ToString();
					}
					else
					{
						newNode.Tag = "J_TRANS = " + r["T_ID"].ToString() + " and J_TRANS = " + this.clsTypistSettings.UserId.ToString();
					}
				}
				this.treeListGroupsAndTypists.EndUnboundLoad();
			}
		}
	}
}

//end of file
