using Drabetia.Client.Bookmarks.Models;

namespace DrabeTia.Client.Playbar.Properties
{
    /// <summary>
    /// The view of the open job's properties: its details, attachments and bookmarks.
    /// </summary>
    public interface IPropertiesView
    {
        void ShowProperties(TypistCurrentJob typistCurrentJob, PlaybarJob playbar);

        void HideProperties();

        void SaveProperties();

        IBookmarksCollection Bookmarks { get; set; }

        void RefreshBookmarkBindings();
    }
}
