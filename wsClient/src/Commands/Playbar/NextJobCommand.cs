/*
 * Closes the current job through the shared PlaybarJob with NextJobRequested as the reason; the
 * base class allows it only while typing and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues a next job command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class NextJobCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.CloseJob(Constants.playbarEventReason.NextJobRequested);
        }
    }
}
