namespace DrabeTia.Client.SRSynching
{
    /// <summary>
    /// Play state of the audio backend (BaseAudioMethods.AudioState). The numbers are also the
    /// WSVox player's Mode values, which is how a closed player is told apart.
    /// </summary>
    public enum AudioStates
    {
        /// <summary>No file opened yet (the default).</summary>
        uninitialized = 0,
        stopped = 1,
        playing = 2,
        winding = 3,
        Closed = 4
    }

    /// <summary>
    /// Results of the WSVox player's Open.
    /// </summary>
    public static class VOXErrors
    {
        public const int E_NONE = 0;
    }
}
