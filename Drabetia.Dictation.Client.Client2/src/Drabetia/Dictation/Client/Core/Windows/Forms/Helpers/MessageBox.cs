using System;
using System.Windows.Forms;

namespace Drabetia.Dictation.Client.Core.Windows.Forms.Helpers
{
	/// <summary>
	/// Shows a message box over its owner on the owner's own thread, so a logon running while
	/// the splash screen owns the desktop can still ask the user.
	/// </summary>
	public static class MessageBox
	{
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			var control = owner as Control;
			if (control != null && !control.IsDisposed && control.InvokeRequired)
			{
				return (DialogResult)control.Invoke(new Func<DialogResult>(() => System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon)));
			}
			return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
