namespace DrabeTia.Client
{
    /// <summary>
    /// Handler for events triggered for changes in audio length.
    /// </summary>
    /// <param name="length">The new length of the audio in milliseconds.</param>
    internal delegate void DragonDraAudioLengthChanged(int length);
}
