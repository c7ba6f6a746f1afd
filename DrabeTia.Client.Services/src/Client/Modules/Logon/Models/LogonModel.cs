using Drabetia.Dictation.Core.Commands;
using Drabetia.Dictation.Core.Views;

namespace Drabetia.Client.Modules.Logon.Models
{
    /// <summary>
    /// Describes a logon command.
    /// </summary>
    public class LogonModel
    {
        /// <summary>
        /// Gets or sets the username for the attempted logon.
        /// </summary>
        public string Username
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the password for the attempted logon.
        /// </summary>
        public string Password
        {
            // Held as plain text in memory for as long as the model lives.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether to logon to work offline or not.
        /// </summary>
        public bool WorkOffline
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether to save the password when logging on.
        /// </summary>
        public bool SavePassword
        {
            // Only records the choice; storing the password is up to whoever reads this flag.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dialog result from the diaolg used to login.
        /// </summary>
        public DialogResult DialogResult
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of logon retries.
        /// </summary>
        public int LogonRetries
        {
            // No limit is enforced here; whoever increments this decides when to stop retrying.
            get;
            set;
        }
                
        /// <summary>
        /// Gets or sets the command to execute when the user selects the OK button.
        /// </summary>
        public ICommand OKCommand { get; set; }
    }
}
