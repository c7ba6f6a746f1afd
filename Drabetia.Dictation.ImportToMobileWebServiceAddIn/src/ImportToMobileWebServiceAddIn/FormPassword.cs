/*
 * A modal password prompt built on a DevExpress form. Initialize seeds the text box and the public
 * Password field. OK copies the typed text into Password and closes with OK. Cancel clears
 * Password and closes with Cancel. ShowDialog(Form) can be called from any thread, and callers
 * read Password after it returns.
 */
using System;
using System.Windows.Forms;

namespace ImportToMobileWebServiceAddIn
{
    public class FormPassword : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton ButtonOK;
        private DevExpress.XtraEditors.SimpleButton ButtonCancel;
        private DevExpress.XtraEditors.TextEdit textPassword;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public string Password = string.Empty;

        public FormPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no argument this empties both the box and Password, which is how Cancel discards
        /// what was typed.
        /// </summary>
        public void Initialize(string password = "")
        {
            textPassword.Text = password;
            Password = password;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            Password = textPassword.Text;
            // The box is cleared only after its text has been copied to Password.
            textPassword.Text = "";
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Initialize();
            DialogResult = DialogResult.Cancel;
        }

        private void textPassword_EditValueChanged(object sender, EventArgs e)
        {
            // This runs only when the text changes, so OK's state tracks the box after the first
            // edit, not before it.
            if (textPassword.Text.Length == 0)
                ButtonOK.Enabled = false;
            else
                ButtonOK.Enabled = true;
        }

        private delegate void ShowDialogFromParentThreadDelegate(Form parent);

        /// <summary>
        /// When called off the parent's UI thread, this re-enters itself through a synchronous
        /// Invoke, so the dialog has closed by the time Invoke returns.
        /// </summary>
        public void ShowDialogFromParentThread(Form parentForm)
        {
            if (parentForm.InvokeRequired)
            {
                parentForm.Invoke(new ShowDialogFromParentThreadDelegate(ShowDialogFromParentThread), new object[] { parentForm });
                return;
            }

            base.ShowDialog(parentForm);
        }

        /// <summary>
        /// Shadows Form.ShowDialog with a thread-safe variant; DialogResult is read after the modal
        /// loop has ended.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPassword));
            ButtonOK = new DevExpress.XtraEditors.SimpleButton();
            ButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            textPassword = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)textPassword.Properties).BeginInit();
            SuspendLayout();
            // 
            // ButtonOK
            // 
            resources.ApplyResources(ButtonOK, "ButtonOK");
            ButtonOK.Name = "ButtonOK";
            ButtonOK.Click += new EventHandler(ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(ButtonCancel, "ButtonCancel");
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Click += new EventHandler(ButtonCancel_Click);
            // 
            // textPassword
            // 
            resources.ApplyResources(textPassword, "textPassword");
            textPassword.Name = "textPassword";
            textPassword.Properties.MaxLength = 64;
            textPassword.Properties.PasswordChar = '*';
            textPassword.EditValueChanged += new EventHandler(textPassword_EditValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // FormPassword
            // 
            AcceptButton = ButtonOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ButtonCancel;
            ControlBox = false;
            Controls.Add(labelControl1);
            Controls.Add(textPassword);
            Controls.Add(ButtonCancel);
            Controls.Add(ButtonOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormPassword";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            TopMost = true;
            ((System.ComponentModel.ISupportInitialize)textPassword.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
