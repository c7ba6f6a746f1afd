/*
 * Runs the logon step by showing the injected logon view as a dialog; Run discards the result that
 * ShowDialog returns.
 */
using System.Windows.Forms;
using Drabetia.Client.Modules.Logon.Controllers;
using Drabetia.Client.Modules.Logon.Views;

namespace DrabeTia.Client.Modules.Logon.Controllers
{
	public class LogonController : ILogonController, Drabetia.Dictation.Core.Controllers.IController
	{
		private readonly ILogonView<IWin32Window> view;
		public LogonController(ILogonView<IWin32Window> view)
		{
			this.view = view;
		}
		public void Run()
		{
			this.view.ShowDialog();
		}
	}
}
