namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate encapsulating the playback location and timecode.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Extended event args data.</param>
    /// <remarks>Use this delegate for subscribing to the playback event.</remarks>
    public delegate void PlaybackEventHandler(object sender, PlaybackEventArgs e);
}
