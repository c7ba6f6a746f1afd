/*
 * A modal progress dialog for a multi-job import. The bar gives each job 100 units:
 * SetNumberOfJobs sets the maximum, SetProgressingJob shows the next job and advances the job
 * counter, and CurrentJobProgress places the bar within the current job's band. Every public
 * updater marshals onto the UI thread with a synchronous Invoke, so a worker thread can report
 * progress. The Cancel button raises CancelUpload for the caller to act on.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace ImportToMobileWebServiceAddIn
{
    public class ProgressForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private ProgressBarControl progressBarControl1;
        private SimpleButton btnCancelImport;
        private LabelControl lblFile;

        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts at 0, is incremented by each SetProgressingJob, and is reset after the modal
        /// dialog returns.
        /// </summary>
        private int currentJobNumber;

        private int minorProgress;

        private int majorProgress;

        private delegate void hideDelegat();

        /// <summary>
        /// Resets the bar, the label and the Cancel button when the form first loads.
        /// </summary>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            progressBarControl1.EditValue = 0;
            lblFile.Text = string.Empty;
            btnCancelImport.Enabled = true;
        }

        public event EventHandler CancelUpload;

        /// <summary>
        /// Does nothing when nobody is subscribed. Otherwise it disables the button so cancel is
        /// requested once, shows the wait cursor, and notifies subscribers synchronously.
        /// </summary>
        private void btnCancelImport_Click(object sender, EventArgs e)
        {
            if (CancelUpload == null)
                return;
            btnCancelImport.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            CancelUpload(this, e);
        }

        /// <summary>
        /// Hiding a modally shown form ends its ShowDialog call.
        /// </summary>
        public void HideProgressForm()
        {
            if (InvokeRequired)
            {
                Invoke(new hideDelegat(Hide));
            }
            else
            {
                Hide();
            }
        }

        private delegate void NumberOfJobsDelegat(int numberOfJobs);

        public void SetNumberOfJobs(int numberOfJobs)
        {
            if (InvokeRequired)
            {
                Invoke(new NumberOfJobsDelegat(SetNumberOfJobs), new object[] { numberOfJobs });
            }
            else
            {
                // Each job gets 100 units; for example, 3 jobs give a maximum of 300.
                progressBarControl1.Properties.Maximum = numberOfJobs * 100;
            }
        }

        private delegate void ProgressingJobDelegat(string jobName);

        public void SetProgressingJob(string jobName)
        {
            if (InvokeRequired)
            {
                Invoke(new ProgressingJobDelegat(SetProgressingJob), new object[] { jobName });
            }
            else
            {
                lblFile.Text = jobName;
                // The counter advances before Started is applied, so job n's band begins at
                // (n-1)*100.
                currentJobNumber++;
                CurrentJobProgress(JobImportStatus.Started);
            }
        }

        private delegate void CurrentJobProgressDelegat(JobImportStatus progress);

        public void CurrentJobProgress(JobImportStatus progress)
        {
            if (InvokeRequired)
            {
                Invoke(new CurrentJobProgressDelegat(CurrentJobProgress), new object[] { progress });
            }
            else
            {
                // The status value is used directly as the percentage within the job; for example,
                // job 2 with a status whose value is 50 puts the bar at 150.
                minorProgress = (int)progress;
                majorProgress = (currentJobNumber - 1) * 100 + minorProgress;
                progressBarControl1.EditValue = majorProgress;
            }
        }

        private delegate void ImportingCompleteDelegat(string text);
        public void ImportingComplete(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new ImportingCompleteDelegat(ImportingComplete), new object[] { text });
            }
            else
            {
                lblFile.Text = text;
            }
        }

        private delegate void ShowDialogFromParentThreadDelegate(Form parent);

        public void ShowDialogFromParentThread(Form parentForm)
        {
            if (parentForm.InvokeRequired)
            {
                parentForm.Invoke(new ShowDialogFromParentThreadDelegate(ShowDialogFromParentThread), new object[] { parentForm });
                return;
            }

            // base.ShowDialog blocks until the dialog closes, so the counter reset and the Started
            // update below run afterwards, ready for the next showing.
            base.ShowDialog(parentForm);
            currentJobNumber = 0;
            CurrentJobProgress(JobImportStatus.Started);
        }

        /// <summary>
        /// Shadows Form.ShowDialog with a variant that is safe to call from any thread, returning
        /// the result after the modal loop ends.
        /// </summary>
        public DialogResult ShowDialog(Form parent)
        {
            ShowDialogFromParentThread(parent);
            return DialogResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            progressBarControl1 = new ProgressBarControl();
            btnCancelImport = new SimpleButton();
            lblFile = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).BeginInit();
            SuspendLayout();
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(progressBarControl1, "progressBarControl1");
            progressBarControl1.Name = "progressBarControl1";
            // 
            // btnCancelImport
            // 
            resources.ApplyResources(btnCancelImport, "btnCancelImport");
            btnCancelImport.MaximumSize = new System.Drawing.Size(75, 23);
            btnCancelImport.MinimumSize = new System.Drawing.Size(75, 23);
            btnCancelImport.Name = "btnCancelImport";
            btnCancelImport.Click += new EventHandler(btnCancelImport_Click);
            // 
            // lblFile
            // 
            resources.ApplyResources(lblFile, "lblFile");
            lblFile.Name = "lblFile";
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(lblFile);
            Controls.Add(btnCancelImport);
            Controls.Add(progressBarControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgressForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            TopMost = true;
            Load += new EventHandler(ProgressForm_Load);
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
