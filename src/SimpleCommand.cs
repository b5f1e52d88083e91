using System;
using System.Windows.Input;

namespace OctaneUIVM
{
    /// <summary>
    /// Command that runs an action with the command parameter; it can always execute.
    /// </summary>
    class SimpleCommand : ICommand
    {
        Action<object> _execute;

        public SimpleCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
