// Stand-in dictation server: DrabeTiaUpdateData.asp, the changes a typist makes (security code,
// reject, allocate, hold and priority, typing start/save/complete, job details, logoff, the
// typist log, typist groups). The reply's value is empty but for the licence request.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Data.Requests;

namespace DrabeTia.Server
{
    public partial class DictationServer
    {
        private void UpdateData(HttpListenerContext context, NameValueCollection query)
        {
            var parameters = ParameterSerializer.Deserialize<UpdateDataParameters>(query);
            var typist = LogOn(parameters.UserId, parameters.Password);
            if (typist == null)
            {
                Reply(context, ServiceResultCode.Error, FailedLogin);
                return;
            }
            var typistId = parameters.UserId;
            int errorCode;
            switch (parameters.UpdateType)
            {
                case UpdateType.wsUpdatePassword:
                case UpdateType.wsUpdateCheckPassword:
                    var newPassword = ParameterSerializer.Deserialize<PasswordParameters>(query).NewPassword ?? string.Empty;
                    List<string> history;
                    if (!passwordHistory.TryGetValue(typistId, out history))
                    {
                        passwordHistory[typistId] = history = new List<string>();
                    }
                    if (newPassword == DictationData.Text(typist, "T_SECCODE"))
                        errorCode = DuplicatePassword;
                    else if (history.Contains(newPassword))
                        errorCode = FailedCheckPasswordHistory;
                    else
                    {
                        errorCode = NoError;
                        if (parameters.UpdateType == UpdateType.wsUpdatePassword)
                        {
                            history.Add(DictationData.Text(typist, "T_SECCODE"));
                            data.Update("TRANS", typist, "T_SECCODE", newPassword, "T_LSECCHANGE", DictationData.Now());
                        }
                    }
                    break;

                case UpdateType.wsUpdateLogoff:
                    data.Update("TRANS", typist, "T_LOGGEDON", 0, "T_LOGGEDONCOMPUTER", null);
                    errorCode = NoError;
                    break;

                case UpdateType.wsUpdateTypistLog:
                    var log = ParameterSerializer.Deserialize<TypistLogParameters>(query);
                    File.AppendAllText(Path.Combine(data.Folder, "TypistLog.csv"), string.Join(",", typistId,
                        log.EventDate.ToString("s", CultureInfo.InvariantCulture), log.EventType, log.InactivitySeconds, log.BreakSeconds,
                        log.JobNumber, log.TypingTime, log.ClientDate.ToString("s", CultureInfo.InvariantCulture)) + Environment.NewLine);
                    errorCode = NoError;
                    break;

                case UpdateType.wsUpdateTypistGroup:
                    var membership = ParameterSerializer.Deserialize<TypistGroupParameters>(query);
                    var members = data.Table("TRANGRPM");
                    members.RemoveAll(row => DictationData.Int(row, "TGM_TRANID") == membership.TypistId && DictationData.Int(row, "TGM_GROUP") == membership.TypistGroupId);
                    var member = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "TGM_TRANID", membership.TypistId }, { "TGM_GROUP", membership.TypistGroupId } };
                    if (membership.AddToGroup)
                    {
                        members.Add(member);
                    }
                    data.Update("TRANGRPM", member);
                    errorCode = NoError;
                    break;

                case UpdateType.wsUpdateCheckVersion:
                    errorCode = NoError;
                    break;

                case UpdateType.wsUpdateLicense:
                    // This server holds no typist licences to hand out.
                    ReplyText(context, ServiceResultCode.Failed, NoTypistLicensesAvailable, "0");
                    return;

