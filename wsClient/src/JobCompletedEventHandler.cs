namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate encapsulating the JobCompleted event.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Extended event args data.</param>
    /// <remarks>Use this delegate for subscribing to the JobCompleted event.</remarks>
    public delegate void JobCompletedEventHandler(object sender, JobCompletedEventArgs e);
}
