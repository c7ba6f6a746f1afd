/*
 * Removes a bookmark through the shared PlaybarJob; the base class runs it only while a job is set
 * and typing, and reports any exception.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues the remove bookmark command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class RemoveBookmarkPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.RemoveBookmark();
        }
    }
}
