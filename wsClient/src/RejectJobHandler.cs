/*
 * Runs the rights and state checks a user must pass to hand a job back, using the typist settings,
 * the job data and a group answer the caller has already worked out. MoveJob builds one of these
 * for an unallocation that keeps the job in its group. It then copies ErrorMessage back and sets
 * IsMovable only when RejectJob returns Success and IsRejectable is true. A handler is built once
 * and RejectJob read once; the two public properties carry its outcome.
 */
using System;
using DrabeTia.Client.Models;

namespace DrabeTia.Client
{
    /// <summary>
    /// Checks whether the current user may hand an allocated job back. Checks run in order and the
    /// first failure sets ErrorMessage and returns.
    /// </summary>
    internal class RejectJobHandler
    {
        private readonly Drabetia.Dictation.Client.Client2.ITypistSettings clsTypistSettings;
        private readonly JobData jobData;

        /// <summary>
        /// isJobInManagersGroup is taken as given and only matters when the user is an own-group
        /// manager handing back another typist's job.
        /// </summary>
        public RejectJobHandler(string errorMsg, Drabetia.Dictation.Client.Client2.ITypistSettings clsTypistSettings, JobData jobData, bool isJobInManagersGroup)
        {
            if (jobData == null)
                throw new ArgumentNullException("jobData");
            // The caller's message is kept as the starting value and only replaced on failure, so
            // a successful RejectJob leaves it as it was passed in.
            ErrorMessage = errorMsg;
            IsRejectable = false;
            this.clsTypistSettings = clsTypistSettings;
            this.jobData = jobData;
            this.IsJobInManagersGroup = isJobInManagersGroup;
        }

        public Constants.JobChangeReturnCode RejectJob()
        {
            if (jobData == null)
            {
                ErrorMessage = JobCannotBeMovedJobNotFoundError();
                return Constants.JobChangeReturnCode.OtherError;
            }
            // The online check comes before any rights check, so an offline user without reject
            // rights still gets NotOnLine. This is the only path that returns that code.
            if (!clsTypistSettings.OnLine)
            {
                ErrorMessage = JobCannotBeMovedMustBeOnlineError();
                return Constants.JobChangeReturnCode.NotOnLine;
            }
            // The reject right is needed by everyone, including the typist who holds the job.
            if (!clsTypistSettings.AllowedToRejectJobs)
            {
                ErrorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " +
                       DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
                return Constants.JobChangeReturnCode.OtherError;
            }
            // Confidential jobs are refused outright here, even for the job's own typist.
            if (jobData.Password >= (int)Constants.Passwords.Confidential)
            {
                ErrorMessage = JobCannotBeMovedConfidentialJobError();
                return Constants.JobChangeReturnCode.OtherError;
            }
            // Only an allocated job with a typist can be handed back; both cases give the same
            // status message.
            if (jobData.JobStatus != Constants.JobStatus.Allocated)
            {
                ErrorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.JobInIncorrectStatusError;
                return Constants.JobChangeReturnCode.OtherError;
            }
            if (jobData.TypistId == null)
            {
                ErrorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.JobInIncorrectStatusError;
                return Constants.JobChangeReturnCode.OtherError;
            }
            // Handing back someone else's job needs management rights, and own-group managers only
            // for jobs in their group.
            if (jobData.TypistId != clsTypistSettings.UserId)
            {
                // Full managers pass straight through both checks. For example, user 5 with
                // own-group rights handing back typist 9's job fails unless the flag from the
                // constructor is true.
                if ((Constants.AllowedToManage)clsTypistSettings.AllowedToManage == Constants.AllowedToManage.NoManagement)
                {
                    // These two messages use the "cannot be changed" format, unlike the "cannot be
                    // moved" format used by the earlier checks.
                    ErrorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobData.JobNumber) + " " +
                                   DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
                    return Constants.JobChangeReturnCode.OtherError;
                }
                if ((Constants.AllowedToManage)clsTypistSettings.AllowedToManage == Constants.AllowedToManage.InOwnTypistGroup && !IsJobInManagersGroup)
                {
                    ErrorMessage = DrabeTia.Client.Resources.LangStrings.JobCannotBeChangedErrorFormat(jobData.JobNumber) + " " +
                                   DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
                    return Constants.JobChangeReturnCode.OtherError;
                }
            }
            // IsRejectable becomes true only here, together with Success; every earlier return
            // leaves it false.
            IsRejectable = true;
            return Constants.JobChangeReturnCode.Success;
        }

        /// <summary>
        /// The message helpers read jobData.JobNumber, so they rely on the constructor having
        /// rejected a null job.
        /// </summary>
        private string JobCannotBeMovedMustBeOnlineError()
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.MustBeOnlineToPerformThisActionError;
        }

        private string JobCannotBeMovedJobNotFoundError()
        {
            return (jobData != null ? DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) :
                   DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedError) + " " +
                   DrabeTia.Client.Resources.LangStrings.JobNotFoundError;
        }

        private string JobCannotBeMovedConfidentialJobError()
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.ConfidentialJobError;
        }

        /// <summary>
        /// Set only in the constructor and read only in the own-group branch of RejectJob.
        /// </summary>
        protected bool IsJobInManagersGroup { get;  set; }

        public string ErrorMessage { get; set; }
        public bool IsRejectable { get; set; }
    }
}
