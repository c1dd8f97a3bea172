using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MidaDex.Mobile.Core.Command
{
    /// <summary>
    /// Async command that runs its task at most once at a time and exposes IsNotExecuting so bound
    /// views can show progress or block repeats.
    /// </summary>
    public class EdgeAsyncCommand : EdgeCommandBase, IEdgeAsyncCommand
    {
        #region Member Variables
        private readonly Func<Task> _ExecuteAction;

        private readonly Func<bool> _CanExecuteAction;
        #endregion

        #region Constructor
        public EdgeAsyncCommand(Func<Task> executeAction,
            Func<bool> canExecuteAction = null)
        {
            _ExecuteAction = executeAction;
            _CanExecuteAction = canExecuteAction;
        }
        #endregion

        #region ICommand Implementations
        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public override bool CanExecute(object parameter)
        {
            // With no predicate given, the command can always execute.
            return _CanExecuteAction?.Invoke() ?? true;
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        public override async void Execute(object parameter)
        {
            await ExecuteAsync();
        }

        public async Task ExecuteAsync()
        {
            // SetExecuting returning false means another run holds the gate, so this call returns
            // without running and leaves the gate to that run.
            if (!SetExecuting())
                return;

            try
            {
                IsNotExecuting = false;

                // CanExecute is checked again at run time, because the state may have changed
                // since the view last asked. A null action means nothing runs.
                if (CanExecute(null) && _ExecuteAction != null)
                {
                    await _ExecuteAction();
                }
            }
            finally
            {
                // Reset in finally so the command becomes usable again even when the task throws.
                IsNotExecuting = true;
                SetNotExecuting();
            }
        }
        #endregion
    }
}
