namespace Core.Audio.Data
{

    /// <summary>
    /// Tells the DSS how to record to a file.  If it inserts or just overwrites the
    /// last resting spot.  Only some file types support it.
    /// </summary>
    public enum InsertOverwriteMode
    {
        /// <summary>
        /// The DSS will push back any looped data that comes is recorded, inserting the
        /// new data in the middle of it.
        /// </summary>
        Insert,

        /// <summary>
        /// The DSS will not push back looped data when recording, it will just overwrite
        /// existing data.
        /// </summary>
        Overwrite
    }
}
