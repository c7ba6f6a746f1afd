/*
 * Closes the current job through the shared PlaybarJob with JobComplete as the reason; the base
 * class allows it only while typing and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues job complete command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class JobCompletePlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.CloseJob(Constants.playbarEventReason.JobComplete);
        }
    }
}
