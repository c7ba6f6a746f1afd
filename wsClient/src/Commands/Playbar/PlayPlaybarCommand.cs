/*
 * Calls PlayToggle on the shared PlaybarJob; the base class runs it only while a job is set and
 * typing, and reports any exception.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues a play command
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class PlayPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            PlaybarJob.PlayToggle();
        }
    }
}
