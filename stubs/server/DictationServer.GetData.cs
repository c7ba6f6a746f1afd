// Stand-in dictation server: DrabeTiaGetData.asp, the recordsets (the typist's logon row, the job
// list full or changes only, one job, the next job, the pre-type check, the lookup tables).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Data.Requests;
using Drabetia.Dictation.Server.DataProvider;
using Drabetia.Dictation.Server.DataProvider.Models;
using Drabetia.Dictation.Server.DataProvider.Web.Models;

namespace DrabeTia.Server
{
    public partial class DictationServer
    {
        private static readonly Dictionary<string, Type[]> lookupTables = new Dictionary<string, Type[]>(StringComparer.OrdinalIgnoreCase)
        {
            // The table's DTO, then the DTO of its changes-only list where the client asks one.
            { "TRANS", new[] { typeof(TypistListTypistDto), typeof(TypistListTypistChangesDto) } },
            { "TRANGRP", new[] { typeof(TypistListTypistGroupDto), typeof(TypistListTypistGroupChangesDto) } },
            { "TRANGRPM", new[] { typeof(TypistListTypistGroupMemberDto), typeof(TypistListTypistGroupMemberChangesDto) } },
            { "DEPT", new[] { typeof(TypistListDepartmentDto) } },
            { "JOBTYPE", new[] { typeof(JobTypeRecordsetDto) } },
            { "DEPTTYPE", new[] { typeof(DepartmentTypeRecordsetDto) } },
            { "AUTHOR", new[] { typeof(TypistListAuthorDto) } },
        };

