/*
 * Declares the payload types and Prism publish/subscribe event types that bookmark features use to
 * signal each other through the event aggregator. Each CompositePresentationEvent subclass ties
 * one event to one payload class, and subscribers receive that payload. A payload carries an
 * IJobBookmark, an int index, an id, or nothing. The empty payloads, such as delete-all or
 * stop-playing, serve as pure signals. No constructor checks its argument, so a null model or any
 * index value is passed on unchanged.
 */
using Drabetia.Client.Bookmarks.Models;
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// Empty payload: the event's type is the whole message, so subscribers get an instance with no
    /// data.
    /// </summary>
    public class ShowAddBookmarkDialogEventArgs { }
    public class ShowEditBookmarkDialogEventArgs
    {
        public IJobBookmark Model { get; set; }

        /// <summary>
        /// The model is stored as given, including null.
        /// </summary>
        public ShowEditBookmarkDialogEventArgs(IJobBookmark model)
        {
            Model = model;
        }
    }

    public class BookmarkUpdateEventArgs
    {
        public IJobBookmark Model { get; set; }

        public BookmarkUpdateEventArgs(IJobBookmark model)
        {
            Model = model;
        }
    }

    public class BookmarkDeleteEventArgs
    {
        public IJobBookmark Model { get; set; }

        public BookmarkDeleteEventArgs(IJobBookmark model)
        {
            Model = model;
        }
    }

    public class DeleteAllBookmarksEventArgs { }
    public class DeleteSelectedBookmarkEventArgs { }

    public class PlayBookmarkStartEventArgs
    {
        public IJobBookmark Model { get; set; }

        public PlayBookmarkStartEventArgs(IJobBookmark model)
        {
            Model = model;
        }
    }    
    public class PlayBookmarkStopEventArgs { }
    public class PlaySelectedBookmarkStartEventArgs { }

    public class CurrentPlayingBookmarkHasChangedEventArgs
    {
        /// <summary>
        /// The index is kept without a range check; negative or out-of-range values reach
        /// subscribers unchanged.
        /// </summary>
        public int Index { get; set; }

        public CurrentPlayingBookmarkHasChangedEventArgs(int index)
        {
            Index = index;
        }
    }

    /// <summary>
    /// Each constructor sets only one of Model or Id, and the other keeps its default. For example,
    /// new GotoBookmarkEventArgs(5) has Model null and Id 5, so subscribers must check which one
    /// was filled.
    /// </summary>
    public class GotoBookmarkEventArgs
    {
        public IJobBookmark Model { get; set; }
        public int Id { get; set; }

        public GotoBookmarkEventArgs(IJobBookmark model)
        {
            Model = model;
        }

        public GotoBookmarkEventArgs(int id)
        {
            Id = id;
        }
    }

    public class GotoNextBookmarkEventArgs { }
    public class GotoPreviousBookmarkEventArgs { }

    public class SelectedBookmarkHasChangedEventArgs
    {
        public int Index { get; set; }

        public SelectedBookmarkHasChangedEventArgs(int index)
        {
            Index = index;
        }
    }

    public class CurrentSelectedBookmarkChangedEventArgs
    {
        public int Index { get; set; }

        public CurrentSelectedBookmarkChangedEventArgs(int index)
        {
            Index = index;
        }
    }
    
    public class SelectClosestBookmarkEventArgs { }
    public class WriteBookmarkEventArgs { }
    public class ReadBookmarksEventArgs { }

    /// <summary>
    /// These classes add no members; they only bind a payload type to Prism's publish/subscribe, so
    /// subscribing to one event type does not deliver the others.
    /// </summary>
    public class BookmarkUpdateEvent : CompositePresentationEvent<BookmarkUpdateEventArgs> { }
    public class ShowAddBookmarkDialogEvent : CompositePresentationEvent<ShowAddBookmarkDialogEventArgs> { }
    public class ShowEditBookmarkDialogEvent : CompositePresentationEvent<ShowEditBookmarkDialogEventArgs> { }
    public class ShowEditSelectedBookmarkDialogEvent : CompositePresentationEvent<ShowAddBookmarkDialogEventArgs> { }
    public class BookmarkDeleteEvent : CompositePresentationEvent<BookmarkDeleteEventArgs> { }
    public class DeleteAllBookmarksEvent : CompositePresentationEvent<DeleteAllBookmarksEventArgs> { }
    public class DeleteSelectedBookmarkEvent : CompositePresentationEvent<DeleteSelectedBookmarkEventArgs> { }
    public class PlayBookmarkStartEvent : CompositePresentationEvent<PlayBookmarkStartEventArgs> { }
    public class PlaySelectedBookmarkStartEvent : CompositePresentationEvent<PlaySelectedBookmarkStartEventArgs> { }
    public class PlayBookmarkStopEvent : CompositePresentationEvent<PlayBookmarkStopEventArgs> { }
    public class CurrentPlayingBookmarkHasChangedEvent : CompositePresentationEvent<CurrentPlayingBookmarkHasChangedEventArgs> { }    
    public class WriteBookmarkEvent : CompositePresentationEvent<WriteBookmarkEventArgs> { }
    public class ReadBookmarksEvent : CompositePresentationEvent<ReadBookmarksEventArgs> { }    
    public class CurrentSelectedBookmarkChangedEvent : CompositePresentationEvent<CurrentSelectedBookmarkChangedEventArgs> { }    
    public class SelectedBookmarkHasChangedEvent : CompositePresentationEvent<SelectedBookmarkHasChangedEventArgs> { }
}
