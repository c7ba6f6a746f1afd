/*
 * Read-only dialog listing failed imports in a grid. Initialize binds the list, the button closes
 * the form, and ShowDialog moves onto the parent form's UI thread before showing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ImportToMobileWebServiceAddIn
{
    public partial class UploadResults : DevExpress.XtraEditors.XtraForm
    {
        public UploadResults()
        {
            InitializeComponent();
        }

        public void Initialize(List<FailedImport> failedImports)
        {
            gridControl1.DataSource = failedImports;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// When called off the parent's UI thread, it re-invokes itself there through Invoke, which
        /// blocks until the dialog closes; the re-entered call then takes the else branch.
        /// </summary>
        public void ShowDialogFromParentThread(Form parentForm)
        {
            var showDialogFromParentThreadDelegate = new ShowDialogFromParentThreadDelegate(ShowDialogFromParentThread);

            if (parentForm.InvokeRequired)
            {
                parentForm.Invoke(showDialogFromParentThreadDelegate, parentForm);
            }
            else
            {
                base.ShowDialog(parentForm);
            }
        }

        private delegate void ShowDialogFromParentThreadDelegate(Form parent);

        /// <summary>
        /// Reads DialogResult after the modal dialog has closed.
        /// </summary>
        public DialogResult ShowDialog(Form parent)
        {
            ShowDialogFromParentThread(parent);
            return DialogResult;
        }
    }
}
