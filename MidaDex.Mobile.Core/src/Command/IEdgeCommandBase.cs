/*
 * Adds manual can-execute refresh and an IsNotExecuting flag, which EdgeAsyncCommand holds false
 * while running.
 */
using System.Windows.Input;

namespace MidaDex.Mobile.Core.Command
{
    public interface IEdgeCommandBase : ICommand
    {
        void RaiseCanExecuteChanged();

        bool IsNotExecuting { get; set; }
    }
}