                default:
                    var job = data.Job(parameters.UpdateType == UpdateType.wsUpdateSRStatus
                        ? ParameterSerializer.Deserialize<SpeechRecStatusParameters>(query).JobNumber
                        : ParameterSerializer.Deserialize<UpdateDataJobParameters>(query).JobNumber);
                    if (job == null)
                    {
                        Reply(context, ServiceResultCode.Error, InvalidJobNumber);
                        return;
                    }
                    errorCode = UpdateJob(query, parameters.UpdateType, typistId, job);
                    break;
            }
            Reply(context, errorCode == NoError ? ServiceResultCode.Success : errorCode == InvalidUpdateType ? ServiceResultCode.Error : ServiceResultCode.Failed, errorCode);
        }

        private int UpdateJob(NameValueCollection query, UpdateType updateType, int typistId, Dictionary<string, object> job)
        {
            var status = DictationData.Int(job, "J_STATUS");
            var mine = DictationData.Int(job, "J_TRANS") == typistId;
            switch (updateType)
            {
                case UpdateType.wsUpdateRejectJob:
                    if (!mine)
                        return JobNotInTypistQueue;
                    if (status != StatusInTypistQueue && status != StatusBeingTyped)
                        return JobInWrongStatus;
                    data.Update("JOBS", job, "J_TRANS", null, "J_STATUS", StatusWaitForTyping);
                    return NoError;

                case UpdateType.wsUpdatePutJobOnHold:
                case UpdateType.wsUpdateTakeJobOffHold:
                    data.Update("JOBS", job, "J_ONHOLD", updateType == UpdateType.wsUpdatePutJobOnHold ? 1 : 0);
                    return NoError;

                case UpdateType.wsUpdateJobHighPriority:
                case UpdateType.wsUpdateJobNormalPriority:
                    var priority = updateType == UpdateType.wsUpdateJobHighPriority ? 0 : 1;
                    var key = DictationData.Text(job, "J_PRKEY");
                    data.Update("JOBS", job, "J_PRIORITY", priority, "J_PRKEY", priority + key.Substring(1));
                    return NoError;

                case UpdateType.wsUpdateAllocateToTypist:
                    var allocation = ParameterSerializer.Deserialize<AllocateToTypistParameters>(query);
                    return Allocate(job, allocation.NewTypist, null, allocation.IsRetypeRequest);

                case UpdateType.wsUpdateAllocateToTypistAndGroup:
                    var both = ParameterSerializer.Deserialize<AllocateToTypistAndGroupParameters>(query);
                    return Allocate(job, both.NewTypist, both.TypistGroup, false);

                case UpdateType.wsUpdateTypingComplete:
                    return TypingComplete(ParameterSerializer.Deserialize<TypingCompleteParameters>(query), typistId, job);

                case UpdateType.wsiUpdateJobDetailsByTypist:
                    var details = ParameterSerializer.Deserialize<UpdateJobDetailsByTypistParameters>(query);
                    // A new due date comes as its minutes after the job's ready date (0: unchanged).
                    var due = details.TargetDateMinsAfterReadyDate == 0 ? DictationData.Date(job, "J_STDATE")
                        : DictationData.Date(job, "J_REDATE").Value.AddMinutes(details.TargetDateMinsAfterReadyDate);
                    return UpdateDetails(job, details.JobType, details.Department, details.Notes, details.UserField1, details.UserField2,
                        details.UserField3, details.UserField4, details.UserField5, "J_PRIORITY", details.Priority, "J_STDATE", due);

                case UpdateType.wsUpdateJobFields:
                    var fields = ParameterSerializer.Deserialize<UpdateJobFieldsParameters>(query);
                    return UpdateDetails(job, fields.JobType, fields.Department, fields.Notes, fields.UserField1, fields.UserField2,
                        fields.UserField3, fields.UserField4, fields.UserField5);

                case UpdateType.wsUpdateHidden:
                    data.Update("JOBS", job, "J_DATA1", ParameterSerializer.Deserialize<UpdateHiddenParameters>(query).Hidden);
                    return NoError;

                case UpdateType.wsUpdateSRStatus:
                    data.Update("JOBS", job, "J_SRSTATUS", (int)ParameterSerializer.Deserialize<SpeechRecStatusParameters>(query).SpeechRecognitionStatus);
                    return NoError;

                default:
                    return InvalidUpdateType;
            }
        }

        /// <summary>
        /// Gives the job to a typist (a positive id: in that typist's queue) or to a typist group
        /// (a negative id, or the group given: waiting for typing in the group). A typed job
        /// moves only when the typist is asked to retype it.
        /// </summary>
        private int Allocate(Dictionary<string, object> job, int newTypist, int? group, bool retype)
        {
            var status = DictationData.Int(job, "J_STATUS");
            if (status > StatusBeingTyped && !retype || status < StatusWaitForTyping)
                return JobInWrongStatus;
            if (newTypist > 0 && data.Typist(newTypist) == null)
                return InvalidNewTypist;
            group = group ?? (newTypist < 0 ? -newTypist : DictationData.Int(job, "J_TGROUP"));
            if (newTypist > 0)
                data.Update("JOBS", job, "J_TRANS", newTypist, "J_TGROUP", group, "J_STATUS", StatusInTypistQueue);
            else
                data.Update("JOBS", job, "J_TRANS", null, "J_TGROUP", group, "J_STATUS", StatusWaitForTyping);
            return NoError;
        }

        /// <summary>
        /// Typing state -2 starts typing (the job becomes the typist's, being typed), -1 saves it
        /// for later (back in the typist's queue), other negatives only keep the position; any
        /// other state completes it (to post-type review when the job asks one).
        /// </summary>
        private int TypingComplete(TypingCompleteParameters typing, int typistId, Dictionary<string, object> job)
        {
            var status = DictationData.Int(job, "J_STATUS");
            var trans = DictationData.Int(job, "J_TRANS");
            if (trans != null && trans != typistId)
                return JobNotInTypistQueue;
            if (typing.TypingState == -2)
            {
                if (status == StatusWaitForTyping && !data.GroupsOf(typistId).Contains(DictationData.Int(job, "J_TGROUP") ?? 0))
                    return NotInTypistGroupForJob;
                if (status != StatusWaitForTyping && status != StatusInTypistQueue && status != StatusBeingTyped)
                    return JobInWrongStatus;
                data.Update("JOBS", job, "J_TRANS", typistId, "J_STATUS", StatusBeingTyped);
                return NoError;
            }
            if (status != StatusBeingTyped)
                return JobInWrongStatus;
            var typed = new object[]
            {
                "J_CURPOS", typing.CurrentPosition, "J_TRANTIME", (DictationData.Int(job, "J_TRANTIME") ?? 0) + typing.TypingTimeInSeconds,
                "J_URI", typing.URI, "J_DOCUMENTCHARS", typing.DocumentCharacters, "J_TEMPLATECHARS", typing.TemplateCharacters
            };
            data.Update("JOBS", job, typed);
            if (typing.TypingState == -1)
                data.Update("JOBS", job, "J_STATUS", StatusInTypistQueue);
            else if (typing.TypingState >= 0)
                data.Update("JOBS", job, "J_STATUS", DictationData.Int(job, "J_POREVIEW") == 1 ? StatusWaitPostTypeReview : StatusCompleted, "J_CODATE", DictationData.Now());
            return NoError;
        }

        private int UpdateDetails(Dictionary<string, object> job, int jobType, int department, string notes, string user1, string user2,
            string user3, string user4, string user5, params object[] more)
        {
            if (data.Find("JOBTYPE", "JT_ID", jobType) == null)
                return InvalidJobType;
            if (data.Find("DEPT", "D_ID", department) == null)
                return InvalidDepartment;
            data.Update("JOBS", job, "J_JOBTYPE", jobType, "J_DEPT", department, "J_NOTES", notes, "J_USER1", user1, "J_USER2", user2,
                "J_USER3", user3, "J_USER4", user4, "J_USER5", user5);
            data.Update("JOBS", job, more);
            return NoError;
        }
    }
}
