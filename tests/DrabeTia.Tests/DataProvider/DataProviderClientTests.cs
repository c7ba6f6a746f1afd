/*
 * Drives DataProviderClient against StandInServer over HTTP and asserts both the recordsets and
 * the numeric result codes that come back. Each test gets its own server through a field, since
 * xUnit builds a new class instance per test and calls Dispose after it. As a result, state
 * changed by one test, such as holds, saves and logoffs, does not leak into another. Rows flattens
 * a SafeRecordset into dictionaries and Job fetches a single job row. Most tests therefore act
 * through the client and then read the job back to see the effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Client.Services.DataProvider.Enums;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Media.Vox;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Data.Services.ADODB;
using DrabeTia.Client;
using Xunit;

namespace DrabeTia.Tests.DataProvider
{
    /// <summary>
    /// The typist's jobs through DataProviderClient, as the program calls it, against the stand-in
    /// dictation server: logon, lookups and job list, pre-check and download, typing start and
    /// complete, save and reject, next job, job details, logoff; and the error answers the client
    /// branches on.
    /// </summary>
    public class DataProviderClientTests : IDisposable
    {
        private readonly StandInServer server = new StandInServer();

        private DataProviderClient Client
        {
            get { return server.Client; }
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Walks the recordset from MoveFirst until EOF, building one dictionary per record keyed
        /// by field name; lookups ignore case, so J_JNUMBER and j_jnumber hit the same entry.
        /// </summary>
        private static List<Dictionary<string, object>> Rows(IDataProviderResult<SafeRecordset> result)
        {
            var rows = new List<Dictionary<string, object>>();
            var recordset = result.ResultValue;
            for (recordset.MoveFirst(); !recordset.EOF; recordset.MoveNext())
            {
                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < recordset.Fields.Count; i++)
                {
                    row[recordset.Fields[i].Name] = recordset.Fields[i].Value;
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Single throws unless the server answers exactly one row, and the result is disposed once
        /// the row is copied out.
        /// </summary>
        private async Task<Dictionary<string, object>> Job(int jobNumber)
        {
            using (var result = await Client.GetJobRecordsetAsync(jobNumber))
            {
                return Rows(result).Single();
            }
        }

        [Fact]
        public void LogonAnswersTheTypistsRowAndRefusesAWrongSecurityCode()
        {
            // The client's default credentials log on, and the answered row names this machine as
            // the typist's logged-on computer.
            using (var result = Client.Authenticate(RecordsetType.wsRecordsetTypist, "4.2.0.0"))
            {
                Assert.Equal(ServiceResultCode.Success, result.ResultCode);
                Assert.Equal(StandInServer.TypistId, result.ResultValue.Fields["T_ID"].Value);
                Assert.Equal("Tess", result.ResultValue.Fields["T_FNAME"].Value);
                Assert.Equal(Environment.MachineName, result.ResultValue.Fields["T_LOGGEDONCOMPUTER"].Value);
            }

            // Changing WsPassword alone is enough for the server to answer Error with code 300.
            Client.WsPassword = "1234";
            using (var result = Client.Authenticate(RecordsetType.wsRecordsetTypist, "4.2.0.0"))
            {
                // UserSettingsBase goes online on anything but Error.
                Assert.Equal(ServiceResultCode.Error, result.ResultCode);
                Assert.Equal(300, result.ErrorCode);
            }
        }

        [Fact]
        public async Task LookupTablesAndJobListThenChangesOnly()
        {
            // Every lookup table the program loads answers error code 0 and at least one row.
            foreach (var table in new[] { "TRANGRPM", "DEPT", "JOBTYPE", "DEPTTYPE", "AUTHOR", "TRANS", "TRANGRP" })
            {
                using (var result = await Client.GetTypistListAsync(table))
                {
                    Assert.Equal(0, result.ErrorCode);
                    Assert.NotEmpty(Rows(result));
                }
            }
            // The changes-only typist list answers 212 on an unchanged server, the same code the
            // changes-only job list gives below before anything changes.
            using (var result = await Client.GetTypistListAsync("TRANS_CHANGES"))
            {
                Assert.Equal(212, result.ErrorCode);
            }

            // Typist 101 manages within the group (level 1): the full list is (1 + 1) * 100000000 + 9999 days.
            using (var result = await Client.GetJobStatusAsync(200009999))
            {
                Assert.Equal(ServiceResultCode.Success, result.ResultCode);
                var jobs = Rows(result);
                // Job 1005, held by typist 102, is in the managed list while 1003 is not; the
                // pre-check test below reports 1003 as outside the typist's group.
                Assert.Equal(new[] { 1001, 1002, 1004, 1005 }, jobs.Select(job => (int)job["J_JNUMBER"]).OrderBy(n => n));
                // FormMain reads a job row by position: [4] job number, [2] notes, [5] key field.
                var job = jobs.Single(row => (int)row["J_JNUMBER"] == 1001).Values.ToArray();
                // Values.ToArray follows the order in which Rows inserted the fields, so these
                // positions match the recordset's field order.
                Assert.Equal(new object[] { 1001, "Follow-up letter", "REF-1001" }, new[] { job[4], job[2], job[5] });
                Assert.Equal("Dr Ann Baker", jobs.Single(row => (int)row["J_JNUMBER"] == 1001)["A_NAME"]);
            }

            // Before any change, the changes-only request is a SpecializedError carrying 212;
            // putting job 1002 on hold makes it return just that row, with J_ONHOLD true and
            // CHANGESONLY 1.
            using (var result = await Client.GetJobStatusAsync(400009999))
            {
                Assert.Equal(ServiceResultCode.SpecializedError, result.ResultCode);
                Assert.Equal(212, result.ErrorCode);
            }
            Assert.Equal(0, Client.UpdateJobState(0, 1002, JobStateChange.wsStateOnHold));
            using (var result = await Client.GetJobStatusAsync(400009999))
            {
                Assert.Equal(ServiceResultCode.Success, result.ResultCode);
                var changed = Rows(result).Single();
                Assert.Equal(1002, changed["J_JNUMBER"]);
                Assert.Equal(true, changed["J_ONHOLD"]);
                Assert.Equal(1, changed["CHANGESONLY"]);
            }
        }

        [Fact]
        public async Task PreTypeCheckPassesForTheTypistsJobAndItsAudioDownloads()
        {
            using (var result = await Client.GetPreTypeCheckAsync(1001))
            {
                // ErrorCode carries the JobCheckResult, and the job row comes back alongside it.
                Assert.Equal(JobCheckResult.CheckPassed, (JobCheckResult)result.ErrorCode);
                Assert.Equal(1001, Rows(result).Single()["J_JNUMBER"]);
            }

            // The download writes 00001001.vox into the server's DownloadFolder and reports 100
            // percent with error 0; the file is then parsed as VOX and its header length checked.
            var progress = await Client.DownloadJobAsync(1001, JobDownloadReason.wsJobDownloadForTyping, new Progress<JobDownloadProgress>(), CancellationToken.None);

            Assert.Equal(0, progress.ErrorCode);
            Assert.Equal(100, progress.Percent);
            var vox = VoxAudioFileReader.Read(Path.Combine(server.DownloadFolder, "00001001.vox"));
            Assert.Equal(4 * 4000, vox.Header.TotVoiceLen);
        }

        [Fact]
        public async Task PreTypeCheckOfAnotherTypistsJobSaysWhyWithTheJobRow()
        {
            using (var result = await Client.GetPreTypeCheckAsync(1005))
            {
                Assert.Equal(JobCheckResult.JobNotInYourPersonalQueue, (JobCheckResult)result.ErrorCode);
                // Not Failed, so LoadReturnedJobRecordset merges the row.
                Assert.Equal(ServiceResultCode.SpecializedError, result.ResultCode);
                Assert.Equal(102, Rows(result).Single()["J_TRANS"]);
            }
            using (var result = await Client.GetPreTypeCheckAsync(1003))
            {
                // Job 1003 gives a different reason than 1005: it lies outside the typist's group,
                // not merely in another typist's queue.
                Assert.Equal(JobCheckResult.NotInTypistGroupForJob, (JobCheckResult)result.ErrorCode);
            }
        }

        [Fact]
        public async Task TypingStartThenCompleteStoresTheDocumentAndCompletesTheJob()
        {
            // With -2 in the fourth argument the call starts typing: the job becomes Being_typed
            // and is assigned to this typist.
            Assert.Equal(0, Client.UpdateJobTypingComplete(0, 1002, 0, -2, 0, null, 0, 0));
            Assert.Equal((int)Job_Status.Being_typed, (await Job(1002))["J_STATUS"]);
            Assert.Equal(StandInServer.TypistId, (await Job(1002))["J_TRANS"]);

            var document = Path.Combine(server.DownloadFolder, "00001002.rtf");
            File.WriteAllText(document, @"{\rtf1 Echo report}");
            Assert.Equal(0, Client.UploadFile(0, document, 0));
            // With 0 there, after the upload, the call completes the job: status 11 is stored
            // along with the typing time 95 and document length 120 passed in.
            Assert.Equal(0, Client.UpdateJobTypingComplete(0, 1002, 95, 0, 3, "file:///00001002.rtf", 10, 120));
            Assert.Equal(0, Client.UpdateTypistLog(0, DateTime.Now, 'J', 0, 0, 1002, 95, DateTime.Now));

            var job = await Job(1002);
            Assert.Equal(11, job["J_STATUS"]);
            Assert.Equal(95, job["J_TRANTIME"]);
            Assert.Equal(120, job["J_DOCUMENTCHARS"]);
            // Deleting the local copy and downloading for preview brings the text back, which
            // shows that UploadFile stored it on the server.
            File.Delete(document);
            await Client.DownloadJobAsync(1002, JobDownloadReason.wsJobDownloadForTypingPreview, new Progress<JobDownloadProgress>(), CancellationToken.None);
            Assert.Equal(@"{\rtf1 Echo report}", File.ReadAllText(document));
            // The 'J' log entry lands in TypistLog.csv in the server's Folder.
            Assert.Contains(",J,", File.ReadAllText(Path.Combine(server.Folder, "TypistLog.csv")));
        }

        [Fact]
        public async Task ASavedJobStaysWithTheTypistAndARejectedOneGoesBackToItsGroup()
        {
            Assert.Equal(0, Client.UpdateJobTypingComplete(0, 1001, 0, -2, 0, null, 0, 0));
            // -1 saves instead of completing: the job stays Assigned and J_CURPOS takes the fifth
            // argument, 2.
            Assert.Equal(0, Client.UpdateJobTypingComplete(0, 1001, 30, -1, 2, null, 0, 0));
            var saved = await Job(1001);
            Assert.Equal((int)Job_Status.Assigned, saved["J_STATUS"]);
            Assert.Equal(2, saved["J_CURPOS"]);

            // Rejecting returns the job to Awaiting_typing with J_TRANS empty or absent; rejecting
            // it a second time answers 215.
            Assert.Equal(0, Client.RejectJob(0, 1001));
            var rejected = await Job(1001);
            Assert.Equal((int)Job_Status.Awaiting_typing, rejected["J_STATUS"]);
            Assert.False(rejected.ContainsKey("J_TRANS") && rejected["J_TRANS"] != DBNull.Value);
            Assert.Equal(215, Client.RejectJob(0, 1001));
        }

        [Fact]
        public async Task NextJobIsTheMostUrgentNotYetRefused()
        {
            // The argument lists job numbers already refused, comma separated: 1002 comes first,
            // 1001 once 1002 is skipped, and Failed when both are.
            using (var result = await Client.GetNextJobAsync(""))
            {
                Assert.Equal(1002, Rows(result).Single()["J_JNUMBER"]);
            }
            using (var result = await Client.GetNextJobAsync("1002"))
            {
                Assert.Equal(1001, Rows(result).Single()["J_JNUMBER"]);
            }
            using (var result = await Client.GetNextJobAsync("1002,1001"))
            {
                Assert.Equal(ServiceResultCode.Failed, result.ResultCode);
            }
        }

        [Fact]
        public async Task JobDetailsChangedByTheTypistAreServed()
        {
            // The update shows in the lookup descriptions and user field of the served job row; an
            // unknown id 99 in the fourth argument is refused with code 220.
            Assert.Equal(0, Client.UpdateJobDetailsByTypist(1001, 0, 2, 2, 0, "Reviewed", "J. Smith", "Ward 5", null, null, null));

            var job = await Job(1001);
            Assert.Equal("Report", job["JT_DESC"]);
            Assert.Equal("Radiology", job["D_DESC"]);
            Assert.Equal("Ward 5", job["J_USER2"]);
            Assert.Equal(0, job["J_PRIORITY"]);
            Assert.Equal(220, Client.UpdateJobDetailsByTypist(1001, 0, 2, 99, 0, "Reviewed", null, null, null, null, null));
        }

        [Fact]
        public async Task LogoffMarksTheTypistLoggedOff()
        {
            // Logging on first gives Logoff a session to close; the TRANS list then shows
            // T_LOGGEDON false for this typist.
            Client.Authenticate(RecordsetType.wsRecordsetTypist, "4.2.0.0").Dispose();
            Assert.Equal(0, Client.Logoff());

            using (var result = await Client.GetTypistListAsync("TRANS"))
            {
                Assert.Equal(false, Rows(result).Single(row => (int)row["T_ID"] == StandInServer.TypistId)["T_LOGGEDON"]);
            }
        }

        [Fact]
        public async Task ABadGatewayIsASpecializedError502AndNoReplyAnError()
        {
            // An HttpListener on a free port answers the first request with status 502, so the
            // client meets a gateway failure with no server behind it.
            var port = StandInServer.FreePort();
            using (var gateway = new HttpListener())
            {
                gateway.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
                gateway.Start();
                var answer = gateway.GetContextAsync().ContinueWith(context =>
                {
                    context.Result.Response.StatusCode = 502;
                    context.Result.Response.Close();
                });
                // The 502 surfaces as SpecializedError, with the HTTP status as ErrorCode.
                using (var result = await server.NewClient(string.Format("http://127.0.0.1:{0}/drabetia", port)).GetJobStatusAsync(400009999))
                {
                    Assert.Equal(ServiceResultCode.SpecializedError, result.ResultCode);
                    Assert.Equal(502, result.ErrorCode);
                }
                // Awaiting the handler makes sure the response was sent before the listener is
                // disposed.
                await answer;
            }

            // Once the listener is gone nothing answers on the port, and Authenticate reports
            // plain Error rather than a SpecializedError.
            using (var result = server.NewClient(string.Format("http://127.0.0.1:{0}/drabetia", port)).Authenticate(RecordsetType.wsRecordsetTypist, "4.2.0.0"))
            {
                Assert.Equal(ServiceResultCode.Error, result.ResultCode);
            }
        }
    }
}
