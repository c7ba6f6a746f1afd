/*
 * Moves to the previous bookmark through the shared PlaybarJob; the base class runs it only while
 * a job is set and typing, and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues a previous bookmark command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class PreviousBookmarkPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.PreviousBookmark();
        }
    }
}
