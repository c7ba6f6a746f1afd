namespace Drabetia.Dictation.Core.Controllers
{
	/// <summary>
	/// Drives a view: Run shows it and acts on what the user chose.
	/// </summary>
	public interface IController
	{
		void Run();
	}
}
