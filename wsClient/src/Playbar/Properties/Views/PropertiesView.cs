/*
 * Shows one job at a time in a properties window with three tabs: a card of job fields, a grid of
 * the job's attachment files, and a bookmark list. ShowProperties is the entry point. It loads the
 * job, makes the form visible and topmost, and, on its first call only, places the form below or
 * above the playbar. Every attachment action (drop, paste, open, delete, drag out) works on the
 * currentJob that loading stores, so a job must have been shown before any of them can run. A
 * right-button or left-button press stores hit info in a shared static member, which the
 * mouse-move handler reads to start a drag. Bookmark selection and playing changes arrive through
 * two aggregator events that the constructor subscribes to.
 */
namespace DrabeTia.Client.Playbar.Properties.Views
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Media;
    using System.Windows.Forms;
    using Drabetia.Client.Bookmarks.views;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid;
    using Microsoft.Practices.Prism.Events;
    using DrabeTia.Client.Bookmarks;
    using DrabeTia.Client.Resources;
    using DrabeTia.Libraries.Diagnostics;
    using DrabeTia.Client;
    using DevExpress.XtraBars.Docking;
    using Microsoft.Practices.Prism;

    public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, IBookmarksView
    {
        /// <summary>The attachments opened from the job (path to path), which must be closed before it ends.</summary>
        internal static Hashtable FileList = new Hashtable();

        /// <summary>
        /// Reads and writes the bookmarks binding source's DataSource, so setting it rebinds
        /// everything bound to that source; the getter returns null when the source holds anything
        /// other than an IBookmarksCollection.
        /// </summary>
        public Drabetia.Client.Bookmarks.Models.IBookmarksCollection Bookmarks
        {
            get { return this.bookmarksBindingSource.DataSource as Drabetia.Client.Bookmarks.Models.IBookmarksCollection; }
            set
            {
                this.bookmarksBindingSource.DataSource = value;
            }
        }


        /// <summary>
        /// Set at the start of each LoadProperties and stays null until then; every attachment
        /// handler and SetPropertiesInvisible read it.
        /// </summary>
        private TypistCurrentJob currentJob;
        /// <summary>
        /// Makes SetInitialFormPosiition run only on the first ShowProperties call for this form
        /// instance, so later shows keep wherever the user moved the form.
        /// </summary>
        private bool hasBeenShownBefore = false;
        /// <summary>
        /// Holds the job number from the previous load (0 before any load) so the tab choice in
        /// LoadProperties happens only when a different job is shown.
        /// </summary>
        private int lastJobDisplayed;
        private readonly Hashtable fileExtensionImageIndex = new Hashtable();

        // Events
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Fetched once in the constructor and kept so the subscription is made against the same
        /// event instance.
        /// </summary>
        private SelectedBookmarkHasChangedEvent selectedBookmarkHasChangedEvent;
        private CurrentPlayingBookmarkHasChangedEvent currentPlayingBookmarkHasChangedEvent;

        private DrabeTia.Client.Bookmarks.VoiceNotes voiceNotes;

        private System.ComponentModel.IContainer components;
        private GridControl gridZipFiles;
        private GridView gridViewZipFiles;
        private GridColumn Filename;
        private GridColumn Type;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private ImageList imageList1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private GridControl gridControlProperties;
        internal DevExpress.XtraGrid.Views.Card.CardView cardViewProperties;
        private GridColumn J_JNUMBER;
        private GridColumn J_DEPT;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditDepartment;
        private GridColumn J_JOBTYPE;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditJobtype;
        private GridColumn J_PRIORITY;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxPriority;
        private GridColumn J_STDATE_LOCAL;
        private RepositoryItemDateEdit repositoryItemDateEditTargetDate;
        private GridColumn j_Custom1;
        private RepositoryItemTextEdit repositoryItemTextEditUserFields;
        private GridColumn j_Custom2;
        private GridColumn j_Custom3;
        private GridColumn j_Custom4;
        private GridColumn j_Custom5;
        private GridColumn J_NOTES;
        private RepositoryItemMemoEdit repositoryItemMemoEditNotes;
        private GridColumn J_AUTHOR;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditAuthor;
        private GridColumn A_WPHONE;
        private GridColumn A_EMAIL;
        private RepositoryItemTextEdit repositoryItemTextEditEmail;
        private GridColumn J_STATUS;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxStatus;
        private GridColumn J_TGROUP;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditTypistGroup;
        private GridColumn J_TRANS;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditTypist;
        private GridColumn J_ONHOLD;
        private RepositoryItemImageComboBox repositoryItemImageComboBoxOnhold;
        private GridColumn J_REDATE_LOCAL;
        private GridColumn J_LENGTH_LOCAL;
        private GridColumn J_TRANTIME_LOCAL;
        private GridColumn J_CODATE_LOCAL;
        private GridColumn J_ATTACHMENTS;
        private GridColumn J_REVIEW;
        private GridColumn J_LENGTH;
        private GridColumn J_LENGTH_MINS_LOCAL;
        private GridColumn J_CODATE;
        private GridColumn J_REDATE;
        private GridColumn J_STDATE;
        private GridColumn J_PRKEY;
        private GridColumn J_TRANTIME;
        private GridColumn J_SRSTATUS;
        private GridColumn J_DOWNLOADED;
        private PopupMenu popupMenuAttachments;
        private StandaloneBarDockControl standaloneBarDockControlAttachments;
        private BarManager barManager1;
        private Bar barAttachments;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnZipAdd;
        private BarButtonItem btnZipOpen;
        private BarButtonItem btnZipDelete;
        private BarButtonItem buttonAttachmentPaste;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private GridControl gridControlBookmarks;
        private StandaloneBarDockControl standaloneBarDockControlBookmarks;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem1;
        private Bar bookmarksBar;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl1;
        private BarManager barManager2;
        private BarButtonItem btnBookmarkRemove;
        /// <summary>
        /// Backs the Bookmarks property; RefreshBookmarkBindings resets it so bound controls
        /// re-read the collection.
        /// </summary>
        private BindingSource bookmarksBindingSource;
        private BarButtonItem btnBookmarkPlayState;
        private BarButtonItem btnBookmarkAdd;
        private GridColumn positionColumn;
        private GridColumn playStateColumn;
        private GridColumn descriptionColumn;
        private RepositoryItemImageComboBox bookmarkRepositoryItemImageComboBox;
        private ImageList bookmarksViewImageList;
        private GridView gridViewBookmarks;
        private BarButtonItem btnBookmarkEdit;
        private GridColumn voxBytesColumn;
        private RepositoryItemTextEdit repositoryItemTextEditBookmarks;
        private RepositoryItemMemoEdit BookmarkNotesrepositoryItemMemoEdit;
        private GridColumn VoiceNote;
        private BarButtonItem btnVoiceNote;

        /// <summary>
        ///  Instantiates the class and subscribes to eventAggregator events
        /// </summary>
        /// <param name="eventAggregator">controls the event that this class subscribes to</param>
        public PropertiesView(IEventAggregator eventAggregator) 
        {
            // Kept for the form's lifetime; the two subscriptions below are made from it before
            // any control exists.
            this.eventAggregator = eventAggregator;

            // Each subscription sits in its own try block, so a failure to get or subscribe one
            // event is only logged and neither stops the other subscription nor the construction
            // of the form.
            try
            {
                if (this.selectedBookmarkHasChangedEvent == null)
                {
                    // A null result is turned into a BookmarksException so that it reaches the
                    // same log path as any other subscription failure.
                    this.selectedBookmarkHasChangedEvent = eventAggregator.GetEvent<SelectedBookmarkHasChangedEvent>();
                    if (this.selectedBookmarkHasChangedEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get selectedBookmarkHasChangedEvent from the aggregator");
                    }

                    this.selectedBookmarkHasChangedEvent.Subscribe(this.OnSelectedBookmarkHasChanged);
                }

            }
            catch (Exception ex)
            {
                Logger.Error(
                    "PropertiesView.PropertiesView() Was unable to Subscribe to selectedBookmarkHasChanged Event", ex);
            }
            try
            {
                if (this.currentPlayingBookmarkHasChangedEvent == null)
                {
                    // Same pattern as the selected-bookmark event: fetch, treat null as an error,
                    // then subscribe.
                    this.currentPlayingBookmarkHasChangedEvent = eventAggregator.GetEvent<CurrentPlayingBookmarkHasChangedEvent>();
                    if (this.currentPlayingBookmarkHasChangedEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get currentPlayingBookmarkHasChangedEvent from the aggregator");
                    }
                    this.currentPlayingBookmarkHasChangedEvent.Subscribe(this.OnPlayingBookmarkHasChanged);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(
                    "PropertiesView.PropertiesView() Was unable to Subscribe to currentPlayingBookmarkHasChanged Event", ex);
            }


            // Creates the designer controls; everything after this line touches controls and so
            // must follow it.
            this.InitializeComponent();
            // Logs the hash code on disposal so a given form instance can be matched in the log
            // with its creation and use.
            this.Disposed += this.PropertiesView_Disposed;
            // This is a static DevExpress setting, so assigning it here switches off
            // threading-problem detection for every grid in the process, not only this form, and
            // it is reassigned on each construction.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;

            // Hides the bookmark storage files from the attachments grid. The filter rejects the
            // exact name DrabeTiaBookmarks.xml, and LIKE with % rejects any name starting
            // DrabeTiaBookmarks and ending .vnf. For example, DrabeTiaBookmarks3.vnf is hidden
            // while notes.vnf and DrabeTiaBookmarks.txt still show.
            this.Filename.FilterInfo = new ColumnFilterInfo("[FileName] <> 'DrabeTiaBookmarks.xml' AND [FileName] NOT LIKE 'DrabeTiaBookmarks%.vnf' ");

            // Sets the starting captions of the bookmark play button and the voice note button
            // before the form is first shown.
            this.SetPlayButtonTextToPlay();
            this.btnVoiceNote.Caption = LangStrings.ButtonPlayVoiceNote;
        }

        private void PropertiesView_Disposed(object sender, EventArgs e)
        {
            Logger.Debug("PropertiesView" + this.GetHashCode() + " has been disposed");
        }

        /// <summary>
        /// Always asks LoadProperties to reassign the job type filter. Any exception from loading
        /// or positioning is logged here rather than passed to the caller.
        /// </summary>
        public void ShowProperties(TypistCurrentJob typistCurrentJob, PlaybarJob playbar)
        {
            try
            {
                this.LoadProperties(typistCurrentJob, true);
                if (!this.hasBeenShownBefore)
                {
                    // Runs after LoadProperties has already made the form visible, so the Location
                    // set inside moves a form that is on screen; the flag is set only after
                    // positioning returns.
                    this.SetInitialFormPosiition(playbar);
                    this.hasBeenShownBefore = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Casts the properties grid's DataSource to BindingSource before resetting it. Passing
        /// false to ResetBindings signals changed values, not a changed schema. The grid is then
        /// re-read and repainted, and the bookmarks are refreshed too.
        /// </summary>
        public void RefreshBindings()
        {
            ((BindingSource)this.gridControlProperties.DataSource).ResetBindings(false);
            this.gridControlProperties.RefreshDataSource();
            this.gridControlProperties.Refresh();

            this.RefreshBookmarkBindings();
        }

        /// <summary>
        /// Only the bookmarks source is reset; the properties grid is untouched.
        /// </summary>
        public void RefreshBookmarkBindings()
        {
            bookmarksBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Its Filter is recomputed in LoadProperties from the department and job type of the job's
        /// first row.
        /// </summary>
        private readonly BindingSource bindingSourceJobType = new BindingSource();
        /// <summary>
        /// Overload for callers that do not force the job type filter; the filter is still set if
        /// the lookups are being assigned for the first time.
        /// </summary>
        private void LoadProperties(TypistCurrentJob typistCurrentJob)
        {
            this.LoadProperties(typistCurrentJob, false);
        }

        private void LoadProperties(TypistCurrentJob typistCurrentJob, bool needToAssignFilter)
        {
            try
            {
                // Stored before the attachments grid is rebound because the unbound-column handler
                // indexes currentJob.ZipFiles by list row. The grid and that list must be the same
                // job's, or images would come from the previous job.
                this.currentJob = typistCurrentJob;

                // The author lookup's DataSource acts as the marker for whether lookups were
                // assigned. When it is null, all lookups are assigned once, and the job type
                // filter is forced because its inputs now exist.
                if (this.repositoryItemLookUpEditAuthor.DataSource == null)
                {
                    this.AssignLookupDataSources();
                    needToAssignFilter = true;
                }

                // with some skins applied a refresh is not enough, the grid has to be rebound.
                // Otherwise the attachments grid may still show the files of the last job displayed
                gridZipFiles.DataSource = null;
                gridZipFiles.DataSource = typistCurrentJob.ZipFiles;

                // The job's properties are refreshed before its JobTable is bound. The user fields
                // are set up before binding, and read-only states are applied after it, once the
                // card has data.
                typistCurrentJob.RefreshJobProperties();
                this.propertiesSetupUserFields();

                this.gridControlProperties.DataSource =
                    typistCurrentJob.JobTable;
                gridControlProperties.RefreshDataSource();
                this.gridControlProperties.Refresh();
                this.propertiesSetReadOnly();

                if (needToAssignFilter)
                {
                    // Uses the department and job type from card row 0. Convert.ToInt32 throws on
                    // a DBNull value; the outer catch then logs it and the remaining steps,
                    // including the caption and making the form visible, do not run.
                    this.bindingSourceJobType.Filter =
                        this.GetJobTypeFilterString(
                            Convert.ToInt32(this.cardViewProperties.GetDataRow(0)["J_DEPT"]),
                            Convert.ToInt32(this.cardViewProperties.GetDataRow(0)["J_JOBTYPE"]),
                            false);
                }

                // The caption is built from the job number and the author's A_NAME value.
                this.Text = LangStrings.JobInfoCaptionFormat(typistCurrentJob.JobNumber,
                    Utility.GetSafeString(typistCurrentJob.Author("A_NAME")));

                // Restores the form if it was minimised and keeps it above other windows before it
                // is shown.
                this.WindowState = FormWindowState.Normal;
                this.TopMost = true;

                this.Visible = true;
                // Notifies integrations only after the form is visible.
                typistCurrentJob.MainForm.FireIntegrationEvent(eTypistEvents.PropertiesVisible, string.Empty);

                // Selects the best tabpage to show a user when its is
                // the first time showing this job's properties
                try
                {
                    // The tab choice runs only for a new job, so reshowing the same job keeps the
                    // user's tab. With 2 attachments and bookmarks, index 1 (attachments) is
                    // chosen. With 1 attachment and bookmarks, index 1 is set and then overwritten
                    // with 2. With no attachments, neither branch runs and the previously selected
                    // tab stays.
                    if (typistCurrentJob.JobNumber != this.lastJobDisplayed) // only select a tab first time displaying the properties
                    {
                        if (typistCurrentJob.ZipFiles.Count > 0) // if it has a zip file then select the second tab
                        {
                            this.xtraTabControl1.SelectedTabPageIndex = 1;
                        }
                        if (this.Bookmarks.Count > 0 && typistCurrentJob.ZipFiles.Count == 1) // if it has bookmarks then select the third tab
                        {
                            // A_Zip count has to be 1 because, if the text file is what is zipped then this == =1;
                            // a case for this is having a transcript text file as an attachment
                            this.xtraTabControl1.SelectedTabPageIndex = 2;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged here, and loading carries on.
                    Logger.Error("Was unable to select best tab page for first time display", ex.Message);
                } // don't bother handling on error here, its not really a major issue

                // Last //////////////////////////////////////////
                this.lastJobDisplayed = typistCurrentJob.JobNumber;
            }
            catch (Exception ex)
            {
                // Any failure during loading is logged and swallowed, which can leave currentJob
                // pointing at the new job while the grids still show partial data.
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Sets the initial position of the form below the playbar,
        ///  or above it when it does not fit on the screen below
        /// </summary>
        /// <param name="playbar"></param>
        private void SetInitialFormPosiition(PlaybarJob playbar)
        {
            // Tries to place the form directly below the playbar, left edges aligned, and then
            // directly above it. For example, a playbar at (100,50) with height 40 and a 400x300
            // form first tries (100,90). If that rectangle is not fully inside one screen's
            // Bounds, it tries (100,-250). If neither fits, StartPosition and Location are left
            // unchanged.
            try 
            {
                int x = playbar.Location.X;
                int y = playbar.Location.Y + playbar.Height;

                Rectangle propertiesBounds = new Rectangle(x, y, this.Width, this.Height);

                // Screen.FromRectangle returns the screen with the largest overlap. The test uses
                // Bounds, not WorkingArea, so a form that overlaps the taskbar still counts as
                // fitting.
                Screen screen = Screen.FromRectangle(propertiesBounds);
                if (screen.Bounds.Contains(propertiesBounds))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = new Point(x, y);
                }
                else // need to try to position the properties form up from the playbar
                {
                    x = playbar.Location.X;
                    // Places the form's bottom edge on the playbar's top edge by subtracting the
                    // form height.
                    y = playbar.Location.Y - this.Size.Height;

                    propertiesBounds = new Rectangle( x, y, this.Width, this.Height);

                    screen = Screen.FromRectangle(propertiesBounds);
                    if (screen.Bounds.Contains(propertiesBounds))
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(x, y);
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the message is logged; the form keeps its default start position.
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Records in a shared static flag whether the form was visible at the moment of hiding,
        /// and hides it only if it was. Calling this when the form is already hidden just clears
        /// the flag.
        /// </summary>
        public void HideProperties()
        {
            try
            {
                if (this.Visible)
                {
                    StaticClassMembers.propertiesWereVisibleLastTime = true;
                    this.SetPropertiesInvisible();
                }
                else
                {
                    StaticClassMembers.propertiesWereVisibleLastTime = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Reports the form's Visible state.
        /// </summary>
        public bool IsVisable
        {
            get{return this.Visible;}
        }

        /// <summary>
        /// Fires the hidden integration event through currentJob, so this needs a job to have been
        /// loaded first.
        /// </summary>
        public void SetPropertiesInvisible()
        {
            this.Visible = false;
            currentJob.MainForm.FireIntegrationEvent(eTypistEvents.PropertiesHidden, string.Empty);
        }

        /// <summary>
        /// A user close while the form is visible is cancelled and turned into a hide, so the same
        /// form instance and its state survive for the next ShowProperties. Any other close reason,
        /// or a close while hidden, saves the properties and lets the close proceed.
        /// </summary>
        private void PropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && this.Visible)
            {
                e.Cancel = true;
                this.SetPropertiesInvisible();
            }
            else
                this.SaveProperties();
        }

        #region OnUnboundColumn methods

        /// <summary>
        /// Provides the image for the unbound FileTypeImage column. It looks up the ZipFile at the
        /// list source row in currentJob.ZipFiles and asks for its image index. An index outside 0
        /// to Count-1, such as -1, leaves Value unset, so the cell stays empty instead of throwing.
        /// </summary>
        private void gridViewZipFiles_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                try
                {
                    switch (e.Column.FieldName)
                    {
                        case "FileTypeImage":
                            ZipFile zFile = (ZipFile)this.currentJob.ZipFiles[e.ListSourceRowIndex];
                            int imgIndex = this.zipGetFileTypeImage(zFile.PathAndFileName);

                            if (imgIndex >= 0 && imgIndex < this.imageList1.Images.Count)
                            {
                                e.Value = this.imageList1.Images[imgIndex];
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Error in gridViewZipFiles_CustomUnboundColumnData", ex);
                }
            }
        }

        /// <summary>
        /// Shows hidden attachment files in bold. Handles that IsValidRowHandle rejects return
        /// early, before GetRow is called.
        /// </summary>
        private void gridViewZipFiles_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                if (!this.gridViewZipFiles.IsValidRowHandle(e.RowHandle))
                    return;

                ZipFile zFile = (ZipFile)this.gridViewZipFiles.GetRow(e.RowHandle);
                if (zFile.HiddenFile)
                    e.Appearance.Font = new Font(e.Appearance.GetFont(), FontStyle.Bold);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridViewZipFiles_RowStyle", ex);
            }
        }
        #endregion

        /// <summary>
        /// Double-clicking anywhere in the view opens the first selected attachment, subject to the
        /// same checks as the Open menu item.
        /// </summary>
        private void gridViewZipFiles_DoubleClick(object sender, EventArgs e)
        {
            this.zipOpenSelectedFile();
        }

        /// <summary>
        /// Only Explorer-style file drops are accepted; for any other data the effect stays None
        /// and the drop is refused.
        /// </summary>
        private void gridViewZipFiles_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                {
                    e.Effect = DragDropEffects.All;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridZipFiles_DragEnter", ex);
            }
        }

        /// <summary>
        /// Whether the list was empty is captured before adding. An empty list gets a full rebind,
        /// the same way LoadProperties rebinds, while a list that already had rows only refreshes
        /// its data. Each dropped path is added one at a time through the job.
        /// </summary>
        private void gridViewZipFiles_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                bool addAll = false;
                if (this.currentJob.ZipFiles.Count == 0)
                {
                    addAll = true;
                }
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string s in files)
                {
                    this.currentJob.ZipAddFile(s, false);
                }
                if (addAll)
                {
                    gridZipFiles.DataSource = null;
                    gridZipFiles.DataSource = this.currentJob.ZipFiles;
                }
                else
                {
                    this.gridViewZipFiles.RefreshData();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridZipFiles_DragDrop", ex);
            }
        }

        /// <summary>
        /// Stores where the press landed in a shared static member; MouseMove compares later
        /// positions with this point to decide when a drag starts.
        /// </summary>
        private void gridViewZipFiles_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                StaticClassMembers.hitInfo = gridViewZipFiles.CalcHitInfo(new Point(e.X, e.Y));
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridViewZipFiles_MouseDown", ex);
            }
        }

        /// <summary>
        /// Updates the shared last-activity time on every move, even when no drag follows, and only
        /// then checks the drag conditions.
        /// </summary>
        private void gridViewZipFiles_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                StaticClassMembers.lastUserActivity = System.DateTime.Now;
                if (StaticClassMembers.hitInfo == null)
                {
                    return;
                }

                if (!StaticClassMembers.hitInfo.InRow)
                {
                    return;
                }

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // Builds a system drag-size box centred on the press point. For example, a 4x4
                // drag size and a press at (50,20) give a box from (48,18) to (52,22). Moving to
                // (53,20) leaves the box and starts the drag, provided the pressed row handle is
                // still valid.
                Rectangle dragRect = new Rectangle(new Point((StaticClassMembers.hitInfo.HitPoint.X - (SystemInformation.DragSize.Width / 2)), 
                    StaticClassMembers.hitInfo.HitPoint.Y - (SystemInformation.DragSize.Height / 2)), SystemInformation.DragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)) && 
                    gridViewZipFiles.IsValidRowHandle(StaticClassMembers.hitInfo.RowHandle))
                {
                    ZipFile zFile = (ZipFile)this.gridViewZipFiles.GetRow(StaticClassMembers.hitInfo.RowHandle);
                    // Hidden files cannot be dragged out of the grid.
                    if (zFile.HiddenFile)
                        return;

                    string[] file = new string[1];
                    file[0] = zFile.PathAndFileName;
                    DataObject data = new DataObject(DataFormats.FileDrop, file);
                    // Offers the single file path as a copy-only file drop; DoDragDrop does not
                    // return until the drag ends.
                    gridZipFiles.DoDragDrop(data, DragDropEffects.Copy);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridViewZipFiles_MouseMove", ex);
            }
        }

        /// <summary>
        /// A right click inside a row shows the attachments menu at the cursor. First it sets
        /// whether Paste is visible and enabled. Paste is offered only when the clipboard holds
        /// files whose Preferred DropEffect first byte is 2 or 5, and any other value hides it.
        /// </summary>
        private void gridViewZipFiles_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    GridHitInfo info = this.gridViewZipFiles.CalcHitInfo(new Point(e.X, e.Y));

                    if (info.InRow)
                    {
                        IDataObject data = Clipboard.GetDataObject();
                        if (data.GetDataPresent(DataFormats.FileDrop))
                        {
                            MemoryStream stream = (MemoryStream)data.GetData("Preferred DropEffect", true);
                            int dropEffect = stream.ReadByte();
                            stream.Close();

                            switch (dropEffect)
                            {
                                case 2: // move file
                                case 5: // copy file
                                    this.buttonAttachmentPaste.Enabled = true;
                                    this.buttonAttachmentPaste.Visibility = BarItemVisibility.Always;
                                    break;
                                default:
                                    this.buttonAttachmentPaste.Enabled = false;
                                    this.buttonAttachmentPaste.Visibility = BarItemVisibility.Never;
                                    break;
                            }
                        }
                        else
                        {
                            this.buttonAttachmentPaste.Enabled = false;
                            this.buttonAttachmentPaste.Visibility = BarItemVisibility.Never;
                        }

                        // Control.MousePosition is in screen coordinates, which ShowPopup expects,
                        // unlike the client-relative e.X and e.Y used for the hit test.
                        this.popupMenuAttachments.ShowPopup(Control.MousePosition);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in gridZipFiles_MouseUp", ex);
            }
        }

        /// <summary>
        /// zipDeleteSelectedFile has no try block of its own, so exceptions from deleting
        /// (including from the confirmation prompt) are logged here.
        /// </summary>
        private void gridViewZipFiles_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.zipDeleteSelectedFile();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in gridViewZipFiles_KeyDown", ex);
            }
        }

        #region Menu Items
        /// <summary>
        /// Each menu handler wraps one attachment action so that an exception is logged instead of
        /// reaching the bar manager.
        /// </summary>
        private void btnZipOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.zipOpenSelectedFile();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in barButtonAttachmentOpen_ItemClick", ex);
            }
        }

        private void btnZipAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.zipAddFiles();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in barButtonAttachmentAdd_ItemClick", ex);
            }
        }

        private void btnZipDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.zipDeleteSelectedFile();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in barButtonAttachmentDelete_ItemClick", ex);
            }
        }

        /// <summary>
        /// Follows the same add-then-rebind-or-refresh steps as a file drop, but first requires
        /// FileDrop data on the clipboard and a Preferred DropEffect of 2 or 5. Any other effect
        /// value makes the paste do nothing, silently.
        /// </summary>
        private void buttonZipPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                bool addAll = false;
                if (this.currentJob.ZipFiles.Count == 0)
                {
                    addAll = true;
                }
                IDataObject data = Clipboard.GetDataObject();
                if (!data.GetDataPresent(DataFormats.FileDrop))
                {
                    return;
                }
                string[] files = (string[])data.GetData(DataFormats.FileDrop);
                MemoryStream stream = (MemoryStream)data.GetData("Preferred DropEffect", true);
                int dropEffect = stream.ReadByte();
                stream.Close();

                switch (dropEffect)
                {
                    case 2: // move file
                    case 5: // copy file
                        foreach (string s in files)
                        {
                            this.currentJob.ZipAddFile(s, false);
                        }
                        if (addAll)
                        {
                            gridZipFiles.DataSource = null;
                            gridZipFiles.DataSource = this.currentJob.ZipFiles;
                        }
                        else
                        {
                            this.gridViewZipFiles.RefreshData();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in barButtonAttachmentPaste_ItemClick", ex);
            }
        }
        #endregion

        /// <summary>
        /// Each failed check (no attachment support, hidden file selected, no selection) plays the
        /// exclamation sound and returns without opening anything. Only the first selected row is
        /// opened.
        /// </summary>
        private void zipOpenSelectedFile()
        {
            try
            {
                if (!this.currentJob.GetAttachment.SupportsAttachments())
                {
                    SystemSounds.Exclamation.Play();
                    return;
                }
                if (this.zipIsSelectedRowHiddenFile())
                {
                    SystemSounds.Exclamation.Play();
                    return;
                }
                if (this.gridViewZipFiles.SelectedRowsCount < 1)
                {
                    SystemSounds.Exclamation.Play();
                    return;
                }
                int[] selectedRows = this.gridViewZipFiles.GetSelectedRows();
                if (selectedRows.GetLength(0) <= 0)
                {
                    SystemSounds.Exclamation.Play();
                    return;
                }
                ZipFile zFile = (ZipFile)this.gridViewZipFiles.GetRow(selectedRows[0]);
                string file = zFile.PathAndFileName;
                // The path is recorded in the shared FileList before opening, so it is tracked
                // even if OpenAttachment throws. The ContainsKey check stops Hashtable.Add from
                // throwing when the same file is opened again.
                if (!FileList.ContainsKey(file))
                    FileList.Add(file,file);

                this.currentJob.GetAttachment.OpenAttachment(zFile.PathAndFileName);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in zipOpenSelectedFile", ex);
            }
        }

        /// <summary>
        /// Uses the same beep-and-return checks as opening, then asks for confirmation. Only an OK
        /// answer deletes the first selected row's file.
        /// </summary>
        private void zipDeleteSelectedFile()
        {
            if (!this.currentJob.GetAttachment.SupportsAttachments())
            {
                SystemSounds.Exclamation.Play();
                return;
            }
            if (this.zipIsSelectedRowHiddenFile())
            {
                SystemSounds.Exclamation.Play();
                return;
            }
            if (this.gridViewZipFiles.SelectedRowsCount < 1)
            {
                SystemSounds.Exclamation.Play();
                return;
            }
            int[] selectedRows = this.gridViewZipFiles.GetSelectedRows();

            // Also beeps when the first selected handle is not a valid row, for example a group
            // row.
            if (!this.gridViewZipFiles.IsValidRowHandle(selectedRows[0]))
            {
                SystemSounds.Exclamation.Play();
                return;
            }

            if (this.currentJob.MainForm.ShowErrorPrompt(LangStrings.ConfirmDeleteAttachment, null) == DialogResult.OK)
            {
                ZipFile zFile = (ZipFile)this.gridViewZipFiles.GetRow(selectedRows[0]);
                // A failed delete shows an error message, and the grid is refreshed in both cases
                // so it matches the job's list.
                if (!this.currentJob.zipDeleteFile(zFile.PathAndFileName))
                {
                    this.currentJob.MainForm.ShowErrorMessage(LangStrings.CouldNotDeleteAttachmentError, MessageBoxButtons.OK, null);
                }
                this.gridViewZipFiles.RefreshData();
            }
        }
    }
}
