using DevExpress.XtraEditors;
using Microsoft.Practices.Prism.Events;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrabeTia.Client.Modules.SplitAudio.Validators;
using DrabeTia.Client.Modules.SplitAudio.Events;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    public partial class SplitAudioView : XtraForm, ISplitAudioView
    {
        #region PrivateFields

        private SplitAudioValidator splitAudioValidator;

        /// <summary>
        /// The event aggregator the module is configured to use for publishing events.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The wizard view that the module is configured to use.
        /// </summary>
        private readonly IWizardView wizardView;

        /// <summary>
        /// These are the form heights for the simple layout and the advanced layout. They are
        /// switched on load, Advanced and Prev.
        /// </summary>
        private const int SimpleUIHeight = 280;

        private const int AdvancedUIHeight = 435;

        private const int TwoChildren = 2;

        private const int ThreeChildren = 3;
        #endregion

        #region PrivateProperties
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DrabeTia.Client.Modules.SplitAudio.Views.SplitAudioView"/> class.
        /// </summary>
        /// <remarks>Parameter-less constructor to prevent the Designer from producing errors.</remarks>
        public SplitAudioView()
            : this(new EventAggregator())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DrabeTia.Client.Modules.SplitAudio.Views.SplitAudioView"/> class.
        /// </summary>
        public SplitAudioView(IEventAggregator eventAggregator, IWizardView wizardView)
        {
            InitializeComponent();
            this.eventAggregator = eventAggregator;
            this.wizardView = wizardView;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DrabeTia.Client.Modules.SplitAudio.Views.SplitAudioView"/> class.
        /// </summary>
        public SplitAudioView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            this.eventAggregator = eventAggregator;
            wizardView = new DevExpressWizardView(wizardControl1);
        }

        #endregion

        #region PublicProperties
        #endregion

        #region PublicMethods

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public ISplitAudioModel Model
        {
            // Until a model is assigned, DataSource holds the designer's Type, so this returns
            // null.
            get { return splitAudioModelBindingSource.DataSource as ISplitAudioModel; }
            set { splitAudioModelBindingSource.DataSource = value; }
        }

        /// <summary>
        /// Enables the move parent options unless the first completion option is selected.
        /// </summary>
        internal void CompleteParentRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Completion option 0 makes the move-parent choice irrelevant, so it and its label are
            // disabled.
            MoveParentRadio.Properties.Items[0].Enabled = CompleteParentRadio.SelectedIndex != 0;
            MoveParentRadio.Properties.Items[1].Enabled = CompleteParentRadio.SelectedIndex != 0;
            lblMoveParentJob.Enabled = CompleteParentRadio.SelectedIndex != 0;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
        }

        internal void SplitPositionChooserRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtFromPosition.Enabled = SplitPositionChooserRadio.SelectedIndex != 0;
            if (txtFromPosition.Enabled)
            {
                // Choosing a custom start position forces the third completion option and locks
                // the others. SelectedIndex is set before the items are disabled, and setting it
                // raises CompleteParentRadio_SelectedIndexChanged, which re-enables the
                // move-parent options because the index is not 0.
                CompleteParentRadio.SelectedIndex = 2;
                foreach (DevExpress.XtraEditors.Controls.RadioGroupItem completeParentChildItem in CompleteParentRadio.Properties.Items)
                {
                    completeParentChildItem.Enabled = false;
                }
                // The loop above disables every item, including the one just selected, so item 2
                // is re-enabled here.
                CompleteParentRadio.Properties.Items[2].Enabled = true; 
            }
            else
            {
                // Going back to the default position restores the first completion option and
                // unlocks all three.
                CompleteParentRadio.SelectedIndex = 0;
                foreach (DevExpress.XtraEditors.Controls.RadioGroupItem completeParentChildItem in CompleteParentRadio.Properties.Items)
                {
                    completeParentChildItem.Enabled = true;
                }
            }
        }

        internal void SplitMethodRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 splits by number of children and any other index splits by child length.
            // Only one of the two editors is active at a time.
            txtNumChildren.Enabled = SplitMethodRadio.SelectedIndex == 0;
            txtChildLength.Enabled = SplitMethodRadio.SelectedIndex != 0;
        }

        internal void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            Close();
        }

        internal void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // Call the FinishEvent for the application layer to pick up then kill the form.
            PublishFinishEvent(wizardControl1.SelectedPageIndex);
            Logger.Debug("Fired the finish event on the aggregator");
            Close();
        }

        internal void PublishFinishEvent(int selectedPageIndex)
        {
            Logger.Debug("About to publish the finish event.  Selected index of the page was " + selectedPageIndex);
            if (selectedPageIndex == 0)
            {
                Logger.Debug("Simple split selected, going back to defaults");
                Model.InitializeDefaults();
                // The simple page discards any advanced-page edits by resetting to defaults. The
                // count is assigned after the reset so the reset cannot overwrite it: option 0
                // gives 2 children, any other option gives 3.
                Model.NumberOfChildren = Model.SimpleSplitOptionInt == 0 ? TwoChildren : ThreeChildren;
            }
            var splitAudioFinishEvent = eventAggregator.GetEvent<SplitAudioFinishEvent>();

            // A missing event would leave the finish with no publisher, so it fails loudly instead
            // of closing silently.
            if (splitAudioFinishEvent == null)
            {
                throw new SplitAudioException("Could not get FinishEvent from the aggregator");
            }

            splitAudioFinishEvent.Publish(new SplitAudioFinishEventArgs(Model));
        }

        /// <summary>
        /// Handles progression through the the wizards, if on the simple page and press Split it will fire the FinishEvent.
        /// </summary>
        internal void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // On the simple page the Next button reads Split, so clicking it publishes and closes
            // rather than moving on.
            if (wizardView.SelectedPageIndex == 0)
            {
                PublishFinishEvent(wizardControl1.SelectedPageIndex);
                
                e.Handled = true;
                Close();
            }

            // Setting Handled keeps the wizard on the current page while any bound editor is
            // invalid.
            if (!ValidationProvider.Validate())
            {
                e.Handled = true;
                return;
            }

            wizardView.NextPage(e.Handled);
        }

        /// <summary>
        /// Event hookup for on load of the form so that stuff gets setup.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        internal void SplitAudioView_Load(object sender, EventArgs e)
        {
            Height = SimpleUIHeight;

            wizardView.NextText = Client.Properties.Resources.Split;
            wizardView.HelpText = Client.Properties.Resources.Advanced;
        }

        /// <summary>
        /// Handles the prev click event.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        internal void wizardControl1_PrevClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // If we were on the second page, and hit prev, go back to the simple view.
            if (wizardView.SelectedPageIndex == 1)
            {
                // This restores the layout that SplitAudioView_Load sets up, so returning from the
                // advanced page looks like a fresh open.
                wizardView.NextText = Client.Properties.Resources.Split;
                wizardView.HelpText = Client.Properties.Resources.Advanced;
                wizardView.HelpVisible = true;
                Height = SimpleUIHeight;
                wizardControl1.Text = Client.Properties.Resources.SplitAudioTitle;
            }

            wizardView.PrevPage(e.Handled);
        }

        internal void wizardControl1_HelpClick(object sender, DevExpress.XtraWizard.WizardButtonClickEventArgs e)
        {
            // Opening the advanced page carries the simple choice over, so the count starts at 2
            // or 3 instead of the model's previous value.
            Model.NumberOfChildren = SimpleSplitRadio.SelectedIndex == 0 ? TwoChildren : ThreeChildren;
            wizardView.SelectedPageIndex = 1;
            wizardView.NextText = Client.Properties.Resources.Next;
            wizardView.HelpVisible = false;
            Height = AdvancedUIHeight;
            wizardControl1.Text = Client.Properties.Resources.SplitAudioTitleAdvanced;
        }

        /// <summary>
        /// Shows the dialog form.
        /// </summary>
        void ISplitAudioView.ShowDialog()
        {
            ShowDialog();
        }

        public void SetupValidators()
        {
            // Call this only after Model is assigned, because the validator receives the model
            // current at this moment. One instance serves all four editors.
            splitAudioValidator = new SplitAudioValidator(Model, txtFromPosition, txtChildLength, txtNumChildren, txtOverlapSec);

            ValidationProvider.SetValidationRule(txtChildLength, splitAudioValidator);
            ValidationProvider.SetValidationRule(txtFromPosition, splitAudioValidator);
            ValidationProvider.SetValidationRule(txtOverlapSec, splitAudioValidator);
            ValidationProvider.SetValidationRule(txtNumChildren, splitAudioValidator);
        }

        private void ValidateControl(object sender, CancelEventArgs e)
        {
            var sentControl = sender as Control;

            var isValid = ValidationProvider.Validate(sentControl);
            ValidateControls(sentControl);
        }

        private void ValidateControls(Control sentControl)
        {
            if (sentControl == null)
            {
                return;
            }

            // The split length or count and the start position depend on each other, so editing
            // one re-checks the other. Only the editor that is enabled is checked, matching
            // SplitMethodRadio.
            if (sentControl.Equals(txtNumChildren) || sentControl.Equals(txtChildLength))
            {
                ValidationProvider.Validate(txtFromPosition);
            }
            else if (sentControl.Equals(txtFromPosition))
            {
                if (txtNumChildren.Enabled)
                {
                    ValidationProvider.Validate(txtNumChildren);
                }
                else
                {
                    ValidationProvider.Validate(txtChildLength);
                }
            }
        }

        #endregion
    }
}
