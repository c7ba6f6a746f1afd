namespace DrabeTia.Client
{
    /// <summary>
    /// Enumeration defining the internal state of the SR object
    /// </summary>
    public enum TypingStatusEnum
    {
        /// <summary>NotTyping status</summary>
        NotTyping,
        /// <summary>Starting Job status</summary>
        StartingJob,
        /// <summary>Typing status</summary>
        Typing,
        /// <summary>CompletingTyping status</summary>
        CompletingTyping
    }
}
