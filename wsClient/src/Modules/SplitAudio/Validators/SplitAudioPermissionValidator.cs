/*
 * Decides whether a job may be split at all. Every rule is evaluated in turn and each failure
 * overwrites ErrorText, so the message left is that of the last failing check. The method returns
 * false whenever ErrorText holds a message.
 */
using DrabeTia.Client.Models;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    using Resources = DrabeTia.Client.Properties.Resources;

    public class SplitAudioPermissionValidator
    {
        private readonly JobData jobData;
        private readonly int userId;
        public string ErrorText;

        public SplitAudioPermissionValidator(JobData jobData, int userId)
        {
            this.jobData = jobData;
            this.userId = userId;
            ErrorText = "";
        }

        public bool ValidatePermissions()
        {
            // A JobSrStatus above 0 but below SrJobComplete blocks the split.
            if (jobData.JobSrStatus > 0 && jobData.JobSrStatus < Constants.JobSrStatus.SrJobComplete)
            {
                ErrorText = Resources.CantSplitSpeechRecJob;
            }

            // A JobSplit value of non-zero length blocks the split.
            if (jobData.JobSplit.Length != 0)
            {
                ErrorText = Resources.ParentChildCantSplit;
            }

            // Only Queued or Open jobs may be split.
            if (jobData.JobStatus != Constants.JobStatus.Queued &&
                jobData.JobStatus != Constants.JobStatus.Open)
            {
                ErrorText = Resources.JobNotInQueueOrWaitingTypist;
            }

            // A job assigned to another typist gets the same message as a wrong status. An
            // unassigned job passes this check.
            if (jobData.TypistId != null && jobData.TypistId != userId)
            {
                ErrorText = Resources.JobNotInQueueOrWaitingTypist;
            }

            // Jobs under 10 seconds are refused.
            if (jobData.JobLength < 10)
            {
                ErrorText = Resources.JobLessThan10Seconds;
            }

            // Any security level above SecurityNone refuses the split.
            if (jobData.Password > (int) Constants.JobSecurityLevel.SecurityNone)
            {
                ErrorText = Resources.ConfidentialJobSplitError;
            }
            if (!string.IsNullOrEmpty(ErrorText))
            {
                return false;
            }
            return true;
        }
    }
}
