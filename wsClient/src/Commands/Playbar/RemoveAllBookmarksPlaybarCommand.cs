/*
 * Removes all bookmarks through the shared PlaybarJob; the base class runs it only while a job is
 * set and typing, and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues the remove all bookmarks command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class RemoveAllBookmarksPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.RemoveAllBookmarks();
        }
    }
}
