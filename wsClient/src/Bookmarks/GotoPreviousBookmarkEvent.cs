using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// Event that gets raised when we want to goto the previous bookmark.
    /// </summary>
    [Export]
    public class GotoPreviousBookmarkEvent : CompositePresentationEvent<GotoPreviousBookmarkEventArgs>
    {
    }
}
