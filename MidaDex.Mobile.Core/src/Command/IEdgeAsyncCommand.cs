/*
 * Awaitable command contracts, so callers can await ExecuteAsync, unlike ICommand.Execute, which
 * returns void.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace MidaDex.Mobile.Core.Command
{
    public interface IEdgeAsyncCommand : IEdgeCommandBase, ICommand
    {
        Task ExecuteAsync();
    }

    public interface IEdgeAsyncCommand<in T> : IEdgeCommandBase, ICommand
    {
        Task ExecuteAsync(T parameter);
    }
}
