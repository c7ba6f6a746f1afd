using System;

namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// The author's logon dialog, shown modeless: the controller waits for ButtonClicked (1 for
	/// OK, 2 for Cancel) instead of a dialog result.
	/// </summary>
	public class AuthorLogon : Logon
	{
		public int ButtonClicked { get; set; }

		public AuthorLogon()
		{
			this.Text = "Drabetia Author Logon";
		}

		protected override void OkClick(object sender, EventArgs e)
		{
			base.OkClick(sender, e);
			this.ButtonClicked = 1;
		}

		protected override void CancelClick(object sender, EventArgs e)
		{
			base.CancelClick(sender, e);
			this.ButtonClicked = 2;
		}
	}
}
