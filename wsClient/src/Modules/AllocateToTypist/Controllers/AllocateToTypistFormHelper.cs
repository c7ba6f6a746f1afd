/*
 * Lets the user pick a typist, a group, or both in a modal dialog, then moves every selected job
 * to that target through formMain.MoveJob. Each job's status, typist and group are read from the
 * "Job" table of dsLocalJobData via GetJobRow. If a completed or post-type-review job already
 * belongs to the chosen target, the user is asked whether to retype. Declining skips every
 * completed or post-type-review job in the selection. Failed moves that come back with an error
 * text are shown through formMain.ShowErrorPrompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Scripts;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Modules.AllocateToTypist.Views;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.AllocateToTypist.Controllers
{
    using Resources = DrabeTia.Client.Properties.Resources;

    /// <summary>
    /// jobNumbersSelected is enumerated more than once per allocation: once for the retype check
    /// and again for the moves.
    /// </summary>
    internal class AllocateToTypistFormHelper
    {
        private readonly GroupHelper groupHelper;
        private readonly System.Data.DataSet dsLocalLookupData;
        private readonly TypistSettings clsTypistSettings;
        private readonly IEnumerable<int> jobNumbersSelected;
        private readonly System.Data.DataSet dsLocalJobData;
        private readonly FormMain formMain;

        public AllocateToTypistFormHelper(GroupHelper groupHelper, System.Data.DataSet dsLocalLookupData,
            TypistSettings clsTypistSettings, IEnumerable<int> jobNumbersSelected, System.Data.DataSet dsLocalJobData, FormMain formMain)
        {
            this.groupHelper = groupHelper;
            this.dsLocalLookupData = dsLocalLookupData;
            this.clsTypistSettings = clsTypistSettings;
            this.jobNumbersSelected = jobNumbersSelected;
            this.dsLocalJobData = dsLocalJobData;
            this.formMain = formMain;
        }

        /// <summary>
        /// Picks one of three branches from which dialog values are set: typist only, group only,
        /// or both. Every path returns an empty string, so callers learn of failures only through
        /// the error prompts.
        /// </summary>
        public string AllocateToTypistForm()
        {
            AllocateToTypistForm f = new AllocateToTypistForm(groupHelper, dsLocalLookupData, clsTypistSettings);
            f.ShowDialog();

            var typistToAllocateTo = f.TypistToAllocateTo;
            var groupToAllocateTo = f.GroupToAllocateTo;

            // The dialog was closed without a choice, so no job is touched.
            if (typistToAllocateTo == null && groupToAllocateTo == null) return "";

            // Starts at Yes so that, when no prompt is needed, completed jobs are moved like any
            // other.
            var resultOfPromptToRetype = DialogResult.Yes;

            string errorMessage = "";
            Constants.JobChangeReturnCode result;

            if (groupToAllocateTo == null && typistToAllocateTo.HasValue)
            {
                var typistNumber = typistToAllocateTo.Value;

                // Asks only when a completed or post-type-review job is already assigned to this
                // same typist. Moving jobs that belong to other typists raises no prompt.
                if (jobNumbersSelected.Any(jobNumber =>
                        JobIsCompletedOrPostType(jobNumber) && typistToAllocateTo == (int)GetJobRow(jobNumber)["J_TRANS"]))
                    resultOfPromptToRetype = MessageBox.Show(Resources.CompletedJobsRetypeConfirmation,
                        Resources.RetypeJobsMessage, MessageBoxButtons.YesNo);

                foreach (var jobNumberSelected in jobNumbersSelected)
                {
                    // After a No, this skips every completed or post-type-review job, not only
                    // those already held by the chosen typist.
                    if (resultOfPromptToRetype.Equals(DialogResult.No) && JobIsCompletedOrPostType(jobNumberSelected)) continue;
                    result = formMain.MoveJob(jobNumberSelected, Constants.TypistChanges.ChangeTypist, Constants.TypistGroupChanges.ChangeNothing, typistNumber, -1, ref errorMessage);
                    if (result != Constants.JobChangeReturnCode.MoveJobSuccessful && errorMessage.Length > 0)
                        formMain.ShowErrorPrompt(errorMessage, null);
                }
                return "";
            }

            if (typistToAllocateTo == null)
            {
                // The group number is negated and passed in the typist-number slot; for example,
                // group 5 is sent as -5 with 5 as the group argument.
                var groupNumberForMove = groupToAllocateTo.Value * -1;
                foreach (var jobNumber in jobNumbersSelected)
                {
                    result = formMain.MoveJob(jobNumber, Constants.TypistChanges.ChangeGroup, Constants.TypistGroupChanges.ChangeGroup, groupNumberForMove, groupToAllocateTo.Value, ref errorMessage);
                    if (result != Constants.JobChangeReturnCode.MoveJobSuccessful && errorMessage.Length > 0)
                        formMain.ShowErrorPrompt(errorMessage, null);
                }
                return "";
            }

            {
                // Both a typist and a group were chosen, so the typist change is made together
                // with a group change.
                var typistNumber = typistToAllocateTo.Value;

                // A job counts as already allocated here only when both its typist (J_TRANS) and
                // its group (J_TGROUP) match the choice.
                if (jobNumbersSelected.Any(jobNumber =>
                        JobIsCompletedOrPostType(jobNumber) && typistToAllocateTo == (int)GetJobRow(jobNumber)["J_TRANS"] && groupToAllocateTo == (int)GetJobRow(jobNumber)["J_TGROUP"]))
                    resultOfPromptToRetype = MessageBox.Show(Resources.CompletedJobsRetypeConfirmation,
                        Resources.RetypeJobsMessage, MessageBoxButtons.YesNo);

                foreach (var jobNumberSelected in jobNumbersSelected)
                {
                    if (resultOfPromptToRetype.Equals(DialogResult.No) && JobIsCompletedOrPostType(jobNumberSelected)) continue;
                    result = formMain.MoveJob(jobNumberSelected, Constants.TypistChanges.ChangeTypist, Constants.TypistGroupChanges.ChangeGroup, typistNumber, groupToAllocateTo.Value, ref errorMessage);
                    if (result != Constants.JobChangeReturnCode.MoveJobSuccessful && errorMessage.Length > 0)
                        formMain.ShowErrorPrompt(errorMessage, null);
                }
                return "";
            }
        }

        /// <summary>
        /// True for the completed and wait-post-type-review statuses only. The job row is looked up
        /// once for each comparison.
        /// </summary>
        private bool JobIsCompletedOrPostType(int jobNumber)
        {
            return (int)GetJobRow(jobNumber)["J_STATUS"] == (int)Constants.JobStatus.wsStatusCompleted || (int)GetJobRow(jobNumber)["J_STATUS"] == (int)Constants.JobStatus.wsStatusWaitPostTypeReview;
        }

        public System.Data.DataRow GetJobRow(int jobNumber)
        {
            // Filters the Job table by J_JNUMBER using a filter expression, for example "J_JNUMBER
            // = 42".
            var selectedJob = dsLocalJobData.Tables["Job"].Select($"J_JNUMBER = {jobNumber.ToString()}");
            // Returns null both when no row matches and when the number is duplicated.
            if (selectedJob.Length != 1) return null;
            return selectedJob[0];
        }


    }
}
