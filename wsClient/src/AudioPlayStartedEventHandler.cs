using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate that handled play started event.
    /// </summary>
    /// <param name="sender">Sender object of this event.</param>
    /// <param name="e">EventArgs object with event description.</param>
    /// <remarks>Use this delegate for subscribing to the PlayStarted event.</remarks>
    public delegate void AudioPlayStartedEventHandler(object sender, EventArgs e);
}
