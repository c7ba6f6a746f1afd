using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate that handled play stopped event.
    /// </summary>
    /// <param name="sender">Sender object of this event.</param>
    /// <param name="e">EventArgs object with event description.</param>
    /// <remarks>Use this delegate for subscribing to the PlayStopped event.</remarks>
    public delegate void AudioPlayStoppedEventHandler(object sender, EventArgs e);
}
