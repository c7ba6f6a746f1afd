namespace Drabetia.Client.Bookmarks.Controllers
{
    /// <summary>
    /// Keeps a job's bookmarks in step between the audio, the properties view and the bookmark file.
    /// </summary>
    public interface IBookmarksController
    {
    }
}
