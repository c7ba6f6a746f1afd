namespace Drabetia.Dictation.Core.Commands
{
	/// <summary>
	/// An action a view or a hot key can trigger; Execute runs it when CanExecute allows.
	/// </summary>
	public interface ICommand
	{
		bool CanExecute();

		void Execute();
	}
}
