namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate for completion of a file size check operation.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Extended event args data.</param>
    /// <remarks>Use this delegate for subscribing to the AudioFileSizeCheckCompleted event.</remarks>
    public delegate void AudioFileSizeCheckCompletedEventHandler(object sender, AudioFileSizeCheckCompletedEventArgs e);
}
