/*
 * Adapts a DevExpress WizardControl to IWizardView: each property reads or writes the matching
 * control property directly, so this class holds no state of its own.
 */
using DevExpress.XtraWizard;

namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    class DevExpressWizardView : IWizardView
    {
        private readonly WizardControl control;

        /// <summary>
        /// The control is stored as given; if it is null, every property access throws
        /// NullReferenceException.
        /// </summary>
        public DevExpressWizardView(WizardControl control)
        {
            this.control = control;
        }

        #region IWizardView Members

        /// <summary>
        /// Setting this changes the page the wizard control shows.
        /// </summary>
        public int SelectedPageIndex { get { return this.control.SelectedPageIndex; } set { this.control.SelectedPageIndex = value; } }
        public string HelpText { get { return this.control.HelpText; } set { this.control.HelpText = value; } }
        public bool HelpVisible { get { return this.control.HelpVisible; } set { this.control.HelpVisible = value; } }
        public void NextPage(bool isCancelled) { }
        public void PrevPage(bool isCancelled) { }
        public string NextText { get { return this.control.NextText; } set { this.control.NextText = value; } }
        #endregion
    }
}
