using System;

namespace Drabetia.Dictation.Core.Commands
{
    /// <summary>
    /// A command that runs the action it is given; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;

        public DelegateCommand(Action execute)
        {
            this.execute = execute;
        }

        public bool CanExecute()
        {
            return true;
        }

        public void Execute()
        {
            execute();
        }
    }
}
