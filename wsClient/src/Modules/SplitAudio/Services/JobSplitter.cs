/*
 * Talks to the mobile web service for the split dialog. The controller calls TestMWSAvailability
 * first and calls SplitJobs only when that returns its expected success text. Both methods build a
 * MobileWebServiceHelper against an endpoint derived from the job's server URL by
 * BuildMobileWebServiceUrl. SplitJobs turns the model's options into the status codes and second
 * counts the service takes. It returns the service's reply, or an empty string if the call throws.
 */
using System;
using System.ServiceModel;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Shared;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.SplitAudio.Services
{
    public class JobSplitter : IJobSplitter
    {

        private readonly string drabetiaUrl;
        private readonly string facility;
        private readonly int userId;
        /// <summary>
        /// Read when SplitJobs runs, not when the splitter is built.
        /// </summary>
        private readonly ISplitAudioModel model;

        public JobSplitter(string drabetiaUrl, string facility, int userId, ISplitAudioModel model)
        {
            this.drabetiaUrl = drabetiaUrl;
            this.facility = facility;
            this.userId = userId;
            this.model = model;
        }

        public string SplitJobs()
        {
            // Destination maps to status: shared jobs become Open and anything else becomes
            // Queued. The same rule applies to the children below.
            var parentJobStatus = model.MoveParentJobOption == MoveParentJobOptionEnum.SharedJobs
                ? Constants.JobStatus.Open
                : Constants.JobStatus.Queued;
            var childJobStatus = model.ChildJobLocation == ChildJobLocationEnum.SharedJobs
                ? Constants.JobStatus.Open
                : Constants.JobStatus.Queued;

            // Zero means split from the start of the job; otherwise this is the chosen start
            // position in seconds.
            var splitPositionSecs = model.SplittingPosition == SplittingPositionEnum.WholeJob ? 0 : TimeHelperMethods.GetSecondsFromDateTime(model.NewStartSplitPositionDateTimeFormat);
            // When splitting by child count, the length is sent as 0 and NumberOfChildren drives
            // the split. When splitting by length, the count is still sent.
            var childLength = model.SplittingMethod == SplittingMethodEnum.NumberOfChildren ? 0 : model.ChildLength;

            Logger.Debug("Parameters used to set values sent to mobile web service:");
            Logger.Debug("model.MoveParentJobOption = " + model.MoveParentJobOption);
            Logger.Debug("model.ChildJobLocation = " + model.ChildJobLocation);
            Logger.Debug("model.SplittingPosition = " + model.SplittingPosition);
            Logger.Debug("model.SplittingMethod = " + model.SplittingMethod);
            Logger.Debug("--------------------------------------------------");
            Logger.Debug("Parameters sent to mobile web service:");
            Logger.Debug("facility = " + facility);
            Logger.Debug("userId = " + userId);
            Logger.Debug("model.JobNumber = " + model.JobNumber);
            Logger.Debug("splitPositionSecs = " + splitPositionSecs);
            Logger.Debug("model.Overlap = " + model.Overlap);
            Logger.Debug("model.numberOfChildren = " + model.NumberOfChildren);
            Logger.Debug("childLength = " + childLength);
            Logger.Debug("model.completeParentJobOption = " + model.CompleteParentJobOption);
            Logger.Debug("parentJobStatus = " + parentJobStatus);
            Logger.Debug("childJobStatus = " + childJobStatus);
            Logger.Debug("--------------------------------------------------");

            // Built outside the try, so an exception from BuildMobileWebServiceUrl reaches the
            // caller instead of becoming an empty reply.
            var mwsHelper = new MobileWebServiceHelper(BuildMobileWebServiceUrl(), Settings.Default.MobileWebServiceURL);

            try
            {
                // userId fills two parameters. The returned string is the comma-separated child
                // job list that the controller counts.
                var result = mwsHelper.SplitDrabeTiaJob(facility, userId, userId, model.JobNumber, splitPositionSecs,
                    model.Overlap, model.NumberOfChildren, childLength, (int)model.CompleteParentJobOption,
                    (int)parentJobStatus, (int)childJobStatus, "");
                Logger.Debug("Called split, return value was " + result);
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // An empty string tells the controller the split failed.
                return "";
            }
        }

        public string TestMWSAvailability()
        {
            var mwsHelper = new MobileWebServiceHelper(BuildMobileWebServiceUrl(), Settings.Default.MobileWebServiceURL);
            // Stays empty unless TestAvailability returns, so any exception other than a missing
            // endpoint yields an empty string.
            var testMws = "";
            try
            {
                testMws = mwsHelper.TestAvailability();
                return testMws;
            }
            catch (EndpointNotFoundException endPointNotFoundException)
            {
                Logger.Error(endPointNotFoundException);
                // A missing endpoint becomes a message string instead of an exception, and the
                // controller shows it as the error.
                return LangStrings.ValidEndpoint;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return testMws;
        }

        internal string BuildMobileWebServiceUrl()
        {
            // Throws if drabetiaUrl is not an absolute URI.
            var s = new Uri(drabetiaUrl, UriKind.Absolute);

            var endOfHost = 1;
            for (var i = 0; i < 3; i++)
                endOfHost = s.OriginalString.IndexOf('/', endOfHost + 1);

            return s.OriginalString.Substring(0, endOfHost + 1) + @"mobilewebservice/wsiMobile.asmx";

        }
    }
}
