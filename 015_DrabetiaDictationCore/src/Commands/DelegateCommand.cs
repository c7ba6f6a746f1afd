using System;

namespace Drabetia.Dictation.Core.Commands
{
	/// <summary>
	/// A command that runs the given method; it can always execute unless a check is given.
	/// </summary>
	public class DelegateCommand : ICommand
	{
		private readonly Action execute;

		private readonly Func<bool> canExecute;

		public DelegateCommand(Action execute) : this(execute, null)
		{
		}

		public DelegateCommand(Action execute, Func<bool> canExecute)
		{
			this.execute = execute;
			this.canExecute = canExecute;
		}

		public bool CanExecute()
		{
			return this.canExecute == null || this.canExecute();
		}

		public void Execute()
		{
			this.execute();
		}
	}
}
