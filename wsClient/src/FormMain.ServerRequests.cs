/*
 * Handles what the server sends back and how the form reacts. Upload, download, reject, hold and
 * allocate results arrive on other threads and are moved onto the UI thread, where each return
 * code becomes a localized message, a row refresh or a reload. Lookup tables from the data
 * provider are keyed per table and merged into the shared dsLocalLookupData, either as deltas or
 * as full replacements. A timer decides which reload to run from the timestamps kept in
 * staticClassMembers. Closing the form writes the local data and layouts to disk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid;

namespace DrabeTia.Client
{
	public partial class FormMain:DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// Both arguments come in as objects and are converted here. Only the text "1" (after
		/// trimming) means delete. A null delete flag throws, and the catch at the end logs it.
		/// Nothing happens at all while no job is current, even for plain uploads.
		/// </summary>
		private void clsScripts_UploadFile(object sFilePathName, object bDeleteFile)
		{
			try
			{
				if (this.currentJob == null)
				{
					return ;
				}
				
				string FilePathName = (string)sFilePathName;
				bool DeleteFile = (bDeleteFile.ToString().Trim() == "1");
				
				DrabeTia.Libraries.Diagnostics.Logger.Debug("Upload file {0}, delete? {1}", FilePathName, DeleteFile);
				
				int Reference = 0;
				
				// An "attach:" path goes into the current job's zip instead of to the server. The
				// seven-character prefix is cut off first, and no completion callback follows.
				if (FilePathName.StartsWith("attach:", StringComparison.OrdinalIgnoreCase))
				{
					FilePathName = FilePathName.Substring(7);
					
					this.currentJob.ZipAddFile(FilePathName, false);
					
					if (DeleteFile)
					{
						TypistCurrentJob.SetFileAttributes(FilePathName, FileAttributes.Normal);
						File.Delete(FilePathName);
					}
					
					return ;
				}
				
				// A name with a backslash is taken as a full path. A bare name is looked up in
				// UserWorkingDirectory. Only the existence check resolves the name; the server
				// request still gets the name as it was passed.
				if (FilePathName.Contains('\\'))
				{
					if (!File.Exists(FilePathName))
					{
						DrabeTia.Libraries.Diagnostics.Logger.Debug("File {0} does not exist, upload will not complete", FilePathName);
						return ;
					}
				}
				else
				{
					if (!File.Exists(Path.Combine(this.UserWorkingDirectory, FilePathName)))
					{
						DrabeTia.Libraries.Diagnostics.Logger.Debug("File {0} does not exist, upload will not complete", Path.Combine(this.UserWorkingDirectory, FilePathName));
						return ;
					}
				}
				
				// The completion handler chooses between deleting the file and touching it from
				// this reference alone, so the offset is the only thing that carries the delete
				// flag across. For example, a base of 5 is sent as 5 to delete and as 1000005 to
				// keep.
				Reference = this.ScriptUploadFileReference;
				
				if (DeleteFile)
				{
					this.clsServerRequests.UploadFile(FilePathName, Reference);
				}
				else
				{
					Reference += 1000000;
					this.clsServerRequests.UploadFile(FilePathName, Reference);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error(ex);
			}
		}
		
		/// <summary>
		/// Runs when an upload finishes. Invoke blocks the calling thread until the UI thread has
		/// run the handler again with the same arguments. A nonzero return code leaves the file as
		/// it is.
		/// </summary>
		private void clsServerRequests_CompleteUploadFile(string FileName, int Reference, int returncode)
		{
			if (this.Disposing || this.IsDisposed)
			{
				return ;
			}
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<string, int, int>(this.clsServerRequests_CompleteUploadFile), FileName, Reference, returncode);
				return ;
			}
			
			if (returncode != 0)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Call to server to upload file {0} returned {1}. This function will exit.", FileName, returncode);
				return ;
			}
			
			try
			{
				string FilePathName = null;
				// Resolves the path the same way as clsScripts_UploadFile, so both sides agree on
				// which local file is meant.
				if (!FileName.Contains('\\'))
				{
					FilePathName = Path.Combine(this.UserWorkingDirectory, FileName);
				}
				else
				{
					FilePathName = FileName;
				}
				if (File.Exists(FilePathName))
				{
					// A reference strictly inside this range marks a delete request, and the file
					// is removed. Any other reference keeps the file and sets its write time to
					// now. Attributes are cleared first in both branches, because File.Delete
					// refuses read-only files.
					if (Reference > this.MinimumUploadReference && Reference < this.UploadFileAndDelete)
					{
						TypistCurrentJob.SetFileAttributes(FilePathName, FileAttributes.Normal);
						DrabeTia.Libraries.Diagnostics.Logger.Debug("Deleting {0} after upload", FilePathName);
						File.Delete(FilePathName);
					}
					else
					{
						TypistCurrentJob.SetFileAttributes(FilePathName, FileAttributes.Normal);
						FileInfo f = new FileInfo(FilePathName);
						f.LastWriteTime = DateTime.Now;
					}
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error(ex);
			}
		}
		
		/// <summary>
		/// For downloads only failures are logged here. A successful result does nothing in this
		/// handler.
		/// </summary>
		private void clsServerRequests_CompleteDownloadFile(string SourceFileName, string DestFileName, int Reference, int returncode)
		{
			try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				if (this.InvokeRequired)
				{
					this.Invoke(new Action<string, string, int, int>(this.clsServerRequests_CompleteDownloadFile), SourceFileName, DestFileName, Reference, returncode);
					return ;
				}
				
				if (returncode != 0)
				{
					DrabeTia.Libraries.Diagnostics.Logger.Warning("Call to server to download file {0} returned {1}. This function will exit.", SourceFileName, returncode);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning(ex);
			}
		}
		
		/// <summary>
		/// Uses BeginInvoke, so the worker thread does not wait for the UI. The re-entry then sees
		/// InvokeRequired as false and does the real work.
		/// </summary>
		private void DownloadJobCompleted(int jobNumber, int returncode)
		{
			string message = null;
			try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new Action<int, int>(this.DownloadJobCompleted), jobNumber, returncode);
					return ;
				}
				
				DrabeTia.Libraries.Diagnostics.Logger.Debug("DownloadJobCompleted jobNumber=" + jobNumber.ToString() + " previewJob=" + deleteJobAfterPreview.ToString() + " returncode=" + returncode.ToString());
				
				// A job fetched only for preview just raises previewJobArrived and skips every
				// later step, even when the return code reports a failure.
				if (jobNumber == deleteJobAfterPreview)
				{
					previewJobArrived = true;
					return ;
				}
				
				if (returncode != 0)
				{
					if (this.waitForDownloadingJobForm != null)
					{
						this.waitForDownloadingJobForm.Close();
					}
					
					// Codes 5, 6, 215, 216 and 7 refresh the job's row before showing their
					// message. Codes 8, 20 and 21 only show a message. Any other code gets the
					// generic network error text.
					switch (returncode)
					{
						case 5:
						case 6:
						case 215:
						case 216:
							this.UpdateRow(jobNumber);
							this.ShowErrorMessage(this.GetResourceString(1349, jobNumber));
							break;
						case 7:
							this.UpdateRow(jobNumber);
							this.ShowErrorMessage(this.GetResourceString(1350, jobNumber));
							break;
						case 8:
							this.ShowErrorMessage(this.GetResourceString(1351, jobNumber));
							break;
						case 20:
							this.ShowErrorMessage(this.GetResourceString(1352, jobNumber));
							break;
						case 21:
							this.ShowErrorMessage(this.GetResourceString(1353, jobNumber));
							break;
						default:
							this.ShowErrorMessage(this.GetWsInetErrorMessage(returncode));
							break;
					}
					
					
					// Each failed job number is recorded once; a job already in the dictionary
					// keeps its first entry. The dictionary itself is the lock object.
					lock (this.JobNumbersOfBadDownloads)
					{
						if (!this.JobNumbersOfBadDownloads.ContainsKey(jobNumber))
						{
							this.JobNumbersOfBadDownloads.Add(jobNumber, message);
						}
					}
				}
				else
				{
					// The grid is repainted only when the J_DOWNLOADED column is visible, since
					// that column is where the downloaded state appears.
					if (this.gridJobsView1.Columns["J_DOWNLOADED"].Visible)
					{
						this.gridJobsView1.RefreshData();
					}
					FireIntegrationEvent(eTypistEvents.TyJobDownloadedEvt, string.Empty);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in DownloadJobCompleted", ex);
			}
		}
		
		/// <summary>
		/// Fetches one named table from the data provider. The response is disposed when the method
		/// returns. Error codes 212 and 303 return null without logging, and every other nonzero
		/// code is logged before returning null, so callers must expect null.
		/// </summary>
		private async Task<DownloadedTable> RequestTable(string tableName, int processingOrder)
		{
			using (var rs = await this.dataProviderClient.GetTypistListAsync(tableName))
			{
				if (rs.ErrorCode != 0)
				{
					if (rs.ErrorCode != 212 && rs.ErrorCode != 303)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("Call to server for job detail data returned {0}. This function will exit.", rs.ErrorCode);
					}

					return null;
				}
				
				var adapter = new RecordsetDataAdapter();
				var table = new DataTable();
				// Copies the recordset into a new DataTable. The processing order is carried along
				// so the caller can apply several tables in a set sequence.
				adapter.Fill(table, rs.ResultValue.InnerRecordset);

				DownloadedTable downloadedTable = new DownloadedTable();
				downloadedTable.ProcessingOrder = processingOrder;
				downloadedTable.Table = table;
				downloadedTable.Name = tableName;

				return downloadedTable;
			}
		}
		
		/// <summary>
		/// Merges one downloaded table into dsLocalLookupData, which is created on first use and
		/// also handed to the current job. That step needs currentJob to be non-null.
		/// </summary>
		private void ApplyTableChanges(DownloadedTable downloadedTable)
		{
			bool ApplyingChanges = false;
			
			if (dsLocalLookupData == null)
			{
				dsLocalLookupData = new DataSet();
				this.currentJob.LookupData = dsLocalLookupData;
			}
			
			DataTable dtTempTable = downloadedTable.Table;
			
			// A CHANGESONLY column marks the table as a delta. The column is dropped so the stored
			// table's schema is not widened. AcceptChanges then commits the remaining rows before
			// the merge.
			if (dtTempTable.Columns.Contains("CHANGESONLY"))
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("Updating job list changes only ...");
				ApplyingChanges = true;
				dtTempTable.Columns.Remove("CHANGESONLY");
				dtTempTable.AcceptChanges();
				this.gridLoaded = true;
			}
			
			DataColumn[] PKeys = new DataColumn[1];
			
			dtTempTable.TableName = downloadedTable.Name;

			try
			{
				// Delta tables may arrive under a suffixed name. For example, "TRANS_CHANGES"
				// gives index 5, and the table is renamed "TRANS". A name that starts with
				// "_CHANGES" has index 0 and is left unchanged.
				int index = downloadedTable.Name.IndexOf("_CHANGES");
				if (index > 0)
				{
					dtTempTable.TableName = downloadedTable.Name.Substring(0, index);
					DrabeTia.Libraries.Diagnostics.Logger.Debug("Table name to update: {0} changed to {1}", downloadedTable.Name, dtTempTable.TableName);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("Error, Exception.ToString():{0}", ex.ToString());
			}
			
			// The primary key lets DataSet.Merge match incoming rows to existing ones by key.
			// Matched rows are updated rather than added twice. TRANGRPM and DEPTTYPE use
			// two-column keys.
			switch (dtTempTable.TableName)
			{
				case "TRANS":
					PKeys[0] = dtTempTable.Columns["T_ID"];
					break;
				case "TRANGRPM":
					PKeys = new DataColumn[2];
					PKeys[0] = dtTempTable.Columns["TGM_GROUP"];
					PKeys[1] = dtTempTable.Columns["TGM_TRANID"];
					break;
				case "TRANGRP":
					PKeys[0] = dtTempTable.Columns["TG_ID"];
					break;
				case "AUTHOR":
					PKeys[0] = dtTempTable.Columns["A_ID"];
					break;
				case "DEPT":
					PKeys[0] = dtTempTable.Columns["D_ID"];
					break;
				case "JOBTYPE":
					PKeys[0] = dtTempTable.Columns["JT_ID"];
					break;
				case "DEPTTYPE":
					PKeys = new DataColumn[2];
					PKeys[0] = dtTempTable.Columns["DT_DEPTID"];
					PKeys[1] = dtTempTable.Columns["DT_JOBTYPE"];
					break;
			}
			
			dtTempTable.PrimaryKey = PKeys;
			
			if (ApplyingChanges)
			{
				// A delta is applied only when the table already exists locally; otherwise it is
				// dropped. After the merge, the tree, chat users and lists that depend on the
				// changed table are rebuilt.
				if (dsLocalLookupData.Tables.Contains(dtTempTable.TableName))
				{
					DrabeTia.Libraries.Diagnostics.Logger.Debug("Merging changes to {0}", dtTempTable.TableName);
                    dsLocalLookupData.Merge(dtTempTable);

                    if (dtTempTable.TableName == "TRANS")
                    {
                        SyncTreeList(dtTempTable);
                        this.ChatUpdateUsers();
                        this.LoadTypists();
                    }
                    else if (dtTempTable.TableName == "TRANGRP")
                    {
                        AddGroupsToTree();
                        this.LoadTypistGroups();
                    }
                    else if (dtTempTable.TableName == "TRANGRPM")
                    {
                        this.LoadUserGroupMembership();
                        AddGroupsToTree();
                    }
                }
			}
			else
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("Full update to {0}", dtTempTable.TableName);

                // A full update first empties the existing table, so rows missing from the
                // download disappear. The merge then adds the new rows, and the editors are bound
                // to the table again.
                if (dsLocalLookupData.Tables.Contains(dtTempTable.TableName))
                {
					// refreshing a job type list after a DEPTTYPE update request (this update is sent after a JOBTYPE update)
					// makes the DEPTTYPE table not visible in an editor
                    if (dtTempTable.TableName == "JOBTYPE")
                    {
                        // This line expects a DEPTTYPE table to be present whenever JOBTYPE
                        // already is.
                        dsLocalLookupData.Tables["DEPTTYPE"].Clear();
                    }
                    dsLocalLookupData.Tables[dtTempTable.TableName].Clear();
                }
                dsLocalLookupData.Merge(dtTempTable);
                AssignEditControlsDataSource(dtTempTable.TableName.ToUpper());
                if (dtTempTable.TableName == "TRANS")
                {
                    this.ChatUpdateUsers();
                }
            }
            
            // Rebuilding the tree can replace its nodes. The previously focused node is found
            // again by its Id and refocused; if the Id is gone, focus is left alone.
            if (this.focusedNodeGroupsAndTypist != null)
			{
				TreeListNode n = treeListGroupsAndTypists.FindNodeByID(focusedNodeGroupsAndTypist.Id);
				if (n != null)
				{
					treeListGroupsAndTypists.SetFocusedNode(n);
				}
			}

			if (this.clsTypistSettings.OnLine && dtTempTable.TableName == "TRANGRP")
			{
				gridLoaded = true;
			}
		}
		
		/// <summary>
		/// Success reloads the local job data. Failures map to messages like the download codes,
		/// and only 5, 6, 215, 216 and 7 refresh the row.
		/// </summary>
		private void clsServerRequests_JobRejectComplete(int JobNumber, int returncode)
		{
			try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				if (this.InvokeRequired)
				{
					this.Invoke(new Action<int, int>(this.clsServerRequests_JobRejectComplete), JobNumber, returncode);
					return ;
				}
				
				if (returncode == 0)
				{
					this.LoadLocalJobsData(true, true);
					return ;
				}
				
				switch (returncode)
				{
					case 5:
					case 6:
					case 215:
					case 216:
						this.UpdateRow(JobNumber);
						this.ShowErrorMessage(this.GetResourceString(1354, JobNumber));
						break;
					case 7:
						this.UpdateRow(JobNumber);
						this.ShowErrorMessage(this.GetResourceString(1355, JobNumber));
						break;
					case 8:
						this.ShowErrorMessage(this.GetResourceString(1356, JobNumber));
						break;
					default:
						this.ShowWsInetError(returncode);
						break;
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in clsServerRequests_JobRejectComplete", ex);
			}
		}
		
		/// <summary>
		/// Code 8 is deliberately silent here. No failure path refreshes the row.
		/// </summary>
		private void clsServerRequests_JobOnHoldComplete(int JobNumber, int returncode)
		{
			try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				
				if (this.InvokeRequired)
				{
					this.Invoke(new Action<int, int>(this.clsServerRequests_JobOnHoldComplete), JobNumber, returncode);
					return ;
				}
				
				if (returncode == 0)
				{
					this.LoadLocalJobsData(true, true);
					return ;
				}
				
				switch (returncode)
				{
					case 5:
					case 6:
					case 215:
					case 216:
						this.ShowErrorMessage(this.GetResourceString(1357, JobNumber));
						break;
					case 7:
						this.ShowErrorMessage(this.GetResourceString(1358, JobNumber));
						break;
					case 8:
						break;
					default:
						this.ShowWsInetError(returncode);
						break;
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in clsServerRequests_JobOnHoldComplete", ex);
			}
		}
		
		/// <summary>
		/// Unlike the other handlers, this one does not guard against disposal and does not marshal
		/// to the UI thread, so it runs on whatever thread calls it. It returns the return code, or
		/// the result of a retry.
		/// </summary>
		private int clsServerRequests_AllocateToATypistComplete(int JobNumber, int TypistId, int returncode)
		{
			int local_clsServerRequests_AllocateToATypistComplete = returncode;
			
			try
			{
				switch (returncode)
				{
					case 5:
					case 6:
					case 215:
					case 216:
						this.ShowErrorMessage(this.GetResourceString(1338, JobNumber));
						this.UpdateRow(JobNumber);
						break;
					case 7:
						this.ShowErrorMessage(this.GetResourceString(1339, JobNumber));
						this.UpdateRow(JobNumber);
						break;
					case 8:
						this.ShowErrorMessage(this.GetResourceString(1340, JobNumber));
						break;
					case 230:
						this.ShowErrorMessage(JobCannotBeMovedConfidentialJobError(JobNumber));
						this.UpdateRow(JobNumber);
						break;
					// Code 25 asks for confirmation. On OK the allocation is sent again with the
					// override flag, and that new code is returned without going through this
					// switch. On Cancel the row is refreshed and 25 is returned.
					case 25:
						if (this.RequestConfirmation(JobNumber, ref TypistId) == System.Windows.Forms.DialogResult.Cancel)
						{
							this.UpdateRow(JobNumber);
						}
						else
						{
							local_clsServerRequests_AllocateToATypistComplete = this.dataProviderClient.AllocateToATypistCheck(JobNumber, TypistId, true);
							this.UpdateRow(JobNumber);
						}
						break;
					default:
						this.ShowWsInetError(returncode);
						break;
				}
				
				// This runs for every return code: if the job being typed is the one that was
				// allocated, the current job is told the move failed.
				if (this.currentJob.TypingStatus != 0 && JobNumber == this.currentJob.JobNumber)
				{
					this.currentJob.MoveFailed(JobNumber);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in clsServerRequests_AllocateToATypistComplete", ex);
			}
			return local_clsServerRequests_AllocateToATypistComplete;
		}
		
		/// <summary>
		/// Same flow as clsServerRequests_AllocateToATypistComplete, but the retry after
		/// confirmation also passes the group.
		/// </summary>
		private int clsServerRequests_AllocateToATypistAndGroupComplete(int JobNumber, int TypistId, int GroupId, int returncode)
		{
			int local_clsServerRequests_AllocateToATypistAndGroupComplete = returncode;
			
			try
			{
				switch (returncode)
				{
					case 5:
					case 6:
					case 215:
					case 216:
						this.ShowErrorMessage(this.GetResourceString(1338, JobNumber));
						this.UpdateRow(JobNumber);
						break;
					case 7:
						this.ShowErrorMessage(this.GetResourceString(1339, JobNumber));
						this.UpdateRow(JobNumber);
						break;
					case 8:
						this.ShowErrorMessage(this.GetResourceString(1340, JobNumber));
						break;
					case 230:
						this.ShowErrorMessage(JobCannotBeMovedConfidentialJobError(JobNumber));
						this.UpdateRow(JobNumber);
						break;
					case 25:
						if (this.RequestConfirmation(JobNumber, ref TypistId) == System.Windows.Forms.DialogResult.Cancel)
						{
							this.UpdateRow(JobNumber);
						}
						else
						{
							local_clsServerRequests_AllocateToATypistAndGroupComplete = this.dataProviderClient.AllocateToATypistAndGroup(JobNumber, TypistId, GroupId, true);
							this.UpdateRow(JobNumber);
						}
						break;
					default:
						this.ShowWsInetError(returncode);
						break;
				}
				
				if (this.currentJob.TypingStatus != 0 && JobNumber == this.currentJob.JobNumber)
				{
					this.currentJob.MoveFailed(JobNumber);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in clsServerRequests_AllocateToATypistAndGroupComplete", ex);
			}
			return local_clsServerRequests_AllocateToATypistAndGroupComplete;
		}
		
		/// <summary>
		/// Refreshes one job's row by fetching its record again.
		/// </summary>
		private void UpdateRow(int jobNumber)
		{
			this.GetJobRecordset(jobNumber);
		}
		/// <summary>
		/// Builds the confirmation text from two localized strings separated by a blank line.
		/// TypistId is passed by reference but is not changed here.
		/// </summary>
		private System.Windows.Forms.DialogResult RequestConfirmation(int JobNumber, ref int TypistId)
		{
			string message = DrabeTia.Client.Resources.LangStrings.ConfirmMoveJobThatIsCurrentlyBeingTypedFormat(JobNumber) + Environment.NewLine + Environment.NewLine + DrabeTia.Client.Resources.LangStrings.TypistWillBeNotifiedOfMovedJobStatusChangeNote;
			return this.ShowMessageBox(message, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk);
		}
		
		
		/// <summary>
		/// Drives the status bar progress item. A width of -8 serves as its collapsed state, so the
		/// first report below 100 widens it to 70 and sets the caption.
		/// </summary>
		private void DownloadJobProgress(Drabetia.Client.Services.DataProvider.JobDownloadProgress progress)
		{
			try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new Action<Drabetia.Client.Services.DataProvider.JobDownloadProgress>(this.DownloadJobProgress), progress);
					return ;
				}
				
				if (progress.Percent < 100)
				{
					if (this.barEditItemDownloadProgress.Width == -8)
					{
						this.barEditItemDownloadProgress.Width = 70;
						this.barEditItemDownloadProgress.Caption = DrabeTia.Client.Resources.LangStrings.SyncronizingWithServerStatusCaption;
					}
					
					this.barEditItemDownloadProgress.EditValue = progress.Percent;
				}
				else
				{
					if (this.waitForDownloadingJobForm != null)
					{
						this.waitForDownloadingJobForm.JobDownloadRequestComplete();
					}
					
					// The item collapses only when at most one download request is counted, which
					// is this one. For example, with two downloads running, the first to reach 100
					// sees a count of 2 and the bar stays open.
					if (clsServerRequests.CountDownloadRequests <= 1)
					{
						this.barEditItemDownloadProgress.Width = -8;
						if (clsTypistSettings.AutoRefresh)
						{
							this.barEditItemDownloadProgress.Caption = DrabeTia.Client.Resources.LangStrings.AllFoldersAreUpToDate; //"All jobs up-to-date."
						}
						else
						{
							this.barEditItemDownloadProgress.Caption = DrabeTia.Client.Resources.LangStrings.LastFolderUpdateStatusCaption + " " + FormMain.staticClassMembers.lastJobRefresh.ToString("f"); //"Last folder update: "
						}
					}
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in DownloadJobProgress for job number " + progress.JobNumber.ToString(), ex);
			}
		}
		
		/// <summary>
		/// Appends every temp row to the original table by column name. Columns the temp table
		/// lacks get the original column's default value, and extra temp columns are ignored. Rows
		/// are added, not matched, so a duplicate primary key throws.
		/// </summary>
		private static void MergeColumns(DataTable originalDataTable, DataTable dtTempTable)
		{
			foreach (DataRow tempRow in dtTempTable.Rows)
			{
				DataRow newRow = originalDataTable.NewRow();
				foreach (DataColumn originalColumn in originalDataTable.Columns)
				{
					if (dtTempTable.Columns.Contains(originalColumn.ColumnName))
					{
						newRow[originalColumn.ColumnName] = tempRow[originalColumn.ColumnName];
					}
					else
					{
						newRow[originalColumn.ColumnName] = originalColumn.DefaultValue;
					}
				}

				originalDataTable.Rows.Add(newRow);
			}
		}
		
		/// <summary>
		/// On success, fetches the lookup data again so group changes show up. A failure ends here
		/// without any message.
		/// </summary>
		private void clsServerRequests_UpdateTypistGroupComplete(int returncode)
		{
			try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				
				if (this.InvokeRequired)
				{
					this.Invoke(new Action<int>(this.clsServerRequests_UpdateTypistGroupComplete), returncode);
					return ;
				}
				
				if (returncode != 0)
				{
					return ;
				}
				
				// Get a new copy of the typist list from the server
				this.LoadLocalLookupData(true, false);
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Error clsServerRequests_UpdateTypistGroupComplete", ex);
			}
		}
		
		/// <summary>
		/// The ribbon layout is written before the typing check, so a close that is cancelled still
		/// saves it. While a job is being typed, the close is cancelled with a prompt.
		/// </summary>
		private void Form1_FormClosing(Object sender, FormClosingEventArgs e)
		{
			try
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("Closing main form");
				this.citrixSession = null;
				//Save the ribbon state as XML and close the ribbon
				this.ribbonControl1.Toolbar.SaveLayoutToXml(Path.Combine(clsTypistSettings.UserWorkingDirectory, "QuickAccessLayout.xml"));
				if (this.currentJob.TypingStatus != 0)
				{
					MessageBox.Show(DrabeTia.Client.Resources.LangStrings.CompleteJobBeforeExitingPrompt, "Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					return ;
				}
				
				if (this.notify != null)
					this.notify.StopPlayingSoundNotifications();
				
                this.SaveLocationAndSize();
				this.currentJob.Dispose();
				
				if (this.TypistSuccessfullyLoggedIn)
				{
					this.scripts_RunScript(Constants.ScriptEvent.OnLogoff);
				}

                // The handler is attached before UpdateTranLog is called, so a quick completion
                // cannot be missed. WaitOne blocks for at most 5000 ms, and closing continues even
                // if no reply arrives.
                var updateTypistLogWaitHandle = new AutoResetEvent(false);

                this.clsServerRequests.UpdateTypistLogComplete += (returncode) => { updateTypistLogWaitHandle.Set(); };

				this.currentJob.UpdateTranLog(Constants.TranLogEventType.CLIENT_STOPPED);

                // wait until the update log call completes
                updateTypistLogWaitHandle.WaitOne(5000);

				this.clsTypistSettings.OnLine = false;

				// IntegrationAPI: TyLogoutEvt
				FireIntegrationEvent(eTypistEvents.TyLogoutEvt, string.Empty);
				// IntegrationAPI: TySkinExitEvt
				FireIntegrationEvent(eTypistEvents.TySkinExitEvt, string.Empty);
				
				// JT_NAME is removed from DEPTTYPE before saving, so it is left out of the XML.
				// This expects the DEPTTYPE table to exist. The file names are joined to
				// UserWorkingDirectory by plain concatenation, so that setting has to end with a
				// separator.
				if (this.dsLocalLookupData != null)
				{
					this.tree_SaveUserDefinedFolders();
					
					if (this.dsLocalLookupData.Tables["DEPTTYPE"].Columns["JT_NAME"] != null)
					{
						this.dsLocalLookupData.Tables["DEPTTYPE"].Columns.Remove("JT_NAME");
					}
					
					this.dsLocalLookupData.AcceptChanges();
					this.dsLocalLookupData.WriteXml(this.clsTypistSettings.UserWorkingDirectory + "LocalLookupData.xml", XmlWriteMode.WriteSchema);
				}
				
				if (this.dsLocalJobData != null)
				{
					this.dsLocalJobData.AcceptChanges();
					this.dsLocalJobData.WriteXml(this.clsTypistSettings.UserWorkingDirectory + "LocalJobData.xml", XmlWriteMode.WriteSchema);
				}
				
				this.gridJobsView1.SaveLayoutToXml(this.clsTypistSettings.UserWorkingDirectory + "GridLayout.xml");
				
				this.gridJobsView1.ActiveFilterString = string.Empty; //clear any filtering
				
				this.clsTypistSettings.TypistSkin = this.defaultLookAndFeel1.LookAndFeel.SkinName; //save most recent skin
				
				if (this.importerManager != null)
				{
					this.importerManager.Dispose();
				}
				// IntegrationAPI: TyRemoteControlModeExitEvt
				FireIntegrationEvent(eTypistEvents.TyRemoteControlModeExitEvt, string.Empty);

				if (remoteControl != null)
				{
					remoteControl.CloseEvents();
				}

				// Save all of the most recent documents/folders
				SaveMostRecent();
				
				if (this.configurationController != null)
				{
					this.configurationController.Serialize();
				}

				if (this.speechKitCorrectionsService.IsSessionOpen)
				{
					this.speechKitCorrectionsService.CloseSession();
				}

				DrabeTia.Libraries.Diagnostics.Logger.Debug("Finished closing main form");
			}
			catch (Exception ex)
			{
				if (this.logonSucceeded)
				{
					DrabeTia.Libraries.Diagnostics.Logger.Fatal("Error Form1_FormClosing", ex);
				}
			}
		}
		
		/// <summary>
		/// The path and filename are joined by concatenation, so path must end with a separator.
		/// FileMode.Create overwrites an existing file. Any error is logged and not rethrown.
		/// </summary>
		private void SaveGridLayout(string path, string filename)
		{
			try
			{
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				
				string file = path + filename;
				using (Stream stream = new FileStream(file, FileMode.Create))
				{
					DrabeTia.Client2.DataGridSettings.GridLayoutSerializer.SaveGridLayout(gridJobsView1, stream);
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error saving GridColumnSorting.xml, exception: " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Each tick runs at most one reload, because each reload branch returns. The order is:
		/// jobs once RefreshInterval seconds have passed (with auto-refresh on); lookup data
		/// hourly, unless the typists-and-groups group is open; typist data every 60 seconds. For
		/// example, a job refresh 30 seconds ago with an interval of 20 reloads jobs and ends the
		/// tick.
		/// </summary>
		private void timerGridRefresh_Tick(System.Object sender, System.EventArgs e)
		{
            if (this.pauseAutoRefresh) return;
            try
			{
				if (this.Disposing || this.IsDisposed)
				{
					return ;
				}
				
				if (this.InvokeRequired)
				{
					this.Invoke(new System.EventHandler(this.timerGridRefresh_Tick), sender, e);
					return ;
				}
				
				if (this.clsTypistSettings.OnLine)
				{
					if (clsTypistSettings.AutoRefresh)
					{
						if ((System.DateTime.Now - FormMain.staticClassMembers.lastJobRefresh).TotalSeconds >= clsTypistSettings.RefreshInterval)
						{
							LoadLocalJobsData(true, true);
							return ;
						}
					}
					
					if (navBarControl1.ActiveGroup.Name != "navBarGroupTypistsAndGroups")
					{
						if ((System.DateTime.Now - FormMain.staticClassMembers.lastLookupDataRefresh).TotalSeconds > 3600d)
						{
							this.LoadLocalLookupData(true, false);
							return ;
						}
					}

                    if ((System.DateTime.Now - FormMain.staticClassMembers.lastTypistDataRefresh).TotalSeconds > 60d)
                    {
                        this.LoadLocalLookupData(true, true);
                        return ;
                    }

                    // The overdue filter every 5 minutes and the reminders do not return, so on
                    // one tick they can both run after all the reload checks have passed.
                    if ((System.DateTime.Now - FormMain.staticClassMembers.lastOverDueFilterRefresh).TotalMinutes >= 5d)
					{
						this.tree_RefreshOverDueFilter();
						this.gridJobs.Refresh();
					}
					
					if ((System.DateTime.Now - FormMain.staticClassMembers.lastReminder).TotalMinutes >= FormMain.staticClassMembers.reminderIntervalMins)
					{
						this.ReminderJobs();
					}
				}
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("timerGridRefresh_Tick", ex);
			}
		}
		
		/// <summary>
		/// Turns every folder action back on when the menu closes, so the next opening starts from
		/// all of them enabled.
		/// </summary>
		private void popupMenuTree_CloseUp(System.Object sender, System.EventArgs e)
		{
			try
			{
				barButtonRenameFolder.Enabled = true;
				barButtonDeleteFolder.Enabled = true;
				barButtonMoveFolderUp.Enabled = true;
				barButtonMoveFolderDn.Enabled = true;
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in popupMenuTree_CloseUp", ex);
			}
		}
		
		/// <summary>
		/// Records the time of the latest mouse movement as user activity.
		/// </summary>
		private void control_MouseMove(Object sender, MouseEventArgs e)
		{
			try
			{
				FormMain.staticClassMembers.lastUserActivity = System.DateTime.Now;
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in treeListMyJobs_MouseMove", ex);
			}
		}

		// Home > Chat Active is the typist's switch; barEditItemChatEnabled, which the code sets, keeps its tick.
		private void barCheckItemChatActive_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Changing the edit value raises barEditItemChatEnabled_EditValueChanged, and that
			// handler is what configures chat.
			this.barEditItemChatEnabled.EditValue = this.barCheckItemChatActive.Checked;
		}

		private void barEditItemChatEnabled_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				// The cast throws if EditValue is null or not a bool; the catch logs it as a
				// warning.
				this.barCheckItemChatActive.Checked = (bool)this.barEditItemChatEnabled.EditValue;
				ChatConfigure((bool)this.barEditItemChatEnabled.EditValue);
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Exception in DrabeTia.Client.FormMain.repositoryItemCheckChatEnabled_EditValueChanged", ex);
			}
		}

		private void deviceManager1_LogMessage(object sender, DrabeTia.Client.Windows.InputDevice.LogEventArgs e)
		{
			// Maps each device log level to the logger method of the same level. Any unlisted
			// level is logged as debug.
			switch (e.Level)
			{
				case DrabeTia.Client.Windows.InputDevice.LogEventArgs.LogLevel.Warning:
					DrabeTia.Libraries.Diagnostics.Logger.Warning(e.Message);
					break;
				case DrabeTia.Client.Windows.InputDevice.LogEventArgs.LogLevel.Info:
					DrabeTia.Libraries.Diagnostics.Logger.Info(e.Message);
					break;
				case DrabeTia.Client.Windows.InputDevice.LogEventArgs.LogLevel.Error:
					DrabeTia.Libraries.Diagnostics.Logger.Error(e.Message);
					break;
				case DrabeTia.Client.Windows.InputDevice.LogEventArgs.LogLevel.Fatal:
					DrabeTia.Libraries.Diagnostics.Logger.Fatal(e.Message);
					break;
				default:
					DrabeTia.Libraries.Diagnostics.Logger.Debug(e.Message);
					break;
			}
		}

		private void buttonOptions_Click(object sender, EventArgs e)
		{
			try
			{
				// The application menu is closed before the options dialog opens.
				this.applicationMenu1.HidePopup();
				this.ShowOptions();
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Exception in " + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
	}
}
