/*
 * Base for commands that can always run: CanExecute always returns true and CanExecuteChanged is
 * never raised, so subclasses only supply Execute.
 */
using System;
using System.Windows.Input;

namespace EDExplorationBuddy.Commands
{
    public abstract class CommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}
