/*
 * Shows a typist's settings on seven pages in a searchable card view, fills every page from the
 * shared TypistSettings when the dialog is built, and writes them back on OK or Apply. If loading
 * fails, construction still finishes but loadFailed is set, and the Load handler closes the form
 * right after announcing that it opened. Pages report edits through EnableApplyButton, which
 * ignores them until loading has finished. Saving goes through the pages one by one and then hands
 * the edited device mappings to hardwareEvents1. Cancel stops the notification preview and resets
 * the skin. Opening and closing each fire an integration event on the main form.
 */
#region Namespaces

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTreeList;
using DrabeTia.Client.InputDevice;
using DrabeTia.Client.OptionControls;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Libraries.Diagnostics;
using LangStrings = DrabeTia.Client.Resources.LangStrings;
using NLog;
using DrabeTia.Client.Importer.Manager;
using DrabeTia.Client.Resources;
using DevExpress.LookAndFeel;
using DrabeTia.Client.Properties;
using Drabetia.Dictation.Client.Client2;

#endregion Namespaces

namespace DrabeTia.Client
{
  #region Types

  public class OptionsDialog : XtraForm
  {
    #region Fields

    /// <summary>
    /// Every page reads this at load, and Cancel reads its TypistSkin to restore the look and feel.
    /// </summary>
    private TypistSettings clsTypistSettings;
    /// <summary>
    /// Passed only to the notification page, together with authors.
    /// </summary>
    private Dictionary<int, string> depts;
    private Dictionary<int, string> authors;
    private bool formLoaded;
    /// <summary>
    /// Set by the constructor when LoadSettings fails; OptionsDialog_Load checks it and closes the
    /// form.
    /// </summary>
    private bool loadFailed;
    /// <summary>
    /// The application's live look-and-feel, handed to the skin page; Cancel writes the saved skin
    /// name back onto it.
    /// </summary>
    private readonly DefaultLookAndFeel defaultLookAndFeel;
    private DrabeTia.Client.TypistCurrentJob currentJob;
    /// <summary>
    /// Supplies the device mappings and device manager to the hardware page at load, and receives a
    /// new mapping set on a successful save.
    /// </summary>
    private DrabeTia.Client.HardwareEvents hardwareEvents1;
    private readonly ImporterManager importerManager;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// The fields must be assigned before LoadSettings runs, because it passes them to the pages.
    /// </summary>
    public OptionsDialog(IContainer container, TypistSettings clsTypistSettings, DefaultLookAndFeel defaultLookAndFeel, TypistCurrentJob currentJob, DrabeTia.Client.HardwareEvents hardwareEvents1, ImporterManager importerManager, AddInsManager addInsManager, Dictionary<int, string> depts, Dictionary<int, string> authors)
    {
      this.AddInsManager = addInsManager;

      // Adding the dialog to the caller's container ties the dialog's disposal to that container.
      container.Add(this);

      // InitializeComponent configures hotKeySettings but never constructs it, so it must exist
      // before that call or the designer code throws on a null field.
      hotKeySettings = new HotKeySettings(container);

      InitializeComponent();

      // The search box is wired here, in code, and not in InitializeComponent.
      txtSearch.EditValueChanged += txtSearch_EditValueChanged;

      this.clsTypistSettings = clsTypistSettings;
      this.depts = depts;
      this.authors = authors;
      this.defaultLookAndFeel = defaultLookAndFeel;
      this.currentJob = currentJob;
      this.hardwareEvents1 = hardwareEvents1;
      this.importerManager = importerManager;
      // Reading Handle forces skinSettings1 to create its window handle before LoadSettings runs.
      var handle = skinSettings1.Handle;

      // A failed load does not throw, so the caller still gets a dialog, which closes itself in
      // OptionsDialog_Load.
      if (!LoadSettings())
      {
        MessageBox.Show(
          LangStrings.UnableToLoadTypistSettingsError,
          "Drabetia",
          MessageBoxButtons.OK, 
          MessageBoxIcon.Exclamation);
        loadFailed = true;
      }
    }

    #endregion Constructors

    #region Properties

    public AddInsManager AddInsManager { get; set; }

    public TypistCurrentJob CurrentJob
    {
      get { return currentJob; }
      set { currentJob = value; }
    }

    public ImporterManager ImporterManager => importerManager;

    #endregion Properties

