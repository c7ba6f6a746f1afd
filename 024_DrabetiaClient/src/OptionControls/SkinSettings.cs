using System.Collections.Generic;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the look (skin) of the program. Its controls and their work belong to a later
    /// piece of work; the page takes part in the dialog as a page with nothing to change.
    /// </summary>
    public class SkinSettings : XtraOptionsPane
    {
        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog, DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel)
        {
            return true;
        }

        public bool SaveSettings()
        {
            return true;
        }
    }
}
