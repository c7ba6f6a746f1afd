/*
 * Links the playbar's properties events to a properties view and manages one bookmarks controller
 * per opened job. Initialize must be called once to subscribe. The show, hide and save events go
 * straight to the view. The initialize and uninitialize events create and tear down the bookmarks
 * controller, which shares the current job, the view, the bookmark edit view and the event
 * aggregator.
 */
using Drabetia.Client.Bookmarks.Controllers;
using Drabetia.Client.Bookmarks.views;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Playbar.Properties
{
    /// <summary>
    /// Answers the playbar's properties events: shows, hides and saves the properties view, and
    /// while a job is open keeps a bookmarks controller for it.
    /// </summary>
    public class PropertiesController
    {
        private readonly IEventAggregator eventAggregator;
        private readonly TypistCurrentJob currentJob;
        private readonly IPropertiesView propertiesView;
        private readonly IBookmarkEditDialogBoxView bookmarkEditView;
        /// <summary>
        /// Null whenever no job's bookmarks are taken up; at most one exists at a time.
        /// </summary>
        private BookmarksController bookmarksController;

        public PropertiesController(IEventAggregator eventAggregator, TypistCurrentJob currentJob, IPropertiesView propertiesView, IBookmarkEditDialogBoxView bookmarkEditView)
        {
            this.eventAggregator = eventAggregator;
            this.currentJob = currentJob;
            this.propertiesView = propertiesView;
            this.bookmarkEditView = bookmarkEditView;
        }

        public void Initialize()
        {
            eventAggregator.GetEvent<ShowPropertiesEvent>().Subscribe(args => propertiesView.ShowProperties(args.CurrentJob, args.Playbar));
            eventAggregator.GetEvent<HidePropertiesEvent>().Subscribe(args => propertiesView.HideProperties());
            eventAggregator.GetEvent<SavePropertiesEvent>().Subscribe(args => propertiesView.SaveProperties());
            eventAggregator.GetEvent<InitializePropertiesEvent>().Subscribe(OnInitializeProperties);
            eventAggregator.GetEvent<UninitializePropertiesEvent>().Subscribe(OnUninitializeProperties);
        }

        private void OnInitializeProperties(InitializePropertiesEventArgs args)
        {
            // Tears down any controller left from an earlier job first, so a second initialize
            // event with no uninitialize in between does not leave the old controller initialized;
            // the handler ignores its argument, so null is accepted.
            OnUninitializeProperties(null);
            bookmarksController = new BookmarksController(currentJob, propertiesView, bookmarkEditView, eventAggregator);
            bookmarksController.Initialize();
            Logger.Debug("PropertiesController: bookmarks taken up for job " + currentJob.JobNumber);
        }

        private void OnUninitializeProperties(UninitializePropertiesEventArgs args)
        {
            // Returns at once when nothing is taken up, so an uninitialize event with no job open,
            // or a second one in a row, does nothing.
            if (bookmarksController == null) return;
            bookmarksController.Uninitialize();
            bookmarksController = null;
        }
    }
}