    #region Methods

    private void deviceActionMappingControl1_MappingsChanged(object sender, EventArgs e)
    {
      EnableApplyButton(true);
    }

    public void EnableApplyButton(bool value)
    {
      // formLoaded turns true only at the end of a successful LoadSettings, so change events
      // raised while the pages fill their controls never enable Apply.
      if (!formLoaded) return;
      btnApply.Enabled = value;
    }

    private bool LoadSettings()
    {
      // Pages load in a fixed order and the first false stops the rest, so later pages stay
      // unfilled and formLoaded stays false.
      if (!miscSettings1.InitializeControlValues(clsTypistSettings, this, currentJob)) return false;
      if (!notificationSettings1.InitializeControlValues(clsTypistSettings, this, depts, authors)) return false;
      if (!playbackSettings1.InitializeControlValues(clsTypistSettings, this)) return false;
      if (!serverSettings1.InitializeControlValues(clsTypistSettings, this)) return false;
      if (!skinSettings1.InitializeControlValues(clsTypistSettings, this, defaultLookAndFeel)) return false;
      if (!hotKeySettings.InitializeControlValues(clsTypistSettings, this)) return false;
      // A null mapping set gives the control an empty DeviceActionMappingSet, so it always has one
      // to edit.
      if (hardwareEvents1.ActionMappingSet == null)
      {
        hardwareOptionsControl1.deviceActionMappingControl1.Mappings = new DeviceActionMappingSet();
      }
      else
      {
        hardwareOptionsControl1.deviceActionMappingControl1.Mappings = new DeviceActionMappingSet(hardwareEvents1.ActionMappingSet);
      }

      // The mapping control uses the same device manager that hardwareEvents1 holds.
      hardwareOptionsControl1.deviceActionMappingControl1.deviceManager = hardwareEvents1.HardwareDeviceManager;
      // Subscribed after Mappings is assigned; any event before formLoaded is set is ignored
      // anyway.
      hardwareOptionsControl1.deviceActionMappingControl1.MappingsChanged += deviceActionMappingControl1_MappingsChanged;
      formLoaded = true;
      return true;
    }

    /// <summary>
    /// Pages save in a fixed order and the first failure stops the rest, so pages before it stay
    /// saved while later ones do not.
    /// </summary>
    private bool SaveSettings()
    {
      if (!miscSettings1.SaveSettings()) return false;
      if (!notificationSettings1.SaveSettings()) return false;
      if (!playbackSettings1.SaveSettings()) return false;
      if (!serverSettings1.SaveSettings()) return false;
      if (!skinSettings1.SaveSettings()) return false;
      if (!hotKeySettings.SaveSettings()) return false;
      // The hardware page is checked before it saves; if CheckSettings fails, nothing is saved
      // from it and the mappings are not handed over.
      if (hardwareOptionsControl1.CheckSettings())
      {
        hardwareOptionsControl1.SaveSettings();
      }
      else
      {
        return false;
      }
      // hardwareEvents1 takes the edited mappings only after every page, including the hardware
      // check, has saved.
      hardwareEvents1.ActionMappingSet = new DeviceActionMappingSet(hardwareOptionsControl1.deviceActionMappingControl1.Mappings);
      return true;
    }

    private void txtSearch_EditValueChanged(object sender, EventArgs e)
    {
      // Each edit narrows the cards to those that match the current search text.
      optionsCardView1.Filter(txtSearch.SearchText);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // If a child control fails validation, the method returns before any page saves.
      if (!optionsCardView1.ValidateChildren()) return;
      // On a failed save the message is shown and the dialog still closes, so pages that saved
      // before the failure keep their new values.
      if (!SaveSettings())
        MessageBox.Show(
          LangStrings.ErrorSavingOptions,
          "Drabetia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Exclamation);

      Close();
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
      // Apply greys out only after a successful save; on failure it stays enabled so the user can
      // retry.
      if (SaveSettings())
      {
        btnApply.Enabled = false;
        // Focus moves to OK because the button that had it has just been disabled.
        btnOK.Focus();
      }
      else
      {
        MessageBox.Show(
          LangStrings.ErrorSavingOptions,
          "Drabetia",
          MessageBoxButtons.OK,
          MessageBoxIcon.Exclamation);
      }
    }

    /// <summary>
    /// btnCancel has CausesValidation false, so Cancel works even while a page holds an invalid
    /// value.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // if we are still previewing beeps stop him
      notificationSettings1.CancelPlaying();
      miscSettings1.CheckTemplateManager(clsTypistSettings.TypistSkin);
      // A skin previewed on the skin page may already be live on defaultLookAndFeel, so Cancel
      // puts back the saved skin, and only when the names differ.
      if (defaultLookAndFeel.LookAndFeel.SkinName != Utility.GetSafeString(clsTypistSettings.TypistSkin))
        defaultLookAndFeel.LookAndFeel.SkinName = Utility.GetSafeString(clsTypistSettings.TypistSkin);

      Close();
    }