        private void GetData(HttpListenerContext context, NameValueCollection query)
        {
            var parameters = ParameterSerializer.Deserialize<GetDataParameters>(query);
            var typist = LogOn(parameters.UserId, parameters.Password);
            if (typist == null)
            {
                Reply(context, ServiceResultCode.Error, FailedLogin);
                return;
            }
            var typistId = parameters.UserId;
            switch (parameters.RecordsetType)
            {
                case RecordsetType.wsRecordsetTypist:
                    var logon = ParameterSerializer.Deserialize<AuthenticateParameters>(query);
                    data.Update("TRANS", typist, "T_LOGGEDON", 1, "T_LOGGEDONCOMPUTER", logon.LoggedOnComputer);
                    var row = new Dictionary<string, object>(typist, StringComparer.OrdinalIgnoreCase)
                    {
                        { "filename", Path.Combine(data.Folder, facility + ".csv") },
                        { "ServerTime", DictationData.Now() },
                    };
                    ReplyRecordset(context, ServiceResultCode.Success, NoError, typeof(TypistRecordsetDto), new[] { row });
                    break;

                case RecordsetType.wsRecordsetStatusList:
                    JobList(context, typistId, int.Parse(ParameterSerializer.Deserialize<GetDataQueryParameters>(query).QueryParameters, CultureInfo.InvariantCulture));
                    break;

                case RecordsetType.wsRecordsetPersonalQueue:
                    ReplyJobs(context, ServiceResultCode.Success, NoError, typeof(TypistJobRecordsetDto),
                        data.Table("JOBS").Where(job => DictationData.Int(job, "J_TRANS") == typistId && IsTypistStatus(job)));
                    break;

                case RecordsetType.wsRecordsetJob:
                    var jobNumber = ParameterSerializer.Deserialize<GetDataJobParameters>(query).JobNumber;
                    if (jobNumber == -2)
                    {
                        var time = new Dictionary<string, object> { { "c0", DictationData.Now() } };
                        ReplyRecordset(context, ServiceResultCode.Success, NoError, typeof(DatabaseServerDateTimeDto), new[] { time });
                        break;
                    }
                    var job = data.Job(jobNumber);
                    if (job == null)
                    {
                        Reply(context, ServiceResultCode.Failed, NoData);
                        break;
                    }
                    ReplyJobs(context, ServiceResultCode.Success, NoError, typeof(TypistJobRecordsetDto), new[] { job });
                    break;

                case RecordsetType.wsRecordsetPreTypeCheck:
                    PreTypeCheck(context, typistId, ParameterSerializer.Deserialize<GetDataJobParameters>(query).JobNumber);
                    break;

                case RecordsetType.wsRecordsetNextJob:
                    var excluded = (ParameterSerializer.Deserialize<GetDataQueryParameters>(query).QueryParameters ?? string.Empty)
                        .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(number => int.Parse(number.Trim(), CultureInfo.InvariantCulture)).ToList();
                    var groups = data.GroupsOf(typistId);
                    var next = data.Table("JOBS")
                        .Where(candidate => DictationData.Int(candidate, "J_ONHOLD") != 1 && !excluded.Contains(DictationData.Int(candidate, "J_JNUMBER").Value)
                            && (DictationData.Int(candidate, "J_STATUS") == StatusInTypistQueue && DictationData.Int(candidate, "J_TRANS") == typistId
                                || DictationData.Int(candidate, "J_STATUS") == StatusWaitForTyping && DictationData.Int(candidate, "J_TRANS") == null && groups.Contains(DictationData.Int(candidate, "J_TGROUP") ?? 0)))
                        .OrderBy(candidate => DictationData.Text(candidate, "J_PRKEY"), StringComparer.Ordinal)
                        .FirstOrDefault();
                    if (next == null)
                    {
                        Reply(context, ServiceResultCode.Failed, NoData);
                        break;
                    }
                    ReplyJobs(context, ServiceResultCode.Success, NoError, typeof(TypistJobRecordsetDto), new[] { next });
                    break;

                case RecordsetType.wsRecordsetTypistList:
                    LookupTable(context, typistId, ParameterSerializer.Deserialize<GetDataQueryParameters>(query).QueryParameters ?? string.Empty);
                    break;

                case RecordsetType.wsRecordsetDepartment:
                    ReplyRecordset(context, ServiceResultCode.Success, NoError, typeof(DepartmentDto), data.Table("DEPT"));
                    break;

                case RecordsetType.wsRecordsetJobType:
                    ReplyRecordset(context, ServiceResultCode.Success, NoError, typeof(JobTypeRecordsetDto), data.Table("JOBTYPE"));
                    break;

                case RecordsetType.wsRecordsetDeptJobType:
                    ReplyRecordset(context, ServiceResultCode.Success, NoError, typeof(DepartmentTypeRecordsetDto), data.Table("DEPTTYPE"));
                    break;

                case RecordsetType.wsRecordsetSpeechRec:
                    // This server has no speech recognition settings to give.
                    Reply(context, ServiceResultCode.Failed, NoData);
                    break;

                default:
                    Reply(context, ServiceResultCode.Error, InvalidDataType);
                    break;
            }
        }

        /// <summary>
        /// The job list. The list option is (management level + 1) * 100000000 + days for the full
        /// list of the jobs the typist may see, created in the last days (9999: all); 400000000 +
        /// days for the jobs changed since the typist's last list, or 212 when none did.
        /// </summary>
        private void JobList(HttpListenerContext context, int typistId, int listOption)
        {
            var kind = listOption / 100000000;
            var days = listOption % 100000000;
            var key = "JOBS:" + typistId;
            DateTime since;
            lastSent.TryGetValue(key, out since);
            lastSent[key] = DictationData.Now();
            var jobs = data.Table("JOBS").Where(job => DictationData.Int(job, "J_ARCHIVED") != 1
                && (days == 9999 || DictationData.Date(job, "J_STDATE") >= DateTime.Today.AddDays(-days)));
            if (kind == 4)
            {
                var changed = jobs.Where(job => (DictationData.Long(job, "J_LASTUPDATE") ?? 0) > since.Ticks).ToList();
                ReplyJobs(context, changed.Count == 0 ? ServiceResultCode.SpecializedError : ServiceResultCode.Success,
                    changed.Count == 0 ? NoData : NoError, typeof(TypistJobRecordsetChangesOnlyDto), changed);
                return;
            }
            var level = kind - 1;
            var groups = data.GroupsOf(typistId);
            ReplyJobs(context, ServiceResultCode.Success, NoError, typeof(TypistJobRecordsetDto),
                jobs.Where(job => level >= 2 || DictationData.Int(job, "J_TRANS") == typistId || groups.Contains(DictationData.Int(job, "J_TGROUP") ?? 0)));
        }

