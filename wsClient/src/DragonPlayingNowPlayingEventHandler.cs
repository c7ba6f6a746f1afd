using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Delegate for handling PlayingNow and NowPlaying events from the SR Class.
    /// </summary>
    /// <param name="start">PlayingNow: Position in the transcript which has to be highlighted.<br></br>NowPlaying: Absolute position at which to start highlight logic.</param>
    /// <param name="length">PlayingNow: Length of the transcript which has to be highlighted.<br></br>NowPlaying: zero.</param>
    internal delegate void DragonPlayingNowPlayingEventHandler(int start, int length);
}
