using Drabetia.Dictation.Core.Controllers;

namespace Drabetia.Client.Modules.Logon.Controllers
{
	/// <summary>
	/// A controller that runs a logon view and logs the user on with what it collects.
	/// </summary>
	public interface ILogonController : IController
	{
	}
}
