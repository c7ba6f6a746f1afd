/*
 * Decides whether the current user may move a dictation job to another typist or typist group,
 * without moving it. A constructor first works out whether the job and the target typist fall
 * within the user's typist groups, either through a GroupHelper or from booleans the caller
 * supplies. MoveJobHandlerInitialise then normalises the requested typist and group changes
 * against the job's current values. MoveJob walks a fixed sequence of rights checks and returns a
 * JobChangeReturnCode, leaving ErrorMessage, IsMovable and RetypeRequest for the caller to read.
 */
using System;
using System.Linq;
using DrabeTia.Client.Models;

namespace DrabeTia.Client
{
    public class MoveJobHandler
    {
        /// <summary>
        /// User whose rights and settings drive every check in MoveJob; stored by
        /// MoveJobHandlerInitialise.
        /// </summary>
        private Drabetia.Dictation.Client.Client2.ITypistSettings clsTypistSettings;
        /// <summary>
        /// Job being moved; its current typist, group, status and password level are compared
        /// against the targets.
        /// </summary>
        private JobData jobData;

        public MoveJobHandler(string errorMsg, Drabetia.Dictation.Client.Client2.ITypistSettings clsTypistSettings, JobData jobData,
            DrabeTia.Client.HelperMethods.GroupHelper groupHelper,
            Constants.TypistChanges typistChange, Constants.TypistGroupChanges groupChange, int targetTypistId, int targetGroupId)
        {
            // jobData and groupHelper are checked before use because the group lookups below read
            // jobData.TypistGroup.
            if (jobData == null)
                throw new ArgumentNullException("jobData");
            if (groupHelper == null)
                throw new ArgumentNullException("groupHelper");
            IsJobInCurrentUsersTypistGroup = groupHelper.IsInGroup(clsTypistSettings.UserId, jobData.TypistGroup);
            // A negative target typist id stands for a typist group rather than a typist. For
            // example, -7 is checked as group 7 with IsInGroup, while a non-negative id is checked
            // with AreInSameGroup against the current user.
            if (targetTypistId < 0)
            {
                IsTargetTypistInCurentUsersTypistGroup = groupHelper.IsInGroup(clsTypistSettings.UserId, (targetTypistId * -1));
            }
            else
            {
                IsTargetTypistInCurentUsersTypistGroup = groupHelper.AreInSameGroup(clsTypistSettings.UserId, targetTypistId);
            }
            MoveJobHandlerInitialise(errorMsg, clsTypistSettings, jobData, typistChange, groupChange, targetTypistId, targetGroupId);
        }

        /// <summary>
        /// Takes the two group-membership answers from the caller instead of computing them with a
        /// GroupHelper; the rest of the setup is shared.
        /// </summary>
        public MoveJobHandler(string errorMsg, Drabetia.Dictation.Client.Client2.ITypistSettings clsTypistSettings, JobData jobData,
            bool isJobOwnerInCurrentUsersTypistGroup, bool isTargetTypistInCurentUsersTypistGroup,
            Constants.TypistChanges typistChange, Constants.TypistGroupChanges groupChange, int targetTypistId, int targetGroupId)
        {
            IsTargetTypistInCurentUsersTypistGroup = isTargetTypistInCurentUsersTypistGroup;
            IsJobInCurrentUsersTypistGroup = isJobOwnerInCurrentUsersTypistGroup;
            MoveJobHandlerInitialise(errorMsg, clsTypistSettings, jobData, typistChange, groupChange, targetTypistId, targetGroupId);
        }

