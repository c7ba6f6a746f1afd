namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// Describes download progress information relating to a specified dictation 
    /// job.
    /// </summary>
    public class JobDownloadProgress
    {
        #region Properties

        /// <summary>
        /// Gets or sets the job number that this download progress represents.
        /// </summary>
        public int JobNumber
        {
            // Carries no validation; callers match progress to jobs by this number alone.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value between 0 and 100 indicating the percentage 
        /// download process of the audio file represented by the 
        /// <see cref="JobNumber"/> property.
        /// </summary>
        public int Percent
        {
            // Nothing here clamps the value, so the 0 to 100 range depends on whoever sets it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the last error encountered downloading the audio 
        /// data associated with the <see cref="JobNumber"/>.
        /// </summary>
        public int ErrorCode
        {
            get;
            set;
        }

        #endregion
    }
}