        /// <summary>
        /// Whether the typist may start the job: 0, or 1 when the job changed since the typist's
        /// last list; else why not. The job row comes back with it, marked changes only.
        /// </summary>
        private void PreTypeCheck(HttpListenerContext context, int typistId, int jobNumber)
        {
            var job = data.Job(jobNumber);
            if (job == null)
            {
                Reply(context, ServiceResultCode.Failed, NoData);
                return;
            }
            var status = DictationData.Int(job, "J_STATUS");
            var trans = DictationData.Int(job, "J_TRANS");
            var vox = Path.Combine(data.JobsFolder, string.Format("{0:D8}.vox", jobNumber));
            DateTime since;
            lastSent.TryGetValue("JOBS:" + typistId, out since);
            int verdict;
            if (status < StatusWaitForTyping)
                verdict = JobNotWaitingForTypingOrInPersonalQueue;
            else if (status > StatusBeingTyped)
                verdict = JobInWrongStatus;
            else if (status != StatusWaitForTyping && trans != typistId || trans != null && trans != typistId)
                verdict = JobNotInYourPersonalQueue;
            else if (status == StatusWaitForTyping && !data.GroupsOf(typistId).Contains(DictationData.Int(job, "J_TGROUP") ?? 0))
                verdict = NotInTypistGroupForJob;
            else if (!File.Exists(vox))
                verdict = JobsVoiceNotFound;
            else
                verdict = (DictationData.Long(job, "J_LASTUPDATE") ?? 0) > since.Ticks ? LocalJobDataStale : NoError;
            var row = data.JobView(job);
            row["CHANGESONLY"] = 1;
            row["J_SFDATE"] = File.Exists(vox) ? (object)File.GetLastWriteTime(vox) : null;
            ReplyRecordset(context, verdict == NoError ? ServiceResultCode.Success : ServiceResultCode.SpecializedError, verdict, typeof(PreTypeCheckDto), new[] { row });
        }

        private void LookupTable(HttpListenerContext context, int typistId, string name)
        {
            var changesOnly = name.EndsWith("_CHANGES", StringComparison.OrdinalIgnoreCase);
            var table = changesOnly ? name.Substring(0, name.Length - "_CHANGES".Length) : name;
            Type[] dtos;
            if (!lookupTables.TryGetValue(table, out dtos) || changesOnly && dtos.Length < 2)
            {
                Reply(context, ServiceResultCode.Error, InvalidDataType);
                return;
            }
            var key = table.ToUpperInvariant() + ":" + typistId;
            DateTime since;
            lastSent.TryGetValue(key, out since);
            lastSent[key] = DictationData.Now();
            if (changesOnly && data.TableChanged(table) <= since)
            {
                ReplyRecordset(context, ServiceResultCode.SpecializedError, NoData, dtos[1], new IDictionary<string, object>[0]);
                return;
            }
            ReplyRecordset(context, ServiceResultCode.Success, NoError, dtos[changesOnly ? 1 : 0],
                data.Table(table).Select(row => changesOnly ? new Dictionary<string, object>(row, StringComparer.OrdinalIgnoreCase) { { "CHANGESONLY", 1 } } : row));
        }

        private void ReplyJobs(HttpListenerContext context, ServiceResultCode resultCode, int errorCode, Type dto, IEnumerable<Dictionary<string, object>> jobs)
        {
            var rows = jobs.Select(data.JobView).ToList();
            if (dto == typeof(TypistJobRecordsetChangesOnlyDto))
            {
                rows.ForEach(row => row["CHANGESONLY"] = 1);
            }
            ReplyRecordset(context, resultCode, errorCode, dto, rows);
        }

        private static bool IsTypistStatus(Dictionary<string, object> job)
        {
            var status = DictationData.Int(job, "J_STATUS");
            return status == StatusInTypistQueue || status == StatusBeingTyped;
        }
    }
}