        /// <summary>
        /// Public, so calling it again resets the handler and clears IsMovable and RetypeRequest.
        /// It fills unchanged targets from the job and downgrades a change to NotChanging when the
        /// target equals the job's current value. Example: a job on typist 5 in group 3, with the
        /// typist NotChanging and the group Changing to 4, gives TargetTypistId 5 with TypistChange
        /// NotChanging, and TargetGroupId 4 with GroupChange Changing.
        /// </summary>
        public void MoveJobHandlerInitialise(string errorMsg, Drabetia.Dictation.Client.Client2.ITypistSettings clsTypistSettings, JobData jobData,
            Constants.TypistChanges typistChange, Constants.TypistGroupChanges groupChange, int targetTypistId, int targetGroupId)
        {
            if (jobData == null)
                throw new ArgumentNullException("jobData");

            ErrorMessage = errorMsg;
            IsMovable = false;
            this.clsTypistSettings = clsTypistSettings;
            this.jobData = jobData;
            if (typistChange == Constants.TypistChanges.NotChanging)
            {
                // An unallocated job gets the negative group form as its target typist. It is
                // built from targetGroupId as passed in, because the group default is applied only
                // afterwards; group 3 gives -3.
                if (jobData.TypistId == null)
                {
                    targetTypistId = (targetGroupId * -1);
                }
                else
                {
                    targetTypistId = jobData.TypistId.Value;
                }
            }
            if (groupChange == Constants.TypistGroupChanges.NotChanging)
                targetGroupId = jobData.TypistGroup;

            // Passing in the current task?
            if (jobData.TypistId == targetTypistId)
                typistChange = Constants.TypistChanges.NotChanging;

            // Passing in the current group?
            if (jobData.TypistGroup == targetGroupId)
                groupChange = Constants.TypistGroupChanges.NotChanging;

            TypistChange = typistChange;
            GroupChange = groupChange;
            TargetTypistId = targetTypistId;
            TargetGroupId = targetGroupId;

            RetypeRequest = false;
        }

        public string ErrorMessage { get; set; }
        public bool IsMovable { get; set; }
        public int TargetGroupId { get; set; }
        public int TargetTypistId { get; set; }
        public Constants.TypistGroupChanges GroupChange { get; set; }
        public Constants.TypistChanges TypistChange { get; set; }
        public bool RetypeRequest { get; set; }
        public bool RequiresConfirmation { get; set; }
        internal bool IsJobInCurrentUsersTypistGroup { get; set; }
        internal bool IsTargetTypistInCurentUsersTypistGroup { get; set; }

        /// <summary>
        /// Checks run in order and the first failing rule returns, so ErrorMessage describes only
        /// that rule. IsMovable is set true only by the reject path, by self-allocation of an
        /// unassigned job in the user's group, and at the end. Several early Success returns leave
        /// it false, so callers must tell those apart.
        /// </summary>
        public Constants.JobChangeReturnCode MoveJob()
        {
            // These flags compare AllowedToManage with three named levels; a value matching none
            // of them leaves all three false.
            var cannotChangeOwn = ((Constants.AllowedToManage)clsTypistSettings.AllowedToManage == Constants.AllowedToManage.NoManagement);
            var canChangeOwn = ((Constants.AllowedToManage)clsTypistSettings.AllowedToManage == Constants.AllowedToManage.InOwnTypistGroup);
            var changeAll = ((Constants.AllowedToManage)clsTypistSettings.AllowedToManage == Constants.AllowedToManage.FullManager);
            
            // Sets the wait cursor for every open form of the application.
            System.Windows.Forms.Application.UseWaitCursor = true;

            if (jobData == null)
            {
                ErrorMessage = JobDataNotFoundError();
                return Constants.JobChangeReturnCode.OtherError;
            }
            if (!clsTypistSettings.OnLine)
            {
                ErrorMessage = JobCannotBeMovedMustBeOnlineError(jobData.JobNumber);
                return Constants.JobChangeReturnCode.NotOnLine;
            }

            // You should never use these. They really mean nothing!
            if (TypistChange == Constants.TypistChanges.NotApplicable ||
                GroupChange == Constants.TypistGroupChanges.NotApplicable)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("typistChange or groupChange parameter is set to NotApplicable which is not valid for " +
                         "MoveJob method", new object[0]);
                ErrorMessage = JobCannotBeMovedInternalError(jobData.JobNumber);
                return Constants.JobChangeReturnCode.OtherError;
            }

            // Unallocating an already unallocated job without a group change needs no move: the
            // result is Success and IsMovable stays false.
            if (TypistChange == Constants.TypistChanges.Unallocating && GroupChange == Constants.TypistGroupChanges.NotChanging && jobData.TypistId == null)
            {
                return Constants.JobChangeReturnCode.Success;
            }

