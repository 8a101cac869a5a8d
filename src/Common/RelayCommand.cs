using System;
using System.Windows.Input;

namespace ThermoFisher.UXLibrary.Common
{
    /// <summary>
    /// Command that runs a delegate when executed; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The action run on execute.</param>
        public RelayCommand(Action execute)
        {
            Requires.NotNull(execute, "execute");
            _execute = parameter => execute();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The action run on execute, given the command's parameter.</param>
        public RelayCommand(Action<object> execute)
        {
            Requires.NotNull(execute, "execute");
            _execute = execute;
        }

        /// <summary>
        /// Never raised: the command can always execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Returns <c>true</c>.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Runs the command's action.
        /// </summary>
        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
