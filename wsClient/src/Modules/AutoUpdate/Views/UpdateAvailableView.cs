/*
 * Shows a fixed-size dialog that displays an UpdateAvailableModel through a BindingSource. Two
 * labels are bound to the local and server versions, and two message labels are bound to
 * IsOptional and IsMandatory, so only the matching message is visible. The Yes and No buttons
 * close the dialog with their WinForms results. The explicit IDialogView ShowDialog methods pass
 * those results through a DialogResultAdapter to the core DialogResult type.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrabeTia.Client.Modules.AutoUpdate.Models;
using DrabeTia.Client.Modules.Helpers;
using Drabetia.Dictation.Core.Views;

namespace DrabeTia.Client.Modules.AutoUpdate.Views
{
    public class UpdateAvailableView : XtraForm, IUpdateAvailableView, IDialogView<UpdateAvailableModel, IWin32Window>, IView<UpdateAvailableModel>
    {
        private readonly DialogResultAdapter dialogResultAdapter;
        private IContainer components;
        private BindingSource bindingSource;
        private LabelControl localVersionLabel;
        private LabelControl serverVersionLabel;
        private LabelControl localVersion;
        private LabelControl serverVersion;
        private LabelControl optionalUpdateMessage;
        private SimpleButton yesButton;
        private SimpleButton noButton;
        private LabelControl mandatoryUpdateMessage;

        public UpdateAvailableView()
        {
            this.dialogResultAdapter = new DialogResultAdapter();
            this.InitializeComponent();
        }

        /// <summary>
        /// Until a model is assigned, the data source is the design-time Type set in
        /// InitializeComponent, so the 'as' cast yields null. Assigning a model rebinds every bound
        /// label to it.
        /// </summary>
        public UpdateAvailableModel Model
        {
            get
            {
                return this.bindingSource.DataSource as UpdateAvailableModel;
            }
            set
            {
                this.bindingSource.DataSource = value;
            }
        }

        /// <summary>
        /// These are explicit implementations, so callers using the interface get the core
        /// DialogResult while the Form's own ShowDialog still returns the WinForms one.
        /// </summary>
        Drabetia.Dictation.Core.Views.DialogResult IDialogView<UpdateAvailableModel, IWin32Window>.ShowDialog()
        {
            return this.dialogResultAdapter.Convert(this.ShowDialog());
        }

        Drabetia.Dictation.Core.Views.DialogResult IDialogView<UpdateAvailableModel, IWin32Window>.ShowDialog(IWin32Window owner)
        {
            return this.dialogResultAdapter.Convert(this.ShowDialog(owner));
        }

        /// <summary>
        /// The container owns the BindingSource, so disposing it releases the bindings' source
        /// along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateAvailableView));
            this.localVersionLabel = new LabelControl();
            this.serverVersionLabel = new LabelControl();
            this.localVersion = new LabelControl();
            this.bindingSource = new BindingSource(this.components);
            this.serverVersion = new LabelControl();
            this.optionalUpdateMessage = new LabelControl();
            this.yesButton = new SimpleButton();
            this.noButton = new SimpleButton();
            this.mandatoryUpdateMessage = new LabelControl();
            ((ISupportInitialize)this.bindingSource).BeginInit();
            this.SuspendLayout();
            // 
            // localVersionLabel
            // 
            this.localVersionLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this.localVersionLabel, "localVersionLabel");
            this.localVersionLabel.Name = "localVersionLabel";
            // 
            // serverVersionLabel
            // 
            this.serverVersionLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this.serverVersionLabel, "serverVersionLabel");
            this.serverVersionLabel.Name = "serverVersionLabel";
            // 
            // localVersion
            // 
            this.localVersion.DataBindings.Add(new Binding("Text", this.bindingSource, "LocalVersion", true));
            resources.ApplyResources(this.localVersion, "localVersion");
            this.localVersion.Name = "localVersion";
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(UpdateAvailableModel);
            // 
            // serverVersion
            // 
            this.serverVersion.DataBindings.Add(new Binding("Text", this.bindingSource, "ServerVersion", true));
            resources.ApplyResources(this.serverVersion, "serverVersion");
            this.serverVersion.Name = "serverVersion";
            // 
            // optionalUpdateMessage
            // 
            this.optionalUpdateMessage.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.optionalUpdateMessage.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            resources.ApplyResources(this.optionalUpdateMessage, "optionalUpdateMessage");
            this.optionalUpdateMessage.DataBindings.Add(new Binding("Visible", this.bindingSource, "IsOptional", true, DataSourceUpdateMode.OnPropertyChanged));
            this.optionalUpdateMessage.LineLocation = LineLocation.Top;
            this.optionalUpdateMessage.LineOrientation = LabelLineOrientation.Horizontal;
            this.optionalUpdateMessage.LineVisible = true;
            this.optionalUpdateMessage.Name = "optionalUpdateMessage";
            // 
            // yesButton
            // 
            this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.yesButton, "yesButton");
            this.yesButton.Name = "yesButton";
            // 
            // noButton
            // 
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.noButton, "noButton");
            this.noButton.Name = "noButton";
            // 
            // mandatoryUpdateMessage
            // 
            this.mandatoryUpdateMessage.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.mandatoryUpdateMessage.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            resources.ApplyResources(this.mandatoryUpdateMessage, "mandatoryUpdateMessage");
            this.mandatoryUpdateMessage.DataBindings.Add(new Binding("Visible", this.bindingSource, "IsMandatory", true, DataSourceUpdateMode.OnPropertyChanged));
            this.mandatoryUpdateMessage.LineLocation = LineLocation.Top;
            this.mandatoryUpdateMessage.LineOrientation = LabelLineOrientation.Horizontal;
            this.mandatoryUpdateMessage.LineVisible = true;
            this.mandatoryUpdateMessage.Name = "mandatoryUpdateMessage";
            // 
            // UpdateAvailableView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mandatoryUpdateMessage);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.serverVersionLabel);
            this.Controls.Add(this.serverVersion);
            this.Controls.Add(this.localVersion);
            this.Controls.Add(this.optionalUpdateMessage);
            this.Controls.Add(this.localVersionLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateAvailableView";
            ((ISupportInitialize)this.bindingSource).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
