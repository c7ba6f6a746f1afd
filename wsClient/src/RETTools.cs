namespace Drabetia.Dictation.Client.Client2
{
    using Constants = DrabeTia.Client.Constants;

    /// <summary>
    /// The job statuses the job counts and the typist tree filter on.
    /// </summary>
    public static class RETTools
    {
        /// <summary>
        /// By the server's numbers: open (waiting for typing), being typed (in a typist's queue),
        /// transcribed.
        /// </summary>
        public enum RETDocumentStatus
        {
            STATUS_OPEN = Constants.JobStatus.Open,
            STATUS_TYPING = Constants.JobStatus.Transcribing,
            STATUS_TRANSCRIBED = Constants.JobStatus.Transcribed
        }
    }
}
