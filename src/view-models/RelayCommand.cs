/*
 * Wraps a delegate as an always-enabled WPF command that hands its parameter to that delegate.
 */
using System;
using System.Windows.Input;

namespace C1DockControl_WPF
{
    public class RelayCommand : ICommand
    {
        private Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are dropped, since CanExecute never changes.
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
