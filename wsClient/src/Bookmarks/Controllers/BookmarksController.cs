/*
 * Keeps a job's bookmark list in step with audio playback and with the bookmark views, driven by
 * events from a Prism event aggregator. Initialize subscribes one handler per event and loads the
 * model through BookmarksIO into the properties view, which shares the same model with the
 * add/edit dialog. Uninitialize reverses both steps, and the handlers ignore requests once the
 * model is null. The handlers lead into a few controller methods: UpdateBookmark and
 * DeleteBookmark edit the list, SelectBookmark and SelectClosestBookmark move the selected index,
 * PlayBookmarkStart and PlayBookmarkStop track the playing index, and GotoBookmark moves the audio
 * position. Both indices are list positions that use -1 for none, and each change is announced as
 * an aggregator publication or a main-form integration event.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Linq;
using System.Security.AccessControl;
using Drabetia.Client.Bookmarks;
using Drabetia.Client.Bookmarks.IO;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using Drabetia.Client.Bookmarks.Views;
using DrabeTia.Client;
using DrabeTia.Client.Bookmarks;
using DrabeTia.Client.ControllerIndependent;
using DrabeTia.Client.Playbar.Properties;
using DrabeTia.Client.Playbar.Properties.Views;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace Drabetia.Client.Bookmarks.Controllers
{
    /// <summary>
    /// Holds no bookmark data of its own. The list lives in propertiesView.Bookmarks, and every
    /// method reads and writes it there, so the view and the controller always agree on the list,
    /// the selected index and the playing index.
    /// </summary>
    public class BookmarksController : IBookmarksController
    {
        /// <summary>
        /// Owns the bookmark model through its Bookmarks property. The null checks in the handlers
        /// test this property to tell whether the controller is loaded.
        /// </summary>
        private IPropertiesView propertiesView;
        /// <summary>
        /// Add/edit dialog. ReadBookmarks hands it the same model instance that the properties view
        /// holds.
        /// </summary>
        private IBookmarkEditDialogBoxView editAddView;
        /// <summary>
        /// Stays null when the constructor gets no aggregator, until InitializeEvents creates a
        /// private EventAggregator. In that case only code using this controller's aggregator
        /// reaches the handlers.
        /// </summary>
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Supplies the audio handler (position, initialisation, bookmark support), the job length
        /// in seconds, the seek position and the main form for integration events.
        /// </summary>
        private TypistCurrentJob currentJob;

        /// <summary>
        /// Each event field below is resolved from the aggregator the first time InitializeEvents
        /// runs and is then reused. Unsubscribing therefore goes through the same event objects
        /// that were used to subscribe.
        /// </summary>
        private BookmarkUpdateEvent updateBookmarkEvent;
        private BookmarkDeleteEvent deleteBookmarkEvent;
        private DeleteSelectedBookmarkEvent deleteSelectedBookmarkEvent;
        private DeleteAllBookmarksEvent deleteAllBookmarksEvent;
        private PlayBookmarkStartEvent playBookmarkStartEvent;
        private PlaySelectedBookmarkStartEvent playSelectedBookmarkStartEvent;
        private PlayVoxStopEvent playVoxStopEvent;
        private GotoPreviousBookmarkEvent gotoPreviousBookmarkEvent;
        private GotoNextBookmarkEvent gotoNextBookmarkEvent;
        private GotoBookmarkEvent gotoBookmarkEvent;
        private ReadBookmarksEvent readBookmarksEvent;
        private WriteBookmarkEvent writeBookmarkEvent;
        private ShowAddBookmarkDialogEvent showAddBookmarkDialogEvent;
        private ShowEditBookmarkDialogEvent showEditBookmarkDialogEvent;
        private ShowEditSelectedBookmarkDialogEvent showEditSelectedBookmarkDialogEvent;
        private CurrentSelectedBookmarkChangedEvent currentSelectedBookmarkChangedEvent;
        private SelectClosestBookmarkEvent selectClosestBookmarkEvent;
        private CachedVoxPositionChangedEvent cachedVoxPositionChangedEvent;

        /// <summary>
        /// Sentinel for "none". It is used for CurrentSelected, CurrentPlaying, lastKnownPosition
        /// and the Id of the synthetic start-of-audio and end-of-audio bookmarks built by the
        /// GetClosest methods.
        /// </summary>
        private const int NO_BOOKMARK = -1;
        /// <summary>
        /// When set, GetClosestNextBookmark returns a synthetic end-of-audio bookmark instead of
        /// null if no bookmark lies ahead.
        /// </summary>
        private bool _EnableGotoEndOnNextBookmark = false;
        /// <summary>
        /// When set, GetClosestPreviousBookmark returns a synthetic start-of-audio bookmark instead
        /// of null if no bookmark lies behind.
        /// </summary>
        private bool _EnableGotoStartOnPreviousBookmark = false;
        /// <summary>
        /// The model's hash code, recorded by ReadBookmarks right after loading. RequiresSave
        /// compares the current hash code against it.
        /// </summary>
        private int _InitialHashSignature = 0;

        public bool EnableGotoEndOnNextBookmark { get => _EnableGotoEndOnNextBookmark; set => _EnableGotoEndOnNextBookmark = value; }
        public bool EnableGotoStartOnPreviousBookmark { get => _EnableGotoStartOnPreviousBookmark; set => _EnableGotoStartOnPreviousBookmark = value; }
        /// <summary>
        /// True when the model's current GetHashCode differs from the value recorded at read time.
        /// Whether edits change that value depends on how the bookmark collection computes its hash
        /// code. WriteBookmarks does not refresh the recorded value, so the comparison keeps using
        /// the state at the last read.
        /// </summary>
        public bool RequiresSave
        {
            get
            {
                return !(_InitialHashSignature == propertiesView.Bookmarks.GetHashCode());
            }
        }

        /// <summary>
        /// Passing null for either view builds a default view on the given aggregator. A null
        /// aggregator leaves the field null, and InitializeEvents later replaces it. No events are
        /// subscribed and nothing is read until Initialize is called.
        /// </summary>
        public BookmarksController(TypistCurrentJob currentJob, IPropertiesView propertiesView, IBookmarkEditDialogBoxView editAddView, IEventAggregator eventAggregator = null)
        {
            if (eventAggregator != null)
            {
                this.eventAggregator = eventAggregator;
            }

            if (propertiesView == null)
            {
                propertiesView = new PropertiesView(eventAggregator);
            }
            if (editAddView == null)
            {
                editAddView = new BookmarkEditDialogBoxView(eventAggregator);
            }

            this.propertiesView = propertiesView;
            this.editAddView = editAddView;
            this.currentJob = currentJob;
        }
        ~BookmarksController()
        {
            // The views are left alone: they are forms of the UI thread that the controllers after
            // this one share, and Uninitialize has already detached the bookmarks from them.
            propertiesView = null;
            editAddView = null;
            currentJob = null;
            eventAggregator = null;
            DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksController "+this.GetHashCode().ToString()+" has been disposed");
        }

        /// <summary>
        /// Any failure is logged and rethrown as BookmarksException, so the caller learns that
        /// detaching may be incomplete.
        /// </summary>
        public void Uninitialize()
        {
            try
            {
                // Unsubscribes with the same delegates used to subscribe, then drops the model from
                // both views so any late events hit the null checks in the handlers.
                InitializeEvents(false);
                propertiesView.Bookmarks = null;
                editAddView.Bookmarks = null;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.Uninitialize() " + ex.Message);
                throw new BookmarksException("Controller was unable to Uninitialize correctly", ex);
            }
        }

        /// <summary>
        /// Does nothing at all when the job's audio handler reports no bookmark support. In that
        /// case no handler is subscribed and no model is read, so the other public methods must not
        /// be used. The model is read only if the properties view has none yet, so a model already
        /// attached to a shared view is kept as it is.
        /// </summary>
        public void Initialize()
        {
            if (!this.currentJob.audioMethodHandler.SupportsBookmarks)
            {
                return;
            }

            try
            {
                InitializeEvents(true);
                if (propertiesView.Bookmarks == null)
                {
                    ReadBookmarks();
                }

            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.Initialize() " + ex.Message);
                throw new BookmarksException("Controller was unable to Initialize correctly", ex);
            }
        }

        /// <summary>
        /// Subscribes or unsubscribes every handler according to isSubscribing. Each event has its
        /// own try block, so a failure on one event is logged and the rest are still processed. The
        /// single warning at the end reports that at least one of them failed. A missing aggregator
        /// is created here, which gives the unsubscribe pass an aggregator as well.
        /// </summary>
        private void InitializeEvents(Boolean isSubscribing)
        {
            Boolean hasError = false;
            String eventText = "Subscribe";
            if (!isSubscribing)
            {
                eventText = "Unsubscribe";
            }

            if (eventAggregator == null)
            {
                eventAggregator = new EventAggregator();
            }

            try
            {
                // Looked up only once, so both passes use the same event object. The null check
                // turns a failed lookup into a logged error for this event alone.
                if (updateBookmarkEvent == null)
                {
                    updateBookmarkEvent = eventAggregator.GetEvent<BookmarkUpdateEvent>();
                    if (updateBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get BookmarkUpdateEvent from the aggregator");
                    }
                }
                updateBookmarkEvent.SubscribeOrUnsubscribe((OnUpdateBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to BookmarkUpdateEvent", ex);
                hasError = true;
            }

            try
            {
                if (deleteBookmarkEvent == null)
                {
                    deleteBookmarkEvent = eventAggregator.GetEvent<BookmarkDeleteEvent>();
                    if (deleteBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get BookmarkDeleteEvent from the aggregator");
                    }
                }
                deleteBookmarkEvent.SubscribeOrUnsubscribe((OnDeleteBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to BookmarkDeleteEvent", ex);
                hasError = true;
            }

            try
            {
                if (deleteAllBookmarksEvent == null)
                {
                    deleteAllBookmarksEvent = eventAggregator.GetEvent<DeleteAllBookmarksEvent>();
                    if (deleteAllBookmarksEvent == null)
                    {
                        throw new BookmarksException("Could not get DeleteAllBookmarksEvent from the aggregator");
                    }
                }
                deleteAllBookmarksEvent.SubscribeOrUnsubscribe((OnDeleteAllBookmarksEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to DeleteAllBookmarksEvent", ex);
                hasError = true;
            }

            try
            {
                if (deleteSelectedBookmarkEvent == null)
                {
                    deleteSelectedBookmarkEvent = eventAggregator.GetEvent<DeleteSelectedBookmarkEvent>();
                    if (deleteSelectedBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get DeleteSelectedBookmarkEvent from the aggregator");
                    }
                }
                deleteSelectedBookmarkEvent.SubscribeOrUnsubscribe((OnDeleteSelectedBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to DeleteSelectedBookmarkEvent", ex);
                hasError = true;
            }

            try
            {
                if (playBookmarkStartEvent == null)
                {
                    playBookmarkStartEvent = eventAggregator.GetEvent<PlayBookmarkStartEvent>();
                    if (playBookmarkStartEvent == null)
                    {
                        throw new BookmarksException("Could not get PlayBookmarkStartEvent from the aggregator");
                    }
                }
                playBookmarkStartEvent.SubscribeOrUnsubscribe((OnPlayBookmarkStartEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to PlayBookmarkStartEvent", ex);
                hasError = true;
            }

            try
            {
                if (playSelectedBookmarkStartEvent == null)
                {
                    playSelectedBookmarkStartEvent = eventAggregator.GetEvent<PlaySelectedBookmarkStartEvent>();
                    if (playSelectedBookmarkStartEvent == null)
                    {
                        throw new BookmarksException("Could not get PlaySelectedBookmarkStartEvent from the aggregator");
                    }
                }
                playSelectedBookmarkStartEvent.SubscribeOrUnsubscribe((OnPlaySelectedBookmarkStartEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to PlaySelectedBookmarkStartEvent", ex);
                hasError = true;
            }

            try
            {
                if (playVoxStopEvent == null)
                {
                    playVoxStopEvent = eventAggregator.GetEvent<PlayVoxStopEvent>();
                    if (playVoxStopEvent == null)
                    {
                        throw new BookmarksException("Could not get PlayVoxStopEvent from the aggregator");
                    }
                }
                playVoxStopEvent.SubscribeOrUnsubscribe((OnPlayVoxStopEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to PlayVoxStopEvent", ex);
                hasError = true;
            }

            try
            {
                if (readBookmarksEvent == null)
                {
                    readBookmarksEvent = eventAggregator.GetEvent<ReadBookmarksEvent>();
                    if (readBookmarksEvent == null)
                    {
                        throw new BookmarksException("Could not get ReadBookmarksEvent from the aggregator");
                    }
                }
                readBookmarksEvent.SubscribeOrUnsubscribe((OnReadBookmarksEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to ReadBookmarksEvent", ex);
                hasError = true;
            }

            try
            {
                if (writeBookmarkEvent == null)
                {
                    writeBookmarkEvent = eventAggregator.GetEvent<WriteBookmarkEvent>();
                    if (writeBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get WriteBookmarkEvent from the aggregator");
                    }
                }
                writeBookmarkEvent.SubscribeOrUnsubscribe((OnWriteBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to WriteBookmarkEvent", ex);
                hasError = true;
            }

            try
            {
                if (showAddBookmarkDialogEvent == null)
                {
                    showAddBookmarkDialogEvent = eventAggregator.GetEvent<ShowAddBookmarkDialogEvent>();
                    if (showAddBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowAddBookmarkDialogEvent from the aggregator");
                    }
                }
                showAddBookmarkDialogEvent.SubscribeOrUnsubscribe((OnShowAddBookmarkDialogEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to ShowAddBookmarkDialogEvent", ex);
                hasError = true;
            }

            try
            {
                if (showEditBookmarkDialogEvent == null)
                {
                    showEditBookmarkDialogEvent = eventAggregator.GetEvent<ShowEditBookmarkDialogEvent>();
                    if (showEditBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowEditBookmarkDialogEvent from the aggregator");
                    }
                }
                showEditBookmarkDialogEvent.SubscribeOrUnsubscribe((OnShowEditBookmarkDialogEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to ShowEditBookmarkDialogEvent", ex);
                hasError = true;
            }

            try
            {
                if (showEditSelectedBookmarkDialogEvent == null)
                {
                    showEditSelectedBookmarkDialogEvent = eventAggregator.GetEvent<ShowEditSelectedBookmarkDialogEvent>();
                    if (showEditSelectedBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowEditSelectedBookmarkDialogEvent from the aggregator");
                    }
                }
                showEditSelectedBookmarkDialogEvent.SubscribeOrUnsubscribe((OnShowEditSelectedBookmarkDialogEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to ShowEditSelectedBookmarkDialogEvent", ex);
                hasError = true;
            }

            try
            {
                if (currentSelectedBookmarkChangedEvent == null)
                {
                    currentSelectedBookmarkChangedEvent = eventAggregator.GetEvent<CurrentSelectedBookmarkChangedEvent>();
                    if (currentSelectedBookmarkChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get CurrentSelectedBookmarkChangedEvent from the aggregator");
                    }
                }
                currentSelectedBookmarkChangedEvent.SubscribeOrUnsubscribe((OnCurrentSelectedBookmarkChangedEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to CurrentSelectedBookmarkChangedEvent", ex);
                hasError = true;
            }

            try
            {
                if (gotoPreviousBookmarkEvent == null)
                {
                    gotoPreviousBookmarkEvent = eventAggregator.GetEvent<GotoPreviousBookmarkEvent>();
                    if (gotoPreviousBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get GotoPreviousBookmarkEvent from the aggregator");
                    }
                }
                gotoPreviousBookmarkEvent.SubscribeOrUnsubscribe((OnGotoPreviousBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to GotoPreviousBookmarkEvent", ex);
                hasError = true;
            }

            try
            {
                if (gotoNextBookmarkEvent == null)
                {
                    gotoNextBookmarkEvent = eventAggregator.GetEvent<GotoNextBookmarkEvent>();
                    if (gotoNextBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get GotoNextBookmarkEvent from the aggregator");
                    }
                }
                gotoNextBookmarkEvent.SubscribeOrUnsubscribe((OnGotoNextBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to GotoNextBookmarkEvent", ex);
                hasError = true;
            }

            try
            {
                if (gotoBookmarkEvent == null)
                {
                    gotoBookmarkEvent = eventAggregator.GetEvent<GotoBookmarkEvent>();
                    if (gotoBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get GotoBookmarkEvent from the aggregator");
                    }
                }
                gotoBookmarkEvent.SubscribeOrUnsubscribe((OnGotoBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to GotoBookmarkEvent", ex);
                hasError = true;
            }

            try
            {
                if (selectClosestBookmarkEvent == null)
                {
                    selectClosestBookmarkEvent = eventAggregator.GetEvent<SelectClosestBookmarkEvent>();
                    if (selectClosestBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get SelectClosestBookmarkEvent from the aggregator");
                    }
                }
                selectClosestBookmarkEvent.SubscribeOrUnsubscribe((OnSelectClosestBookmarkEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to SelectClosestBookmarkEvent", ex);
                hasError = true;
            }

            try
            {
                if (cachedVoxPositionChangedEvent == null)
                {
                    cachedVoxPositionChangedEvent = eventAggregator.GetEvent<CachedVoxPositionChangedEvent>();
                    if (cachedVoxPositionChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get CachedVoxPositionChangedEvent from the aggregator");
                    }
                }
                cachedVoxPositionChangedEvent.SubscribeOrUnsubscribe((OnCachedVoxPositionChangedEvent), isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + eventText + " to CachedVoxPositionChangedEvent", ex);
                hasError = true;
            }

            if (hasError)
            {
                Logger.Warning("One or more bookmark controller events could not be Subscribed to, Bookmark controller may have reduced functionality ");
            }
        }

        #region Event Handlers
        /// <summary>
        /// The argument carries nothing that is used. Writing goes through WriteBookmarks, which
        /// saves only when RequiresSave is true.
        /// </summary>
        internal void OnWriteBookmarkEvent(WriteBookmarkEventArgs writeBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to write a bookmarks to file while model is null, Attempt will be ignored");
                return;
            }
            WriteBookmarks();
        }

        /// <summary>
        /// Has no null guard, unlike the other handlers, because reading is what creates the model.
        /// This handler replaces whatever model the views currently hold.
        /// </summary>
        internal void OnReadBookmarksEvent(ReadBookmarksEventArgs readBookmarksEventArgs)
        {

            ReadBookmarks();
        }

        /// <summary>
        /// Either replaces the bookmark whose Id matches args.Model or adds a copy of it. The
        /// details are in UpdateBookmark.
        /// </summary>
        internal void OnUpdateBookmarkEvent(BookmarkUpdateEventArgs bookmarkUpdateEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to update a bookmark while model is null, Attempt will be ignored");
                return;
            }
            UpdateBookmark(bookmarkUpdateEventArgs.Model);
        }

        internal void OnDeleteBookmarkEvent(BookmarkDeleteEventArgs bookmarkDeleteEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to delete a bookmark while model is null, Attempt will be ignored");
                return;
            }
            DeleteBookmark(bookmarkDeleteEventArgs.Model);
        }

        /// <summary>
        /// With nothing selected, the bookmark closest to the audio position is selected first. If
        /// the list is still without a selection, for example because it is empty, the request ends
        /// quietly.
        /// </summary>
        internal void OnDeleteSelectedBookmarkEvent(DeleteSelectedBookmarkEventArgs deleteSelectedBookmarksEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to update a bookmark while model is null, Attempt will be ignored");
                return;
            }

            try
            {
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    SelectClosestBookmark();
                    if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                    { return; }
                }
                DeleteBookmark(propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentSelected]);
            }

            catch (IndexOutOfRangeException ex)
            {
                Logger.Error("Error in BookmarkController.OnDeleteSelectedBookmarkEvent(DeleteSelectedBookmarksEventArgs) " + ex.Message);
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    throw new BookmarksException("No bookmark selected to delete", ex);
                }
                else
                {
                    throw new BookmarksException("Unable to delete selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
                }
            }
        }

        /// <summary>
        /// Last audio position seen by OnCachedVoxPositionChangedEvent. It starts at -1 so the
        /// first real position always counts as a change.
        /// </summary>
        int lastKnownPosition = NO_BOOKMARK;
        /// <summary>
        /// Runs on audio position updates. It re-selects only when the position has actually
        /// changed, so repeated publications of the same value cost nothing. It passes true so that
        /// GetClosestBookmark applies its 2-second tolerance. SelectClosestBookmark does not move
        /// the audio, which keeps this handler from seeking in response to its own position
        /// updates.
        /// </summary>
        internal void OnCachedVoxPositionChangedEvent(CachedVoxPositionChangedEventArgs voxPositionChangedEventArgs)
        {
            if (propertiesView.Bookmarks == null)
            {
                return;
            }

            int voxLocation = voxPositionChangedEventArgs.CurrentVoxPosition;
            if (lastKnownPosition != voxLocation)
            {
                lastKnownPosition = voxLocation;
                SelectClosestBookmark(true);
            }
        }

        internal void OnDeleteAllBookmarksEvent(DeleteAllBookmarksEventArgs deleteAllBookmarksEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to delete all bookmarks while model is null, Attempt will be ignored");
                return;
            }
            DeleteAllBookmarks();
        }

        /// <summary>
        /// Starts playback from the bookmark carried in the event args, which does not have to be
        /// the selected one.
        /// </summary>
        internal void OnPlayBookmarkStartEvent(PlayBookmarkStartEventArgs playSelectedBookmarkStartEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                return;
            }
            PlayBookmarkStart(playSelectedBookmarkStartEventArgs.Model);
        }

        /// <summary>
        /// Mirrors OnDeleteSelectedBookmarkEvent. It falls back to the closest bookmark when
        /// nothing is selected and quietly ignores the request if there is still no selection.
        /// </summary>
        internal void OnPlaySelectedBookmarkStartEvent(PlaySelectedBookmarkStartEventArgs playSelectedBookmarkStartEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                return;
            }

            try
            {
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    SelectClosestBookmark();
                    if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                    { return; }
                }
                PlayBookmarkStart(propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentSelected]);
            }

            catch (IndexOutOfRangeException ex)
            {
                Logger.Error("Error in BookmarkController.OnPlaySelectedBookmarkStartEvent(PlaySelectedBookmarkStartEventArgs) " + ex.Message);
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    throw new BookmarksException("No bookmark selected to play", ex);
                }
                else
                {
                    throw new BookmarksException("Unable to Play selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
                }
            }
        }

        internal void OnPlayVoxStopEvent(PlayVoxStopEventArgs playBookmarkStopEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to stop playing a bookmark while model is null, Attempt will be ignored");
                return;
            }
            PlayBookmarkStop();
        }

        /// <summary>
        /// An out-of-range index is rethrown only while some bookmark is still selected. When the
        /// selection is -1, the exception is swallowed without logging.
        /// </summary>
        internal void OnCurrentSelectedBookmarkChangedEvent(CurrentSelectedBookmarkChangedEventArgs currentSelectedBookmarkChangedEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to select a bookmark while model is null, Attempt will be ignored");
                return;
            }

            try
            {
                SelectBookmark(currentSelectedBookmarkChangedEventArgs.Index);
            }
            catch (IndexOutOfRangeException ex)
            {
                if (propertiesView.Bookmarks.CurrentSelected != NO_BOOKMARK)
                {
                    Logger.Error("Error in BookmarkController.OnCurrentSelectedBookmarkChangedEvent(CurrentSelectedBookmarkChangedEventArgs) " + ex.Message);
                    throw new BookmarksException("Unable to selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
                }
            }
        }

        /// <summary>
        /// Stops any bookmark playback before proposing a new bookmark at the current audio
        /// position under the model's next Id. Position is in milliseconds, and integer division
        /// gives whole seconds: 12345 ms gives PositionSecs 12 and PositionMilliseconds 12345.
        /// ShowEditAdd may show an existing bookmark at that second instead of the proposal.
        /// </summary>
        internal void OnShowAddBookmarkDialogEvent(ShowAddBookmarkDialogEventArgs showAddBookmarkDialogEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to add a bookmark while model is null, Attempt will be ignored");
                return;
            }
            PlayBookmarkStop();
            IJobBookmark proposedBookmark = new JobBookmark(propertiesView.Bookmarks.NextBookmarkId);
            proposedBookmark.PositionMilliseconds = currentJob.audioMethodHandler.Position;
            proposedBookmark.PositionSecs = currentJob.audioMethodHandler.Position / 1000;
            ShowEditAdd(proposedBookmark);
        }

        /// <summary>
        /// With no selection this opens the add dialog for the current position. Otherwise it opens
        /// the edit dialog for the selected bookmark.
        /// </summary>
        internal void OnShowEditSelectedBookmarkDialogEvent(ShowAddBookmarkDialogEventArgs showAddBookmarkDialogEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to edit a bookmark while model is null, Attempt will be ignored");
                return;
            }

            try
            {
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    this.OnShowAddBookmarkDialogEvent(showAddBookmarkDialogEventArgs);
                }
                else
                {
                    ShowEditAdd(propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentSelected]);
                }
            }

            catch (IndexOutOfRangeException ex)
            {
                Logger.Error("Error in BookmarkController.OnShowEditSelectedBookmarkDialogEvent(ShowAddBookmarkDialogEventArgs) " + ex.Message);
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    throw new BookmarksException("No bookmark selected to edit", ex);
                }
                else
                {
                    throw new BookmarksException("Unable to Play selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
                }
            }
        }

        internal void OnShowEditBookmarkDialogEvent(ShowEditBookmarkDialogEventArgs showEditBookmarkDialogEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to edit a bookmark while model is null, Attempt will be ignored");
                return;
            }
            ShowEditAdd(showEditBookmarkDialogEventArgs.Model);
        }

        internal void OnGotoPreviousBookmarkEvent(GotoPreviousBookmarkEventArgs gotoPreviousBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to previous bookmark while model is null, Attempt will be ignored");
                return;
            }
            GotoPreviousBookmark();
        }

        internal void OnGotoNextBookmarkEvent(GotoNextBookmarkEventArgs gotoNextBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to next bookmark while model is null, Attempt will be ignored");
                return;
            }
            GotoNextBookmark();
        }

        /// <summary>
        /// When no model is supplied, the bookmark is looked up by args.Id. An unknown Id does
        /// nothing. SingleOrDefault throws InvalidOperationException if two bookmarks share the Id,
        /// and this handler does not catch that.
        /// </summary>
        internal void OnGotoBookmarkEvent(GotoBookmarkEventArgs gotoBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to a bookmark while model is null, Attempt will be ignored");
                return;
            }
            if (gotoBookmarkEventArgs.Model == null)
            {
                var result = propertiesView.Bookmarks.Select((value, Index) => new { value, Index })
                   .Where(s => s.value.Id.Equals(gotoBookmarkEventArgs.Id))
                   .SingleOrDefault();

                if (result != null)
                {
                    //result return as object {Index,Value}
                    GotoBookmark(result.value);
                    return;
                }
            }
            else
            {
                GotoBookmark(gotoBookmarkEventArgs.Model);
            }
        }

        /// <summary>
        /// Selection only. Unlike SelectBookmark, SelectClosestBookmark does not move the audio
        /// position.
        /// </summary>
        internal void OnSelectClosestBookmarkEvent(SelectClosestBookmarkEventArgs selectClosestBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to the closest bookmark while model is null, Attempt will be ignored");
                return;
            }
            SelectClosestBookmark();
        }
        #endregion

        #region Controller methods

        /// <summary>
        /// Saves only when RequiresSave reports a difference from the state read. FileChangesMade
        /// is set afterwards, while ReadBookmarks clears it. Any failure is logged and rethrown as
        /// BookmarksException.
        /// </summary>
        public void WriteBookmarks()
        {
            try
            {
                if (RequiresSave)
                {
                    BookmarksIO.Write(currentJob, propertiesView.Bookmarks);
                    propertiesView.Bookmarks.FileChangesMade = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.WriteBookmarks() " + ex.Message);
                throw new BookmarksException("Controller was unable to write bookmarks to current job", ex);

            }
        }

        /// <summary>
        /// Replaces the model in both views with the one read from the current job. It then records
        /// the hash code that RequiresSave compares against and clears FileChangesMade, so a
        /// freshly read model counts as unchanged.
        /// </summary>
        public void ReadBookmarks()
        {
            try
            {
                propertiesView.Bookmarks = BookmarksIO.Read(currentJob);
                editAddView.Bookmarks = propertiesView.Bookmarks;
                _InitialHashSignature = propertiesView.Bookmarks.GetHashCode();
                propertiesView.Bookmarks.FileChangesMade = false;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.ReadBookmarks() " + ex.Message);
                throw new BookmarksException("Controller was unable to read bookmarks from current job", ex);
            }
        }

        /// <summary>
        /// Validates first, then either replaces the bookmark with the same Id at its current index
        /// or appends a new one. The bookmark it touches becomes the selected one, and
        /// SelectBookmark also moves the audio there. Failures are logged and rethrown wrapped,
        /// after a message box.
        /// </summary>
        public void UpdateBookmark(IJobBookmark bookmarkModel)
        {
            Boolean editingBookmark = false; //used in error handling to know which error message to display
            if (bookmarkModel == null)
            {
                Logger.Warning("UpdateBookmark(IJobBookmark bookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }

            try
            {
                // Done before BookmarkChecks. The checks for count limit and duplicate position
                // apply only when the Id is not already in the list, so editing an existing
                // bookmark skips them.
                IJobBookmark existingEquivilant = propertiesView.Bookmarks.Where(s => s.Id.Equals(bookmarkModel.Id)).SingleOrDefault();
                BookmarkChecks(bookmarkModel);
                if (existingEquivilant != null)
                {
                    // An existing bookmark is replaced in place, keeping its index. The index is
                    // taken before the replacement, while the old object is still in the list.
                    int existingIndex = propertiesView.Bookmarks.IndexOf(existingEquivilant);
                    propertiesView.Bookmarks[existingIndex] = bookmarkModel;
                    SelectBookmark(existingIndex);
                }
                else
                {
                    // A new bookmark is built with the model's next Id and the caller's field
                    // values, so the caller's object and its Id are not stored in the list.
                    propertiesView.Bookmarks.AddBookmark(new JobBookmark(propertiesView.Bookmarks.NextBookmarkId)
                    {
                        PlayState = bookmarkModel.PlayState,
                        AttachedFiles = bookmarkModel.AttachedFiles,
                        Text = bookmarkModel.Text,
                        PositionSecs = bookmarkModel.PositionSecs,
                        PositionMilliseconds = bookmarkModel.PositionMilliseconds,
                        VoiceNote = bookmarkModel.VoiceNote
                    });
                    // Selects Count - 1, the last index after the addition. SelectBookmark then
                    // seeks to it.
                    SelectBookmark(propertiesView.Bookmarks.Count - 1);
                    currentJob.MainForm.FireIntegrationEvent(eTypistEvents.etOnBookmarkCreated, string.Empty);
                }
                propertiesView.RefreshBookmarkBindings();
            }

            catch (BookmarkOutSideOfAudioException ex)
            {
                try
                {
                    Logger.Info(ex.Message);
                    if (bookmarkModel.PositionSecs < 0)
                    {
                        Logger.Info("Adjusting bookmark to vox byte position 0, beginning of vox file");
                        bookmarkModel.PositionSecs = 0;
                        UpdateBookmark(bookmarkModel);
                    }
                    if (bookmarkModel.PositionSecs > currentJob.JobLength)
                    {
                        Logger.Info(String.Format("Adjusting bookmark to seconds position {0}, end of vox file", currentJob.JobLength));
                        bookmarkModel.PositionSecs = currentJob.JobLength;
                        UpdateBookmark(bookmarkModel);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            catch (MaximumAllowedBookmarksExceededException ex)
            {
                Logger.Info(String.Format("Maximum Allowed bookmarks reached, Unable to added more than {0} bookmarks", Utility.GetSafeString(50)));
                throw ex;
            }

            catch (BookmarksException ex)
            {
                if (editingBookmark)
                {
                    NotifyError(LangStrings.ErrorEditingBookmark);
                }
                else
                {
                    NotifyError(LangStrings.ErrorAddingBookmark);
                }
                Logger.Error("Bookmark Error in BookmarkController.UpdateBookmark(IBookmarkModel) " + ex.Message);
                throw new BookmarksException("Controller was unable to update bookmark", ex);
            }

            catch (Exception ex)
            {
                if (editingBookmark)
                {
                    NotifyError(LangStrings.ErrorEditingBookmark);
                }
                else
                {
                    NotifyError(LangStrings.ErrorAddingBookmark);
                }
                Logger.Error("Unknown Error in BookmarkController.UpdateBookmark(IBookmarkModel) " + ex.Message);
                throw new Exception("Controller was unable to update bookmark", ex);
            }
        }

        /// <summary>
        /// Stops playback if this bookmark is the one playing, makes sure there is a selection,
        /// removes the bookmark and then re-selects the bookmark closest to the audio position.
        /// With an empty list the selection step finds nothing and the method returns without
        /// removing anything.
        /// </summary>
        public void DeleteBookmark(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                Logger.Warning("DeleteBookmark(IJobBookmark BookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }

            try
            {
                // CurrentPlaying holds a list index, so it is compared with the bookmark's index.
                if (propertiesView.Bookmarks.CurrentPlaying == propertiesView.Bookmarks.IndexOf(bookmarkModel))
                {
                    PlayBookmarkStop();
                }

                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    SelectClosestBookmark();
                    if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                    { return; }
                }
                // The selection is cleared before Remove because removal shifts the indices after
                // it. The old index could point at a different bookmark or past the end.
                // SelectClosestBookmark then chooses afresh, with no preferred index.
                propertiesView.Bookmarks.CurrentSelected = -1;
                propertiesView.Bookmarks.Remove(bookmarkModel);
                SelectClosestBookmark();
                propertiesView.RefreshBookmarkBindings();
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.etOnBookmarkDeleted, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.DeleteBookmark(IBookmarkModel) " + ex.Message);
                throw new BookmarksException(LangStrings.ErrorDeletingBookmark, ex);
            }
        }

        /// <summary>
        /// Pauses audio through PlayPause if a bookmark is playing, then empties the list and
        /// resets both indices to -1. The views are refreshed and a single deleted-all integration
        /// event is fired. Any failure is rethrown as a BookmarksException with the localised
        /// delete error.
        /// </summary>
        public void DeleteAllBookmarks()
        {
            try
            {
                //logic checks to make sure that the bookmark is stopped!
                if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                {
                    currentJob.AudioMethods(DrabeTia.Client.audioFunction.PlayPause);
                }

                propertiesView.Bookmarks.Clear();

                propertiesView.Bookmarks.CurrentPlaying = NO_BOOKMARK;
                propertiesView.Bookmarks.CurrentSelected = NO_BOOKMARK;
                propertiesView.RefreshBookmarkBindings();
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.etOnBookmarksDeleted, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.DeleteAllBookmarks() " + ex.Message);
                throw new BookmarksException(LangStrings.ErrorDeletingBookmark, ex);
            }
        }

        /// <summary>
        /// Changes the selection without moving the audio position. The candidate comes from
        /// GetClosestBookmark. An empty list gives the synthetic Id -1 bookmark, and that case
        /// returns with nothing changed.
        /// </summary>
        public void SelectClosestBookmark(Boolean audioPositionChanging=false)
        {
            try
            {
                IJobBookmark closestPreviousBookmark = GetClosestBookmark(audioPositionChanging);

                if (closestPreviousBookmark == null || closestPreviousBookmark.Id == NO_BOOKMARK)
                    { return; }// none found, currentselected already == -1
              
                // Maps the candidate back to its list index by Id. Single throws if the Id is
                // missing or duplicated, and that exception is wrapped below.
                int indexOfProposedBookmark = propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(closestPreviousBookmark.Id)).Single().Index;
                // The change is published only when the index really changes, so repeated position
                // updates near one bookmark do not flood listeners.
                if (propertiesView.Bookmarks.CurrentSelected != indexOfProposedBookmark)
                {
                    propertiesView.Bookmarks.CurrentSelected = indexOfProposedBookmark;

                    SelectedBookmarkHasChangedEvent selectedBookmarkHasChangedEvent = eventAggregator.GetEvent<SelectedBookmarkHasChangedEvent>();
                    if (selectedBookmarkHasChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get SelectedBookmarkChanged from the aggregator");
                    }
                    selectedBookmarkHasChangedEvent.Publish(new SelectedBookmarkHasChangedEventArgs(indexOfProposedBookmark));
                }

                // this code is only executed automatically if a bookmark is playing and the audio moves on to the closest bookmark position
                if (propertiesView.Bookmarks.CurrentPlaying != indexOfProposedBookmark && (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.playing))
                {
                    if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                    {
                        propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentPlaying].PlayState = PlayState.Stop;
                    }
                    propertiesView.Bookmarks.CurrentPlaying = indexOfProposedBookmark;
                    propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentPlaying].PlayState = PlayState.Play;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.SelectClosestBookmark() " + ex.Message);
                throw new BookmarksException("Controller was unable to select the Closest Bookmark", ex);
            }
        }

        /// <summary>
        /// Index -1 clears the selection without moving the audio. Any other new index is published
        /// and then reached through GotoBookmark. GotoBookmark calls SelectBookmark again with the
        /// same index, and that inner call skips this block because CurrentSelected already equals
        /// the index, which ends the recursion. Any exception, including a bad index, is wrapped as
        /// BookmarksException.
        /// </summary>
        public void SelectBookmark(int index)
        {
            try
            {
                if (propertiesView.Bookmarks.CurrentSelected != index)
                {
                    propertiesView.Bookmarks.CurrentSelected = index;

                    SelectedBookmarkHasChangedEvent selectedBookmarkHasChangedEvent = eventAggregator.GetEvent<SelectedBookmarkHasChangedEvent>();
                    if (selectedBookmarkHasChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get SelectedBookmarkChanged from the aggregator");
                    }
                    selectedBookmarkHasChangedEvent.Publish(new SelectedBookmarkHasChangedEventArgs(index));
                    if (propertiesView.Bookmarks.CurrentSelected != NO_BOOKMARK)
                    {
                        GotoBookmark(propertiesView.Bookmarks[index]);
                    }
                }

                //Selecting a bookmark while its playing means we wish to play that instead
                if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK && propertiesView.Bookmarks.CurrentPlaying != index && index != NO_BOOKMARK)
                {
                    //Play the other bookmark, which then stop the previous
                    this.PlayBookmarkStart(propertiesView.Bookmarks[index]);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.SelectBookmark(int) " + ex.Message);
                throw new BookmarksException("Controller was unable to select bookmark", ex);
            }
        }

        /// <summary>
        /// Silently does nothing until the audio handler is initialised. Otherwise it stops any
        /// playing bookmark and moves the audio to the bookmark's position, clamped to the audio
        /// length. It then starts playback, marks the bookmark as playing by its list index and
        /// publishes that index.
        /// </summary>
        public void PlayBookmarkStart(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                Logger.Warning("PlayBookmarkStart(IJobBookmark BookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }

            try
            {
                if (currentJob.audioMethodHandler.IsInitialised())
                {
                    if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                    {
                        //stop the other current playing Bookmark
                        PlayBookmarkStop();
                    }

                    // The position is worked out from whole seconds, so any sub-second part of
                    // PositionMilliseconds is dropped. Example: PositionSecs 42 gives
                    // PlayVoxPosition 42000. With JobLength 90 and PositionSecs 95, it gives
                    // 90000.
                    if (bookmarkModel.PositionSecs < 0)
                    {
                        currentJob.PlayVoxPosition = 0;
                    }
                    else if (bookmarkModel.PositionSecs > currentJob.JobLength)
                    {
                        currentJob.PlayVoxPosition = currentJob.JobLength * 1000;
                    }
                    else
                    {
                        currentJob.PlayVoxPosition = (int)(bookmarkModel.PositionSecs * 1000);
                    }

                    currentJob.AudioMethods(DrabeTia.Client.audioFunction.PlayStart);
                    // The bookmark is found by Id rather than by reference, so a copy carrying the
                    // same Id still marks the entry in the list. An Id that is not in the list
                    // throws, and the exception is wrapped below.
                    int proposedBookmarkIndex = propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(bookmarkModel.Id)).Single().Index;
                    propertiesView.Bookmarks[proposedBookmarkIndex].PlayState = PlayState.Play;
                    propertiesView.Bookmarks.CurrentPlaying = proposedBookmarkIndex;

                    CurrentPlayingBookmarkHasChangedEvent currentPlayingBookmarkChangedEvent = eventAggregator.GetEvent<CurrentPlayingBookmarkHasChangedEvent>();
                    if (currentPlayingBookmarkChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get currentPlayingBookmarkChangedEvent from the aggregator");
                    }
                    currentPlayingBookmarkChangedEvent.Publish(new CurrentPlayingBookmarkHasChangedEventArgs(propertiesView.Bookmarks.CurrentPlaying));
                    propertiesView.RefreshBookmarkBindings();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.PlayBookmarkStart(IBookmarkModel) " + ex.Message);
                throw new BookmarksException("Controller was unable to start playing bookmark", ex);
            }
        }

        /// <summary>
        /// Acts only when audio is initialised and a bookmark is marked as playing. The model's
        /// state is cleared before PlayPause is called, and CurrentPlayingBookmarkHasChangedEvent
        /// is published with -1 so listeners see that nothing is playing.
        /// </summary>
        public void PlayBookmarkStop()
        {
            try
            {
                if (currentJob.audioMethodHandler.IsInitialised() && propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                {
                    propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentPlaying].PlayState = PlayState.Stop;
                    propertiesView.Bookmarks.CurrentPlaying = NO_BOOKMARK;
                    currentJob.AudioMethods(DrabeTia.Client.audioFunction.PlayPause);
                    CurrentPlayingBookmarkHasChangedEvent currentPlayingBookmarkChangedEvent = eventAggregator.GetEvent<CurrentPlayingBookmarkHasChangedEvent>();
                    if (currentPlayingBookmarkChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get currentPlayingBookmarkChangedEvent from the aggregator");
                    }
                    currentPlayingBookmarkChangedEvent.Publish(new CurrentPlayingBookmarkHasChangedEventArgs(propertiesView.Bookmarks.CurrentPlaying));
                    propertiesView.RefreshBookmarkBindings();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.PlayBookmarkStop() " + ex.Message);
                throw new BookmarksException("Controller was unable to stop playing bookmark", ex);
            }
        }

        /// <summary>
        /// Moves the audio to the bookmark's exact millisecond position and then selects it. The
        /// synthetic Id -1 bookmarks from GetClosestPreviousBookmark and GetClosestNextBookmark
        /// clear the selection instead of selecting. Null, or an audio handler that is not
        /// initialised, does nothing.
        /// </summary>
        public void GotoBookmark(IJobBookmark BookmarkModel)
        {
            try
            {
                if (BookmarkModel == null) { return;}

                if (currentJob.audioMethodHandler.IsInitialised())
                {
                    currentJob.PlayVoxPosition = (int)BookmarkModel.PositionMilliseconds;
                    SelectBookmark(((BookmarkModel.Id == NO_BOOKMARK) ? 
                        NO_BOOKMARK :
                        propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(BookmarkModel.Id)).Single().Index)
                        );
                    propertiesView.RefreshBookmarkBindings();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.GotoBookmark(IBookmarkModel) " + ex.Message);
                throw new BookmarksException("Controller was unable to Goto Bookmark", ex);
            }
        }

        /// <summary>
        /// GetClosestNextBookmark may return null, and GotoBookmark then does nothing. The
        /// integration event is fired in either case.
        /// </summary>
        public void GotoNextBookmark()
        {
            try
            {
                IJobBookmark closestNextBookmark = GetClosestNextBookmark();
                this.GotoBookmark(closestNextBookmark);
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.etOnGotoNextBookmarkInvoked, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.GotoNextBookmark() " + ex.Message);
                throw new BookmarksException("Controller was unable to Goto Next Bookmark", ex);
            }
        }

        /// <summary>
        /// Same pattern as GotoNextBookmark. A null from GetClosestPreviousBookmark leaves the
        /// audio where it is, but the integration event still fires.
        /// </summary>
        public void GotoPreviousBookmark()
        {
            try
            {
                IJobBookmark closestPreviousBookmark = GetClosestPreviousBookmark();
                this.GotoBookmark(closestPreviousBookmark);
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.etOnGotoPreviousBookmarkInvoked, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.GotoPreviousBookmark() " + ex.Message);
                throw new BookmarksException("Controller was unable to Goto Previous Bookmark", ex);
            }
        }

        /// <summary>
        /// Returns the closest bookmark to the current audio position along with a flag to indicate if the proposed bookmark has to be the closest to the current
        /// Audio position (true) within 2 seconds accuracy
        /// </summary>
        /// <param name="audioPositionChanging"></param>
        public IJobBookmark GetClosestBookmark(Boolean audioPositionChanging)
        {
            // This synthetic seed is returned only when the list is empty. Otherwise the first
            // bookmark replaces it before any comparison.
            IJobBookmark closestBookmark = new JobBookmark(NO_BOOKMARK) { PositionSecs = 0 };  //Start at the beginning of the audio
            if (propertiesView.Bookmarks.Count == 0)
            {
                return closestBookmark;  //No bookmarks present return the start of audio position
            }
            else
            {
                closestBookmark = propertiesView.Bookmarks[0];//There are bookmarks, use the first bookmark as the closest the current audio position
            }

            int preferredBookmarkIndex = propertiesView.Bookmarks.CurrentSelected;
            int audioPositionMilliseconds = currentJob.audioMethodHandler.Position;
            foreach (IJobBookmark bookmark in propertiesView.Bookmarks)
            {
                // Compares millisecond distances with <=, so on a tie the bookmark later in list
                // order wins. Example: with the audio at 5000 ms and bookmarks at 3000 and 7000 in
                // that order, both are 2000 ms away and the one at 7000 is chosen.
                if (Math.Abs(audioPositionMilliseconds - bookmark.PositionMilliseconds) <= Math.Abs(audioPositionMilliseconds - (closestBookmark.PositionMilliseconds)))
                {
                    closestBookmark = bookmark;
                }
            }

            // While the audio is moving, a bookmark counts as reached only within 2000 ms.
            // Otherwise the current selection is kept, or the first bookmark in the list is used
            // when nothing is selected.
            if (audioPositionChanging)
            {
                if (Math.Abs(audioPositionMilliseconds - closestBookmark.PositionMilliseconds) <= 2000)
                {
                    return closestBookmark;  //bookmark closest to the current audio position within 2 second accuracy
                }
                else
                {
                    if (preferredBookmarkIndex != NO_BOOKMARK)
                    {
                        // If the closest bookmark was more than 2seconds away from the audio position
                        // and if a bookmark was already selected and is playing the use the selected (current) bookmark
                        // Otherwise return the closestBookmark (a result of our comparisons before this 'if' block)
                        return propertiesView.Bookmarks[preferredBookmarkIndex];
                    }
                    else
                    {
                        // No bookmark previously selected and the closest bookmark is too far away,  return the first bookmark in the Jobs list as the preferred bookmark
                        return propertiesView.Bookmarks[0];   // Bookmark selection will change, but user just got to the point their audio was, giving a bit of leaway
                    }
                }
            }
            else { 
                // When the selected bookmark sits at exactly the same millisecond position as the
                // closest one, the selected bookmark is kept. That way a tie does not move the
                // selection to a different bookmark.
                if (preferredBookmarkIndex != NO_BOOKMARK && (propertiesView.Bookmarks[preferredBookmarkIndex].PositionMilliseconds == closestBookmark.PositionMilliseconds))
                {
                    return propertiesView.Bookmarks[preferredBookmarkIndex];
                } else
                {
                    return closestBookmark;
                }
            }
            
        }

        /// <summary>
        /// Returns the bookmark that is the closest previous bookmark to the current audio position
        ///  If the flag <c>EnableGotoStartOnPreviousBookmark</c> is true and there are no bookmarks,  this will return the position at the start of the file
        ///  If the flag <c>EnableGotoStartOnPreviousBookmark</c> is false and there are no bookmarks,  this will return null
        /// If the flag <c>EnableGotoStartOnPreviousBookmark</c> is true and there is a bookmark on 0 then that will be the bookmark returned, 
        /// If the flag <c>EnableGotoStartOnPreviousBookmark</c> is False and there is a bookmark on 0 this method returns null
        /// </summary>
        public IJobBookmark GetClosestPreviousBookmark()
        {
            // Acts as the seed and as the "nothing behind" result. Its PositionSecs of 0 is the
            // lower bound in the loop's comparison.
            IJobBookmark closestPreviousBookmark = new JobBookmark(NO_BOOKMARK) { PositionSecs = 0 };  //Start at the beginning of the audio
            if (propertiesView.Bookmarks.Count == 0)
            {
                if (EnableGotoStartOnPreviousBookmark)
                {
                    return closestPreviousBookmark; // No bookmarks present return the start of audio position
                }
                else
                {
                    return null;
                }
            }

            // The audio position and the bookmark positions are both rounded to whole seconds, and
            // a bookmark qualifies only when it is strictly earlier. Example: with the audio at
            // 10400 ms, which rounds to 10 s, a bookmark at 9600 ms also rounds to 10 s and is
            // skipped. A bookmark at 9400 ms rounds to 9 s and qualifies.
            int audioPosition = GetSecondsFromMilliseconds(currentJob.audioMethodHandler.Position);

            foreach (IJobBookmark bookmark in propertiesView.Bookmarks)
            {
                int bookmarkPosition = GetSecondsFromMilliseconds(bookmark.PositionMilliseconds);
                // Candidates are tested against the current best's PositionSecs with >=, so a
                // bookmark at the same second that comes later in the list replaces the earlier
                // one.
                if (bookmarkPosition < audioPosition && bookmarkPosition >= (closestPreviousBookmark.PositionSecs))
                {
                    closestPreviousBookmark = bookmark;
                }
            }
            // If no real bookmark lies behind the audio position, the synthetic start bookmark is
            // kept only when EnableGotoStartOnPreviousBookmark is set. Otherwise the result is
            // null.
            if (!EnableGotoStartOnPreviousBookmark && closestPreviousBookmark.Id == NO_BOOKMARK)
            {
                return null;
            }
            return closestPreviousBookmark;
        }

        /// <summary>
        /// Uses decimal division, and Math.Round's default rounds midpoints to the even number. So
        /// 2500 ms gives 2 seconds and 3500 ms gives 4 seconds.
        /// </summary>
        private static int GetSecondsFromMilliseconds(long milliseconds)
        {
            return (int) Math.Round((((decimal)milliseconds) / 1000));
        }

        /// <summary>
        /// Returns the bookmark that is the closest next bookmark to the current audio position
        /// If the flag<c>EnableGotoEndOnNextBookmark</c> is true and there are no bookmarks, this will return the position at the end of the file
        /// If the flag<c>EnableGotoEndOnNextBookmark</c> is false and there are no bookmarks, this will return null
        /// If the flag <c>EnableGotoEndOnNextBookmark</c> is true and there is a bookmark at the end this will be returned 
        /// If the flag<c>EnableGotoEndOnNextBookmark</c> is false and there is a bookmark at the end this method will return null
        /// </summary>
        public IJobBookmark GetClosestNextBookmark()
        {
            // The end-of-audio seed bounds the search from above. Bookmarks whose PositionSecs is
            // beyond JobLength can never be chosen.
            IJobBookmark closestNextBookmark = new JobBookmark(NO_BOOKMARK) { PositionSecs = currentJob.JobLength, PositionMilliseconds = currentJob.JobLength * 1000 };  //Start at the end of the audio
            if (propertiesView.Bookmarks.Count == 0)
            {
                if (EnableGotoEndOnNextBookmark)
                {
                    return closestNextBookmark;  //No bookmarks present return the end of audio position
                }
                else
                {
                    return null;
                }
            }
            // Unlike GetClosestPreviousBookmark, this truncates the audio position with integer
            // division and compares it with PositionSecs directly. Example: with the audio at
            // 10900 ms the position is 10, a bookmark at 10 s is skipped and one at 11 s
            // qualifies.
            int audioPosition = currentJob.audioMethodHandler.Position / 1000;

            foreach (IJobBookmark bookmark in propertiesView.Bookmarks)
            {
                if (bookmark.PositionSecs > (audioPosition) && bookmark.PositionSecs <= (closestNextBookmark.PositionSecs))
                {
                    closestNextBookmark = bookmark;
                }
            }
            // As in the previous search, the synthetic end bookmark is returned only when
            // EnableGotoEndOnNextBookmark is set. Otherwise null means there is nothing ahead.
            if(!EnableGotoEndOnNextBookmark && closestNextBookmark.Id == NO_BOOKMARK)
            {
                return null;
            }
            return closestNextBookmark;
        }

        /// <summary>
        /// Validates and opens the dialog for the given model. A proposal at a second already in
        /// use opens the existing bookmark at that second instead. A position outside the audio is
        /// clamped, and the dialog opens for the clamped model. The count limit is passed on
        /// unchanged, and other failures are wrapped as BookmarksException.
        /// </summary>
        public void ShowEditAdd(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                Logger.Warning("ShowEditAdd(IJobBookmark bookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }
            try
            {
                BookmarkChecks(bookmarkModel);
                ShowAddNewBookmark(bookmarkModel);
            }

            catch (BookmarksAlreadyAtPositionException ex)
            {
                try
                {
                    Logger.Info(ex.Message);
                    ShowEditExistingBookmark(bookmarkModel.PositionSecs);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            catch (BookmarkOutSideOfAudioException ex)
            {
                try
                {
                    Logger.Info(ex.Message);
                    if (bookmarkModel.PositionSecs < 0)
                    {
                        Logger.Info("Adjusting bookmark to vox byte position 0, beginning of vox file");
                        bookmarkModel.PositionSecs = 0;
                        ShowAddNewBookmark(bookmarkModel);
                    }
                    if (bookmarkModel.PositionSecs > currentJob.JobLength)
                    {
                        Logger.Info(String.Format("Adjusting bookmark to vox byte position {0}, end of vox file", currentJob.JobLength));
                        bookmarkModel.PositionSecs = currentJob.JobLength;
                        ShowAddNewBookmark(bookmarkModel);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            catch (MaximumAllowedBookmarksExceededException ex)
            {
                Logger.Info(String.Format("Maximum Allowed bookmarks reached, Unable to added more than {0} bookmarks", Utility.GetSafeString(50)));
                throw ex;
            }

            catch (BookmarksException ex)
            {
                Logger.Error("Bookmark Error in BookmarkController.ShowEditAdd(IBookmarkModel)) " + ex.Message);
                throw new BookmarksException("Controller was unable to ShowEditAdd Dialog", ex);
            }

            catch (Exception ex)
            {
                Logger.Error("Unknown Error in BookmarkController.ShowEditAdd(IBookmarkModel)) " + ex.Message);
                throw new BookmarksException("Controller was unable to ShowEditAdd Dialog", ex);
            }
        }

        /// <summary>
        /// Finds the bookmark at exactly this whole second. None found means no dialog is shown.
        /// SingleOrDefault throws InvalidOperationException if several bookmarks share the second,
        /// and ShowEditAdd wraps it.
        /// </summary>
        private void ShowEditExistingBookmark(long positionSecs)
        {
            IJobBookmark proposedBookmark = propertiesView.Bookmarks.Where(b => b.PositionSecs == positionSecs).SingleOrDefault();
            if (proposedBookmark != null)
            {
                Logger.Info("Attempting to edit pre-existing bookmark");
                editAddView.Initialize(proposedBookmark);
                editAddView.ShowAddEditDialog();
            }
        }

        /// <summary>
        /// Initializes the shared dialog with this model and then shows it. Saving from the dialog
        /// is handled by code outside this class.
        /// </summary>
        private void ShowAddNewBookmark(IJobBookmark bookmarkModel)
        {
            editAddView.Initialize(bookmarkModel);
            editAddView.ShowAddEditDialog();
        }

        /// <summary>
        /// Throws on the first failed rule, in this order: a null model, a missing list, no audio
        /// (JobLength 0 or a manual job), and seconds outside 0..JobLength. For an Id not already
        /// in the list it then checks the limit of 50 bookmarks and a duplicate whole-second
        /// position. Example: with JobLength 120, PositionSecs 121 gives
        /// BookmarkOutSideOfAudioException.
        /// </summary>
        private void BookmarkChecks(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                throw new BookmarkModeNullException("Passed parameter Bookmark model found to be null");
            }
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                throw new BookmarkModeNullException("Controllers Bookmarks model found to be null");
            }

            if (currentJob.JobLength == 0 || currentJob.isManualJob)
            {
                throw new NoAudioToAddBookmarkException("Can not add bookmark to length is 0 vox file");
            }

            if (bookmarkModel.PositionSecs < 0 || bookmarkModel.PositionSecs > currentJob.JobLength)
            {
                throw new BookmarkOutSideOfAudioException(String.Format("Can not add bookmark at {0} vox bytes, as it is out side of Vox file with length {1}",
                bookmarkModel.PositionSecs, currentJob.JobLength));
            }

            Boolean foundId = propertiesView.Bookmarks.Any(s => s.Id.Equals(bookmarkModel.Id));
            if (!foundId) //The model doesn't have an existing bookmark, check for any other bookmark on the model
            {
                // Applies only to new Ids, so an existing bookmark can still be edited when the
                // list is full.
                if (50 <= propertiesView.Bookmarks.Count)
                {
                    throw new MaximumAllowedBookmarksExceededException(LangStrings.MaximumNumberOfBookmarksReachedFormat(50));
                }
                IJobBookmark proposedBookmark = propertiesView.Bookmarks.Where(b => b.PositionSecs == bookmarkModel.PositionSecs).SingleOrDefault();
                if (proposedBookmark != null)
                {
                    throw new BookmarksAlreadyAtPositionException("Bookmark already exists at position " + bookmarkModel.PositionSecs);
                }
            }
        }

        /// <summary>
        /// Shows a modal message box with an OK button and a Hand icon. MessageBox.Show blocks the
        /// calling thread until the user closes it.
        /// </summary>
        public void NotifyError(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, LangStrings.Notification, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
        #endregion
    }
}
