/*
 * Drives the split-audio dialog. Run copies a job's details into the view's model and into the
 * controller's connection fields, fills in default split values, sets up validators and shows the
 * dialog modally. Initialize subscribes OnFinishEvent to the Prism finish event once, so it must
 * run before a finish event can reach this controller. On that event, a JobSplitter built from the
 * stored URL, facility and user first tests the mobile web service. It then splits the job and
 * shows a confirmation built from the returned child job list. Dispose unsubscribes the handler
 * and drops the view.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Modules.SplitAudio.Events;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Services;
using DrabeTia.Client.Modules.SplitAudio.Views;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.SplitAudio.Controllers
{
    using Resources = DrabeTia.Client.Properties.Resources;

    public class SplitAudioController : ISplitAudioController, IDisposable
    {
        /// <summary>
        /// Created in the constructor when none is passed in. Dispose sets it to null; after that,
        /// Run throws and Initialize builds a new view.
        /// </summary>
        private ISplitAudioView view;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// drabetiaUrl, facility and userId are written only by Run and read only by OnFinishEvent.
        /// A finish event handled before Run builds a JobSplitter with null strings and user 0.
        /// </summary>
        private string drabetiaUrl;
        private string facility;
        private int userId;
        /// <summary>
        /// Kept so Initialize subscribes only once and Dispose can unsubscribe the same handler.
        /// </summary>
        private SplitAudioFinishEvent finishEvent;

        public SplitAudioController(ISplitAudioView view, IEventAggregator eventAggregator)
        {
            if (view == null)
            {
                view = new SplitAudioView(eventAggregator);
            }

            this.view = view;
            this.eventAggregator = eventAggregator;

            // The parameterless model starts with SplitAudioModel's built-in defaults. Run and
            // InitializeModelDefaults then overwrite the job-specific ones.
            this.view.Model = new SplitAudioModel();
        }

        public void Initialize()
        {
            if (eventAggregator == null)
            {
                eventAggregator = new EventAggregator();
            }

            if (finishEvent == null)
            {
                finishEvent = eventAggregator.GetEvent<SplitAudioFinishEvent>();

                if (finishEvent == null)
                {
                    // A null event from the aggregator is treated as fatal, since no split could
                    // ever be triggered.
                    throw new SplitAudioException(Resources.CannotGetFinishEvent);
                }

                // Subscribing inside the null check keeps repeat calls to Initialize from adding a
                // second handler.
                finishEvent.Subscribe(OnFinishEvent);
            }

            if (view == null)
            {
                view = new SplitAudioView(eventAggregator);
            }

            view.Initialize();
        }

        internal void InitializeModelDefaults(ISplitAudioSplitJobDetails jobDetails)
        {
            // The default split start is the current play position in seconds.
            view.Model.NewStartSplitPositionDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(jobDetails.JobPlayPosition);
            // The default child length is half the job, capped at 1800 seconds, using integer
            // division. For example, 600 gives 300, 7200 gives 1800 and 7 gives 3.
            view.Model.ChildLengthDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(Math.Min(jobDetails.JobLength / 2, 1800));
            // Jobs under 5 seconds get no overlap. For example, length 4 gives 0 and length 5
            // gives 5.
            view.Model.Overlap = jobDetails.JobLength < 5 ? 0 : 5;
            view.Model.FormTitle = string.Format(Resources.SplitAudioViewFormTitle, jobDetails.JobNumber, jobDetails.AuthorName);
        }

        internal void OnFinishEvent(SplitAudioFinishEventArgs splitAudioFinishEventArgs)
        {
            // Uses the model carried by the event. The confirmation text built below reads
            // view.Model instead.
            var jobSplitter = new JobSplitter(drabetiaUrl, facility, userId, splitAudioFinishEventArgs.Model);

            var mwsTest = jobSplitter.TestMWSAvailability();
            // Only this exact reply counts as success. Any other non-empty reply, including the
            // message JobSplitter returns when the endpoint is not found, is shown as the error
            // itself.
            if (mwsTest == "Valid Blackberry license, good SQL Connection String and valid Upload Folder entry")
            {
                var childList = jobSplitter.SplitJobs();
                Logger.Debug("Successfully called split jobs");
                GenerateConfirmationMessageFromChildJobs(childList);
                Logger.Debug("Successfully generated the list of child jobs.  List of children is " + childList);
                MessageBox.Show(view.Model.ConfirmationMessage, Resources.SplitAudioController_SplitComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (mwsTest == string.Empty)
            {
                // An empty reply is what TestMWSAvailability returns after an unexpected
                // exception.
                MessageBox.Show(Resources.MWSErrorWhileSplitting, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(mwsTest, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void GenerateConfirmationMessageFromChildJobs(string childJobList)
        {
            if (!string.IsNullOrEmpty(childJobList))
            {
                var folder = view.Model.ChildJobLocation ==  ChildJobLocationEnum.SharedJobs ?
                    LangStrings.FolderSharedJobs: LangStrings.FolderMyJobs;
                // The child count is the number of comma-separated entries. For example,
                // "101,102,103" gives 3.
                var numberOfJobs = childJobList.Split(',').Length;
                view.Model.ConfirmationMessage = string.Format(Resources.JobWasSplitInParts + " \n", view.Model.JobNumber,
                                                               numberOfJobs) +
                                        string.Format(Resources.LocationOfChildren, childJobList, folder);
            }
            else
            {
                // SplitJobs returns an empty string when the service call throws, so an empty list
                // is reported as a split error.
                view.Model.ConfirmationMessage = Resources.MWSErrorWhileSplitting;
            }
        }

        public void Run(ISplitAudioSplitJobDetails jobDetails)
        {
            // Both checks guard the model writes below and fail with a SplitAudioException rather
            // than a NullReferenceException.
            if (this.view == null)
            {
                throw new SplitAudioException(Resources.ViewNullError);
            }

            if (this.view.Model == null)
            {
                throw new SplitAudioException(Resources.ModelNullError);
            }

            this.view.Model.JobLength = jobDetails.JobLength;
            this.view.Model.JobNumber = jobDetails.JobNumber;
            // These connection values live on the controller, not the model, for use by
            // OnFinishEvent.
            userId = jobDetails.UserId;
            facility = jobDetails.Facility;
            drabetiaUrl = jobDetails.DrabetiaUrl;
            this.view.Model.PoReview = jobDetails.PoReview;

            // Defaults run after JobLength is copied because the child length and overlap are
            // derived from it.
            InitializeModelDefaults(jobDetails);
            view.SetupValidators();
            // Blocks until the dialog closes.
            view.ShowDialog();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            if (finishEvent != null)
            {
                // Removes the same method group added in Initialize, so the aggregator stops
                // calling this controller.
                finishEvent.Unsubscribe(OnFinishEvent);
            }
            view = null;
            finishEvent = null;
        }
    }
}
