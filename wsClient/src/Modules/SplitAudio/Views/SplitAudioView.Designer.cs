namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    partial class SplitAudioView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitAudioView));
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lblMoveParentJob = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.MoveParentRadio = new DevExpress.XtraEditors.RadioGroup();
            this.splitAudioModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CompleteParentRadio = new DevExpress.XtraEditors.RadioGroup();
            this.CreateChildRadio = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblJobLength = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtChildLength = new DevExpress.XtraEditors.TimeEdit();
            this.txtFromPosition = new DevExpress.XtraEditors.TimeEdit();
            this.txtNumChildren = new DevExpress.XtraEditors.SpinEdit();
            this.txtOverlapSec = new DevExpress.XtraEditors.SpinEdit();
            this.SplitMethodRadio = new DevExpress.XtraEditors.RadioGroup();
            this.SplitPositionChooserRadio = new DevExpress.XtraEditors.RadioGroup();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lblSimpleJobLength = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.SimpleSplitRadio = new DevExpress.XtraEditors.RadioGroup();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.ValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoveParentRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitAudioModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompleteParentRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateChildRadio.Properties)).BeginInit();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChildLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumChildren.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverlapSec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitMethodRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitPositionChooserRadio.Properties)).BeginInit();
            this.welcomeWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SimpleSplitRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // completionWizardPage1
            // 
            resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
            this.completionWizardPage1.Controls.Add(this.labelControl9);
            this.completionWizardPage1.Controls.Add(this.lblMoveParentJob);
            this.completionWizardPage1.Controls.Add(this.labelControl7);
            this.completionWizardPage1.Controls.Add(this.MoveParentRadio);
            this.completionWizardPage1.Controls.Add(this.CompleteParentRadio);
            this.completionWizardPage1.Controls.Add(this.CreateChildRadio);
            this.completionWizardPage1.Name = "completionWizardPage1";
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // lblMoveParentJob
            // 
            resources.ApplyResources(this.lblMoveParentJob, "lblMoveParentJob");
            this.lblMoveParentJob.Name = "lblMoveParentJob";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // MoveParentRadio
            // 
            resources.ApplyResources(this.MoveParentRadio, "MoveParentRadio");
            this.MoveParentRadio.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.splitAudioModelBindingSource, "MoveParentJobOptionInt", true));
            this.MoveParentRadio.Name = "MoveParentRadio";
            this.MoveParentRadio.Properties.AccessibleDescription = resources.GetString("MoveParentRadio.Properties.AccessibleDescription");
            this.MoveParentRadio.Properties.AccessibleName = resources.GetString("MoveParentRadio.Properties.AccessibleName");
            this.MoveParentRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MoveParentRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("MoveParentRadio.Properties.Items"), resources.GetString("MoveParentRadio.Properties.Items1"), ((bool)(resources.GetObject("MoveParentRadio.Properties.Items2")))),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("MoveParentRadio.Properties.Items3"), resources.GetString("MoveParentRadio.Properties.Items4"), ((bool)(resources.GetObject("MoveParentRadio.Properties.Items5"))))});
            // 
            // splitAudioModelBindingSource
            // 
            this.splitAudioModelBindingSource.DataSource = typeof(DrabeTia.Client.Modules.SplitAudio.Models.SplitAudioModel);
            // 
            // CompleteParentRadio
            // 
            resources.ApplyResources(this.CompleteParentRadio, "CompleteParentRadio");
            this.CompleteParentRadio.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.splitAudioModelBindingSource, "CompleteParentJobOptionInt", true));
            this.CompleteParentRadio.Name = "CompleteParentRadio";
            this.CompleteParentRadio.Properties.AccessibleDescription = resources.GetString("CompleteParentRadio.Properties.AccessibleDescription");
            this.CompleteParentRadio.Properties.AccessibleName = resources.GetString("CompleteParentRadio.Properties.AccessibleName");
            this.CompleteParentRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CompleteParentRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("CompleteParentRadio.Properties.Items"), resources.GetString("CompleteParentRadio.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("CompleteParentRadio.Properties.Items2"), resources.GetString("CompleteParentRadio.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("CompleteParentRadio.Properties.Items4"), resources.GetString("CompleteParentRadio.Properties.Items5"))});
            this.CompleteParentRadio.SelectedIndexChanged += new System.EventHandler(this.CompleteParentRadio_SelectedIndexChanged);
            // 
            // CreateChildRadio
            // 
            resources.ApplyResources(this.CreateChildRadio, "CreateChildRadio");
            this.CreateChildRadio.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.splitAudioModelBindingSource, "ChildJobLocationInt", true));
            this.CreateChildRadio.Name = "CreateChildRadio";
            this.CreateChildRadio.Properties.AccessibleDescription = resources.GetString("CreateChildRadio.Properties.AccessibleDescription");
            this.CreateChildRadio.Properties.AccessibleName = resources.GetString("CreateChildRadio.Properties.AccessibleName");
            this.CreateChildRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CreateChildRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("CreateChildRadio.Properties.Items"), resources.GetString("CreateChildRadio.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("CreateChildRadio.Properties.Items2"), resources.GetString("CreateChildRadio.Properties.Items3"))});
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.labelControl3);
            this.wizardPage1.Controls.Add(this.labelControl4);
            this.wizardPage1.Controls.Add(this.lblJobLength);
            this.wizardPage1.Controls.Add(this.labelControl2);
            this.wizardPage1.Controls.Add(this.labelControl1);
            this.wizardPage1.Controls.Add(this.txtChildLength);
            this.wizardPage1.Controls.Add(this.txtFromPosition);
            this.wizardPage1.Controls.Add(this.txtNumChildren);
            this.wizardPage1.Controls.Add(this.txtOverlapSec);
            this.wizardPage1.Controls.Add(this.SplitMethodRadio);
            this.wizardPage1.Controls.Add(this.SplitPositionChooserRadio);
            this.wizardPage1.Name = "wizardPage1";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // lblJobLength
            // 
            resources.ApplyResources(this.lblJobLength, "lblJobLength");
            this.lblJobLength.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.splitAudioModelBindingSource, "JobLengthTimeFormat", true));
            this.lblJobLength.Name = "lblJobLength";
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
            // txtChildLength
            // 
            resources.ApplyResources(this.txtChildLength, "txtChildLength");
            this.txtChildLength.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.splitAudioModelBindingSource, "ChildLengthDateTimeFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtChildLength.Name = "txtChildLength";
            this.txtChildLength.Properties.AccessibleDescription = resources.GetString("txtChildLength.Properties.AccessibleDescription");
            this.txtChildLength.Properties.AccessibleName = resources.GetString("txtChildLength.Properties.AccessibleName");
            this.txtChildLength.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtChildLength.Properties.Appearance.GradientMode")));
            this.txtChildLength.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtChildLength.Properties.Appearance.Image")));
            this.txtChildLength.Properties.Appearance.Options.UseTextOptions = true;
            this.txtChildLength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtChildLength.Properties.AutoHeight = ((bool)(resources.GetObject("txtChildLength.Properties.AutoHeight")));
            this.txtChildLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtChildLength.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtChildLength.Properties.Mask.AutoComplete")));
            this.txtChildLength.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtChildLength.Properties.Mask.BeepOnError")));
            this.txtChildLength.Properties.Mask.EditMask = resources.GetString("txtChildLength.Properties.Mask.EditMask");
            this.txtChildLength.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtChildLength.Properties.Mask.IgnoreMaskBlank")));
            this.txtChildLength.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtChildLength.Properties.Mask.MaskType")));
            this.txtChildLength.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtChildLength.Properties.Mask.PlaceHolder")));
            this.txtChildLength.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtChildLength.Properties.Mask.SaveLiteral")));
            this.txtChildLength.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtChildLength.Properties.Mask.ShowPlaceHolders")));
            this.txtChildLength.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtChildLength.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtChildLength.Properties.NullValuePrompt = resources.GetString("txtChildLength.Properties.NullValuePrompt");
            this.txtChildLength.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtChildLength.Properties.NullValuePromptShowForEmptyValue")));
            this.txtChildLength.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateControl);
            // 
            // txtFromPosition
            // 
            resources.ApplyResources(this.txtFromPosition, "txtFromPosition");
            this.txtFromPosition.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.splitAudioModelBindingSource, "NewStartSplitPositionDateTimeFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFromPosition.Name = "txtFromPosition";
            this.txtFromPosition.Properties.AccessibleDescription = resources.GetString("txtFromPosition.Properties.AccessibleDescription");
            this.txtFromPosition.Properties.AccessibleName = resources.GetString("txtFromPosition.Properties.AccessibleName");
            this.txtFromPosition.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtFromPosition.Properties.Appearance.GradientMode")));
            this.txtFromPosition.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtFromPosition.Properties.Appearance.Image")));
            this.txtFromPosition.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFromPosition.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtFromPosition.Properties.AutoHeight = ((bool)(resources.GetObject("txtFromPosition.Properties.AutoHeight")));
            this.txtFromPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFromPosition.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtFromPosition.Properties.Mask.AutoComplete")));
            this.txtFromPosition.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtFromPosition.Properties.Mask.BeepOnError")));
            this.txtFromPosition.Properties.Mask.EditMask = resources.GetString("txtFromPosition.Properties.Mask.EditMask");
            this.txtFromPosition.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtFromPosition.Properties.Mask.IgnoreMaskBlank")));
            this.txtFromPosition.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtFromPosition.Properties.Mask.MaskType")));
            this.txtFromPosition.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtFromPosition.Properties.Mask.PlaceHolder")));
            this.txtFromPosition.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtFromPosition.Properties.Mask.SaveLiteral")));
            this.txtFromPosition.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtFromPosition.Properties.Mask.ShowPlaceHolders")));
            this.txtFromPosition.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtFromPosition.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtFromPosition.Properties.NullValuePrompt = resources.GetString("txtFromPosition.Properties.NullValuePrompt");
            this.txtFromPosition.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtFromPosition.Properties.NullValuePromptShowForEmptyValue")));
            this.txtFromPosition.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateControl);
            // 
            // txtNumChildren
            // 
            resources.ApplyResources(this.txtNumChildren, "txtNumChildren");
            this.txtNumChildren.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.splitAudioModelBindingSource, "NumberOfChildren", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this.txtNumChildren.Name = "txtNumChildren";
            this.txtNumChildren.Properties.AccessibleDescription = resources.GetString("txtNumChildren.Properties.AccessibleDescription");
            this.txtNumChildren.Properties.AccessibleName = resources.GetString("txtNumChildren.Properties.AccessibleName");
            this.txtNumChildren.Properties.AutoHeight = ((bool)(resources.GetObject("txtNumChildren.Properties.AutoHeight")));
            this.txtNumChildren.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtNumChildren.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtNumChildren.Properties.Mask.AutoComplete")));
            this.txtNumChildren.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtNumChildren.Properties.Mask.BeepOnError")));
            this.txtNumChildren.Properties.Mask.EditMask = resources.GetString("txtNumChildren.Properties.Mask.EditMask");
            this.txtNumChildren.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtNumChildren.Properties.Mask.IgnoreMaskBlank")));
            this.txtNumChildren.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtNumChildren.Properties.Mask.MaskType")));
            this.txtNumChildren.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtNumChildren.Properties.Mask.PlaceHolder")));
            this.txtNumChildren.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtNumChildren.Properties.Mask.SaveLiteral")));
            this.txtNumChildren.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtNumChildren.Properties.Mask.ShowPlaceHolders")));
            this.txtNumChildren.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtNumChildren.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtNumChildren.Properties.NullValuePrompt = resources.GetString("txtNumChildren.Properties.NullValuePrompt");
            this.txtNumChildren.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtNumChildren.Properties.NullValuePromptShowForEmptyValue")));
            this.txtNumChildren.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateControl);
            // 
            // txtOverlapSec
            // 
            resources.ApplyResources(this.txtOverlapSec, "txtOverlapSec");
            this.txtOverlapSec.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.splitAudioModelBindingSource, "Overlap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "N0"));
            this.txtOverlapSec.Name = "txtOverlapSec";
            this.txtOverlapSec.Properties.AccessibleDescription = resources.GetString("txtOverlapSec.Properties.AccessibleDescription");
            this.txtOverlapSec.Properties.AccessibleName = resources.GetString("txtOverlapSec.Properties.AccessibleName");
            this.txtOverlapSec.Properties.AutoHeight = ((bool)(resources.GetObject("txtOverlapSec.Properties.AutoHeight")));
            this.txtOverlapSec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOverlapSec.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtOverlapSec.Properties.Mask.AutoComplete")));
            this.txtOverlapSec.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtOverlapSec.Properties.Mask.BeepOnError")));
            this.txtOverlapSec.Properties.Mask.EditMask = resources.GetString("txtOverlapSec.Properties.Mask.EditMask");
            this.txtOverlapSec.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtOverlapSec.Properties.Mask.IgnoreMaskBlank")));
            this.txtOverlapSec.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtOverlapSec.Properties.Mask.MaskType")));
            this.txtOverlapSec.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtOverlapSec.Properties.Mask.PlaceHolder")));
            this.txtOverlapSec.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtOverlapSec.Properties.Mask.SaveLiteral")));
            this.txtOverlapSec.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtOverlapSec.Properties.Mask.ShowPlaceHolders")));
            this.txtOverlapSec.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtOverlapSec.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtOverlapSec.Properties.NullValuePrompt = resources.GetString("txtOverlapSec.Properties.NullValuePrompt");
            this.txtOverlapSec.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtOverlapSec.Properties.NullValuePromptShowForEmptyValue")));
            this.txtOverlapSec.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateControl);
            // 
            // SplitMethodRadio
            // 
            resources.ApplyResources(this.SplitMethodRadio, "SplitMethodRadio");
            this.SplitMethodRadio.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.splitAudioModelBindingSource, "SplittingMethodInt", true));
            this.SplitMethodRadio.Name = "SplitMethodRadio";
            this.SplitMethodRadio.Properties.AccessibleDescription = resources.GetString("SplitMethodRadio.Properties.AccessibleDescription");
            this.SplitMethodRadio.Properties.AccessibleName = resources.GetString("SplitMethodRadio.Properties.AccessibleName");
            this.SplitMethodRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SplitMethodRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("SplitMethodRadio.Properties.Items"), resources.GetString("SplitMethodRadio.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("SplitMethodRadio.Properties.Items2"), resources.GetString("SplitMethodRadio.Properties.Items3"))});
            this.SplitMethodRadio.SelectedIndexChanged += new System.EventHandler(this.SplitMethodRadio_SelectedIndexChanged);
            // 
            // SplitPositionChooserRadio
            // 
            resources.ApplyResources(this.SplitPositionChooserRadio, "SplitPositionChooserRadio");
            this.SplitPositionChooserRadio.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.splitAudioModelBindingSource, "SplittingPositionInt", true));
            this.SplitPositionChooserRadio.Name = "SplitPositionChooserRadio";
            this.SplitPositionChooserRadio.Properties.AccessibleDescription = resources.GetString("SplitPositionChooserRadio.Properties.AccessibleDescription");
            this.SplitPositionChooserRadio.Properties.AccessibleName = resources.GetString("SplitPositionChooserRadio.Properties.AccessibleName");
            this.SplitPositionChooserRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SplitPositionChooserRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("SplitPositionChooserRadio.Properties.Items"), resources.GetString("SplitPositionChooserRadio.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("SplitPositionChooserRadio.Properties.Items2"), resources.GetString("SplitPositionChooserRadio.Properties.Items3"))});
            this.SplitPositionChooserRadio.SelectedIndexChanged += new System.EventHandler(this.SplitPositionChooserRadio_SelectedIndexChanged);
            // 
            // welcomeWizardPage1
            // 
            resources.ApplyResources(this.welcomeWizardPage1, "welcomeWizardPage1");
            this.welcomeWizardPage1.Controls.Add(this.lblSimpleJobLength);
            this.welcomeWizardPage1.Controls.Add(this.labelControl6);
            this.welcomeWizardPage1.Controls.Add(this.SimpleSplitRadio);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            // 
            // lblSimpleJobLength
            // 
            resources.ApplyResources(this.lblSimpleJobLength, "lblSimpleJobLength");
            this.lblSimpleJobLength.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.splitAudioModelBindingSource, "JobLengthTimeFormat", true));
            this.lblSimpleJobLength.Name = "lblSimpleJobLength";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // SimpleSplitRadio
            // 
            resources.ApplyResources(this.SimpleSplitRadio, "SimpleSplitRadio");
            this.SimpleSplitRadio.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", this.splitAudioModelBindingSource, "SimpleSplitOptionInt", true));
            this.SimpleSplitRadio.Name = "SimpleSplitRadio";
            this.SimpleSplitRadio.Properties.AccessibleDescription = resources.GetString("SimpleSplitRadio.Properties.AccessibleDescription");
            this.SimpleSplitRadio.Properties.AccessibleName = resources.GetString("SimpleSplitRadio.Properties.AccessibleName");
            this.SimpleSplitRadio.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("SimpleSplitRadio.Properties.Appearance.GradientMode")));
            this.SimpleSplitRadio.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("SimpleSplitRadio.Properties.Appearance.Image")));
            this.SimpleSplitRadio.Properties.Appearance.Options.UseFont = true;
            this.SimpleSplitRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SimpleSplitRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("SimpleSplitRadio.Properties.Items"), resources.GetString("SimpleSplitRadio.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("SimpleSplitRadio.Properties.Items2"), resources.GetString("SimpleSplitRadio.Properties.Items3"))});
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Appearance.PageTitle.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("wizardControl1.Appearance.PageTitle.GradientMode")));
            this.wizardControl1.Appearance.PageTitle.Image = ((System.Drawing.Image)(resources.GetObject("wizardControl1.Appearance.PageTitle.Image")));
            this.wizardControl1.Appearance.PageTitle.Options.UseFont = true;
            this.wizardControl1.Appearance.PageTitle.Options.UseForeColor = true;
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.HelpVisible = true;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.completionWizardPage1});
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            this.wizardControl1.HelpClick += new DevExpress.XtraWizard.WizardButtonClickEventHandler(this.wizardControl1_HelpClick);
            this.wizardControl1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateControl);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // SplitAudioView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.splitAudioModelBindingSource, "FormTitle", true));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitAudioView";
            this.Load += new System.EventHandler(this.SplitAudioView_Load);
            this.completionWizardPage1.ResumeLayout(false);
            this.completionWizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoveParentRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitAudioModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompleteParentRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateChildRadio.Properties)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChildLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumChildren.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverlapSec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitMethodRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitPositionChooserRadio.Properties)).EndInit();
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SimpleSplitRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValidationProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblJobLength;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TimeEdit txtChildLength;
        private DevExpress.XtraEditors.TimeEdit txtFromPosition;
        private DevExpress.XtraEditors.SpinEdit txtNumChildren;
        private DevExpress.XtraEditors.SpinEdit txtOverlapSec;
        private DevExpress.XtraEditors.RadioGroup SplitMethodRadio;
        private DevExpress.XtraEditors.RadioGroup SplitPositionChooserRadio;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraEditors.RadioGroup SimpleSplitRadio;
        private DevExpress.XtraEditors.LabelControl lblSimpleJobLength;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        internal DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lblMoveParentJob;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.RadioGroup CompleteParentRadio;
        private DevExpress.XtraEditors.RadioGroup CreateChildRadio;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider;
        private System.Windows.Forms.BindingSource splitAudioModelBindingSource;
        private DevExpress.XtraEditors.RadioGroup MoveParentRadio;
    }
}
