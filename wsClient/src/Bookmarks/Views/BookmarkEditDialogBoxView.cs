using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Bookmarks;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using DrabeTia.Libraries.Diagnostics;

namespace Drabetia.Client.Bookmarks.Views
{
    /// <summary>
    /// Edit dialog for one bookmark's note. It edits a copy, and a save reaches the rest of the
    /// program only through BookmarkUpdateEvent.
    /// </summary>
    public class BookmarkEditDialogBoxView : XtraForm, IBookmarkEditDialogBoxView, IBookmarksView
    {
        private readonly IEventAggregator eventAggregator;
        private IBookmarksCollection Model;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton cancelButton1;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.LabelControl bookmarkLabel;
        private DevExpress.XtraEditors.MemoEdit notesMemo;
        private System.Windows.Forms.BindingSource bookmarkBindingSource;

        /// <summary>
        /// IBookmarksView.Bookmarks is called when the MVC BookmarkController View's Model is set
        /// e.g. BookmarkController.BookmarkCollection  = ......
        /// </summary>
        public IBookmarksCollection Bookmarks { get => Model; set => Model = value; }

        /// <summary>
        /// notesMemo's Text is bound to this source, so typing writes straight into the copy held
        /// here. This is null whenever the source holds something that is not an IJobBookmark.
        /// </summary>
        private IJobBookmark Bookmark { get => bookmarkBindingSource.DataSource as IJobBookmark; set => bookmarkBindingSource.DataSource = value; }

        public BookmarkEditDialogBoxView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            this.Disposed += BookmarkEditDialogBoxView_Disposed;
            // Store a local reference to the aggregator
            this.eventAggregator = eventAggregator;
        }

        private void BookmarkEditDialogBoxView_Disposed(object sender, EventArgs e)
        {
            Logger.Debug("BookmarkEditDialogBoxView" + this.GetHashCode().ToString() + " has been disposed");
        }

        /// <summary>
        /// Notes: We clone the existsing Bookmark and edit it. if Save is pressed then we 
        /// save it in the bookmark BookmarkUpdateEvent. No event is sent if cancelled.  
        /// </summary>
        /// <param name="bookmark"></param>
        public void Initialize(IJobBookmark bookmark)
        {
            var resources = new ComponentResourceManager(typeof(BookmarkEditDialogBoxView));
            // Clone the bookmark given as the parameters.
            this.Bookmark = (JobBookmark)bookmark.Clone();
            // Putting the new bookmark into our local binding source controls it's updates.
            this.bookmarkLabel.Text = string.Format(resources.GetString("bookmarkLabel.Text"), this.Bookmark.Position);
            // Bookmarks must be set before Initialize is called, or reading JobNumber throws.
            this.Text = string.Format(resources.GetString("$this.Text"), this.Bookmarks.JobNumber);
        }

        /// <summary>
        /// Helps the text box to update.
        /// </summary>
        public void RefreshBookmarkBindings()
        {
            // Refresh to make sure text box are displayed.
            this.bookmarkBindingSource.ResetBindings(false);
        }

        public void ShowAddEditDialog()
        {
            // Blocks until Save or Cancel closes the form. Closing a modal form does not dispose
            // it, so the same instance can be initialised and shown again.
            this.ShowDialog();
        }

        /// <summary>
        /// Tidy up and send the values in the bookmark.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void saveButton_Click(object sender, EventArgs e)
        {
            // Any failure is only logged. The finally block closes the dialog either way, so a
            // failed save closes like a cancel and publishes no event.
            try
            {
                // Normalize the carriage return.
                this.Bookmark.Text = this.Bookmark.Text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                BookmarkUpdateEvent bookmarkUpdateEvent = eventAggregator.GetEvent<BookmarkUpdateEvent>();
                if (bookmarkUpdateEvent == null)
                {
                    throw new BookmarksException("Could not get UpdateEvent from the aggregator");
                }
                // Only the edited clone is published. The bookmark in the collection stays
                // unchanged unless a subscriber copies the values across.
                bookmarkUpdateEvent.Publish(new BookmarkUpdateEventArgs(this.Bookmark));
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.OnDeleteSelectedBookmarkEvent(DeleteSelectedBookmarksEventArgs) " + ex.Message);
            }
            finally
            {
                this.Hide();
            }
        }

        internal void cancelButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        // End the dialog: closing ends its modal loop, which gives its owner back (under Mono a
        // modal form only hidden leaves the other windows disabled).
        public void Hide()
        {
            notesMemo.Focus();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookmarkEditDialogBoxView));
            this.cancelButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.bookmarkLabel = new DevExpress.XtraEditors.LabelControl();
            this.notesMemo = new DevExpress.XtraEditors.MemoEdit();
            this.bookmarkBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarkBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton1
            // 
            resources.ApplyResources(this.cancelButton1, "cancelButton1");
            this.cancelButton1.Name = "cancelButton1";
            this.cancelButton1.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // bookmarkLabel
            // 
            resources.ApplyResources(this.bookmarkLabel, "bookmarkLabel");
            this.bookmarkLabel.Name = "bookmarkLabel";
            // 
            // notesMemo
            // 
            this.notesMemo.AllowDrop = true;
            resources.ApplyResources(this.notesMemo, "notesMemo");
            this.notesMemo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bookmarkBindingSource, "Text", true));
            this.notesMemo.Name = "notesMemo";
            // 
            // BookmarkEditDialogBoxView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.notesMemo);
            this.Controls.Add(this.bookmarkLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton1);
            this.Name = "BookmarkEditDialogBoxView";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarkBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
