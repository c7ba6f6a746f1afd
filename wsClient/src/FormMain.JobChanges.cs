/*
 * Exchanges job data between this typist client and the server and applies job changes the user
 * asks for. Server recordsets are merged into local state, either as a one-column server-clock
 * reply that sets the time-zone offset or as changed job rows pushed into the grid. Grid and tree
 * actions run through ChangeSelectedJobs and MoveSelectedJobs, which dispatch each selected row to
 * RejectJob, MoveJob or ChangeOnHold and reload local jobs once if any row changed. Going offline,
 * editing job properties, typist group membership, security-code changes and the toolbar job count
 * live here too. Most server actions are gated on clsTypistSettings.OnLine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Media;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Soap;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using Microsoft.Practices.Prism.Events;
using DrabeTia;
using DrabeTia.Client;
using DrabeTia.Client.Models;
using DrabeTia.Libraries.Diagnostics;


namespace DrabeTia.Client
{
	public partial class FormMain : RibbonForm
	{

		/// <summary>
		/// A Failed result never touches local data: error code 212 is logged as "no changes" at
		/// info level and any other code as a warning. On success the reply is read into a
		/// temporary DataTable, and its shape decides how it is handled: one column means a
		/// server-time reading, anything else means job rows.
		/// </summary>
		private void LoadReturnedJobRecordset(Drabetia.Client.Services.DataProvider.IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset> result)
		{
			if (result.ResultCode == Drabetia.Dictation.Core.Services.ServiceResultCode.Failed)
			{
				if (result.ErrorCode == 212)
				{
					Logger.Info("Call to server for updated job row data returned no changes. This function will exit.");
				}
				else
				{
					Logger.Warning("The job recordset call returned error {0}.", new object[]{
						result.ErrorCode});
				}
				return;
			}
			using (System.Data.DataTable dataTable = new System.Data.DataTable())
			{
				using (RecordsetDataAdapter oleDbDataAdapter = new RecordsetDataAdapter())
				{
					oleDbDataAdapter.Fill(dataTable, result.ResultValue.InnerRecordset);
				}
				// A recordset with exactly one column is treated as the server clock reply rather
				// than job data.
				if (dataTable.Columns.Count == 1)
				{
					// The lookup dataset is created on first use and handed to currentJob, so the
					// ServerTime table merged below is visible through currentJob.LookupData as
					// well.
					if (this.dsLocalLookupData == null)
					{
						this.dsLocalLookupData = new System.Data.DataSet();
						this.currentJob.LookupData = this.dsLocalLookupData;
					}
					if (dataTable.Columns.Count == 1)
					{
						if (DrabeTia.Client.Properties.Settings.Default.TimerDebugLogging)
						{
							Logger.Debug("Server Data returned {0} rows", new object[]{
								dataTable.Rows.Count});
						}
						DateTime now = DateTime.Now;
						// Requires at least one row whose first cell holds a DateTime; an empty
						// reply would throw here.
						DateTime serverTime = (DateTime)dataTable.Rows[0][0];
						TimeSpan offset = now - serverTime;
						dataTable.TableName = "ServerTime";
						dataTable.Columns.Add("TimeZoneOffset", typeof(int));
						// The offset is local minus server time in whole minutes, rounded away
						// from zero. For example, local 10:00:30 and server 09:00:00 give 60.5
						// minutes, which is stored as 61. A positive value means the local clock
						// is ahead.
						dataTable.Rows[0]["TimeZoneOffset"] = (int)Math.Round(offset.TotalMinutes, MidpointRounding.AwayFromZero);
						this.TimeZoneOffsetMins = (int)Math.Round(offset.TotalMinutes, MidpointRounding.AwayFromZero);
						// Old ServerTime rows are cleared first so the merge leaves only the
						// latest reading instead of appending another row each time.
						if (this.dsLocalLookupData.Tables.Contains(dataTable.TableName))
						{
							this.dsLocalLookupData.Tables[dataTable.TableName].Clear();
						}
						this.dsLocalLookupData.Merge(dataTable);
						if (DrabeTia.Client.Properties.Settings.Default.TimerDebugLogging)
						{
							// Logs every row of the dataset's first table.
							foreach (System.Data.DataRow dataRow in this.dsLocalLookupData.Tables[0].Rows)
							{
								Logger.Debug("TimeZone offset{0}", dataRow.ItemArray);
							}
						}
					}
					else
					{
						this.LoadLocalJobsData(true, true);
					}
				}
				else
				{
					// Keys the reply by job number before the following calls; duplicate J_JNUMBER
					// values in the reply would make this assignment throw.
					dataTable.PrimaryKey = new System.Data.DataColumn[]{
						dataTable.Columns["J_JNUMBER"]};
					this.AssertJobsDataSourceNotNull();
					this.RemoveAsChangesOnly(dataTable);
					// The grid is synced only when rows remain after RemoveAsChangesOnly has run.
					if (dataTable.Rows.Count > 0)
					{
						this.SyncGridData(dataTable, true);
					}
				}
			}
		}


		/// <summary>
		/// Does not go offline immediately; it schedules GoOffLineByRemoteTimer through the remote
		/// timer.
		/// </summary>
		public void GoOffLineByRemote()
		{
			StartRemoteTimer(GoOffLineByRemoteTimer);
		}


		/// <summary>
		/// Runs as the timer callback. It stops the timer passed in as state, then queues GoOffLine
		/// onto the form's UI thread with BeginInvoke, because GoOffLine updates controls. Only
		/// DictationException, such as the offline-permission refusal, is caught and logged.
		/// </summary>
		private void GoOffLineByRemoteTimer(object state)
		{
			StopRemoteTimer(state);
			this.BeginInvoke(new MethodInvoker(delegate
			{
				try
				{
					this.GoOffLine();
				}
				catch (Drabetia.Dictation.Core.Errors.DictationException ex)
				{
					Logger.Error(ex);
				}
			}));
		}


		/// <summary>
		/// Throws before changing anything if the typist may not work offline. Otherwise it updates
		/// the status bar, runs the GoOffline script, clears OnLine and reloads lookup and job data
		/// from the local store. It then reapplies the tree filter and counts and fires the offline
		/// integration event. OnLine is cleared before the local loads, so a lookup failure throws
		/// with the client already marked and shown as offline.
		/// </summary>
		public void GoOffLine()
		{
			if (!this.clsTypistSettings.AllowedOfflineAccess)
			{
				throw new Drabetia.Dictation.Core.Errors.DictationException("Typist permission denies offline mode.");
			}
			this.barItemServerStatus.Caption = DrabeTia.Client.Resources.LangStrings.ServerStatusOffline;
			this.barItemServerStatus.Glyph = DrabeTia.Client.Properties.Resources.Offline_16x16;
			this.barEditItemDownloadProgress.Width = -8;
			// DateTime.MinValue marks a job list that has never been refreshed; otherwise the time
			// is shown in the "f" pattern (full date, short time) of the system regional culture.
			string lastRefreshText = (FormMain.staticClassMembers.lastJobRefresh == DateTime.MinValue) ? DrabeTia.Client.Resources.LangStrings.Never : FormMain.staticClassMembers.lastJobRefresh.ToString("f", Drabetia.Dictation.Core.Globalization.CultureInfoHelper.GetSytemRegionalFormatingCultureInfo());
			this.barEditItemDownloadProgress.Caption = DrabeTia.Client.Resources.LangStrings.LastFolderUpdateStatusCaption + " " + lastRefreshText;
			this.barCheckWorkOffline.Enabled = false;
			this.barCheckWorkOffline.Checked = true;
			this.barCheckWorkOffline.Enabled = true;
			Logger.Debug("Running Offline script");
			this.scripts_RunScript(Constants.ScriptEvent.GoOffline);
			Logger.Debug("clsTypistSettings.OnLine being set to false");
			this.clsTypistSettings.OnLine = false;
			if (!this.LoadLocalLookupData(false, false))
			{
				throw new Drabetia.Dictation.Core.Errors.DictationException("Failed to load local lookup data when going offline.");
			}
			this.LoadLocalJobsData(false, false);
			this.tree_SetGridFilter(this.treeListMyJobs.FocusedNode);
			this.tree_UpdateJobCounts();
			this.FireIntegrationEvent(eTypistEvents.ON_OFF_LINE_OFF_LINE, string.Empty);
		}


		/// <summary>
		/// The refresh timer is started only while online, with a 10,000 ms (10 second) interval.
		/// </summary>
		private void StartDataRefreshTimer()
		{
			if (!this.clsTypistSettings.OnLine)
			{
				return;
			}
			this.timerDataRefresh.Interval = 10000;
			this.timerDataRefresh.Enabled = true;
		}


		/// <summary>
		/// Sends the user's edits to one job row to the server and returns true only if the update
		/// call and the local reload both succeed. Any exception, including a failed cast of a row
		/// value, is logged, shown to the user and turned into false.
		/// </summary>
		private bool UpdateRowProperties(System.Data.DataRow dataRow)
		{
			int targetDateDiff = 0;
			// A target-date difference is sent only when J_STDATE differs from the row's original
			// version. It is counted in minutes from J_REDATE: for example, J_STDATE 12:30 and
			// J_REDATE 10:00 give 150. Rows with no original version, or with an unchanged date,
			// send 0.
			if (dataRow.HasVersion(System.Data.DataRowVersion.Original) && (DateTime)dataRow["J_STDATE"] != (DateTime)dataRow["J_STDATE", System.Data.DataRowVersion.Original])
			{
				targetDateDiff = (int)((DateTime)dataRow["J_STDATE"] - (DateTime)dataRow["J_REDATE"]).TotalMinutes;
			}
			Logger.Debug("Job {0} properties have changed by user {1}, updating server ...", new object[]{
				dataRow["J_JNUMBER"],
				this.clsTypistSettings.UserId});
			Logger.Debug("Job {0}: Priority:{1} Dept:{2} JType:{3}", new object[]{
				dataRow["J_JNUMBER"],
				dataRow["J_PRIORITY"],
				dataRow["J_DEPT"],
				dataRow["J_JOBTYPE"]});
			Logger.Debug("Job {0}: Target Date Diff:{1}", new object[]{
				dataRow["J_JNUMBER"],
				targetDateDiff});
			Logger.Debug("Job {0}: Notes:{1} Field1:{2}", new object[]{
				dataRow["J_JNUMBER"],
				Utility.GetSafeString(dataRow["J_NOTES"]),
				Utility.GetSafeString(dataRow["J_USER1"])});
			Logger.Debug("Job {0}: Field2:{1} Field3:{2}", new object[]{
				dataRow["J_JNUMBER"],
				Utility.GetSafeString(dataRow["J_USER2"]),
				Utility.GetSafeString(dataRow["J_USER3"])});
			Logger.Debug("Job {0}: Field4:{1} Field5:{2}", new object[]{
				dataRow["J_JNUMBER"],
				Utility.GetSafeString(dataRow["J_USER4"]),
				Utility.GetSafeString(dataRow["J_USER5"])});
			// The job number is recorded as last edited before the server is contacted, so it is
			// set even if the update later fails.
			FormMain.staticClassMembers.lastJobEdited = Utility.GetSafeInt(dataRow["J_JNUMBER"]);
			string[] userStrings = this.LoadUserStrings(dataRow);
			bool result;
			try
			{
				// The job type must exist in the lookup JobType table; if it does not, the user is
				// told and the method returns false without calling the server.
				System.Data.DataRow[] jobTypeRows = this.currentJob.LookupData.Tables["JobType"].Select("JT_ID = " + ((int)dataRow["J_JOBTYPE"]).ToString());
				if (jobTypeRows.Length != 0)
				{
					System.Data.DataRow jobTypeRow = jobTypeRows[0];
					JobTypeRules jobTypeRules = new JobTypeRules();
					int fieldIndex = 0;
					int userFieldNumber = 0;
					// Pairs each of the five user strings with a user-field number, skipping
					// numbers whose JT_UTYPE column on the job row is "V". For example, if
					// JT_UTYPE0 is "V" and JT_UTYPE1 is not, string 0 is checked against field 1
					// and string 1 against field 2. CheckJobTypeRules may rewrite a string through
					// ref before it is sent.
					while (fieldIndex < 5)
					{
						while (this.isRecUDF(userFieldNumber, dataRow))
						{
							userFieldNumber++;
						}
						// Once the field numbers pass 9, the loop stops and the remaining strings
						// are sent as LoadUserStrings produced them.
						if (userFieldNumber > 9)
						{
							break;
						}
						jobTypeRules.CheckJobTypeRules(ref userStrings[fieldIndex], userFieldNumber, jobTypeRow);
						fieldIndex++;
						userFieldNumber++;
					}
					// After the server accepts the change, the local job list is reloaded so the
					// grid reflects the server's copy.
					this.dataProviderClient.UpdateJobDetailsByTypist((int)dataRow["J_JNUMBER"], (int)dataRow["J_PRIORITY"], (int)dataRow["J_DEPT"], (int)dataRow["J_JOBTYPE"], targetDateDiff, Utility.GetSafeString(dataRow["J_NOTES"]), userStrings[0], userStrings[1], userStrings[2], userStrings[3], userStrings[4]);
					this.LoadLocalJobsData(true, true);
					result = true;
				}
				else
				{
					this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.JobTypeMissingRestartClientFormat((int)dataRow["J_JOBTYPE"]), MessageBoxButtons.OK, null);
					result = false;
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				this.ShowErrorMessage(ex.Message, MessageBoxButtons.OK, null);
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Builds the five values for J_USER1 to J_USER5. A field whose job type has no
		/// description, meaning an empty string from GetUserFieldDescription, is sent as empty
		/// whatever the row holds.
		/// </summary>
		private string[] LoadUserStrings(System.Data.DataRow dataRow)
		{
			string[] userStrings = new string[]{
				"",
				"",
				"",
				"",
				""
			};
			for (int i = 0; i < 5; i++)
			{
				string fieldNumber = (i + 1).ToString();
				bool hasDescription = this.currentJob.GetUserFieldDescription((int)dataRow["J_JOBTYPE"], "J_USER" + fieldNumber) != string.Empty;
				if (!hasDescription)
				{
					userStrings[i] = string.Empty;
				}
				else
				{
					userStrings[i] = Utility.GetSafeString(dataRow["J_USER" + fieldNumber]);
				}
			}
			return userStrings;
		}


		/// <summary>
		/// Returns true when the job row's JT_UTYPE{j} column, upper-cased, is "V". Any j above 9
		/// returns false without reading the row, which is what ends the skipping loop in
		/// UpdateRowProperties.
		/// </summary>
		private bool isRecUDF(int j, System.Data.DataRow dataRow)
		{
			bool result;
			if (j > 9)
			{
				result = false;
			}
			else
			{
				string fieldType = Utility.GetSafeString(dataRow["JT_UTYPE" + j.ToString()]);
				result = (fieldType.ToUpper() == "V");
			}
			return result;
		}


		/// <summary>
		/// With expiredChange set, all integration events are suppressed and
		/// HideInternetSecurityTab is true while SecuritySettings runs. A non-empty NewSecurityCode
		/// afterwards is sent to the server, and UpdatePassword returning 0 counts as success.
		/// Returns true only when the server accepted the new code; exceptions are logged and
		/// return false.
		/// </summary>
		public bool SecurityChange(bool expiredChange)
		{
			bool result;
			try
			{
				bool changed = false;
				this.clsTypistSettings.HideInternetSecurityTab = expiredChange;
				if (!expiredChange)
				{
					this.FireIntegrationEvent(eTypistEvents.CHANGE_PIN_BEGIN, this.clsTypistSettings.UserId.ToString());
				}
				this.clsTypistSettings.SecuritySettings();
				if (this.clsTypistSettings.NewSecurityCode != string.Empty)
				{
					string newSecurityCode = this.clsTypistSettings.NewSecurityCode;
					if (!expiredChange)
					{
						this.FireIntegrationEvent(eTypistEvents.CHANGE_NEW_PIN, this.clsTypistSettings.UserId.ToString());
					}
					int errorCode = this.dataProviderClient.UpdatePassword(0, newSecurityCode);
					if (errorCode != 0)
					{
						Logger.Debug("Attempt to change the security code failed - Server returned error code {0}", new object[]{
							errorCode
						});
						this.ShowErrorMessage(this.GetResourceString(2222), MessageBoxButtons.OK, null);
					}
					else
					{
						// On success, the settings and the data provider's WsPassword are both set
						// to the new code so they stay in step.
						this.clsTypistSettings.SecurityCode = newSecurityCode;
						this.dataProviderClient.WsPassword = newSecurityCode;
						changed = true;
					}
					if (!expiredChange)
					{
						this.FireIntegrationEvent(eTypistEvents.CHANGE_PIN_END, this.clsTypistSettings.UserId.ToString());
					}
				}
				if (!expiredChange)
				{
					this.FireIntegrationEvent(eTypistEvents.PASSWORD_CHANGE_END, this.clsTypistSettings.UserId.ToString());
				}
				this.clsTypistSettings.HideInternetSecurityTab = false;
				result = changed;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Does nothing but log a warning when no script object exists. Otherwise it turns on error
		/// messages and the script UI, passes the form's window handle as the parent and shows the
		/// viewer between the begin and end integration events.
		/// </summary>
		public void ScriptWindowShow()
		{
			if (this.clsScripts != null)
			{
				this.clsScripts.DisplayErrorMsgs = true;
				this.clsScripts.ScriptUserInterface = true;
				this.FireIntegrationEvent(eTypistEvents.TOGGLE_SCRIPT_VIEWER_BEGIN, string.Empty);
				int parentHandle = base.Handle.ToInt32();
				this.clsScripts.ParentHandle = parentHandle;
				this.clsScripts.ScriptVisible = true;
				this.FireIntegrationEvent(eTypistEvents.TOGGLE_SCRIPT_VIEWER_END, string.Empty);
				return;
			}
			Logger.Warning("Failed to open the script window", Array.Empty<object>());
		}


		/// <summary>
		/// Sets the caption to the visible row count, the singular or plural job word, and the
		/// total length in hours:minutes:seconds. For example, rows totalling 3,725 seconds show
		/// "(1:02:05)". Hours come from TotalHours, so 90,000 seconds shows "(25:00:00)" rather
		/// than wrapping at a day. If summing fails, the length part is left empty.
		/// </summary>
		private void toolbar_DisplayItemCount()
		{
			string lengthText = string.Empty;
			try
			{
				TimeSpan totalJobLengthInGridView = this.GetTotalJobLengthInGridView();
				lengthText = string.Format("({0}:{1:00}:{2:00})", (int)totalJobLengthInGridView.TotalHours, totalJobLengthInGridView.Minutes, totalJobLengthInGridView.Seconds);
			}
			catch (Exception ex)
			{
				Logger.Error("An error occured converting the total job length into time format", ex);
			}
			string jobWord = (this.gridJobsView1.DataRowCount == 1) ? DrabeTia.Client.Resources.LangStrings.JobSingular : DrabeTia.Client.Resources.LangStrings.JobPlural;
			this.barItemCount.Caption = this.gridJobsView1.DataRowCount.ToString() + " " + jobWord + " " + lengthText;
		}


		/// <summary>
		/// Adds J_LENGTH, read as a whole number of seconds, for every data row handle below
		/// DataRowCount in the grid view.
		/// </summary>
		private TimeSpan GetTotalJobLengthInGridView()
		{
			TimeSpan result = default(TimeSpan);
			int rowHandle = 0;
			while (rowHandle < this.gridJobsView1.DataRowCount)
			{
				if (this.gridJobsView1.IsDataRow(rowHandle))
				{
					result = result.Add(new TimeSpan(0, 0, (int)((System.Data.DataRowView)this.gridJobsView1.GetRow(rowHandle)).Row["J_LENGTH"]));
				}
				rowHandle++;
			}
			return result;
		}


		/// <summary>
		/// Applies one action to every selected grid row. It stops any preview first and refuses up
		/// front, with a beep or a message, when nothing is selected, when offline, or when moving
		/// jobs to another typist without allocation rights. Rows are gathered as DataRowView
		/// objects before any change, and the loop works on those objects. Local jobs are reloaded
		/// once at the end if at least one row succeeded.
		/// </summary>
		private void ChangeSelectedJobs(Constants.JobAction action, Constants.TypistChanges typistChange, Constants.TypistGroupChanges groupChange, int targetTypistId = -1, int targetGroupId = -1)
		{
			this.currentJob.StopPreviewIfPreviewing();
			Constants.JobAction jobAction = action;
			Constants.TypistChanges typistChanges = typistChange;
			Constants.TypistGroupChanges typistGroupChanges = groupChange;
			int originalTargetTypistId = targetTypistId;
			int originalTargetGroupId = targetGroupId;
			if (this.gridJobsView1.SelectedRowsCount == 0)
			{
				SystemSounds.Exclamation.Play();
			}
			else if (!this.clsTypistSettings.OnLine)
			{
				this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.JobActionCancelledAsNotOnlineError, MessageBoxButtons.OK, null);
			}
			else if (jobAction == Constants.JobAction.ChangeStatus && typistChanges == Constants.TypistChanges.TypistChange && originalTargetTypistId != this.clsTypistSettings.UserId && !this.clsTypistSettings.AllowedToAllocateToOtherTypists)
			{
				this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.InsufficientRightsToMoveJobToQueueError, MessageBoxButtons.OK, null);
			}
			else
			{
				int[] selectedRows = this.gridJobsView1.GetSelectedRows();
				int changedCount = 0;
				string errorMessage = string.Empty;
				List<System.Data.DataRowView> rows = new List<System.Data.DataRowView>();
				foreach (int row in selectedRows)
				{
					if (this.gridJobsView1.IsValidRowHandle(row))
					{
						rows.Add(this.gridJobsView1.GetRow(row) as System.Data.DataRowView);
					}
				}
				Constants.JobChangeReturnCode jobChangeReturnCode = Constants.JobChangeReturnCode.Cancel;
				foreach (System.Data.DataRowView dataRowView in rows)
				{
					if (jobAction != Constants.JobAction.ChangeStatus)
					{
						if (jobAction == Constants.JobAction.CycleHold)
						{
							if (!this.clsTypistSettings.AllowedToSelectJobs)
							{
								jobChangeReturnCode = Constants.JobChangeReturnCode.CannotChange;
								errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat((int)dataRowView["J_JNUMBER"]) + " " + DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
							}
							else
							{
								jobChangeReturnCode = this.ChangeOnHold((int)dataRowView["J_JNUMBER"], ref errorMessage);
							}
						}
					}
					else
					{
						// With no change and no targets, this is a send-back: only completed or
						// post-type-review jobs that have a J_TRANS typist are moved, back to that
						// typist and J_TGROUP. Any other row is skipped and not counted.
						if (typistChanges == Constants.TypistChanges.NoChange && typistGroupChanges == Constants.TypistGroupChanges.NoGroupChange && originalTargetGroupId == -1 && originalTargetTypistId == -1)
						{
							if (((int)dataRowView["J_STATUS"] != (int)Constants.JobStatus.wsStatusCompleted && (int)dataRowView["J_STATUS"] != (int)Constants.JobStatus.wsStatusWaitPostTypeReview) || dataRowView["J_TRANS"] == null || dataRowView["J_TRANS"] is DBNull)
							{
								continue;
							}
							targetTypistId = (int)dataRowView["J_TRANS"];
							targetGroupId = (int)dataRowView["J_TGROUP"];
						}
						else if (originalTargetTypistId == -1)
						{
							targetTypistId = targetGroupId * -1;
							typistChange = Constants.TypistChanges.SelectedGroupID;
						}
						// A job sitting in another typist's queue, under a group-only request with
						// no explicit targets, is rejected back rather than moved.
						if ((int)dataRowView["J_STATUS"] == (int)Constants.JobStatus.wsStatusInTypistQueue && !dataRowView.Row.IsNull("J_TRANS") && (int)dataRowView["J_TRANS"] != this.clsTypistSettings.UserId && typistChanges == Constants.TypistChanges.SelectedGroupID && typistGroupChanges == Constants.TypistGroupChanges.NoGroupChange && originalTargetGroupId == -1 && originalTargetTypistId == -1)
						{
							jobChangeReturnCode = this.RejectJob((int)dataRowView["J_JNUMBER"], ref errorMessage);
						}
						else if ((int)dataRowView["J_STATUS"] == (int)Constants.JobStatus.wsStatusInTypistQueue && !dataRowView.Row.IsNull("J_TRANS") && (int)dataRowView["J_TRANS"] == this.clsTypistSettings.UserId)
						{
							if (typistChanges == Constants.TypistChanges.SelectedGroupID && typistGroupChanges == Constants.TypistGroupChanges.NoGroupChange)
							{
								jobChangeReturnCode = this.RejectJob((int)dataRowView["J_JNUMBER"], ref errorMessage);
							}
							else
							{
								jobChangeReturnCode = this.MoveJob((int)dataRowView["J_JNUMBER"], typistChange, groupChange, targetTypistId, targetGroupId, ref errorMessage);
							}
						}
						else
						{
							jobChangeReturnCode = this.MoveJob((int)dataRowView["J_JNUMBER"], typistChange, groupChange, targetTypistId, targetGroupId, ref errorMessage);
						}
					}
					// On failure the error prompt is shown if there is a message. Choosing Cancel
					// there, or a Cancel return code, stops processing the remaining rows; any
					// other failure moves on to the next row.
					if (jobChangeReturnCode != Constants.JobChangeReturnCode.Succeeded)
					{
						if (errorMessage.Length > 0 && this.ShowErrorPrompt(errorMessage, null) == DialogResult.Cancel)
						{
							break;
						}
						if (jobChangeReturnCode == Constants.JobChangeReturnCode.Cancel)
						{
							break;
						}
					}
					else
					{
						changedCount++;
					}
				}
				if (changedCount > 0)
				{
					this.LoadLocalJobsData(true, true);
				}
			}
		}


		/// <summary>
		/// Adds or removes typists in groups using the checked nodes of the groups-and-typists
		/// tree, and beeps unless online with that nav group active. Each node's column 1 holds an
		/// id: a typist's id on a child node, a group's id on a top-level node. Adding needs at
		/// least two checked nodes, with the target group taken from the focused node. Removing
		/// with nothing checked uses the focused typist and its parent group. The first invalid
		/// node or failed server update stops the whole operation.
		/// </summary>
		private void TypistGroupAddOrRemoveTypist(bool isAdd)
		{
			if (!this.clsTypistSettings.OnLine)
			{
				SystemSounds.Exclamation.Play();
			}
			else if (this.navBarControl1.ActiveGroup.Name != "navBarGroupTypistsAndGroups")
			{
				SystemSounds.Exclamation.Play();
			}
			else
			{
				FormMain.tree_FindChecks findChecks = new FormMain.tree_FindChecks();
				this.treeListGroupsAndTypists.NodesIterator.DoOperation(findChecks);
				ArrayList checkedNodes = findChecks.CheckedNodes;
				if (isAdd)
				{
					if (checkedNodes.Count == 0)
					{
						this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.TickTypistBeforeSelectingGroupToAddToPrompt, MessageBoxButtons.OK, null);
						return;
					}
					if (checkedNodes.Count < 2)
					{
						SystemSounds.Exclamation.Play();
						return;
					}
				}
				else if (checkedNodes.Count == 0)
				{
					if (this.treeListGroupsAndTypists.FocusedNode.ParentNode == null)
					{
						SystemSounds.Exclamation.Play();
						return;
					}
					checkedNodes.Add(this.treeListGroupsAndTypists.FocusedNode);
					checkedNodes.Add(this.treeListGroupsAndTypists.FocusedNode.ParentNode);
				}
				foreach (TreeListNode checkedNode in checkedNodes)
				{
					TreeListNode treeListNode = checkedNode;
					// A top-level group node in the checked list is replaced by the second checked
					// node, so with a group and a typist ticked, the typist is what gets
					// processed.
					if (treeListNode != null && treeListNode.ParentNode == null && checkedNodes.Count > 1)
					{
						treeListNode = (checkedNodes[1] as TreeListNode);
					}
					if (treeListNode == null || treeListNode.ParentNode == null)
					{
						SystemSounds.Exclamation.Play();
						return;
					}
					int typistId = (int)treeListNode.GetValue(1);
					int groupId = (int)treeListNode.ParentNode.GetValue(1);
					int targetGroupId = -1;
					if (isAdd)
					{
						treeListNode = this.treeListGroupsAndTypists.FocusedNode;
						if (treeListNode == null)
						{
							this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.ClickGroupToAddTypistPrompt, MessageBoxButtons.OK, null);
							return;
						}
						// The target group is the focused group itself, or the parent group when a
						// typist is focused; adding to the typist's current group is refused.
						if (treeListNode.ParentNode == null)
						{
							targetGroupId = (int)treeListNode.GetValue(1);
						}
						else
						{
							targetGroupId = (int)treeListNode.ParentNode.GetValue(1);
						}
						if (targetGroupId == groupId || targetGroupId == -1)
						{
							this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.ClickGroupToAddTypistPrompt, MessageBoxButtons.OK, null);
							return;
						}
					}
					bool addToGroup = true;
					if (!isAdd)
					{
						// Removing from the TREE_ALLOCATETOANYONE group is ignored silently and
						// ends processing of any remaining nodes.
						if (groupId == TREE_ALLOCATETOANYONE)
						{
							return;
						}
						addToGroup = false;
						if (!this.clsServerRequests.UpdateTypistGroup(typistId, groupId, addToGroup))
						{
							SystemSounds.Exclamation.Play();
							return;
						}
					}
					else if (!this.clsServerRequests.UpdateTypistGroup(typistId, targetGroupId, addToGroup))
					{
						SystemSounds.Exclamation.Play();
						return;
					}
				}
			}
		}


		/// <summary>
		/// Moves selected jobs to a single checked tree target: one node, or two where the first is
		/// a group, in which case the second is used. A group target needs the bool in column 2 to
		/// be true and moves by group only; a typist target passes both the typist and its parent
		/// group to ChangeSelectedJobs.
		/// </summary>
		private void MoveSelectedJobs()
		{
			if (!this.clsTypistSettings.OnLine)
			{
				SystemSounds.Exclamation.Play();
			}
			else if (this.navBarControl1.ActiveGroup.Name != "navBarGroupTypistsAndGroups")
			{
				SystemSounds.Exclamation.Play();
			}
			else
			{
				FormMain.tree_FindChecks findChecks = new FormMain.tree_FindChecks();
				this.treeListGroupsAndTypists.NodesIterator.DoOperation(findChecks);
				ArrayList checkedNodes = findChecks.CheckedNodes;
				if (checkedNodes.Count == 0)
				{
					this.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.TickGroupOrTypistToMoveJobsToPrompt, MessageBoxButtons.OK, null);
				}
				else if (checkedNodes.Count > 2)
				{
					SystemSounds.Exclamation.Play();
				}
				else
				{
					TreeListNode treeListNode = checkedNodes[0] as TreeListNode;
					if (checkedNodes.Count == 2 && treeListNode.ParentNode == null)
					{
						treeListNode = (checkedNodes[1] as TreeListNode);
					}
					if (treeListNode.ParentNode == null)
					{
						if (!(bool)treeListNode.GetValue(2))
						{
							SystemSounds.Exclamation.Play();
						}
						else
						{
							this.ChangeSelectedJobs(Constants.JobAction.ChangeStatus, Constants.TypistChanges.SelectedGroupID, Constants.TypistGroupChanges.ChangeGroup, -1, (int)treeListNode.GetValue(1));
						}
					}
					else
					{
						this.ChangeSelectedJobs(Constants.JobAction.ChangeStatus, Constants.TypistChanges.TypistChange, Constants.TypistGroupChanges.ChangeGroup, (int)treeListNode.GetValue(1), (int)treeListNode.ParentNode.GetValue(1));
					}
				}
			}
		}


		/// <summary>
		/// An incoming errorMessage of "SAVEREJECT", compared case-insensitively, is a mode flag
		/// rather than a message and is cleared before use. RejectJobHandler decides the outcome.
		/// In save-reject mode any code other than Cancel is raised to Succeeded and IsRejectable
		/// is ignored, because &amp;&amp; binds looser than |. A job with no typist cannot be
		/// rejected.
		/// </summary>
		public Constants.JobChangeReturnCode RejectJob(int jobNumber, ref string errorMessage)
		{
			bool isSaveReject = errorMessage.ToUpper() == "SAVEREJECT";
			if (isSaveReject)
			{
				Logger.Info("Save and Reject button is processing: RejectJob method");
				errorMessage = string.Empty;
			}
			System.Data.DataRow jobRow = this.GetJobRow(jobNumber);
			JobData jobData = new JobData(jobRow);
			Constants.JobChangeReturnCode result;
			if (!jobData.TypistId.HasValue)
			{
				errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " + DrabeTia.Client.Resources.LangStrings.JobInIncorrectStatusError;
				result = Constants.JobChangeReturnCode.CannotChange;
			}
			else
			{
				bool isInGroup = this.groupHelper.IsInGroup(this.clsTypistSettings.UserId, jobData.TypistGroup);
				RejectJobHandler rejectJobHandler = new RejectJobHandler(errorMessage, this.clsTypistSettings, jobData, isInGroup);
				Constants.JobChangeReturnCode jobChangeReturnCode = rejectJobHandler.RejectJob();
				if (jobChangeReturnCode != Constants.JobChangeReturnCode.Cancel & isSaveReject)
				{
					jobChangeReturnCode = Constants.JobChangeReturnCode.Succeeded;
				}
				errorMessage = rejectJobHandler.ErrorMessage;
				if (jobChangeReturnCode == Constants.JobChangeReturnCode.Succeeded && rejectJobHandler.IsRejectable | isSaveReject)
				{
					// After the server accepts the reject, the local row's typist becomes the
					// negative group id, for example group 4 becomes -4. This matches the group
					// encoding used in ChangeSelectedJobs.
					if (this.clsServerRequests.JobReject(jobNumber))
					{
						this.scripts_RunScript(Constants.ScriptEvent.JobRejectSucceeded, jobRow);
						this.FireIntegrationEvent(eTypistEvents.JOB_REJECT, jobNumber.ToString());
						this.ChangeDataSetTypistId(jobRow, jobData.TypistGroup * -1);
					}
					else
					{
						errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.UnknownErrorTalkingToServer;
						result = Constants.JobChangeReturnCode.CannotChange;
						return result;
					}
					// The job number is recorded in rejectedJobs only after a successful server
					// reject; the form is refreshed here only in save-reject mode.
					this.rejectedJobs.Add(jobNumber.ToString());
					if (isSaveReject)
					{
						this.Refresh();
					}
					result = Constants.JobChangeReturnCode.Succeeded;
				}
				else
				{
					this.Refresh();
					result = jobChangeReturnCode;
				}
			}
			return result;
		}


		/// <summary>
		/// Hold toggling by JobData just forwards its job number to ChangeOnHold.
		/// </summary>
		private Constants.JobChangeReturnCode OnHoldSucceeded(JobData jobData, ref string errorMessage)
		{
			return this.ChangeOnHold(jobData.JobNumber, ref errorMessage);
		}


		/// <summary>
		/// Flips the job's hold state on the server. Being offline returns Cancel, which stops
		/// ChangeSelectedJobs' loop; a missing row, a job with no typist or too few rights return
		/// CannotChange. With AllowedToManage 0 only the user's own jobs qualify. With 1, own jobs
		/// or jobs whose group includes the user qualify. Other values skip the rights checks.
		/// </summary>
		private Constants.JobChangeReturnCode ChangeOnHold(int jobNumber, ref string errorMessage)
		{
			if (!this.clsTypistSettings.OnLine)
			{
				errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.MustBeOnlineToPerformThisActionError;
				return Constants.JobChangeReturnCode.Cancel;
			}
			System.Data.DataRow jobRow = this.GetJobRow(jobNumber);
			if (jobRow == null)
			{
				errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.JobNotFoundError;
				return Constants.JobChangeReturnCode.CannotChange;
			}
			JobData jobData = new JobData(jobRow);
			if (!jobData.TypistId.HasValue)
			{
				errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.JobInIncorrectStatusError;
				return Constants.JobChangeReturnCode.CannotChange;
			}
			if (this.clsTypistSettings.AllowedToManage == 0 && this.clsTypistSettings.UserId != jobData.TypistId.Value)
			{
				errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
				return Constants.JobChangeReturnCode.CannotChange;
			}
			if (this.clsTypistSettings.AllowedToManage == 1 && !this.groupHelper.IsInGroup(this.clsTypistSettings.UserId, jobData.TypistGroup) && (this.clsTypistSettings.AllowedToManage == 1 && this.clsTypistSettings.UserId != jobData.TypistId.Value) && !this.groupHelper.IsInGroup(this.clsTypistSettings.UserId, jobData.TypistGroup))
			{
				errorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
				return Constants.JobChangeReturnCode.CannotChange;
			}
			// The requested state is the opposite of the row's current OnHold; a server refusal
			// selects the hold or release failure message to match.
			bool onHold = !jobData.OnHold;
			if (this.clsServerRequests.JobOnHold(jobNumber, onHold))
			{
				if (onHold)
				{
					this.FireIntegrationEvent(eTypistEvents.JOB_ON_HOLD, string.Empty);
				}
				else
				{
					this.FireIntegrationEvent(eTypistEvents.JOB_OFF_HOLD, string.Empty);
				}
			}
			else
			{
				errorMessage = (onHold ? this.GetResourceString(1360, jobNumber.ToString()) : this.GetResourceString(1361, jobNumber.ToString()));
				return Constants.JobChangeReturnCode.CannotChange;
			}
			return Constants.JobChangeReturnCode.Succeeded;
		}


		/// <summary>
		/// Builds the "cannot be moved" message with the must-be-online reason for the given job
		/// number.
		/// </summary>
		private string JobCannotBeMovedMustBeOnlineError(int jobNumber)
		{
			return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.MustBeOnlineToPerformThisActionError;
		}


		/// <summary>
		/// Builds the "cannot be moved" message with the job-not-found reason for the given job
		/// number.
		/// </summary>
		private string JobCannotBeMovedJobNotFoundError(int jobNumber)
		{
			return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.JobNotFoundError;
		}
	}
}
