namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate encapsulating the JobStarted event.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <remarks>Use this delegate for subscribing to the JobStarted event.</remarks>
    public delegate void JobStartedEventHandler(object sender, JobStartedEventArgs e);
}
