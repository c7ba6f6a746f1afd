/*
 * Waits for a downloaded audio file to reach a minimum size and reports the outcome through an
 * event. AudioFileSizeCheck polls the file on the calling thread for up to 20 seconds and asks a
 * supplied delegate whether the job's download was cancelled. Each CheckFileSize call raises
 * AudioFileSizeCheckCompleted exactly once, with JobDownloadError, FileDownloadedOkay or TimedOut.
 * AudioFileSizeCheckCompletedEventArgs carries that result with the job row and file name, all
 * fixed at construction.
 */
using System;
using System.IO;
using System.Threading;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using System.Windows.Forms;
using Drabetia.Dictation.Data;
using Drabetia.Dictation.Data.Services.ADODB;
using Drabetia.Dictation.Client.Core;

namespace DrabeTia.Client
{
    public class AudioFileSizeCheckCompletedEventArgs : EventArgs
    {
        private readonly string audioFileName;
        private readonly DataRow jobRow;

        private readonly JobDownloadCheckResult result;
        public AudioFileSizeCheckCompletedEventArgs(DataRow jobRow, string audioFileName, JobDownloadCheckResult result)
        {
            this.audioFileName = audioFileName;
            this.jobRow = jobRow;
            this.result = result;
        }

        public string AudioFileName
        {
            get { return audioFileName; }
        }

        public JobDownloadCheckResult Result
        {
            get { return result; }
        }

        public DataRow JobRow
        {
            get
            {
                return jobRow;
            }
        }
    }

    internal class AudioFileSizeCheck
    {
        /// <summary>
        /// Called with the job number on every loop pass; returning true ends the check with
        /// JobDownloadError.
        /// </summary>
        private readonly Func<int, bool> checkJobDownloadIsCancelled;
        private readonly string audioFileName;
        private readonly DataRow jobRow;

        public AudioFileSizeCheck(string audioFileName, DataRow jobRow, Func<int, bool> checkJobDownloadCancelled)
        {
            this.audioFileName = audioFileName;
            this.checkJobDownloadIsCancelled = checkJobDownloadCancelled;
            this.jobRow = jobRow;
        }

        public event AudioFileSizeCheckCompletedEventHandler AudioFileSizeCheckCompleted;

        protected virtual void OnAudioFileSizeCheckCompleted(AudioFileSizeCheckCompletedEventArgs e)
        {
            if (AudioFileSizeCheckCompleted != null)
            {
                AudioFileSizeCheckCompleted(this, e);
            }
        }

        public void CheckFileSize()
        {
            Logger.Debug("CheckFileSize");
            var start = DateTime.Now;
            // Throws InvalidCastException unless the J_JNUMBER column holds a boxed int.
            int jobNumber = (int)jobRow["J_JNUMBER"];
            // The deadline is measured from the start of this call, so a file that never grows
            // large enough ends with TimedOut after about 20 seconds.
            while ((DateTime.Now - start).TotalSeconds < 20)
            {
                if (checkJobDownloadIsCancelled(jobNumber))
                {
                    Logger.Debug("CheckFileSize cancelled");
                    OnAudioFileSizeCheckCompleted(new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, JobDownloadCheckResult.JobDownloadError));
                    return;
                }
                if (!File.Exists(audioFileName))
                {
                    // While the file does not yet exist the loop sleeps 10 ms between checks; once
                    // it exists but is below the size threshold, the next pass starts immediately.
                    System.Threading.Thread.Sleep(10);
                    continue;
                }
                var temp = new FileInfo(audioFileName);
                // Example: a file of 10,748 bytes or more passes at once; one of 10,747 bytes
                // keeps the loop going until it grows or time runs out.
                if (temp.Length >= 10748L)
                {
                    Logger.Debug("CheckFileSize > 10748");
                    AudioFileSizeCheckCompletedEventArgs e = new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, JobDownloadCheckResult.FileDownloadedOkay);
                    OnAudioFileSizeCheckCompleted(e);
                    return;
                }
            }
            Logger.Debug("CheckFileSize 20sec timeout");
            AudioFileSizeCheckCompletedEventArgs e2 = new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, JobDownloadCheckResult.TimedOut);
            OnAudioFileSizeCheckCompleted(e2);
        }
    }
}
