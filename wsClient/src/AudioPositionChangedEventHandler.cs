using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate that handles the PositionChanged event from the SRClass object.
    /// </summary>
    /// <param name="sender">Sender object of the event.</param>
    /// <param name="e">EventArgs object containing the event description.</param>
    /// <remarks>Use this delegate for subscribing to the PositionChanged event.</remarks>
    public delegate void AudioPositionChangedEventHandler(object sender, EventArgs e);
}
