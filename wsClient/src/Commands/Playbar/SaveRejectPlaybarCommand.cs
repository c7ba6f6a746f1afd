/*
 * Closes the current job through the shared PlaybarJob with SaveJobRejected as the reason; the
 * base class allows it only while typing and reports failures.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Playbar command that issues save with reject command.
    /// </summary>
    /// <seealso cref="DrabeTia.Client.Commands.Playbar.PlaybarCommandBase" />
    public class SaveRejectPlaybarCommand : PlaybarCommandBase
    {
        /// <summary>
        /// Executes the inner method.
        /// </summary>
        protected override void InnerExecute()
        {
            this.PlaybarJob.CloseJob(Constants.playbarEventReason.SaveJobRejected);
        }
    }
}
