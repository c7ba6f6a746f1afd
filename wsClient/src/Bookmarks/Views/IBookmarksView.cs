using Drabetia.Client.Bookmarks.Models;

namespace Drabetia.Client.Bookmarks.views
{
    /// <summary>
    /// A view that shows a job's bookmarks.
    /// </summary>
    public interface IBookmarksView
    {
    }

    /// <summary>
    /// The dialog that adds or edits one bookmark.
    /// </summary>
    public interface IBookmarkEditDialogBoxView
    {
        IBookmarksCollection Bookmarks { get; set; }
        void Initialize(IJobBookmark bookmark);
        void ShowAddEditDialog();
    }
}
