/*
 * Moves to the end through the shared PlaybarJob; the base class runs it only while a job is set
 * and typing, and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues go to end command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class GotoEndPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.GotoEnd();
        }
    }
}