    private void OptionsDialog_Load(object sender, EventArgs e)
    {
      // The integration event pairs with OptionWindowClosed in OptionsDialog_FormClosed.
      this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.OptionWindowOpened, "");
      // Closing here comes after the opened event has fired, so OptionsDialog_FormClosed still
      // sends the matching closed event.
      if (loadFailed) Close();
    }

    private void OptionsDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
      this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.OptionWindowClosed, "");
    }

    protected override void Dispose(bool disposing)
    {
      // components holds the designer-created parts, such as the validation provider, card view
      // and hardware control, and disposing them here releases them together with the form.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Methods

    #region Method declarations

    /// <summary>
    /// Builds the layout. The card order is playback, notification, misc, server, hardware, skin,
    /// hot keys, which differs from the order in which LoadSettings and SaveSettings visit the
    /// pages. The Cancel and OK buttons carry dialog results, Cancel skips validation, and the
    /// form's Load and FormClosed events go to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
      this.btnCancel = new global::DevExpress.XtraEditors.SimpleButton();
      this.btnOK = new global::DevExpress.XtraEditors.SimpleButton();
      this.btnApply = new global::DevExpress.XtraEditors.SimpleButton();
      this.dxValidationProvider1 = new global::DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
      this.panelControl1 = new global::DevExpress.XtraEditors.PanelControl();
      this.optionsCardView1 = new DrabeTia.Windows.Forms.OptionCardView(this.components);
      this.optionView1 = new DrabeTia.Windows.Forms.OptionView();
      this.playbackSettings1 = new DrabeTia.Client.OptionControls.PlaybackSettings();
      this.optionView3 = new DrabeTia.Windows.Forms.OptionView();
      this.notificationSettings1 = new DrabeTia.Client.OptionControls.NotificationSettings();
      this.optionView2 = new DrabeTia.Windows.Forms.OptionView();
      this.miscSettings1 = new DrabeTia.Client.OptionControls.MiscSettings();
      this.optionView4 = new DrabeTia.Windows.Forms.OptionView();
      this.serverSettings1 = new DrabeTia.Client.OptionControls.ServerSettings();
      this.optionView7 = new DrabeTia.Windows.Forms.OptionView();
      this.hardwareOptionsControl1 = new DrabeTia.Client.OptionControls.HardwareOptionsControl(this.components);
      this.optionView6 = new DrabeTia.Windows.Forms.OptionView();
      this.skinSettings1 = new DrabeTia.Client.OptionControls.SkinSettings();
      this.optionViewHotKeys = new DrabeTia.Windows.Forms.OptionView();
      this.panelControl2 = new global::DevExpress.XtraEditors.PanelControl();
      this.txtSearch = new DrabeTia.Windows.Forms.SearchTextEdit();
      ((global::System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.optionsCardView1)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.CausesValidation = false;
      this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
      // 
      // btnApply
      // 
      resources.ApplyResources(this.btnApply, "btnApply");
      this.btnApply.Name = "btnApply";
      this.btnApply.Click += new global::System.EventHandler(this.btnApply_Click);
      // 
      // dxValidationProvider1
      // 
      this.dxValidationProvider1.ValidationMode = global::DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
      // 
      // panelControl1
      // 
      this.panelControl1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
      this.panelControl1.Appearance.Options.UseBackColor = true;
      this.panelControl1.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.btnApply);
      this.panelControl1.Controls.Add(this.btnCancel);
      this.panelControl1.Controls.Add(this.btnOK);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.panelControl1.Name = "panelControl1";
      // 
      // optionsCardView1
      // 
      this.optionsCardView1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("optionsCardView1.Appearance.BackColor")));
      this.optionsCardView1.Appearance.Options.UseBackColor = true;
      this.optionsCardView1.AutoValidate = global::System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      resources.ApplyResources(this.optionsCardView1, "optionsCardView1");
      this.optionsCardView1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.optionsCardView1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.optionsCardView1.Name = "optionsCardView1";
      this.optionsCardView1.OptionViews.Add(this.optionView1);
      this.optionsCardView1.OptionViews.Add(this.optionView3);
      this.optionsCardView1.OptionViews.Add(this.optionView2);
      this.optionsCardView1.OptionViews.Add(this.optionView4);
      this.optionsCardView1.OptionViews.Add(this.optionView7);
      this.optionsCardView1.OptionViews.Add(this.optionView6);
      this.optionsCardView1.OptionViews.Add(this.optionViewHotKeys);
      this.optionsCardView1.SelectedCard = null;
      // 
      // optionView1
      // 
      resources.ApplyResources(this.optionView1, "optionView1");
      this.optionView1.Enabled = true;
      this.optionView1.Name = "optionView1";
      this.optionView1.View = this.playbackSettings1;
      // 
      // playbackSettings1
      // 
      this.playbackSettings1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("playbackSettings1.Appearance.BackColor")));
      this.playbackSettings1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.playbackSettings1, "playbackSettings1");
      this.playbackSettings1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.playbackSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.playbackSettings1.Name = "PlaybackSettings";
      // 
      // optionView3
      // 
      resources.ApplyResources(this.optionView3, "optionView3");
      this.optionView3.Enabled = true;
      this.optionView3.Name = null;
      this.optionView3.View = this.notificationSettings1;
      // 
      // notificationSettings1
      // 
      this.notificationSettings1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("notificationSettings1.Appearance.BackColor")));
      this.notificationSettings1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.notificationSettings1, "notificationSettings1");
      this.notificationSettings1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.notificationSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.notificationSettings1.Name = "NotificationSettings";
      // 
      // optionView2
      // 
      resources.ApplyResources(this.optionView2, "optionView2");
      this.optionView2.Enabled = true;
      this.optionView2.Name = null;
      this.optionView2.View = this.miscSettings1;
      // 
      // miscSettings1
      // 
      this.miscSettings1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.BackColor")));
      this.miscSettings1.Appearance.BackColor2 = ((global::System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.BackColor2")));
      this.miscSettings1.Appearance.BorderColor = ((global::System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.BorderColor")));
      this.miscSettings1.Appearance.ForeColor = ((global::System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.ForeColor")));
      this.miscSettings1.Appearance.Options.UseBackColor = true;
      this.miscSettings1.Appearance.Options.UseBorderColor = true;
      this.miscSettings1.Appearance.Options.UseForeColor = true;
      resources.ApplyResources(this.miscSettings1, "miscSettings1");
      this.miscSettings1.Cursor = global::System.Windows.Forms.Cursors.Default;
      this.miscSettings1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.miscSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.miscSettings1.Name = "MiscSettings";
      // 
      // optionView4
      // 
      resources.ApplyResources(this.optionView4, "optionView4");
      this.optionView4.Enabled = true;
      this.optionView4.Name = null;
      this.optionView4.View = this.serverSettings1;
      // 
      // serverSettings1
      // 
      this.serverSettings1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("serverSettings1.Appearance.BackColor")));
      this.serverSettings1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.serverSettings1, "serverSettings1");
      this.serverSettings1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.serverSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.serverSettings1.Name = "ServerSettings";
      // 
      // optionView7
      // 
      resources.ApplyResources(this.optionView7, "optionView7");
      this.optionView7.Enabled = true;
      this.optionView7.Name = null;
      this.optionView7.View = this.hardwareOptionsControl1;
      // 
      // hardwareOptionsControl1
      // 
      this.hardwareOptionsControl1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("hardwareOptionsControl1.Appearance.BackColor")));
      this.hardwareOptionsControl1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.hardwareOptionsControl1, "hardwareOptionsControl1");
      this.hardwareOptionsControl1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.hardwareOptionsControl1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.hardwareOptionsControl1.Name = "HardwareOptionsControl";
      // 
      // optionView6
      // 
      resources.ApplyResources(this.optionView6, "optionView6");
      this.optionView6.Enabled = true;
      this.optionView6.Name = null;
      this.optionView6.View = this.skinSettings1;
      // 
      // skinSettings1
      // 
      this.skinSettings1.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("skinSettings1.Appearance.BackColor")));
      this.skinSettings1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.skinSettings1, "skinSettings1");
      this.skinSettings1.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.skinSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.skinSettings1.Name = "SkinSettings";
      // 
      // optionViewHotKeys
      // 
      resources.ApplyResources(this.optionViewHotKeys, "optionViewHotKeys");
      this.optionViewHotKeys.Enabled = true;
      this.optionViewHotKeys.Name = "optionViewHotKeys";
      this.optionViewHotKeys.View = this.hotKeySettings;
      // 
      // hotKeySettings
      // 
      this.hotKeySettings.Appearance.BackColor = System.Drawing.Color.White;
      this.hotKeySettings.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.hotKeySettings, "hotKeySettings");
      this.hotKeySettings.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.hotKeySettings.LookAndFeel.UseDefaultLookAndFeel = false;
      this.hotKeySettings.Name = "hotKeySettings";
      // 
      // panelControl2
      // 
      this.panelControl2.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
      this.panelControl2.Appearance.Options.UseBackColor = true;
      this.panelControl2.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this.txtSearch);
      resources.ApplyResources(this.panelControl2, "panelControl2");
      this.panelControl2.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
      this.panelControl2.Name = "panelControl2";
      // 
      // txtSearch
      // 
      this.txtSearch.Cursor = global::System.Windows.Forms.Cursors.Default;
      resources.ApplyResources(this.txtSearch, "txtSearch");
      this.txtSearch.EmptyText = "Search";
      this.txtSearch.Name = "txtSearch";
      this.txtSearch.Properties.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("txtSearch.Properties.Appearance.Font")));
      this.txtSearch.Properties.Appearance.ForeColor = ((global::System.Drawing.Color)(resources.GetObject("txtSearch.Properties.Appearance.ForeColor")));
      this.txtSearch.Properties.Appearance.Options.UseFont = true;
      this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
      this.txtSearch.SearchText = "";
      // 
      // OptionsDialog
      // 
      this.AcceptButton = this.btnOK;
      this.Appearance.BackColor = ((global::System.Drawing.Color)(resources.GetObject("OptionsDialog.Appearance.BackColor")));
      this.Appearance.BackColor2 = ((global::System.Drawing.Color)(resources.GetObject("OptionsDialog.Appearance.BackColor2")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.optionsCardView1);
      this.Controls.Add(this.panelControl2);
      this.Controls.Add(this.panelControl1);
      this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OptionsDialog";
      this.ShowInTaskbar = false;
      this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.OptionsDialog_FormClosed);
      this.Load += new global::System.EventHandler(this.OptionsDialog_Load);
      ((global::System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.optionsCardView1)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Method declarations

    #region Fields

    /// <summary>
    /// Created first in InitializeComponent and passed to the components that take a container.
    /// </summary>
    private IContainer components;
    private SimpleButton btnCancel;
    private SimpleButton btnOK;
    private SimpleButton btnApply;
    private DrabeTia.Windows.Forms.OptionCardView optionsCardView1;
    private DXValidationProvider dxValidationProvider1;
    private PanelControl panelControl1;
    private DrabeTia.Windows.Forms.OptionView optionView1;
    private PlaybackSettings playbackSettings1;
    private DrabeTia.Windows.Forms.OptionView optionView2;
    private MiscSettings miscSettings1;
    private DrabeTia.Windows.Forms.OptionView optionView3;
    private NotificationSettings notificationSettings1;
    private ServerSettings serverSettings1;
    private DrabeTia.Windows.Forms.OptionView optionView4;
    private DrabeTia.Windows.Forms.OptionView optionView6;
    private SkinSettings skinSettings1;
    private HardwareOptionsControl hardwareOptionsControl1;
    private DrabeTia.Windows.Forms.OptionView optionView7;
    /// <summary>
    /// The only page control created in the constructor, with the caller's container, instead of in
    /// InitializeComponent.
    /// </summary>
    private HotKeySettings hotKeySettings;
    private DrabeTia.Windows.Forms.OptionView optionViewHotKeys;
    private PanelControl panelControl2;
    private DrabeTia.Windows.Forms.SearchTextEdit txtSearch;

    #endregion Fields
  }

  #endregion Types
}
