/*
 * Holds the logon dialog's values: credentials, the offline and save-password choices, and a
 * WinForms DialogResult.
 */
using System.Windows.Forms;

namespace DrabeTia.Client.Modules.Logon.Models
{
	public class LogonModel
	{
		public string Username
		{
			get;
			set;
		}
		public string Password
		{
			get;
			set;
		}
		public bool WorkOffline
		{
			get;
			set;
		}
		public bool SavePassword
		{
			get;
			set;
		}
		public DialogResult DialogResult
		{
			get;
			set;
		}
	}
}
