namespace Drabetia.Dictation.Core.Commands
{
    /// <summary>
    /// An action bound to a key or button: run only when CanExecute allows it.
    /// </summary>
    public interface ICommand
    {
        bool CanExecute();

        void Execute();
    }
}
