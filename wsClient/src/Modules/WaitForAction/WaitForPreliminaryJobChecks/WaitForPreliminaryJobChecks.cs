/*
 * Runs the server's pre-type check for one job behind a wait dialog and maps the server's error
 * code to a dialog result. BackgroundWorkerOnStart puts the form in marquee mode at 50 percent and
 * fires MakePreTypeRequest without awaiting it. That async method moves currentState from
 * NoRequestSent to RequestPending, then to RequestRecived or RequestFailed, and stores the server
 * ErrorCode. BackgroundWorkerOnWorking returns false until the state leaves the first two values,
 * then puts the code, cast to JobCheckResult, in args.Result. BackgroundWorkerOnRunWorkerCompleted
 * shows any error message, sets the view's dialog result and closes the form.
 */
using System;
using System.ComponentModel;
using DrabeTia.Client.Modules.WaitForAction.View;
using DrabeTia.Client.Resources;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Dictation.Data.Services.ADODB;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.WaitForAction.WaitForPreliminaryJobChecks
{
    public class WaitForPreliminaryJobChecks : WaitForAction
    {
        /// <summary>
        /// Passed by ref to view.ReportProgress, so the form can write back to it.
        /// </summary>
        private int jobNumber;
        /// <summary>
        /// Written by MakePreTypeRequest and read by BackgroundWorkerOnWorking; it is the only
        /// signal that the request has ended.
        /// </summary>
        private JobCheckState currentState;
        private const  int pollRate = 200;
        /// <summary>
        /// Starts at -1 and stays there if the request throws before a reply arrives. CheckResult
        /// casts it straight to JobCheckResult, so a code with no matching member yields an unnamed
        /// enum value.
        /// </summary>
        private int serverReturnCode;

        private readonly IDataProviderClient serverRequests;
        private readonly Action<IDataProviderResult<SafeRecordset>> resultHandler;

        public JobCheckResult CheckResult
        {
            get { return (JobCheckResult) serverReturnCode; }
        }

        public WaitForPreliminaryJobChecks (int jobNumber, IDataProviderClient dataProviderClient, Action<IDataProviderResult<SafeRecordset>> resultHandler)
        {
            Initialize (LangStrings.WaitForPreliminaryJobChecksTitle,
                        LangStrings.WaitForPreliminaryJobChecksWaitTitle,
                        LangStrings.WaitForPreliminaryJobChecksProgress);
            this.jobNumber = jobNumber;
            serverRequests = dataProviderClient;
            this.resultHandler = resultHandler;
            currentState = JobCheckState.NoRequestSent;
            // Must follow Initialize, which is what creates view.
            view.PollRate = pollRate;
            serverReturnCode = -1;
            Logger.Debug ("WaitForPreliminaryJobChecks : created");
        }

        /// <summary>
        /// As async void, it cannot be awaited by BackgroundWorkerOnStart, and its exceptions would
        /// not reach the caller. Failures are therefore caught here and reported only through
        /// currentState.
        /// </summary>
        private async void MakePreTypeRequest ()
        {
            Logger.Info ("Performing Preliminarily job checks on job " + jobNumber);
            currentState = JobCheckState.RequestPending;
            try {
            // The result is disposed when the using block ends, so resultHandler must finish with
            // it before returning.
            using (IDataProviderResult<SafeRecordset> result = await serverRequests.GetPreTypeCheckAsync (jobNumber)) {
                serverReturnCode = result.ErrorCode;
                // Once the reply arrives the marquee stops and progress jumps to 80, then to 100
                // after the handler has run.
                view.MarqueeMode (false);
                int progress = 80;
                view.ReportProgress (ref progress, ref jobNumber);
                if (resultHandler != null) {
                    resultHandler.Invoke (result);
                }

                progress = 100;
                view.ReportProgress (ref progress, ref jobNumber);
                // Set last, so BackgroundWorkerOnWorking cannot report a result before
                // resultHandler has run. If the handler throws, the catch records RequestFailed
                // even though serverReturnCode already holds the server's code.
                currentState = JobCheckState.RequestRecived;
            }
            } catch (Exception ex) {
                Logger.Error ("Preliminary job check request failed", ex);
                currentState = JobCheckState.RequestFailed;
            }
        }

        internal override bool BackgroundWorkerOnStart (object sender, DoWorkEventArgs args)
        {
            Logger.Debug ("WaitForPreliminaryJobChecks : BackgroundWorkerOnStart");
            int result = 50;
            view.MarqueeMode (true);
            view.ReportProgress (ref result, ref jobNumber);
            // Without a data provider no request is sent and currentState stays NoRequestSent, so
            // BackgroundWorkerOnWorking keeps returning false.
            if (serverRequests == null ) {
                return false;
            }

            // Not awaited: the method runs up to its first incomplete await and then returns
            // control here.
            MakePreTypeRequest ();
            return true;
        }

        internal override void BackgroundWorkerOnRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs args)
        {
            Logger.Debug ("WaitForPreliminaryJobChecks : BackgroundWorkerOnRunWorkerCompleted");
            // An exception from the background work arrives in args.Error; it takes priority over
            // cancellation and maps to Error.
            if (args.Error != null) {
                view.SetWaitForActionDialogResult (WaitForActionDialogResult.Error);
                Logger.Error ("Error in preliminary checks", args.Error);
                Close ();
                return;
            }

            // No dialog result is set on this path, so ShowDialog returns whatever value the view
            // already held.
            if (args.Cancelled) {
                Logger.Info ("User cancelled job preliminarily checks");
                Close ();
                return;
            }

            JobCheckResult result = (JobCheckResult) args.Result;
            switch (result) {
                case JobCheckResult.CheckPassed:
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Success);
                    Logger.Debug ("Preliminarily job checks passed");
                    Close ();
                    break;
                case JobCheckResult.UserCancelledCheck:
                    Logger.Debug ("Preliminarily job checks failed for the following reason: Check was aborted prematurely ");
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Cancelled);
                    Close ();
                    break;
                // Stale local data still counts as a pass, so the caller gets Success, the same as
                // CheckPassed.
                case JobCheckResult.LocalJobDataStale:
                    Logger.Debug ("Preliminarily job checks passed but detected stale data, attempting to merge latest data");
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Success);
                    Close ();
                    break;
                // Each server-side refusal shows a localized message containing the job number,
                // logs the raw code and returns Failed.
                case JobCheckResult.JobInWrongStatus:
                    view.ErrorMessageBox (string.Format (LangStrings.ServerErrorsJobInWrongStatus, jobNumber));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Job In Wrong Status", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Failed);
                    Close ();
                    break;
                case JobCheckResult.JobNotInYourPersonalQueue:
                    view.ErrorMessageBox (string.Format (LangStrings.CannotStartJobNotInYourQueueOrSharedQueueError, jobNumber));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Job Not In Your Personal Queue", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Failed);
                    Close ();
                    break;
                case JobCheckResult.JobNotWaitingForTypingOrInPersonalQueue:
                    view.ErrorMessageBox (string.Format (LangStrings.ServerErrorsJobInWrongStatus, jobNumber));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Job Not Waiting For Typing Or In Personal Queue", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Failed);
                    Close ();
                    break;
                case JobCheckResult.NotInTypistGroupForJob:
                    view.ErrorMessageBox (string.Format (LangStrings.ServerErrorsJobMovedToADifferentTypingGroup, jobNumber));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Job In Wrong Status", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Failed);
                    Close ();
                    break;
                case JobCheckResult.NoAccessRightsToJob:
                    view.ErrorMessageBox (string.Format (LangStrings.ServerErrorsJobAccessRightHaveBeenChanged, jobNumber));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - No Access Rights To Job", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Failed);
                    Close ();
                    break;
                case JobCheckResult.JobsVoiceNotFound:
                    view.ErrorMessageBox (string.Format (LangStrings.ServerErrorsJobVoiceDataNotFound, jobNumber));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Job audio data was not found on the server", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Failed);
                    Close ();
                    break;
                // Reached when the request threw. The code shown is -1 unless the reply arrived
                // before resultHandler threw.
                case JobCheckResult.RequestFailed:
                    view.ErrorMessageBox (String.Format (LangStrings.ServerErrorsUnhandledError, serverReturnCode, LangStrings.ServerErrorsServerTypeError));
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Request to server Failed", serverReturnCode));
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Error);
                    Close ();
                    break;
                // Any code with no case above, such as an unknown server error number, is shown on
                // the form as a server error before closing.
                default:
                    Logger.Debug (string.Format ("Preliminarily job checks failed for the following reason: Server Error {0} - Unhandled error", serverReturnCode));
                    view.BackgroundWorkerError ("Server Error: " + serverReturnCode);
                    view.SetWaitForActionDialogResult (WaitForActionDialogResult.Success);
                    view.BackgroundWorkerError ("Server Error: " + serverReturnCode);
                    Close ();
                    break;
            }
        }

        internal override bool BackgroundWorkerOnWorking (object sender, DoWorkEventArgs args)
        {
            // Produces no result while the request is outstanding; right after Start the state is
            // normally RequestPending.
            if (currentState == JobCheckState.RequestPending || currentState == JobCheckState.NoRequestSent) {
                return false;
            }

            // A thrown request reports RequestFailed whatever serverReturnCode holds. Otherwise
            // the server's code becomes the result; for example, a code equal to CheckPassed's
            // value leads to Success.
            if (currentState == JobCheckState.RequestFailed) {
                args.Result = JobCheckResult.RequestFailed;
            } else {
                args.Result = (JobCheckResult) serverReturnCode;
            }

            return true;
        }

        internal override void BackgroundWorkerCanceled (object sender, DoWorkEventArgs args)
        {
            // Uses the same -1 that serverReturnCode starts at.
            args.Result = -1;
        }
    }
}
