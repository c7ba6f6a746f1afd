namespace DrabeTia.Client
{
    /// <summary>
    /// Eventhandler for the PlayingNow and NowPlaying callback events and methods.
    /// </summary>
    /// <param name="start">startpos</param>
    /// <param name="numchars">the size of the newly recognized utterence</param>
    /// <param name="positioninwave">position in the wave that was just recognized</param>
    internal delegate void DragonDraPlayingNowPlayingEventHandler(int start, int numchars, int positioninwave);
}
