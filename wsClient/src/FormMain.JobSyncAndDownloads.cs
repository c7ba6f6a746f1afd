/*
 * Builds and keeps current the typist's local job table (the "Job" table of dsLocalJobData, shown
 * in the job grid) and fetches job files for jobs assigned to the current user. LoadLocalJobsData
 * either asks the server for job status, with the request shape packed into one integer, or, when
 * not refreshing, reads a cached LocalJobData.xml once. A full result replaces the table, and
 * checkLocalJobFilesCache compares it with the cached XML to pick jobs to download. A changes-only
 * result goes through SyncGridData, which filters rows by the user's manage setting, upserts the
 * rest, starts downloads and raises notifications for added jobs. Typing downloads pass through
 * WaitForDownloadJobs, which turns away a job already queued and gates the transfer with a
 * semaphore wait, while preview downloads through DownloadJobFile call the server directly.
 */
#pragma warning disable 108,114
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraSpellChecker;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Data.Services.ADODB;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
	public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region Download_Logic

		/// <summary>
		/// Async void, so callers cannot await it, and any exception ends in the outer catch where
		/// it is only logged. IsQueueRefreshed is cleared on entry and set again only once a server
		/// reply arrives, so it stays false on the offline path and when the request throws.
		/// </summary>
		public async void LoadLocalJobsData(bool refreshFromServer, bool changesOnly)
		{
			try
			{
				IsQueueRefreshed = false;

				// The server is asked only when all three flags hold; otherwise the cached XML is
				// read, and only when dsLocalJobData has not been created yet.
				if (refreshFromServer == true && clsTypistSettings.OnLine == true && allowSavingMutex == true)
				{
					int listOption;
					// The option packs the request mode into the hundred-millions digit and the
					// day window below it, with 0 days sent as 9999. Changes-only always uses 4,
					// while a full list uses AllowedToManage + 1. Example: changes-only with 30
					// days gives 400000030; a full list with AllowedToManage 1 and 0 days gives
					// 200009999.
					if (changesOnly == true)
					{
						listOption = 400000000;
						if (clsTypistSettings.JobRecordsDownloadDays == 0)
							listOption += 9999;
						else
							listOption += clsTypistSettings.JobRecordsDownloadDays;
					}
					else
					{
						listOption = (clsTypistSettings.AllowedToManage + 1) * 100000000;
						if (clsTypistSettings.JobRecordsDownloadDays == 0)
							listOption += 9999;
						else
							listOption += clsTypistSettings.JobRecordsDownloadDays;
					}

					// The before-event fires synchronously, while the after-event is queued to the
					// thread pool so this method continues without waiting on its handlers.
					FireIntegrationEvent(eTypistEvents.TypistEvent_BeforeGetJobs, string.Empty);
					using (var result = await dataProviderClient.GetJobStatusAsync(listOption))
					{
						try
						{
							IsQueueRefreshed = true;
							System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(param0 =>
							{
								FireIntegrationEvent(eTypistEvents.TypistEvent_AfterGetJobs, string.Empty);
							}));

							// The refresh time is recorded for every reply, error replies
							// included.
							FormMain.staticClassMembers.lastJobRefresh = DateTime.Now;

							// Of the specialized errors only 212 and 502 are acted on; any other
							// code leaves the grid with its current data.
							if (result.ResultCode == Drabetia.Dictation.Core.Services.ServiceResultCode.SpecializedError)
							{
								// Stores the refresh time in the registry in round-trip ("o")
								// format, then shows either the up-to-date caption or the
								// last-update caption with the time in full ("f") format,
								// depending on AutoRefresh.
								if (result.ErrorCode == 212)
								{
									SetDrabeTiaUserRegistryKeyString("LastJobRefresh", DateTime.Now.ToString("o"));
									if (clsTypistSettings.AutoRefresh)
										barEditItemDownloadProgress.Caption = LangStrings.AllFoldersAreUpToDate;
									else
										barEditItemDownloadProgress.Caption = LangStrings.LastFolderUpdateStatusCaption + ' ' + FormMain.staticClassMembers.lastJobRefresh.ToString("f");
								}

								if (result.ErrorCode == 502)//service unavailable may be signs of server error
								{
									bool bDisplayMessage = false;
									if (clsTypistSettings.AllowedOfflineAccess == true)
									{
										// The lock makes the check-and-set of the offline checkbox
										// one step, so when several replies fail with 502 only the
										// first to get here sets bDisplayMessage; the message box
										// and GoOffLine then run outside the lock.
										lock (offlineWarnLock)
										{
											if (barCheckWorkOffline.Checked != true)
											{
												barCheckWorkOffline.Enabled = false;
												barCheckWorkOffline.Checked = true;
												barCheckWorkOffline.Enabled = true;
												bDisplayMessage = true;
											}
										}
									}

									if (bDisplayMessage)
									{
										System.Windows.Forms.MessageBox.Show("Bad Gateway (502) error has occured. The connection to the remote server has been lost.", "Drabetia", System.Windows.Forms.MessageBoxButtons.OK);
										if (clsTypistSettings.AllowedOfflineAccess == true) GoOffLine();
									}
								}
							}
							else
							{
								// Fills a new table named "Job" from the reply's recordset; the
								// name matters because the rest of the code looks it up as
								// Tables["Job"].
								var oleDa = new RecordsetDataAdapter();
								DataTable dt = new DataTable("Job");
								oleDa.Fill(dt, result.ResultValue.InnerRecordset);

								try
								{
									// Duplicates on J_JNUMBER are removed first because assigning
									// a primary key over duplicate values throws. If it still
									// fails, the table is dumped to a timestamped XML file when
									// debug logging is on, and the method returns with the current
									// grid data left as it was.
									RemoveDuplicateRows(ref dt, "J_JNUMBER");
									DataColumn[] keyColumns = new DataColumn[1];
									keyColumns[0] = dt.Columns["J_JNUMBER"];
									dt.PrimaryKey = keyColumns;
								}
								catch (Exception ex)
								{
									Logger.Error("LoadLocalJobsData primary key error " + ex.ToString());
									if (Logger.IsDebugLoggingEnabled())
									{
										//Sometimes we get dups in the datatable, we need to investigate why.
										try
										{
											string filePath = Path.Combine(clsTypistSettings.UserWorkingDirectory, "LocalJobData" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
											dt.WriteXml(filePath);
										}
										catch (Exception exS)
										{
											Logger.Error("LoadLocalJobsData failed to save XML with error " + exS.ToString());
										}
									}
									return;
								}
								AssertJobsDataSourceNotNull();

								// An empty reply leaves the existing table and grid untouched.
								if (dt.Rows.Count > 0)
								{
									// The old "Job" table must be removed before the new one is
									// added because a DataSet rejects a second table with the same
									// name; checkLocalJobFilesCache runs after the Add since it
									// reads the new table.
									if (RemoveAsChangesOnly(dt) == false || gridJobs.DataSource == null)
									{
										if (dsLocalJobData.Tables.Contains(dt.TableName))
										{
											dsLocalJobData.Tables.Remove(dt.TableName);
										}
										dsLocalJobData.Tables.Add(dt);
										checkLocalJobFilesCache();
										AssignGridDataSource(this.dsLocalJobData.Tables["Job"].DefaultView);
									}
									else
									{
										SyncGridData(dt);
									}
								}
							}
						}
						catch (Exception ex)
						{
							Logger.Error("Error1 may relate to corrupt XML. Error {0}", ex);
							Logger.Debug("Recordset: " + result.ResultValue.InnerRecordset?.ToString());
						}
					}
				}
				else
				{
					// The path is built by concatenation, so UserWorkingDirectory is expected to
					// end with a separator. If the XML holds no "Job" table, the Tables["Job"]
					// lookup fails and the outer catch logs it.
					if (dsLocalJobData == null)
					{
						string filePath = clsTypistSettings.UserWorkingDirectory + "LocalJobData.xml";
						dsLocalJobData = new DataSet("LocalJobData");

						if (File.Exists(filePath))
						{
							dsLocalJobData.ReadXml(filePath);
							AssignGridDataSource(this.dsLocalJobData.Tables["Job"].DefaultView);
						}
						else
						{
							Logger.Error("File not found: {0}", filePath);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error("Error2 may relate to corrupt XML. Error {0}", ex);
			}
		}

		/// <summary>
		/// Removes Duplicate rows from the specified table.
		/// </summary>
		/// <param name="table">The DataTable containing the rows.</param>
		/// <param name="DistinctColumn">The column to extract the distinct rows by.</param>
		private void RemoveDuplicateRows(ref DataTable table, string DistinctColumn)
		{
			// temp holds each DistinctColumn value seen so far, and remove collects the rows to
			// drop. ArrayList.Contains compares with Equals, so boxed numbers match by value and
			// DBNull values match each other.
			var temp = new ArrayList();
			var remove = new ArrayList();
			try
			{
				//Update the temp arraylist with all distinct values in the row
				for (int i = table.Rows.Count - 1; i >= 0; i--)
				{
					// Scanning from the last row back keeps the highest-indexed row for each
					// value. Example: value 5 at rows 0 and 3, so row 3 is seen first and kept
					// while row 0 is removed. Rows are removed only after the scan, so the indexes
					// used in the loop stay valid.
					var r = table.Rows[i];
					if (temp.Contains(r[DistinctColumn]))
					{
						remove.Add(r);
					}
					else
					{
						temp.Add(r[DistinctColumn]);
					}
				}

				//Remove all rows whose value in the column was already seen.
				foreach (var row in remove)
					table.Rows.Remove((DataRow)row);
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so the table can be left partly deduplicated;
				// the caller's primary-key assignment then fails and takes its error path.
				Logger.Error("Error in RemoveDuplicateRows", ex);
			}
		}

		/// <summary>
		/// Picks the jobs whose files should be fetched after a full reload by comparing the new
		/// "Job" table with the cached LocalJobData.xml. Downloads run as fire-and-forget tasks.
		/// </summary>
		private void checkLocalJobFilesCache()
		{
			string filePath = clsTypistSettings.UserWorkingDirectory + "LocalJobData.xml";
			// With no cached file, every job with status Assigned and J_TRANS equal to this user
			// is downloaded without any change check.
			if (File.Exists(filePath) == false)
			{
				Logger.Debug("File not found: {0}, requesting from server", filePath);
				foreach (DataRow myJobRow in dsLocalJobData.Tables["Job"].Select("J_STATUS= " + ((int)Job_Status.Assigned).ToString() + " and J_TRANS = " + clsTypistSettings.UserId.ToString()))
				{
					// Each foreach iteration has its own myJobRow variable in C# 5 and later, so
					// each task gets its own row.
					System.Threading.Tasks.Task.Factory.StartNew(() => DownloadJobFiles(myJobRow, false, false));
				}
				return;
			}

			DataSet localCopy = new DataSet();
			localCopy.ReadXml(filePath);
			// AcceptChanges marks every cached row Unchanged, so after the Upsert load only rows
			// whose incoming values differ from the cache are Modified, and GetChanges(Modified)
			// yields the jobs changed since the cache was written. Rows new to the cache come in
			// as Added and are not picked here.
			localCopy.AcceptChanges();
			localCopy.Tables["Job"].Load(dsLocalJobData.Tables["Job"].CreateDataReader(), LoadOption.Upsert);
			DataTable changedJobs = localCopy.Tables["Job"].GetChanges(DataRowState.Modified);

			if (changedJobs != null)
			{
				foreach (DataRow updatedRow in changedJobs.Rows)
				{
					System.Threading.Tasks.Task.Factory.StartNew(() => DownloadJobFiles(updatedRow, false, false));
				}
			}
			// Assigned jobs of this user whose audio file is missing are downloaded as well. A job
			// can be requested by both loops; the second request is skipped while AddJob still
			// holds the first.
			foreach (DataRow myJobRow in dsLocalJobData.Tables["Job"].Select("J_STATUS= " + ((int)Job_Status.Assigned).ToString() + " and J_TRANS = " + clsTypistSettings.UserId.ToString()))
			{
				if (!AudioFileExists((int)myJobRow["J_JNUMBER"]))
				{
					System.Threading.Tasks.Task.Factory.StartNew(() => DownloadJobFiles(myJobRow, false, false));
				}
			}
		}
		#endregion

		#region Sync local job data from Job Queue
		/// <summary>
		/// Same as the two-argument form with forceProirty false.
		/// </summary>
		private void SyncGridData(DataTable dtChangedJobs)
		{
			SyncGridData(dtChangedJobs, false);
		}

		/// <summary>
		/// Merges a changes-only job table into dsLocalJobData. Because it edits data bound to the
		/// grid, a call from another thread is re-posted synchronously with Invoke, and the
		/// original call then returns.
		/// </summary>
		private void SyncGridData(DataTable dtChangedJobs, bool forceProirty)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new System.Action<DataTable, bool>(SyncGridData), new object[] { dtChangedJobs, forceProirty });
				return;
			}

			try
			{
				// BeginDataUpdate is matched by EndDataUpdate in finally, so the grid is released
				// and the job counts refreshed even when the merge throws.
				this.gridJobsView1.BeginDataUpdate();
				ArrayList removeChanges = new ArrayList();

				foreach (DataRow queueRow in dtChangedJobs.Rows)
				{
					// A null J_TRANS becomes -1, so an unassigned job never matches the user id.
					int jobTrans = queueRow.IsNull("J_TRANS") ? -1 : Utility.GetSafeInt(queueRow["J_TRANS"]);
					int jobGroup = Utility.GetSafeInt(queueRow["J_TGROUP"]);
					int jobStatus = Utility.GetSafeInt(queueRow["J_STATUS"]);
					int jobDept = Utility.GetSafeInt(queueRow["J_DEPT"]);

					//Throw out anyone else's new jobs
					switch (clsTypistSettings.AllowedToManage)
					{
						// Keeps this user's jobs that are ready for typing, and other jobs only
						// when they are ready and in one of the user's typist groups. A dropped
						// job's local row is removed, its local files are deleted unless it is the
						// job being typed, and its incoming row is kept out of the merge.
						case 1: //Default
							if (jobTrans != clsTypistSettings.UserId || jobStatus < (int)Job_Status.Awaiting_typing)
							{
								//if a job is not yet ready to be typed we don't want it in the local cache
								//or it is not mine and I'm not in its typist group
								if (jobStatus < (int)Job_Status.Awaiting_typing || listTypistGroupMembership.Contains(jobGroup) == false)
								{
									foreach (DataRow removeRow in dsLocalJobData.Tables["Job"].Select("J_JNUMBER = " + queueRow["J_JNUMBER"]?.ToString()))
									{
										if (CurrentlyBeingTyped((int)removeRow["J_JNUMBER"]) == false)
											DeleteLocalJobFiles((int)removeRow["J_JNUMBER"], true);
										dsLocalJobData.Tables["Job"].Rows.Remove(removeRow);
									}
									removeChanges.Add(queueRow);
								}
							}
							break;
						// Drops only jobs not yet ready for typing and keeps the rest, whatever
						// their typist or group.
						case 2://Self
							if (jobStatus < (int)Job_Status.Awaiting_typing)
							{
								foreach (DataRow removeRow in dsLocalJobData.Tables["Job"].Select("J_JNUMBER = " + queueRow["J_JNUMBER"]?.ToString()))
								{
									if (CurrentlyBeingTyped((int)removeRow["J_JNUMBER"]) == false)
										DeleteLocalJobFiles((int)removeRow["J_JNUMBER"], true);
									dsLocalJobData.Tables["Job"].Rows.Remove(removeRow);
								}
								removeChanges.Add(queueRow);
							}
							break;
						// Keeps this user's ready jobs; another user's or an unassigned job stays
						// only while its status is exactly Awaiting_typing and its group is one of
						// the user's. Example: an unassigned job (J_TRANS -1) awaiting typing in a
						// member group is kept, while the same job in any other status is dropped.
						default://None
							if (jobTrans != clsTypistSettings.UserId || jobStatus < (int)Job_Status.Awaiting_typing)
							{
								//if it's not ready for a typist or I'm not in its typist group we don't want it in the local cache
								if (jobStatus != (int)Job_Status.Awaiting_typing || listTypistGroupMembership.Contains(jobGroup) == false)
								{
									foreach (DataRow removeRow in dsLocalJobData.Tables["Job"].Select("J_JNUMBER = " + queueRow["J_JNUMBER"]?.ToString()))
									{
										if (CurrentlyBeingTyped((int)removeRow["J_JNUMBER"]) == false)
											DeleteLocalJobFiles((int)removeRow["J_JNUMBER"], true);
										dsLocalJobData.Tables["Job"].Rows.Remove(removeRow);
									}
									removeChanges.Add(queueRow);
								}
							}
							break;
					}
				}

				// Incoming rows are removed only after the loop, because removing rows from the
				// table being enumerated would throw.
				foreach (DataRow dr in removeChanges)
				{
					dtChangedJobs.Rows.Remove(dr);
				}

				if (dtChangedJobs.Rows.Count > 0)
				{
					DateTime fileServerDate;
					// The map returned by RemoveFileDate, keyed by job number, gives the server
					// file date for each modified row; a job not found in it uses DateTime.Now.
					Dictionary<int, DateTime> myDictionary = RemoveFileDate(ref dtChangedJobs);
					dsLocalJobData.Tables["Job"].Load(dtChangedJobs.CreateDataReader(), LoadOption.Upsert);
					// Only rows changed by this upsert are Modified, because AcceptChanges at the
					// end of every sync resets the table's row states.
					DataTable changedJobs = dsLocalJobData.Tables["Job"].GetChanges(DataRowState.Modified);

					if (changedJobs != null)
					{
						foreach (DataRow updatedRow in changedJobs.Rows)
						{
							if (myDictionary.ContainsKey((int)updatedRow["J_JNUMBER"]))
							{
								fileServerDate = myDictionary[(int)updatedRow["J_JNUMBER"]];
							}
							else
							{
								fileServerDate = DateTime.Now;
							}
							// No download is started for a job being typed, for this typist's
							// current assigned job, for a job CurrentlyBeingTyped reports, or for
							// the last job typed or edited. That last skip happens once: both
							// stored numbers are reset to 0, so the next change to that job is
							// downloaded.
							if ((int)updatedRow["J_STATUS"] != (int)Job_Status.Being_typed)
							{
								//the current job of this typist does not need to be downloaded again
								if ((int)updatedRow["J_STATUS"] != (int)Job_Status.Assigned ||
									(int)updatedRow["J_TRANS"] != clsTypistSettings.UserId ||
									(int)updatedRow["J_JNUMBER"] != currentJob.JobNumber)
								{
									if (CurrentlyBeingTyped((int)updatedRow["J_JNUMBER"]) == false)
									{

										if (((int)updatedRow["J_JNUMBER"] != FormMain.staticClassMembers.lastJobTyped) &&
											((int)updatedRow["J_JNUMBER"] != FormMain.staticClassMembers.lastJobEdited))
										{
											// fileServerDate is shared across iterations, so it is
											// copied into a per-iteration local; a lambda
											// capturing it directly could read a later row's date.
											DateTime rowFileServerDate = fileServerDate;
											Task.Factory.StartNew(() => DownloadJobFiles(updatedRow, false, rowFileServerDate, false));
										}
										else
										{
											string reason = string.Format("Ignoring request to redownload last Job Typed: {0}", FormMain.staticClassMembers.lastJobTyped);
											Logger.Info(reason);
											FormMain.staticClassMembers.lastJobTyped = 0;
											FormMain.staticClassMembers.lastJobEdited = 0;
										}
									}
								}
							}
						}
					}
					// Every added row is handed to DownloadJobFiles, which applies its own checks,
					// and the external-new-job script runs for each added row whose status is
					// Assigned.
					changedJobs = dsLocalJobData.Tables["Job"].GetChanges(DataRowState.Added);
					if (changedJobs != null)
					{
						foreach (DataRow addedRow in changedJobs.Rows)
						{
							System.Threading.Tasks.Task.Factory.StartNew(() => DownloadJobFiles(addedRow, false, false));

							if ((Utility.GetSafeInt(addedRow["J_STATUS"]) == (int)Job_Status.Assigned)
								|| (Utility.GetSafeInt(addedRow["J_STATUS"]) == (int)Job_Status.Assigned && Utility.GetSafeInt(addedRow["J_TRANS"]) == clsTypistSettings.UserId))
							{
								scripts_RunScript(Constants.ScriptEvent.ExternalNewJob, addedRow);
							}
						}

						notifyJobs(changedJobs);
					}
				}
				// Committing here resets row states so the next sync's GetChanges calls see only
				// that sync's changes. It also runs when no incoming rows remain after filtering,
				// which commits the removals.
				dsLocalJobData.AcceptChanges();
			}
			catch (Exception ex)
			{
				Logger.Error("Error in SyncGridData", ex);
			}
			finally
			{
				this.gridJobsView1.EndDataUpdate();
				tree_UpdateJobCounts();
			}
		}

		/// <summary>
		/// Returns true only when a job is being typed (status neither NotTyping nor StartingJob)
		/// and its number matches. In that case currentJob is also told through JobStatusChanged,
		/// so every true result carries that side effect.
		/// </summary>
		private bool CurrentlyBeingTyped(int jobNumber)
		{
			if (currentJob.TypingStatus != TypingStatusEnum.NotTyping && currentJob.TypingStatus != TypingStatusEnum.StartingJob)
			{
				if (currentJob.JobNumber == jobNumber)
				{
					currentJob.JobStatusChanged(jobNumber);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the current time as the server file date for the out-of-date check.
		/// </summary>
		public void DownloadJobFiles(DataRow jobRow, bool overrideHeadersOnly, bool priorityDownload)
		{
			Logger.Debug("Requesting files to download for job=" + jobRow["J_JNUMBER"]?.ToString());
			DownloadJobFiles(jobRow, overrideHeadersOnly, DateTime.Now, priorityDownload);
		}

		/// <summary>
		/// The checks run in order, and each can stop the download: offline, archived, zero or
		/// negative length, then ownership. Since &amp;&amp; binds tighter than ||, the ownership
		/// test is true when the status is neither Being_typed nor Assigned, or when J_TRANS is not
		/// this user, and such a job's local files are deleted. Archived and zero-length jobs
		/// return earlier, so their local files are kept.
		/// </summary>
		public void DownloadJobFiles(DataRow jobRow, bool overrideHeadersOnly, DateTime serverFileDate, bool priorityDownload)
		{
			Logger.Debug("Requesting to download files for job=" + jobRow["J_JNUMBER"]?.ToString());

			if (clsTypistSettings.OnLine == false) return;

			if (Utility.GetSafeBool(jobRow["J_ARCHIVED"]) == true) return;
			if (Utility.GetSafeInt(jobRow["J_LENGTH"]) <= 0) return; //If Length = 0 then don't download just yet, wait for the typist to refresh
			if ((Utility.GetSafeInt(jobRow["J_STATUS"]) != (int)Job_Status.Being_typed) && (Utility.GetSafeInt(jobRow["J_STATUS"]) != (int)Job_Status.Assigned) || (Utility.GetSafeInt(jobRow["J_TRANS"]) != clsTypistSettings.UserId))
			{
				DeleteLocalJobFiles(Utility.GetSafeInt(jobRow["J_JNUMBER"]), true);
				return;
			}

			// With the headers-only option checked, files are fetched only when the caller passes
			// overrideHeadersOnly.
			if (barCheckDownloadHeadersOnly.Checked == true && overrideHeadersOnly == false)
			{
				return;
			}

			int jobNumber = Utility.GetSafeInt(jobRow["J_JNUMBER"]);
			var downloadReason = JobDownloadReason.wsJobDownloadForTyping;

			// Skips the transfer when JobFileDataOutOfDate reports that the local copy is not
			// older than serverFileDate.
			if (JobFileDataOutOfDate(serverFileDate, Utility.GetSafeInt(jobRow["J_JNUMBER"])) == false)
			{
				Logger.Info($"Local File Date for job {jobNumber} was detected to be newer or equal to server file date, file will not be downloaded");
				return;
			}
			Logger.Debug($"Requesting to download job {jobNumber}");
			DownloadJobFiles(jobNumber, downloadReason, priorityDownload);

			Logger.Debug($"Requesting to download files returning");
		}

		/// <summary>
		/// Async void, so callers cannot await it and exceptions are handled inside. A job matching
		/// deleteJobAfterPreview is skipped.
		/// </summary>
		public async void DownloadJobFiles(int jobNumberToDownload, JobDownloadReason jobDownloadReason, bool priorityDownload)
		{
			Logger.Debug("Requesting to download files for job " + jobNumberToDownload.ToString() + " with download reason " + jobDownloadReason.ToString() + " priorityDownload=" + priorityDownload.ToString());
			if (jobNumberToDownload == deleteJobAfterPreview)
			{
				Logger.Debug("DownloadJobFiles trying to download job " + jobNumberToDownload.ToString() + " while previewing job " + deleteJobAfterPreview.ToString());
				return;
			}
			var progressProcessor = new Progress<JobDownloadProgress>(DownloadJobProgress);
			// Makes up to eight attempts, retrying only on IOException after a 10 ms pause; any
			// other exception or a finished download ends the loop. If AddJob refuses the job
			// because it is already queued, the method returns without touching its files.
			for (int retryCount = 0; retryCount < 8; retryCount++)
			{
				bool jobAdded = false;
				try
				{
					jobAdded = WaitForDownloadJobs.AddJob(jobNumberToDownload, priorityDownload);
					if (jobAdded == false)
					{
						Logger.Debug("Skip downloading job " + jobNumberToDownload.ToString() + " as it is already requested to be downloaded");
						return;
					}
					// Local files are deleted before waiting for a download slot. SemaphoreWait is
					// polled every 1 ms, which blocks the calling thread until it returns true.
					DeleteLocalJobFiles(jobNumberToDownload, true);
					while (!WaitForDownloadJobs.SemaphoreWait(jobNumberToDownload))
					{
						Thread.Sleep(1);
					}
					Logger.Debug("Await job " + jobNumberToDownload.ToString() + " started");
					var result = await dataProviderClient.DownloadJobAsync(jobNumberToDownload, jobDownloadReason, progressProcessor, System.Threading.CancellationToken.None);
					Logger.Debug("Await job " + jobNumberToDownload.ToString() + " completed");
					// A null result skips DownloadJobCompleted.
					if (result != null)
					{
						DownloadJobCompleted(jobNumberToDownload, result.ErrorCode);
					}
					break;
				}
				catch (System.IO.IOException error)
				{
					if (retryCount == 7)
					{
						Logger.Error("Unable to download jobs because required files are in use!", error);
						break;
					}
					Thread.Sleep(10);
				}
				catch (Exception error)
				{
					Logger.Error("DownloadJobFiles job " + jobNumberToDownload.ToString() + " error=" + error?.ToString());
					break;
				}
				finally
				{
					// The entry is removed only by the attempt that added it, so a refused
					// duplicate never clears the other request's entry; after an IOException the
					// next attempt adds it again.
					if (jobAdded == true)
					{
						WaitForDownloadJobs.RemoveJob(jobNumberToDownload);
					}
				}
			}
			Logger.Debug("Requesting to download files for job " + jobNumberToDownload.ToString() + " returning");
		}

		/// <summary>
		/// Starts the preview download, then blocks for up to 100 polls of 100 ms (about 10
		/// seconds) while pumping UI messages with DoEvents, until previewJobArrived turns true.
		/// The flag is cleared before and after, so a stale value from an earlier preview cannot
		/// end the wait early.
		/// </summary>
		public void DownloadPreviewJob(int jobNumber)
		{
			Logger.Debug("DownloadPreviewJob jobNumber=" + jobNumber.ToString());
			previewJobArrived = false;
			System.Threading.Tasks.Task.Factory.StartNew(() => DownloadJobFile(jobNumber));
			Logger.Debug("DownloadPreviewJob wait for file");
			int i = 0;
			while (previewJobArrived == false && i < 100)
			{
				i++;
				System.Threading.Thread.Sleep(100);
				System.Windows.Forms.Application.DoEvents();
			}
			Logger.Debug("DownloadPreviewJob file arrived=" + previewJobArrived.ToString());
			previewJobArrived = false;
		}

		/// <summary>
		/// Goes straight to the server with the preview reason, without the WaitForDownloadJobs
		/// queue, local file deletion or retries.
		/// </summary>
		public async void DownloadJobFile(int jobNumberToDownload)
		{
			try
			{
				var progressProcessor = new Progress<JobDownloadProgress>(DownloadJobProgress);
				Logger.Debug("DownloadJobFile Await job " + jobNumberToDownload.ToString() + " started");
				var result = await dataProviderClient.DownloadJobAsync(jobNumberToDownload, JobDownloadReason.wsJobDownloadForTypingPreview, progressProcessor, System.Threading.CancellationToken.None);
				Logger.Debug("DownloadJobFile Await job " + jobNumberToDownload.ToString() + " completed");
				if (result != null)
				{
					DownloadJobCompleted(jobNumberToDownload, result.ErrorCode);
				}
			}
			catch (Exception error)
			{
				Logger.Error("DownloadJobFile Await job " + jobNumberToDownload.ToString() + " error=" + error?.ToString());
			}
		}
		#endregion

		private void notifyJobs(DataTable dtAddedJobs)
		{
			// Returns early when every notify flag is off and no notify method is email.
			if (dtAddedJobs == null) return;

			if (clsTypistSettings.NotifyMyJobs == false &&
				clsTypistSettings.NotifyMyPriorityJobs == false &&
				clsTypistSettings.NotifyMyOverdueJobs == false &&
				clsTypistSettings.NotifyOtherJobs == false &&
				clsTypistSettings.NotifyOtherPriorityJobs == false &&
				clsTypistSettings.NotifyOtherOverdueJobs == false &&
				clsTypistSettings.NotifyMyJobsMethod != (int)Notify_Method.An_Email &&
				clsTypistSettings.NotifyMyPriorityJobsMethod != (int)Notify_Method.An_Email &&
				clsTypistSettings.NotifyMyOverdueJobsMethod != (int)Notify_Method.An_Email &&
				clsTypistSettings.NotifyOtherJobsMethod != (int)Notify_Method.An_Email &&
				clsTypistSettings.NotifyOtherPriorityJobsMethod != (int)Notify_Method.An_Email &&
				clsTypistSettings.NotifyOtherOverdueJobsMethod != (int)Notify_Method.An_Email)
				return;

			int totalMyJobs = 0, totalMyPriorityJobs = 0, totalMyOverdueJobs = 0, totalOtherJobs = 0, totalOtherPriorityJobs = 0, totalOtherOverdueJobs = 0;

			// Jobs assigned to this user count as "my" jobs, and unassigned jobs count as "other"
			// only when their group is one of the user's; jobs assigned to someone else are not
			// counted. Each count also needs FilterNotify to pass.
			foreach (DataRow dr in dtAddedJobs.Rows)
			{
				if ((!dr.IsNull("J_TRANS")) && (int)dr["J_TRANS"] == clsTypistSettings.UserId)
				{
					if (clsTypistSettings.NotifyMyJobs == true ||
						clsTypistSettings.NotifyMyPriorityJobs == true ||
						clsTypistSettings.NotifyMyOverdueJobs == true)
						if (FilterNotify(dr))
							totalMyJobs++;
					if ((int)dr["J_PRIORITY"] == 0)
						if (FilterNotify(dr))
							totalMyPriorityJobs++;
					TimeSpan elapsedTime = DateTime.Now - (DateTime)dr["J_STDATE"];

					if (elapsedTime.Milliseconds > 0)
						if (FilterNotify(dr))
							totalMyOverdueJobs++;
				}
				else if (dr.IsNull("J_TRANS"))
				{
					if (groupHelper.ListGroupsAsList(clsTypistSettings.UserId).Contains((int)dr["J_TGROUP"]))
					{
						if (clsTypistSettings.NotifyOtherJobs == true ||
							clsTypistSettings.NotifyOtherPriorityJobs == true ||
							clsTypistSettings.NotifyOtherOverdueJobs == true)
							if (FilterNotify(dr))
								totalOtherJobs++;
						if ((int)dr["J_PRIORITY"] == 0)
							if (FilterNotify(dr))
								totalOtherPriorityJobs++;
						TimeSpan elapsedTime = DateTime.Now - (DateTime)dr["J_STDATE"];
						if (elapsedTime.Milliseconds > 0)
							if (FilterNotify(dr))
								totalOtherOverdueJobs++;
					}
				}
			}

			// The new-jobs integration event fires only when at least one of this user's jobs was
			// counted.
			if (totalMyJobs > 0)
			{
				FireIntegrationEvent(eTypistEvents.TypistEvent_NewJobs, string.Empty);
			}

			bool sendableNotification = false;

			string sAlert = notify.CreateDesktopAlertString(totalMyJobs, totalMyPriorityJobs, totalMyOverdueJobs, totalOtherJobs, totalOtherPriorityJobs, totalOtherOverdueJobs);
			// The desktop alert is skipped while displayingNotification is set. The email is sent
			// whenever its text is non-empty, and sounds play if either one was sent.
			if (sAlert.Length > 0 && displayingNotification == false)
			{
				sendableNotification = true;
				DevExpress.XtraBars.Alerter.AlertInfo info = new DevExpress.XtraBars.Alerter.AlertInfo("Drabetia" + " " + LangStrings.Notification, sAlert);
				FireIntegrationEvent(eTypistEvents.TypistEvent_BeforeShowNotification, sAlert);
				alertNotification.Show(this, info);
				FireIntegrationEvent(eTypistEvents.TypistEvent_AfterShowNotification, sAlert);
			}

			sAlert = notify.CreateEmailAlertString(totalMyJobs, totalMyPriorityJobs, totalMyOverdueJobs, totalOtherJobs, totalOtherPriorityJobs, totalOtherOverdueJobs);
			if (sAlert.Length > 0)
			{
				notify.SendEmail(sAlert);
				sendableNotification = true;
			}

			if (sendableNotification)
			{
				notify.PlaySoundNotifications(totalMyJobs, totalMyPriorityJobs, totalMyOverdueJobs, totalOtherJobs, totalOtherPriorityJobs, totalOtherOverdueJobs);
			}
		}

		/// <summary>
		/// Returns true only when J_DEPT and J_AUTHOR both parse as positive integers and, for each
		/// enabled filter, the value is in the configured list. A DBNull value gives an empty
		/// string, which fails to parse. Example: dept 3 and author 12, with the department filter
		/// on for {3, 5} and the author filter off, gives true.
		/// </summary>
		private bool FilterNotify(DataRow dr)
		{
			bool bDept, bAuthor;
			int deptValue, authorValue;
			bDept = int.TryParse(dr["J_DEPT"].ToString(), out deptValue);
			bAuthor = int.TryParse(dr["J_AUTHOR"].ToString(), out authorValue);
			if (deptValue <= 0 || authorValue <= 0 || bDept == false || bAuthor == false) return false;

			if (clsTypistSettings.NotificationDepts_enabled == true)
			{
				List<int> lstDepts = clsTypistSettings.NotificationDepts_get();
				if (!lstDepts.Contains(deptValue)) bDept = false;
			}

			if (clsTypistSettings.NotificationAuthors_enabled == true)
			{
				List<int> lstAuthors = clsTypistSettings.NotificationAuthors_get();
				if (!lstAuthors.Contains(authorValue)) bAuthor = false;
			}

			return (bDept && bAuthor);
		}
	}
}
