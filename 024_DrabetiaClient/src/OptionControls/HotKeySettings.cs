using System.ComponentModel;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the global hot keys. Its controls and their work belong to a
    /// later piece of work; the page takes part in the dialog as a page with nothing to change.
    /// </summary>
    public class HotKeySettings : XtraOptionsPane
    {
        public HotKeySettings(IContainer container)
        {
            container?.Add(this);
        }

        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog)
        {
            return true;
        }

        public bool SaveSettings()
        {
            return true;
        }
    }
}
