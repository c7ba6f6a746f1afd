using System.Collections.Generic;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the new-job notification options (desktop alert, e-mail, sound, reminders). Its controls and their work belong to a later
    /// piece of work; the page takes part in the dialog as a page with nothing to change.
    /// </summary>
    public class NotificationSettings : XtraOptionsPane
    {
        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog, Dictionary<int, string> departments, Dictionary<int, string> authors)
        {
            return true;
        }

        public bool SaveSettings()
        {
            return true;
        }

        /// <summary>Stops a notification sound the page is playing as a sample.</summary>
        public void CancelPlaying()
        {
        }
    }
}
