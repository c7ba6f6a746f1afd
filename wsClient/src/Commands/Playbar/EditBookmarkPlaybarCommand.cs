/*
 * Edits a bookmark through the shared PlaybarJob; the base class runs it only while a job is set
 * and typing, and reports any exception.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues edit bookmark command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class EditBookmarkPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// InnerExecutes this instance.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.EditBookmark();
        }
    }
}
