/*
 * Shows a small modal dialog holding a job's numeric password. Cancel or Escape closes it at any
 * time. A wrong entry shows a warning and keeps the dialog open with the text selected for another
 * try.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrabeTia.Client
{
    /// <summary>
    /// Asks for a job's password (the one its audio header holds) before the job is opened; OK
    /// only with the right password.
    /// </summary>
    public class JobPasswordForm : XtraForm
    {
        private readonly int password;
        private readonly TextBox textPassword = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };

        public JobPasswordForm(int password)
        {
            this.password = password;
            Text = "Job password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(260, 60);
            var buttonOk = new Button { Text = "OK", Dock = DockStyle.Right };
            // Cancel carries its own DialogResult, so clicking it closes the form by itself; OK
            // has none, so its click handler alone decides whether the form closes.
            var buttonCancel = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(buttonOk);
            buttons.Controls.Add(buttonCancel);
            Controls.Add(buttons);
            Controls.Add(textPassword);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            buttonOk.Click += ButtonOk_Click;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // The typed text is trimmed and then compared as text: with password 1234, " 1234 "
            // passes but "01234" fails.
            if (textPassword.Text.Trim() == password.ToString())
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(this, Resources.LangStrings.InvalidJobPassword, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            textPassword.SelectAll();
            textPassword.Focus();
        }
    }
}
