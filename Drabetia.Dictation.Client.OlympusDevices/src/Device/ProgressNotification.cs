using System;

namespace Drabetia.Hardware.Olympus.Device
{
    /// <summary>
    /// Class to receive the message of Olympus Digital Voice Recorder SDK.
    /// </summary>
    public class ProgressNotification : olydvmgr.IOLDMFileProgressNotification
    {

        /// <summary>
        /// A delegate that notifies a progress of copy or move
        /// </summary>
        /// <param name="toFile">file name of destination file</param>
        /// <param name="fromFile">file name of source file</param>
        /// <param name="Remaining">Progress in percent as a string</param>
        /// <param name="title">title attached to file (It shows partial information depending on a device model.)</param>
        /// <param name="notify">progress ratio between 0 and 100</param>
        /// <param name="isEnd">TRUE:end  FALSE:not end yet</param>
        /// <returns>-1 : cancel request</returns>
        public delegate int UpdateProgressDelg(string toFile, string fromFile, string Remaining, string title, int notify, bool isEnd);
        #region member variables

        /// <summary>
        /// An ecent to notify a progress of copy or move.
        /// </summary>
        private event UpdateProgressDelg updateProgress;

        /// <summary>
        /// file name of destination file
        /// </summary>
        private string toFileName = "";


        /// <summary>
        /// file name of source file
        /// </summary>
        private string fromFileName = "";

        /// <summary>
        ///  title attached to file (It shows partial information depending on a device model.)
        /// </summary>
        private string title = "";


        #endregion


        #region Properties

        /// <summary>
        /// Sets destination file name
        /// </summary>
        public string ToFileName
        {
            set
            {
                toFileName = value;
            }
        }

        /// <summary>
        /// Sets source file name
        /// </summary>
        public string FromFileName
        {
            set
            {
                fromFileName = value;
            }
        }

        /// <summary>
        /// Sets title to be displayed
        /// </summary>
        public string Title
        {
            set
            {
                title = value;
            }
        }


        #endregion
       
        #region Events and delegates

        /// <summary>
        /// An event that notifies a progress of copy or move
        /// </summary>
        public event UpdateProgressDelg UpdateProgressEvent
        {
            add
            {
                updateProgress += value;
            }

            remove
            {
                updateProgress -= value;
            }
        }

        #endregion

        #region IOLDMFileProgressNotification メンバ

        /// <summary>
        /// An event that notifies a progress of Move or Copy.
        /// </summary>
        /// <param name="totalFileSize">Total file size</param>
        /// <param name="totalBytesTransferred">Total transferred bytes</param>
        public void OnProgressNotify(ulong totalFileSize, ulong totalBytesTransferred)
        {

            bool isEnd = false;
            int cancelRequest = 0;

            // The cast to double comes before dividing, because ulong division would give 0 until
            // the copy finishes. For example, 512 of 2048 bytes gives 0.25.
            double bufProgress = (totalBytesTransferred / (double)totalFileSize); // 0.00 to 1.00
            // This truncates, so 0.999 reports 99 and 100 is reported only when every byte is
            // transferred.
            int progress = (int)(bufProgress * 100.0); //0 to 100

            // This is an exact compare, so isEnd is true only when transferred bytes equal the
            // total file size.
            if (bufProgress == 1.0)  //Completion
            {
                isEnd = true;
            }

            // With no subscriber, cancelRequest stays 0 and the transfer always continues.
            if (updateProgress != null)
            {
                // Remaining is the percent with two decimals, so 0.25 becomes "25.00 %". With
                // several subscribers, only the last handler's return value counts.
                cancelRequest = updateProgress(toFileName, fromFileName, string.Format("{0:F2} %", bufProgress * 100.0), title, progress, isEnd);
            }

            // Only -1 cancels. Any other return value lets the transfer go on.
            if (cancelRequest == -1)
            {
                //Notifies OM-SDK of cancel request by cathing an exception.
                CancelException e = new CancelException();
                // Throwing out of this COM callback hands the exception's HResult back to the SDK,
                // which is how the SDK learns the copy or move was cancelled.
                throw (e);
            }

           

        }

        #endregion

    }
}
