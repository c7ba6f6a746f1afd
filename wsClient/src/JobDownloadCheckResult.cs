namespace DrabeTia.Client
{
    /// <summary>
    /// Job download status
    /// </summary>
    public enum JobDownloadCheckResult : int
    {
        /// <summary>The file downloaded okay</summary>
        FileDownloadedOkay,
        /// <summary>The operation timed out</summary>
        TimedOut,
        /// <summary>An error occured downloading the audio file</summary>
        JobDownloadError,
        /// <summary>The user cancelled the check</summary>
        UserCancelledCheck
    }
}
