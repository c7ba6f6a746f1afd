using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate that handles the Wind Stopped event from the Audio Manager.
    /// </summary>
    /// <param name="sender">Sender object of the event.</param>
    /// <param name="e">EventArgs object event description.</param>
    /// <remarks>Use this delegate for subscribing to the AudioWindStopped event.</remarks>
    public delegate void AudioWindStoppedEventHandler(object sender, EventArgs e);
}
