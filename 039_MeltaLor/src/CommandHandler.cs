/*
 * Wraps a delegate as an ICommand for binding. Execute passes the parameter to the delegate, and
 * CanExecute returns the flag fixed at construction. CanExecuteChanged ignores subscribers, since
 * that flag is never reassigned.
 */
using System;
using System.Windows.Input;
namespace MeltaLor
{
    public class CommandHandler : ICommand 
    { 
        private Action<object> _action; 

        private bool _canExecute;

        public CommandHandler(Action<object> action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

        public void Execute(object parameter)
        {
            _action(parameter);
        }  
    }
}
