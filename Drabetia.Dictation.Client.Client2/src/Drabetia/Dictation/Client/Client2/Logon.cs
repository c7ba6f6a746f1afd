/*
 * A modal logon form that shows the model's values when it loads and writes the entered ones back
 * when OK is clicked. The model must be set before the form is shown, since OnLoad reads it
 * without a check; the caller then acts on DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetia.Client.Modules.Logon.Models;

namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// The typist's logon dialog: logon id and security code, with the choices to work offline
	/// and to save the password. OK copies the fields into the model for the controller to use.
	/// </summary>
	public class Logon : Form
	{
		private LogonModel model;

		protected Label usernameLabel;
		protected TextBox username;
		protected Label passwordLabel;
		protected TextBox password;
		protected CheckBox workOffline;
		protected CheckBox savePassword;
		protected Button ok;
		protected Button cancel;

		public Logon()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The model the fields are filled from as the dialog loads (the invisible logon fills it
		/// with the saved logon after the controller has set it).
		/// </summary>
		public LogonModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Null model strings show as empty boxes.
			this.username.Text = this.model.Username ?? string.Empty;
			this.password.Text = this.model.Password ?? string.Empty;
			this.workOffline.Checked = this.model.WorkOffline;
			this.savePassword.Checked = this.model.SavePassword;
		}

		/// <summary>
		/// Used when logging on again inside a session (auto-logoff), where neither choice applies.
		/// </summary>
		public void HideCheckBoxes()
		{
			this.workOffline.Visible = false;
			this.savePassword.Visible = false;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Activating brings the dialog to the front. Focus then goes to the id box when it's
			// empty, otherwise to the password, e.g. a prefilled saved id puts the cursor in the
			// password box.
			this.Activate();
			(this.username.Text.Length == 0 ? this.username : this.password).Focus();
		}

		protected virtual void OkClick(object sender, EventArgs e)
		{
			// Only the id is trimmed; the password keeps its spaces. Hidden checkboxes count as
			// unchecked, whatever state they had.
			this.model.Username = this.username.Text.Trim();
			this.model.Password = this.password.Text;
			this.model.WorkOffline = this.workOffline.Visible && this.workOffline.Checked;
			this.model.SavePassword = this.savePassword.Visible && this.savePassword.Checked;
			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}

		protected virtual void CancelClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void InitializeComponent()
		{
			this.usernameLabel = new Label();
			this.username = new TextBox();
			this.passwordLabel = new Label();
			this.password = new TextBox();
			this.workOffline = new CheckBox();
			this.savePassword = new CheckBox();
			this.ok = new Button();
			this.cancel = new Button();
			this.SuspendLayout();
			// 
			// usernameLabel
			// 
			this.usernameLabel.Location = new Point(12, 15);
			this.usernameLabel.Name = "usernameLabel";
			this.usernameLabel.Size = new Size(110, 20);
			this.usernameLabel.Text = "Logon ID";
			// 
			// username
			// 
			this.username.Location = new Point(128, 12);
			this.username.Name = "username";
			this.username.Size = new Size(180, 20);
			this.username.TabIndex = 0;
			// 
			// passwordLabel
			// 
			this.passwordLabel.Location = new Point(12, 41);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new Size(110, 20);
			this.passwordLabel.Text = "Security code";
			// 
			// password
			// 
			this.password.Location = new Point(128, 38);
			this.password.Name = "password";
			this.password.Size = new Size(180, 20);
			this.password.TabIndex = 1;
			this.password.UseSystemPasswordChar = true;
			// 
			// workOffline
			// 
			this.workOffline.Location = new Point(128, 64);
			this.workOffline.Name = "workOffline";
			this.workOffline.Size = new Size(180, 20);
			this.workOffline.TabIndex = 2;
			this.workOffline.Text = "Work offline";
			// 
			// savePassword
			// 
			this.savePassword.Location = new Point(128, 86);
			this.savePassword.Name = "savePassword";
			this.savePassword.Size = new Size(180, 20);
			this.savePassword.TabIndex = 3;
			this.savePassword.Text = "Save password";
			// 
			// ok
			// 
			this.ok.Location = new Point(152, 116);
			this.ok.Name = "ok";
			this.ok.Size = new Size(75, 23);
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			this.ok.Click += new EventHandler(this.OkClick);
			// 
			// cancel
			// 
			this.cancel.Location = new Point(233, 116);
			this.cancel.Name = "cancel";
			this.cancel.Size = new Size(75, 23);
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new EventHandler(this.CancelClick);
			// 
			// Logon
			// 
			this.AcceptButton = this.ok;
			this.CancelButton = this.cancel;
			this.ClientSize = new Size(320, 151);
			this.Controls.Add(this.usernameLabel);
			this.Controls.Add(this.username);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.password);
			this.Controls.Add(this.workOffline);
			this.Controls.Add(this.savePassword);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Logon";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Logon";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
