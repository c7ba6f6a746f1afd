namespace Drabetia.Dictation.Core.Commands
{
    /// <summary>
    /// Base of the program's commands. Commands are stored in HotKeys.xml by the XmlSerializer,
    /// so each keeps a public parameterless constructor.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        public abstract bool CanExecute();

        public abstract void Execute();
    }
}
