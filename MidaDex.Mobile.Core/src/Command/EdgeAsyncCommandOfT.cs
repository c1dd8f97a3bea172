/*
 * Adapts a task that takes a typed parameter to ICommand. Execute casts the binding's object
 * parameter to T and awaits ExecuteAsync, which takes the gate shared by all edge commands,
 * rechecks the predicate, awaits the task and frees the gate in a finally block.
 */
using System;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Command
{
    /// <summary>
    /// Async command whose task takes the command parameter, e.g. the tapped list item; runs under
    /// the same shared gate as EdgeAsyncCommand.
    /// </summary>
    public class EdgeAsyncCommand<T> : EdgeCommandBase, IEdgeAsyncCommand<T>
    {
        #region Member Variables
        private readonly Func<T, Task> _ExecuteAction;

        private readonly Func<T, bool> _CanExecuteAction;
        #endregion

        #region Constructor
        public EdgeAsyncCommand(Func<T, Task> executeAction,
            Func<T, bool> canExecuteAction = null)
        {
            _ExecuteAction = executeAction;
            _CanExecuteAction = canExecuteAction;
        }
        #endregion

        #region ICommand Implementations
        public override bool CanExecute(object parameter)
        {
            return _CanExecuteAction?.Invoke(ToParameter(parameter)) ?? true;
        }

        public override async void Execute(object parameter)
        {
            await ExecuteAsync(ToParameter(parameter));
        }

        public async Task ExecuteAsync(T parameter)
        {
            // When another edge command holds the gate, the call returns at once; the task is
            // dropped, not queued.
            if (!SetExecuting())
                return;

            try
            {
                IsNotExecuting = false;

                if ((_CanExecuteAction?.Invoke(parameter) ?? true) && _ExecuteAction != null)
                {
                    await _ExecuteAction(parameter);
                }
            }
            finally
            {
                // Runs even when the task throws; without it the shared gate would stay taken and
                // no edge command could start again.
                IsNotExecuting = true;
                SetNotExecuting();
            }
        }
        #endregion

        /// <summary>
        /// A parameter of another type, or null, becomes default(T): a string given to
        /// EdgeAsyncCommand&lt;int&gt; yields 0.
        /// </summary>
        private static T ToParameter(object parameter) => parameter is T value ? value : default(T);
    }
}
