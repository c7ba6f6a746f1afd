namespace DrabeTia.Client.Modules.Configuration
{
    /// <summary>
    /// Provides unique identifiers for buttons to other modules.
    /// </summary>
    public static class ButtonName
    {
        /// <summary>
        /// The play button
        /// </summary>
        public const string Play = "Play";
        /// <summary>
        /// The stop button
        /// </summary>
        public const string Stop = "Stop";
        /// <summary>
        /// The fast forward button
        /// </summary>
        public const string FastForward = "FastForward";
        /// <summary>
        /// The rewind button
        /// </summary>
        public const string FastRewind = "Rewind";
        /// <summary>
        /// The record button
        /// </summary>
        public const string Record = "Record";
    }
}
