using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// Event that gets raised when we want to goto a bookmark.
    /// </summary>
    [Export]
    public class GotoBookmarkEvent : CompositePresentationEvent<GotoBookmarkEventArgs>
    {
    }
}
