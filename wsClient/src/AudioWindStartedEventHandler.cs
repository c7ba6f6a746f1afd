using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate that handles the Wind Started event from the Audio Manager.
    /// </summary>
    /// <param name="sender">Sender object of the event.</param>
    /// <param name="e">EventArgs object event description.</param>
    /// <remarks>Use this delegate for subscribing to the AudioWindStarted event.</remarks>
    public delegate void AudioWindStartedEventHandler(object sender, EventArgs e);
}
