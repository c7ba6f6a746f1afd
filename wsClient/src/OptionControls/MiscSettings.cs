/*
 * Shows a typist's miscellaneous settings in editors, tracks edits to them and writes them back.
 * InitializeControlValues stores the settings object, the options dialog and the job, then calls
 * LoadSettings, which fills the editors while loadingSettings is true. The lists of word
 * processors, templates and importers come from the dialog's AddInsManager and ImporterManager.
 * Each change handler marks the pane dirty and enables the dialog's Apply button. SaveSettings
 * copies the editor values back, applies the importer and language choices, checks the chosen
 * template manager and saves the application settings, so it depends on InitializeControlValues
 * having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrabeTia.Client.Globalization;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Resources;
using Drabetia.Client.Services.Composition;
using DrabeTia.Client.Services.DocumentManagement;
using Drabetia.Client.Services.JobImport;
using DrabeTia.Client.TemplateManager;

using DrabeTia.Libraries.Diagnostics;

using DrabeTia.Windows.Forms;
using DrabeTia.Client.OptionControls;
using Drabetia.Dictation.Core.Globalization;

namespace DrabeTia.Client.OptionControls
{
    public partial class MiscSettings : XtraOptionsPane
    {
        /// <summary>
        /// Read by LoadSettings and InitComboBoxes and written by SaveSettings and changeLanguage;
        /// it is null until InitializeControlValues sets it.
        /// </summary>
        private Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings;
        /// <summary>
        /// Supplies AddInsManager, ImporterManager and the Apply button used by EnableApplyButton.
        /// Every handler reaches it through EnableApplyButton.
        /// </summary>
        private DrabeTia.Client.OptionsDialog optionsDialog;
        private TypistCurrentJob currentJob = null;
        /// <summary>
        /// Holds the template manager matched by the most recent CheckTemplateManagerConfiguration
        /// that got past the loading check. It is null when no add-in name matched.
        /// </summary>
        private ITemplateManager thisTemplateManager = null;
        /// <summary>
        /// True while LoadSettings fills the controls. Handlers check it to skip prompts caused by
        /// programmatic changes.
        /// </summary>
        private bool loadingSettings = false;
        /// <summary>
        /// Set once the restart warning has been shown and never reset, so the warning appears at
        /// most once per pane instance.
        /// </summary>
        private bool msgboxDisplayed = false;
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public MiscSettings()
        {
            // Builds the editors and attaches the change handlers, but loads no values. The
            // editors stay empty until InitializeControlValues runs.
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public bool InitializeControlValues(
            Drabetia.Dictation.Client.Client2.TypistSettings typistSettings, 
            DrabeTia.Client.OptionsDialog dialog, 
            TypistCurrentJob job)
        {
            this.clsTypistSettings = typistSettings;
            this.optionsDialog = dialog;
            this.currentJob = job;
            
            // The fields are stored first because LoadSettings and InitComboBoxes read
            // clsTypistSettings and optionsDialog. Returns false, with the error logged, if
            // loading failed.
            return this.LoadSettings();
        }

        /// <summary>
        /// Copies the control values into clsTypistSettings, applies the importer and language
        /// choices, checks the template manager and saves the application settings. Returns false,
        /// with the error logged, if any step throws.
        /// </summary>
        public bool SaveSettings()
        {
            try
            {
                // Reads each editor's Text, which is the form LoadSettings filled through
                // GetSafeString, rather than its EditValue.
                this.clsTypistSettings.InactivityMins = Utility.GetSafeInt(this.spinEdit1.Text);
				this.clsTypistSettings.JobRecordsDownloadDays = Utility.GetSafeInt(this.spinEdit2.Text);
				this.clsTypistSettings.RefreshInterval = Utility.GetSafeInt(this.spinEdit3.Text);
				// When None is chosen, the stored value is the LangStrings.None text itself.
				this.clsTypistSettings.WordTemplate = Utility.GetSafeString(this.comboBoxEdit1.Text);
                // As with the template, choosing None stores the LangStrings.None text as the word
                // processor name.
                this.clsTypistSettings.WordProcessor = Utility.GetSafeString(this.comboBoxEdit3.Text);

                // Without an importer manager, the stored importer choice is left as it was.
                if (this.optionsDialog.ImporterManager != null)
                {
                    // Both the stored choice and the selected add-in come from the combo's text.
                    // The combo has no None entry, so this is whatever name it currently shows.
                    this.clsTypistSettings.ImporterAddIn = this.cboImporter.Text;
                    this.optionsDialog.ImporterManager.SelectAddIn(this.cboImporter.Text);
                }

                // Uses the same CultureInfoToEnglishName call that InitComboBoxes used to fill
                // cboLanguage, so an untouched combo compares equal to this value.
                string currentLanguage = CultureInfoHelper.CultureInfoToEnglishName(CultureInfo.CurrentUICulture);
                string newLanguage = this.cboLanguage.Text;

                // The language is applied only when it differs from the current UI culture,
                // compared by English name ignoring case. Saving with the language untouched never
                // rewrites Culture.
                if (currentLanguage.Equals(newLanguage, StringComparison.OrdinalIgnoreCase) == false)
                {
                    // Nothing is rolled back. If this throws, the values copied above are already
                    // on clsTypistSettings and the checkbox values below are not. IsDirty then
                    // stays true and false is returned.
                    this.changeLanguage(newLanguage);
                }

                this.clsTypistSettings.ConfirmEndJobCommands = Utility.GetSafeBool(this.checkEdit1.Checked);
                this.clsTypistSettings.AutoRefresh = Utility.GetSafeBool(this.chkAutoRefresh.Checked);
                this.clsTypistSettings.UseJobScrollbar = Utility.GetSafeBool(this.checkEdit4.Checked);
                this.clsTypistSettings.ReadingPaneDisplayed = Utility.GetSafeBool(this.checkEditShowNotes.Checked);
                this.clsTypistSettings.DisplaySRForm = Utility.GetSafeBool(this.checkShowSRForm.Checked);
                this.clsTypistSettings.MinimizeToTaskbar = Utility.GetSafeBool(this.checkMinimize.Checked);

                this.clsTypistSettings.AutoHideProperties = Utility.GetSafeBool(this.chkPropertiesAutoHide.Checked);

                // Passes displayWarning true through CheckTemplateManager. An unconfigured manager
                // gets a Yes/No prompt here, and the save continues whichever answer is given.
                this.CheckTemplateManager(this.clsTypistSettings.TypistSkin);
                // Persists the application settings. Culture is included when changeLanguage has
                // already saved it, so in that case the same value is saved a second time.
                DrabeTia.Client.Properties.Settings.Default.Save();
                // Reload rereads from the store what was just saved.
                DrabeTia.Client.Properties.Settings.Default.Reload();

                

                // Cleared only after every step has succeeded, so any exception leaves the pane
                // dirty.
                this.IsDirty = false;

                return true;
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in SaveSettings", ex);
                return false;
            }
        }

        private void changeLanguage(string selectedLanguage)
        {
            // Turns the English name shown in cboLanguage back into a culture. This is the reverse
            // of the CultureInfoToEnglishName call used when the pane loads.
            CultureInfo cultureInfo = CultureInfoHelper.GetCultureInfo(selectedLanguage);

            // Only the two-letter language code is kept. For example, English (United States) is
            // stored as "en", so a regional variant is not kept.
            DrabeTia.Client.Properties.Settings.Default.Culture = cultureInfo.TwoLetterISOLanguageName;
            DrabeTia.Client.Properties.Settings.Default.Save();

            // The typist settings get the same two-letter code as the application Culture setting,
            // so the two agree after a change.
            this.clsTypistSettings.Language = cultureInfo.TwoLetterISOLanguageName;
            // The culture is saved before it is applied. If applying throws, SaveSettings reports
            // failure although the new culture is already saved.
            CultureManager.ApplicationUICulture = cultureInfo;
        }

        /// <summary>
        /// Checks the template manager selected in comboBoxEdit1 and asks before configuring its
        /// path if it is not configured. Does nothing while settings are loading.
        /// </summary>
        public void CheckTemplateManager(string SkinName)
        {
          
            // The save path asks before configuring the template path.
            // comboBoxEdit1_SelectedIndexChanged passes false and starts the setup without asking.
            CheckTemplateManagerConfiguration(this.comboBoxEdit1.Text, true, SkinName);
        }

        #endregion

        #region Private Methods

        private bool LoadSettings()
        {
            try
            {
                // Set before any editor is touched, because the assignments below can raise change
                // handlers. CheckTemplateManagerConfiguration reads this flag and returns early
                // while it is true.
                this.loadingSettings = true;

                this.spinEdit1.Text = Utility.GetSafeString(this.clsTypistSettings.InactivityMins);
				this.spinEdit2.Text = Utility.GetSafeString(this.clsTypistSettings.JobRecordsDownloadDays);
				this.spinEdit3.Text = Utility.GetSafeString(this.clsTypistSettings.RefreshInterval);

                // The combos are filled before the checkboxes are set. If filling comboBoxEdit3
                // raises its handler and forces checkShowSRForm on, the stored DisplaySRForm
                // assigned below replaces that value.
                this.InitComboBoxes();

                this.checkEdit1.Checked = Utility.GetSafeBool(this.clsTypistSettings.ConfirmEndJobCommands);
                this.chkAutoRefresh.Checked = Utility.GetSafeBool(this.clsTypistSettings.AutoRefresh);
                this.checkEdit4.Checked = Utility.GetSafeBool(this.clsTypistSettings.UseJobScrollbar);
                this.checkEditShowNotes.Checked = Utility.GetSafeBool(this.clsTypistSettings.ReadingPaneDisplayed);
                this.checkShowSRForm.Checked = Utility.GetSafeBool(this.clsTypistSettings.DisplaySRForm);
                this.checkMinimize.Checked = Utility.GetSafeBool(this.clsTypistSettings.MinimizeToTaskbar);
                this.chkPropertiesAutoHide.Checked = Utility.GetSafeBool(this.clsTypistSettings.AutoHideProperties);

                // The refresh interval (limited to 15 to 600 in the designer) can be edited only
                // while auto refresh is on. checkEdit3_CheckedChanged keeps this in step
                // afterwards.
                this.spinEdit3.Enabled = this.chkAutoRefresh.Checked;
                // Inactivity minutes can be edited only when Timeout is zero. A non-zero Timeout
                // locks the box, though SaveSettings still copies its text.
                this.spinEdit1.Enabled = (this.clsTypistSettings.Timeout == 0) ? true : false;

                // Cleared only on the path that succeeds, just before the dirty flag is reset.
                this.loadingSettings = false;

                // Setting the controls above raises their change handlers, which mark the pane
                // dirty; this reset makes a freshly loaded pane count as unchanged.
                this.IsDirty = false;

                return true;
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in LoadSettings", ex);
                return false;
            }
        }

        /// <summary>
        /// Fills the word processor, template and importer combos from the add-ins found and
        /// preselects the stored choices. cboLanguage shows the current UI culture's English name.
        /// </summary>
        private void InitComboBoxes()
        {
            // Only the shown text is set; the items come from resources in InitializeComponent.
            // The language itself changes only in SaveSettings.
            this.cboLanguage.Text = CultureInfoHelper.CultureInfoToEnglishName(CultureInfo.CurrentUICulture);

            // Only Metadata.Name is read, so the word processor add-ins are listed without being
            // created.
            string[] wordProcessorNames = this.optionsDialog.AddInsManager.FindAddIns<IDocumentManager>()
                .Select(addIn => addIn.Metadata.Name)
                .ToArray();

            // This stored name is compared exactly, with case, against each add-in name in the
            // loop below.
            string wordProcessor = Utility.GetSafeString(this.clsTypistSettings.WordProcessor);

            // None goes in first so it sits at index 0 and stays selected when the stored word
            // processor matches no add-in name.
            this.comboBoxEdit3.Properties.Items.Add(LangStrings.None);
            this.comboBoxEdit3.Text = LangStrings.None;

            foreach (string name in wordProcessorNames)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    this.comboBoxEdit3.Properties.Items.Add(name);

                    // Case-sensitive match, so a stored name that differs only in case leaves None
                    // selected. Add-ins with an empty name are never listed.
                    if (name.Equals(wordProcessor))
                    {
                        this.comboBoxEdit3.Text = wordProcessor;
                    }
                }
            }

            string[] templateNames = this.optionsDialog.AddInsManager.FindAddIns<ITemplateManager>()
                .Select(addIn => addIn.Metadata.Name)
                .ToArray();

            // The template combo is filled the same way as the word processor combo. For example,
            // after saving with None, WordTemplate holds the LangStrings.None text, which matches
            // no add-in name, so None stays selected.
            string template = Utility.GetSafeString(this.clsTypistSettings.WordTemplate);

            this.comboBoxEdit1.Properties.Items.Add(LangStrings.None);
            this.comboBoxEdit1.Text = LangStrings.None;

            foreach (string name in templateNames)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    this.comboBoxEdit1.Properties.Items.Add(name);

                    if (name.Equals(template))
                    {
                        this.comboBoxEdit1.Text = template;
                    }
                }
            }

            // Without permission to import, or without an importer manager, the combo stays
            // disabled and unfilled.
            if (this.clsTypistSettings.AllowedToImportJobs == false || this.optionsDialog.ImporterManager == null)
            {
                // Returning here skips reading ImporterAddIn, so the combo keeps the state it was
                // given in InitializeComponent.
                this.cboImporter.Enabled = false;
                return;
            }

            // Only Metadata is read below, so listing the importers creates none of them.
            IEnumerable<Lazy<IImporter, IAddInMetaData>> importerAddIns = this.optionsDialog.ImporterManager.AddIns;
            // SaveSettings writes this back from the combo's text, so it holds an importer name as
            // shown in the list.
            string clientAddInName = this.clsTypistSettings.ImporterAddIn;

            // An empty stored name leaves the combo text as it was.
            if (!string.IsNullOrEmpty(clientAddInName))
            {
                this.cboImporter.Text = clientAddInName;
            }

            // The list is cleared before it is refilled, unlike the other two combos. The text set
            // just above is kept even if it matches no listed importer.
            this.cboImporter.Properties.Items.Clear();

            foreach (Lazy<IImporter, IAddInMetaData> value in importerAddIns)
            {
                // Unlike the other combos, there is no None entry and no filter for empty names:
                // every importer in ImporterManager.AddIns is listed.
                this.cboImporter.Properties.Items.Add(value.Metadata.Name);
            }
        }

        /// <summary>
        /// The common end point of every change handler: it marks the pane dirty and passes the
        /// request on to the options dialog.
        /// </summary>
        private void EnableApplyButton(bool value)
        {
            // IsDirty is set whatever value is passed.
            this.IsDirty = true;
            // Every caller in this class passes true.
            this.optionsDialog.EnableApplyButton(value);
        }

        private void CheckTemplateManagerConfiguration(string templateName, bool displayWarning, string skinName)
        {
            try
            {
                // Returns early while LoadSettings fills the controls. Setting comboBoxEdit1.Text
                // there raises SelectedIndexChanged, which would otherwise start template path
                // setup before the typist chose anything.
                if (this.loadingSettings)
                {
                    return;
                }

                // Reset first, so a template name that matches no add-in, such as None, leaves the
                // field null.
                this.thisTemplateManager = null;

                // The add-ins are looked up again on each call rather than reusing the list that
                // InitComboBoxes built.
                IEnumerable<Lazy<ITemplateManager, IAddInMetaData>> templateManagers = this.optionsDialog.AddInsManager.FindAddIns<ITemplateManager>();

                foreach (Lazy<ITemplateManager, IAddInMetaData> value in templateManagers)
                {
                    // This name match ignores case, unlike the preselection in InitComboBoxes.
                    // Every add-in is checked; if several match, thisTemplateManager ends up
                    // holding the last one.
                    if (value.Metadata.Name.Equals(templateName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Reading Value creates the MEF export, so only managers whose name
                        // matches are instantiated; the others are inspected through Metadata
                        // alone.
                        this.thisTemplateManager = value.Value;

                        // Managers that are already configured need no action, so neither the
                        // prompt nor the path setup runs for them.
                        if (!this.thisTemplateManager.IsConfigured)
                        {
                            // On save the typist is asked first and may decline; on a selection
                            // change the path setup starts without asking.
                            if (displayWarning)
                            {
                                // Only a Yes answer configures the path. No closes the prompt and
                                // leaves the manager unconfigured.
                                DialogResult dr = MessageBox.Show(LangStrings.TemplatePathNotConfiguredPrompt, "Drabetia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                if (dr == DialogResult.Yes)
                                {
                                    this.thisTemplateManager.ConfigureTemplatePath(skinName);
                                }
                            }
                            else
                            {
                                this.thisTemplateManager.ConfigureTemplatePath(skinName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so SaveSettings still goes on to save the
                // application settings.
                Logger.Warning("Error in CheckTemplateManagerConfiguration", ex);
            }
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Wired to checkEdit1, which holds ConfirmEndJobCommands. Like the other handlers, it logs
        /// any exception from EnableApplyButton instead of letting it escape the control's event.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in checkEdit1_CheckedChanged", ex);
            }
        }

        private void CheckEdit2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in CheckEdit2_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Wired to chkAutoRefresh in InitializeComponent, despite its name.
        /// </summary>
        private void checkEdit3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Applies the same rule LoadSettings sets up: the refresh interval can be edited
                // only while auto refresh is checked.
                this.spinEdit3.Enabled = this.chkAutoRefresh.Checked;

                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in checkEdit3_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Wired to checkEdit4, which holds UseJobScrollbar.
        /// </summary>
        private void checkEdit4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in checkEdit4_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Wired to checkEditShowNotes, which holds ReadingPaneDisplayed.
        /// </summary>
        private void checkEditShowNotes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in checkEditShowNotes_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Marks the pane dirty before the template check. If the check throws, its own catch logs
        /// the error, so the Apply button is already enabled.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
                // displayWarning false means picking an unconfigured template starts path setup
                // for the typist's skin straight away. While LoadSettings runs, the loading flag
                // stops this.
                this.CheckTemplateManagerConfiguration(this.comboBoxEdit1.Text, false, this.clsTypistSettings.TypistSkin);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in comboBoxEdit1_SelectedIndexChanged", ex);
            }
        }

        private void comboBoxEdit3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is always LangStrings.None, because InitComboBoxes adds it before any
                // add-in name. With any word processor chosen, the SR form option is forced on and
                // locked; only None leaves it to the typist.
                if (this.comboBoxEdit3.SelectedIndex == 0)
                {
                    this.checkShowSRForm.Enabled = true;
                }
                else
                {
                    // Setting Checked raises checkShowSRForm_CheckedChanged, which also marks the
                    // pane dirty.
                    this.checkShowSRForm.Checked = true;
                    this.checkShowSRForm.Enabled = false;
                }

                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in comboBoxEdit3_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// Wired to cboLanguage's SelectedIndexChanged. It only marks the pane dirty; the culture
        /// is applied later in SaveSettings.
        /// </summary>
        private void comboBoxEdit4_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in comboBoxEdit4_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// Wired to spinEdit1, the inactivity minutes editor, which accepts values up to 99.
        /// </summary>
        private void spinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in spinEdit1_EditValueChanged", ex);
            }
        }

        /// <summary>
        /// Wired to spinEdit2, the job record download days editor, which accepts values up to 999.
        /// </summary>
        private void spinEdit2_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in spinEdit2_EditValueChanged", ex);
            }
        }

        /// <summary>
        /// Wired to spinEdit3, the refresh interval editor.
        /// </summary>
        private void spinEdit3_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in spinEdit3_EditValueChanged", ex);
            }
        }

        /// <summary>
        /// Also raised when comboBoxEdit3_SelectedIndexChanged forces this box on after a word
        /// processor is chosen.
        /// </summary>
        private void checkShowSRForm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning(ex);
            }
        }

        /// <summary>
        /// Wired to checkMinimize, which holds MinimizeToTaskbar.
        /// </summary>
        private void checkMinimize_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning(ex);
            }
        }

        /// <summary>
        /// Wired to chkPropertiesAutoHide, which holds AutoHideProperties.
        /// </summary>
        private void chkPropertiesAutoHide_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in chkPropertiesAutoHide_CheckedChanged", ex);
            }
        }

        private void SyncSRTextIDX_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);
            }
            catch (Exception ex)
            {
                Logger.Warning("Error in SyncSRTextIDX_CheckedChanged", ex);
            }
        }

        private void checkSpellChecker_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.EnableApplyButton(true);

                // The warning is never shown during loading.
                if (!this.loadingSettings && !this.msgboxDisplayed)
                {
                    this.msgboxDisplayed = true;

                    MessageBox.Show(LangStrings.SpeechRecognitionRestartRequired, "Drabetia",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            catch (Exception ex)
            {
                Logger.Warning("Error in checkSpellChecker_CheckedChanged", ex);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, not when called from a
            // finalizer; the base class then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiscSettings));
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
            this.cboLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit3 = new DevExpress.XtraEditors.SpinEdit();
            this.chkAutoRefresh = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditShowNotes = new DevExpress.XtraEditors.CheckEdit();
            this.checkShowSRForm = new DevExpress.XtraEditors.CheckEdit();
            this.checkMinimize = new DevExpress.XtraEditors.CheckEdit();
            this.lblImporter = new DevExpress.XtraEditors.LabelControl();
            this.cboImporter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkPropertiesAutoHide = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowSRForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMinimize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImporter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPropertiesAutoHide.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEdit2
            // 
            resources.ApplyResources(this.spinEdit2, "spinEdit2");
            this.spinEdit2.Name = "spinEdit2";
            this.spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit2.Properties.IsFloatValue = false;
            this.spinEdit2.Properties.Mask.EditMask = resources.GetString("spinEdit2.Properties.Mask.EditMask");
            this.spinEdit2.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinEdit2.Properties.ValidateOnEnterKey = true;
            this.spinEdit2.EditValueChanged += new System.EventHandler(this.spinEdit2_EditValueChanged);
            // 
            // spinEdit1
            // 
            resources.ApplyResources(this.spinEdit1, "spinEdit1");
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit1.Properties.IsFloatValue = false;
            this.spinEdit1.Properties.Mask.EditMask = resources.GetString("spinEdit1.Properties.Mask.EditMask");
            this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinEdit1.Properties.ValidateOnEnterKey = true;
            this.spinEdit1.EditValueChanged += new System.EventHandler(this.spinEdit1_EditValueChanged);
            // 
            // checkEdit4
            // 
            resources.ApplyResources(this.checkEdit4, "checkEdit4");
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
            this.checkEdit4.CheckedChanged += new System.EventHandler(this.checkEdit4_CheckedChanged);
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cboLanguage
            // 
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLanguage.Properties.Buttons"))))});
            this.cboLanguage.Properties.Items.AddRange(new object[] {
            resources.GetString("cboLanguage.Properties.Items"),
            resources.GetString("cboLanguage.Properties.Items1"),
            resources.GetString("cboLanguage.Properties.Items2"),
            resources.GetString("cboLanguage.Properties.Items3"),
            resources.GetString("cboLanguage.Properties.Items4"),
            resources.GetString("cboLanguage.Properties.Items5"),
            resources.GetString("cboLanguage.Properties.Items6")});
            this.cboLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit4_SelectedIndexChanged);
            // 
            // comboBoxEdit3
            // 
            resources.ApplyResources(this.comboBoxEdit3, "comboBoxEdit3");
            this.comboBoxEdit3.Name = "comboBoxEdit3";
            this.comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit3.Properties.Buttons"))))});
            this.comboBoxEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit3.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit3_SelectedIndexChanged);
            // 
            // checkEdit1
            // 
            resources.ApplyResources(this.checkEdit1, "checkEdit1");
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblTitle.Appearance.Font")));
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // spinEdit3
            // 
            resources.ApplyResources(this.spinEdit3, "spinEdit3");
            this.spinEdit3.Name = "spinEdit3";
            this.spinEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit3.Properties.IsFloatValue = false;
            this.spinEdit3.Properties.Mask.EditMask = resources.GetString("spinEdit3.Properties.Mask.EditMask");
            this.spinEdit3.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinEdit3.Properties.MinValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.spinEdit3.Properties.ValidateOnEnterKey = true;
            this.spinEdit3.EditValueChanged += new System.EventHandler(this.spinEdit3_EditValueChanged);
            // 
            // chkAutoRefresh
            // 
            resources.ApplyResources(this.chkAutoRefresh, "chkAutoRefresh");
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.Properties.Caption = resources.GetString("chkAutoRefresh.Properties.Caption");
            this.chkAutoRefresh.CheckedChanged += new System.EventHandler(this.checkEdit3_CheckedChanged);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // checkEditShowNotes
            // 
            resources.ApplyResources(this.checkEditShowNotes, "checkEditShowNotes");
            this.checkEditShowNotes.Name = "checkEditShowNotes";
            this.checkEditShowNotes.Properties.Caption = resources.GetString("checkEditShowNotes.Properties.Caption");
            this.checkEditShowNotes.CheckedChanged += new System.EventHandler(this.checkEditShowNotes_CheckedChanged);
            // 
            // checkShowSRForm
            // 
            resources.ApplyResources(this.checkShowSRForm, "checkShowSRForm");
            this.checkShowSRForm.Name = "checkShowSRForm";
            this.checkShowSRForm.Properties.Caption = resources.GetString("checkShowSRForm.Properties.Caption");
            this.checkShowSRForm.CheckedChanged += new System.EventHandler(this.checkShowSRForm_CheckedChanged);
            // 
            // checkMinimize
            // 
            resources.ApplyResources(this.checkMinimize, "checkMinimize");
            this.checkMinimize.Name = "checkMinimize";
            this.checkMinimize.Properties.Caption = resources.GetString("checkMinimize.Properties.Caption");
            this.checkMinimize.CheckedChanged += new System.EventHandler(this.checkMinimize_CheckedChanged);
            // 
            // lblImporter
            // 
            resources.ApplyResources(this.lblImporter, "lblImporter");
            this.lblImporter.Name = "lblImporter";
            // 
            // cboImporter
            // 
            resources.ApplyResources(this.cboImporter, "cboImporter");
            this.cboImporter.Name = "cboImporter";
            this.cboImporter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboImporter.Properties.Buttons"))))});
            this.cboImporter.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // chkPropertiesAutoHide
            // 
            resources.ApplyResources(this.chkPropertiesAutoHide, "chkPropertiesAutoHide");
            this.chkPropertiesAutoHide.Name = "chkPropertiesAutoHide";
            this.chkPropertiesAutoHide.Properties.Caption = resources.GetString("chkPropertiesAutoHide.Properties.Caption");
            this.chkPropertiesAutoHide.CheckedChanged += new System.EventHandler(this.chkPropertiesAutoHide_CheckedChanged);
            // 
            // MiscSettings
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.BackColor")));
            this.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.BackColor2")));
            this.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.BorderColor")));
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.ForeColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseBorderColor = true;
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkPropertiesAutoHide);
            this.Controls.Add(this.checkMinimize);
            this.Controls.Add(this.checkShowSRForm);
            this.Controls.Add(this.checkEditShowNotes);
            this.Controls.Add(this.cboImporter);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.lblImporter);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.spinEdit3);
            this.Controls.Add(this.chkAutoRefresh);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.spinEdit2);
            this.Controls.Add(this.spinEdit1);
            this.Controls.Add(this.checkEdit4);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.comboBoxEdit3);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            ((DevExpress.LookAndFeel.UserLookAndFeel)(this.LookAndFeel)).Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "MiscSettings";
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowSRForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMinimize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImporter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPropertiesAutoHide.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds JobRecordsDownloadDays. InitializeComponent sets a maximum of 999 and whole
        /// numbers only, since IsFloatValue is false.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        /// <summary>
        /// Holds InactivityMins, up to 99 and whole numbers only. LoadSettings locks it whenever
        /// Timeout is non-zero.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        /// <summary>
        /// Holds UseJobScrollbar.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.LabelControl lblLanguage;
        /// <summary>
        /// Its seven items come from resources, and its text editor is disabled, so the typist can
        /// only pick one of those entries.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cboLanguage;
        /// <summary>
        /// Holds the word processor name. The text editor is disabled and None is always at index
        /// 0, which comboBoxEdit3_SelectedIndexChanged relies on.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit3;
        /// <summary>
        /// Holds ConfirmEndJobCommands.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        /// <summary>
        /// Holds RefreshInterval. It is enabled only while chkAutoRefresh is checked.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit3;
        private DevExpress.XtraEditors.CheckEdit chkAutoRefresh;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Holds the template name that CheckTemplateManagerConfiguration looks up. Unlike
        /// cboLanguage and comboBoxEdit3, its TextEditStyle is left at the default.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEditShowNotes;
        /// <summary>
        /// Holds DisplaySRForm. It is forced on and disabled whenever comboBoxEdit3 shows anything
        /// other than None.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkShowSRForm;
        private DevExpress.XtraEditors.CheckEdit checkMinimize;
        private DevExpress.XtraEditors.LabelControl lblImporter;
        /// <summary>
        /// Filled only when importing is allowed and an importer manager exists; otherwise
        /// InitComboBoxes disables it.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cboImporter;
        private DevExpress.XtraEditors.CheckEdit chkPropertiesAutoHide;
    }
}
