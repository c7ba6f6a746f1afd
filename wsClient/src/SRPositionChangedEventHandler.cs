namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate encapsulating the SRPositionChangedEvent.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Extended event args data.</param>
    /// <remarks>Use this delegate for subscribing to the SRPositionChanged event.</remarks>
    public delegate void SRPositionChangedEventHandler(object sender, SRPositionChangedEventArgs e);
}
