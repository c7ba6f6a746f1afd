/*
 * Carries the caller's data for one split request: the job, server URL, facility, user, author
 * name for the title, the play position used as the default start, and PoReview.
 * SplitAudioController.Run copies these into the model and into its own fields.
 */
namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    public class SplitAudioSplitJobDetails : ISplitAudioSplitJobDetails
    {
        public int JobNumber { get; set; }

        public int JobLength { get; set; }

        public string DrabetiaUrl { get; set; }

        public string Facility { get; set; }

        public int UserId { get; set; }

        public string AuthorName { get; set; }

        /// <summary>
        /// Seconds into the job; becomes the dialog's default split start.
        /// </summary>
        public int JobPlayPosition { get; set; }

        public SplitAudioSplitJobDetails(int jobNumber, int jobLength, string drabetiaUrl, string facility, int userId, string authorName, bool poReview, int jobPlayPosition)
        {
            PoReview = poReview;
            JobNumber = jobNumber;
            JobLength = jobLength;
            DrabetiaUrl = drabetiaUrl;
            Facility = facility;
            UserId = userId;
            AuthorName = authorName;
            JobPlayPosition = jobPlayPosition;
        }

        public bool PoReview { get; set; }
    }
}
