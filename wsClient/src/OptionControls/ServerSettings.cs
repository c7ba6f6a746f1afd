/*
 * Builds an options page with two text boxes for the server and import addresses and copies them
 * to and from a TypistSettings object; InitializeControlValues must run before SaveSettings
 * because it stores the object that SaveSettings writes to.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the server options: the address of the dictation server and
    /// of the import service.
    /// </summary>
    public class ServerSettings : XtraOptionsPane
    {
        private TypistSettings typistSettings;
        private readonly TextEdit txtServerUrl;
        private readonly TextEdit txtImportUrl;

        public ServerSettings()
        {
            txtServerUrl = AddSetting("Server address", new TextEdit { Name = "txtServerUrl" });
            txtImportUrl = AddSetting("Import address", new TextEdit { Name = "txtImportUrl" });
        }

        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog)
        {
            this.typistSettings = typistSettings;
            txtServerUrl.Text = typistSettings.DrabeTiaURL;
            txtImportUrl.Text = typistSettings.ImportURL;
            IsDirty = false;
            // Attached after the text boxes are filled, so loading the addresses never enables
            // Apply through this handler.
            Changed += (sender, e) => dialog.EnableApplyButton(true);
            return true;
        }

        public bool SaveSettings()
        {
            // An address typed with leading or trailing spaces is stored without them.
            typistSettings.DrabeTiaURL = txtServerUrl.Text.Trim();
            typistSettings.ImportURL = txtImportUrl.Text.Trim();
            IsDirty = false;
            return true;
        }
    }
}