            // Job at completed status, has the file ever been processed, a typist always
            if (jobData.JobStatus > Constants.JobStatus.PreProcessed)
            {
                // Status above PreProcessed: any allowed move is flagged as a retype request, and
                // the job may only stay with its current typist and group.
                RetypeRequest = true;
                if (TypistChange == Constants.TypistChanges.Unallocating
                    || (TypistChange == Constants.TypistChanges.Allocating
                    && TargetTypistId != jobData.TypistId)
                    || (GroupChange == Constants.TypistGroupChanges.Changing
                    && TargetGroupId != jobData.TypistGroup))
                {
                    ErrorMessage = JobCanOnlyBeMovedToOriginalTypistAndGroupWhenCompletedError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.OtherError;
                }

                // A user other than the job's typist is refused with NoManagement rights, and with
                // InOwnTypistGroup rights unless the job is in one of their groups.
                if (clsTypistSettings.UserId != jobData.TypistId)
                {
                    // Is it in a group that the user can change?
                    if (cannotChangeOwn)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }
                    else if (canChangeOwn)
                    {
                        if (!IsJobInCurrentUsersTypistGroup)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.OtherError;
                        }
                    }
                }

                // A processed job with no typist is refused whatever the user's rights.
                if (jobData.TypistId == null)
                {
                    ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.OtherError;
                }
            }
            else
            {
                // Passing in the current task?
                if (jobData.TypistId == TargetTypistId)
                    return Constants.JobChangeReturnCode.Success;

                // Passing in the current group?
                if ((TypistChange == Constants.TypistChanges.NotChanging) && (GroupChange == Constants.TypistGroupChanges.NotChanging))
                    return Constants.JobChangeReturnCode.Success;

                // Not allowed to move confidential jobs
                if ((jobData.Password >= (int)Constants.Passwords.Confidential) && (jobData.TypistId != null))
                {
                    // Because && binds tighter than ||, this reads as Unallocating, or Allocating
                    // to a different typist. Changing only the group of an allocated confidential
                    // job passes this check.
                    if (TypistChange == Constants.TypistChanges.Unallocating
                        || TypistChange == Constants.TypistChanges.Allocating
                        && TargetTypistId != jobData.TypistId)
                    {
                        ErrorMessage = JobCannotBeMovedConfidentialJobError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }
                }

                // Unallocating a job that is not allocated and stays in its group.
                if ((jobData.TypistId == null && (TypistChange == Constants.TypistChanges.Unallocating)
                    && (GroupChange == Constants.TypistGroupChanges.NotChanging))
                    && (jobData.TypistGroup == TargetGroupId))
                {
                    return Constants.JobChangeReturnCode.Success;
                }

                // This is a simple reject job check. eg. simple typist using 'add to typist group' feature.
                if ((TypistChange == Constants.TypistChanges.Unallocating)
                    && ((GroupChange == Constants.TypistGroupChanges.NotChanging)
                    || (TargetGroupId == jobData.TypistGroup)))
                {
                    // Unallocating within the same group is handed to RejectJobHandler, whose
                    // ErrorMessage replaces this one. IsMovable is set only when it returns
                    // Success and reports the job rejectable.
                    var rejectHandler = new RejectJobHandler(ErrorMessage, clsTypistSettings, jobData, IsJobInCurrentUsersTypistGroup);
                    var rc = rejectHandler.RejectJob();
                    ErrorMessage = rejectHandler.ErrorMessage;
                    if ((rc == Constants.JobChangeReturnCode.Success) && (rejectHandler.IsRejectable))
                        IsMovable = true;
                    return rc;
                }

                // Check for assigning job to my typist account.
                if ((TypistChange == Constants.TypistChanges.Allocating)
                    && (TargetTypistId == clsTypistSettings.UserId))
                {
                    // Already on the user's own account with no group change: Success without
                    // IsMovable.
                    if ((jobData.TypistId == clsTypistSettings.UserId) && (GroupChange == Constants.TypistGroupChanges.NotChanging))
                        return Constants.JobChangeReturnCode.Success;

                    if (!clsTypistSettings.AllowedToAllocateToThemselves)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }

                    // An unassigned job in one of the user's groups can be taken at once, skipping
                    // the later rights checks.
                    if ((jobData.TypistId == null) && IsJobInCurrentUsersTypistGroup)
                    {
                        IsMovable = true;
                        return Constants.JobChangeReturnCode.Success;
                    }

                    // Taking a job from another typist is refused with NoManagement rights, and
                    // with InOwnTypistGroup rights unless the job is in one of the user's groups.
                    if ((jobData.TypistId != clsTypistSettings.UserId) && cannotChangeOwn)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }
                    if ((jobData.TypistId != clsTypistSettings.UserId) && canChangeOwn)
                    {
                        if (!IsJobInCurrentUsersTypistGroup)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.OtherError;
                        }
                    }
                }

                // Allocating the user's own job to someone else needs
                // AllowedToAllocateToOtherTypists. Without advanced allocation, the target must
                // also share a group with the user unless the user is a full manager.
                if ((TypistChange == Constants.TypistChanges.Allocating)
                    && (TargetTypistId != clsTypistSettings.UserId))
                {
                    if (jobData.TypistId == clsTypistSettings.UserId)
                    {
                        if (!clsTypistSettings.AllowedToAllocateToOtherTypists)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.OtherError;
                        }
                        if (!clsTypistSettings.AllowedAdvancedAllocation)
                        {
                            if (!(IsTargetTypistInCurentUsersTypistGroup || changeAll))
                            {
                                ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                                return Constants.JobChangeReturnCode.OtherError;
                            }
                        }
                    }
                    else
                    {
                        // Someone else's job must first pass the same management-rights checks
                        // used above before the target typist is checked.
                        if (cannotChangeOwn)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.OtherError;
                        }
                        else if (canChangeOwn)
                        {
                            if (!IsJobInCurrentUsersTypistGroup)
                            {
                                ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                                return Constants.JobChangeReturnCode.OtherError;
                            }
                        }
                        if (!clsTypistSettings.AllowedAdvancedAllocation)
                        {
                            if (!(IsTargetTypistInCurentUsersTypistGroup || changeAll))
                            {
                                ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                                return Constants.JobChangeReturnCode.OtherError;
                            }
                        }
                    }
                }

                // These checks also apply after the allocation blocks above pass, so users with no
                // management rights are stopped here from touching another typist's job.
                if (jobData.TypistId != clsTypistSettings.UserId && jobData.TypistId != null)
                {
                    // Remove from others typist
                    if (cannotChangeOwn)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }
                }

                // A checked-out job going to anyone but the current user is refused for
                // NoManagement users.
                if (jobData.JobStatus == Constants.JobStatus.CheckedOut && TargetTypistId != clsTypistSettings.UserId )
                {
                    if (cannotChangeOwn)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }
                }

                // A target outside the user's groups needs advanced allocation or full management.
                // An InOwnTypistGroup user may then move a job from outside their groups only when
                // it is their own.
                if (IsTargetTypistInCurentUsersTypistGroup == false)
                {
                    // Is it a task in a group that the user can move?
                    if (clsTypistSettings.AllowedAdvancedAllocation == false && !changeAll)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.OtherError;
                    }
                    if (canChangeOwn && IsJobInCurrentUsersTypistGroup == false)
                    {
                        if (jobData.TypistId != clsTypistSettings.UserId)
                        {
                            // Removing another typist
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.OtherError;
                        }
                    }
                }
            }
            // Every check passed, so the move is allowed.
            IsMovable = true;
            return Constants.JobChangeReturnCode.Success;
        }

        private string JobDataNotFoundError()
        {
            return DrabeTia.Client.Resources.LangStrings.JobDataNotFoundError;
        }

        /// <summary>
        /// Each error text joins the job-specific cannot-be-moved message and a reason with a
        /// single space.
        /// </summary>
        private string JobCannotBeMovedMustBeOnlineError(int jobNumber)
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.MustBeOnlineToPerformThisActionError;
        }

        private string JobCanOnlyBeMovedToOriginalTypistAndGroupWhenCompletedError(int jobNumber)
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.CompletedJobsCanOnlyMoveBackToOriginalTypistAndGroup;
        }

        private string JobCannotBeMovedInsufficientRightsError(int jobNumber)
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + DrabeTia.Client.Resources.LangStrings.InsufficientUserRightsError;
        }

        private string JobCannotBeMovedConfidentialJobError(int jobNumber)
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.ConfidentialJobError;
        }

        private string JobCannotBeMovedInternalError(int jobNumber)
        {
            return DrabeTia.Client.Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " +
                   DrabeTia.Client.Resources.LangStrings.InternalError;
        }
    }
}
