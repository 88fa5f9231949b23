/*
 * Wraps an action as an ICommand whose parameter is cast to T before the action runs; whether it
 * can run depends only on the parameter's type.
 */
using System;
using System.Windows.Input;

namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    /// <summary>
    /// Command that hands its parameter, typed as T, to the given action.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute)
        {
            // A null action is refused here, so Execute can call it without checking.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// A null parameter counts as runnable.
        /// </summary>
        public bool CanExecute(object parameter) => parameter == null || parameter is T;

        public void Execute(object parameter) => _execute((T)parameter);
    }
}
