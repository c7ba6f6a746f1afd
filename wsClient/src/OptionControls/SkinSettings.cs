using System.Collections.Generic;
using DevExpress.XtraEditors;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// The Options dialog's page for the look (skin) of the program: a skin chosen is shown at
    /// once and kept on OK (the dialog's Cancel puts the saved one back).
    /// </summary>
    public class SkinSettings : XtraOptionsPane
    {
        private TypistSettings typistSettings;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private readonly ComboBoxEdit cboSkin;

        public SkinSettings()
        {
            cboSkin = AddSetting("Skin", new ComboBoxEdit { Name = "cboSkin" });
            cboSkin.TextChanged += (sender, e) =>
            {
                if (defaultLookAndFeel != null) defaultLookAndFeel.LookAndFeel.SkinName = cboSkin.Text;
            };
        }

        public bool InitializeControlValues(TypistSettings typistSettings, DrabeTia.Client.OptionsDialog dialog, DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel)
        {
            this.typistSettings = typistSettings;
            cboSkin.Text = defaultLookAndFeel.LookAndFeel.SkinName;
            this.defaultLookAndFeel = defaultLookAndFeel;
            IsDirty = false;
            Changed += (sender, e) => dialog.EnableApplyButton(true);
            return true;
        }

        public bool SaveSettings()
        {
            typistSettings.TypistSkin = cboSkin.Text;
            IsDirty = false;
            return true;
        }
    }
}
