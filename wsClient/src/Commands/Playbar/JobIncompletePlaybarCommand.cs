/*
 * Closes the current job through the shared PlaybarJob with JobNotComplete as the reason; the base
 * class allows it only while typing and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues job incomplete command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class JobIncompletePlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.CloseJob(Constants.playbarEventReason.JobNotComplete);
        }
    }
}
