/*
 * Gives every playbar command the same guard and error handling. Execute runs the subclass's
 * InnerExecute only when CanExecute passes, and turns any exception into an error message box
 * followed by a log entry.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.Commands;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Implements a ICommand derived command that executes methods on the PlaybarJob
    /// </summary>
    /// <seealso cref="Drabetia.Dictation.Core.Commands.CommandBase" />
    public abstract class PlaybarCommandBase : CommandBase
    {
        /// <summary>Gets the playbar job.</summary>
        /// <value>The playbar job.</value>
        [XmlIgnore]
        public PlaybarJob PlaybarJob
        {
            get { return ApplicationCommands.PlaybarJob; }
        }
 
        /// <summary>
        /// Determines if command can execute.
        /// </summary>
        /// <returns>True if the command can be executed, else false.</returns>
        public override bool CanExecute()
        {
            // The && stops at a null job before currentJob is read, and any status other than
            // Typing, such as StartingJob, disables every command.
            return PlaybarJob != null && PlaybarJob.currentJob.TypingStatus == TypingStatusEnum.Typing;
        }

 
        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            try
            {
                // Execute repeats the check, so callers that skip CanExecute still get no effect
                // outside typing.
                if (!CanExecute())
                    return;

                InnerExecute();
            }
            catch (System.Exception exception)
            {
                ShowErrorMessage(exception.Message, MessageBoxButtons.OK);
                Logger.Error("Error in command " + GetType().Name, exception);
            }
        }

        /// <summary>Shows the error message as a msg box</summary>
        /// <param name="message">The message.</param>
        /// <returns>The user dialog result</returns>
        private static DialogResult ShowErrorMessage(string message, MessageBoxButtons messageBoxButtons)
        {
            // Turns the four-character text \r\n written inside a message into a real line break,
            // so "Failed\r\nRetry" is shown on two lines.
            string msg = message.Replace("\\r\\n", System.Environment.NewLine);
            var result = MessageBox.Show(msg, "Drabetia", messageBoxButtons, MessageBoxIcon.Error);

            return result;
        }


        /// <summary>Executes the inner method.</summary>
        protected abstract void InnerExecute();
    }
}
