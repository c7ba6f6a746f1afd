/*
 * Adds a bookmark through the shared PlaybarJob; the base class runs it only while a job is set
 * and typing, and reports any exception.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues add bookmark command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class AddBookmarkPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.AddBookmark();
        }
    }
}
