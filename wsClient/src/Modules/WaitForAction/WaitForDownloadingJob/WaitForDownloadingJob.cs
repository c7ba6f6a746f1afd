/*
 * Waits until a job's audio file on disk can be used for typing, then raises
 * AudioFileCheckCompleted with the job row, file name and outcome. The constructor takes the job
 * number from the row's J_JNUMBER column. BackgroundWorkerOnWorking is the check itself: it
 * returns false to keep waiting and true once args.Result holds a JobDownloadCheckResult.
 * JobDownloadRequestComplete flips the flag that jobs needing a full download wait on.
 * BackgroundWorkerOnRunWorkerCompleted turns the result into the event plus a close, or into an
 * error shown on the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml;
using DrabeTia.Client.Modules.WaitForAction.View;
using DrabeTia.Client.Resources;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.WaitForAction.WaitForDownloadingJob
{
    public class WaitForDownloadingJob : WaitForAction
    {
        /// <summary>
        /// Unboxed directly from J_JNUMBER, so a DBNull or non-int value there makes the
        /// constructor throw InvalidCastException.
        /// </summary>
        private int jobNumber;
        private readonly string audioFileName;
        private readonly DataRow jobRow;
        /// <summary>
        /// A true return is treated as a download error for the job; it is invoked unguarded while
        /// working but null-checked on completion.
        /// </summary>
        private readonly Func<int, bool> checkJobDownloadError;
        private readonly clsWsiServerRequests clsServerRequests;
        private readonly IDictionary<int, string> jobNumbersOfBadDownloads;
        private readonly TypistSettings clsTypistSettings;
        /// <summary>
        /// Only ever goes from false to true, through JobDownloadRequestComplete.
        /// </summary>
        private bool HaveDownloadedOneHundredPercent;
        /// <summary>
        /// Null until the file first passes the size check, so UserMustWaitForOneHundredPercent,
        /// which reads the row and may parse XML, runs at most once per instance.
        /// </summary>
        private bool? needOneHundredPercent;

        public WaitForDownloadingJob (string audioFileName, DataRow jobRow, Func<int, bool> checkJobDownloadError, clsWsiServerRequests clsServerRequests, IDictionary<int, string> jobNumbersOfBadDownloads, TypistSettings clsTypistSettings)
        {
            Initialize (LangStrings.WaitForDownloadingJobsTitle,
                        LangStrings.WaitForDownloadingJobsWaitTitle,
                        LangStrings.WaitForDownloadingJobsProgress);
            this.audioFileName = audioFileName;
            this.jobRow = jobRow;
            jobNumber = (int) jobRow["J_JNUMBER"];
            this.checkJobDownloadError = checkJobDownloadError;
            this.clsServerRequests = clsServerRequests;
            this.jobNumbersOfBadDownloads = jobNumbersOfBadDownloads;
            this.clsTypistSettings = clsTypistSettings;
            HaveDownloadedOneHundredPercent = false;
        }

        public event AudioFileSizeCheckCompletedEventHandler AudioFileCheckCompleted;

        internal override void BackgroundWorkerOnRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs args)
        {
            Logger.Debug ("WaitForDownloadingJob : BackgroundWorkerOnRunWorkerCompleted");
            if (args.Cancelled) {
                Close ();
                return;
            }
            JobDownloadCheckResult result = (JobDownloadCheckResult) args.Result;
            switch (result) {
                case JobDownloadCheckResult.FileDownloadedOkay:
                case JobDownloadCheckResult.UserCancelledCheck:
                    // Success and a user abort both raise the event, so subscribers must read the
                    // result in the args to tell them apart.
                    OnAudioFileSizeCheckCompleted (new AudioFileSizeCheckCompletedEventArgs (jobRow, audioFileName, result));
                    Close ();
                    break;
                case JobDownloadCheckResult.JobDownloadError:
                    string text = args.Result as string;
                    // A message stored for this job number in the shared dictionary replaces the
                    // text shown to the user.
                    if (jobNumbersOfBadDownloads != null && jobNumbersOfBadDownloads.ContainsKey (jobNumber)) {
                        text = jobNumbersOfBadDownloads[jobNumber];
                    }

                    if (checkJobDownloadError != null) {
                        checkJobDownloadError.Invoke (jobNumber);
                    }

                    // Unlike the other cases, Close is not called here.
                    view.BackgroundWorkerError (text);
                    break;
                default:
                    throw new ArgumentOutOfRangeException ();
            }
        }

        internal override bool BackgroundWorkerOnStart (object sender, DoWorkEventArgs args)
        {
            return true;
        }

        internal override bool BackgroundWorkerOnWorking (object sender, DoWorkEventArgs args)
        {
            FileInfo fileInfo = new FileInfo (audioFileName);
            // The error check comes before the file checks, so a failed download ends the wait
            // even when no file exists yet.
            if (checkJobDownloadError.Invoke (jobNumber)) {
                args.Result = JobDownloadCheckResult.JobDownloadError;
                return true;
            }
            if (!File.Exists (audioFileName)) {
                return false;
            }
            // Files shorter than 10748 bytes keep the wait going; for example, a 4096-byte partial
            // file returns false with no result set.
            if (fileInfo.Length < 10748) {
                return false;
            }
            Logger.Debug ("BackgroundWorkerOnWorking file > 10748");
            if (!needOneHundredPercent.HasValue) {
                needOneHundredPercent = UserMustWaitForOneHundredPercent ();
            }

            // When a full download is required, only JobDownloadRequestComplete can release the
            // wait, whatever the file size.
            if (needOneHundredPercent == true && !HaveDownloadedOneHundredPercent) {
                return false;
            }
            args.Result = JobDownloadCheckResult.FileDownloadedOkay;
            Logger.Debug ("BackgroundWorkerOnWorking enough audio downloaded");
            return true;
        }

        internal override void BackgroundWorkerCanceled (object sender, DoWorkEventArgs args)
        {
            args.Result = JobDownloadCheckResult.UserCancelledCheck;
        }

        public void JobDownloadRequestComplete ()
        {
            HaveDownloadedOneHundredPercent = true;
        }

        private void OnAudioFileSizeCheckCompleted (AudioFileSizeCheckCompletedEventArgs args)
        {
            if (AudioFileCheckCompleted != null) {
                AudioFileCheckCompleted (this, args);
            }
        }

        /// <summary>
        /// Full download is required only for SR status 4, 10, 11 or 12 with a matching
        /// non-DRABETIA .xml file beside the audio.
        /// </summary>
        private bool UserMustWaitForOneHundredPercent ()
        {
            try {
                int status = Utility.GetSafeInt (jobRow["J_SRSTATUS"]);

                // Only statuses 4, 10, 11 and 12 go on to the XML check; for example, status 7
                // returns false at once.
                switch (status) {
                    case 4:
                    case 10:
                    case 11:
                    case 12:
                        break;
                    default:
                        return false;
                }

                // Looks for an XML file beside the audio with the same base name; for example,
                // job.wav gives job.xml.
                FileInfo xmlFile = new FileInfo (Path.ChangeExtension (audioFileName, "xml"));
                if (!xmlFile.Exists) {
                    return false;
                }

                if (IsDrabetiaXml (xmlFile.FullName)) {
                    return false; // Drabetia xml fully downloads before typing begins.
                }

                Logger.Debug ("UserMustWaitForOneHundredPercent");
                return true;
            } catch (FileNotFoundException e) {
                Logger.Debug ("FileNotFoundException in WaitForDownloadJobForm.  " + e.Message);
                // Treated as not needing a full download, so the wait can end on file size alone.
                return false; // file not ready
            }
        }

        private bool IsDrabetiaXml (string xmlPath)
        {
            try {
                XmlDocument doc = new XmlDocument ();
                // A null resolver stops the loader from fetching external DTDs or entities that
                // the file references.
                doc.XmlResolver = null;
                doc.Load (xmlPath);
                XmlElement root = doc.DocumentElement;
                // The root name is compared ignoring case, so a lowercase drabetia root also
                // counts.
                if (root != null && root.Name.Equals ("DRABETIA", StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }

                return false;
            } catch (Exception e) {
                Logger.Warning ("Failed to parse the file found at " + xmlPath + "will attempt to load as idx, Exception was " + e);
                return false; // odds are we were passed a .c.idx file
            }
        }
    }
}
