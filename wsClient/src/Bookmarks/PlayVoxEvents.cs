using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    public class PlayVoxStartEventArgs { }

    public class PlayVoxStopEventArgs { }

    public class CachedVoxPositionChangedEventArgs
    {
        public int CurrentVoxPosition { get; set; }

        public CachedVoxPositionChangedEventArgs(int currentVoxPosition)
        {
            CurrentVoxPosition = currentVoxPosition;
        }
    }

    /// <summary>The job's audio started playing.</summary>
    public class PlayVoxStartEvent : CompositePresentationEvent<PlayVoxStartEventArgs> { }

    /// <summary>The job's audio stopped playing.</summary>
    public class PlayVoxStopEvent : CompositePresentationEvent<PlayVoxStopEventArgs> { }

    /// <summary>The position the job remembers for its audio has changed.</summary>
    public class CachedVoxPositionChangedEvent : CompositePresentationEvent<CachedVoxPositionChangedEventArgs> { }
}
