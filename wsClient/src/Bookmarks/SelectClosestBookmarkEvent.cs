using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// Event that gets raised when we want to select the closest bookmark to the specified position
    /// </summary>
    [Export]
    public class SelectClosestBookmarkEvent : CompositePresentationEvent<SelectClosestBookmarkEventArgs>
    {
    }
}
