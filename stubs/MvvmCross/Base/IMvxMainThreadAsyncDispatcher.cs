// Stand-in of MvvmCross's main-thread dispatcher (called members only), written from the callers.
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadAsyncDispatcher
    {
        bool IsOnMainThread { get; }

        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);

        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
    }

    /// <summary>
    /// Runs work on the host's UI thread: the host hands in how to post to it and how to tell whether
    /// the caller is already on it. On the UI thread the work runs at once. With
    /// <c>maskExceptions</c> an exception is written to standard error instead of failing the task.
    /// </summary>
    public class MvxMainThreadAsyncDispatcher : IMvxMainThreadAsyncDispatcher
    {
        private readonly Action<Action> _BeginInvokeOnMainThread;
        private readonly Func<bool> _IsOnMainThread;

        public MvxMainThreadAsyncDispatcher(Action<Action> beginInvokeOnMainThread, Func<bool> isOnMainThread)
        {
            _BeginInvokeOnMainThread = beginInvokeOnMainThread;
            _IsOnMainThread = isOnMainThread;
        }

        public bool IsOnMainThread => _IsOnMainThread();

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            return ExecuteOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, maskExceptions);
        }

        public Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
                return Run(action, maskExceptions);

            var completion = new TaskCompletionSource<bool>();
            _BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await Run(action, maskExceptions);
                    completion.SetResult(true);
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            });
            return completion.Task;
        }

        private static async Task Run(Func<Task> action, bool maskExceptions)
        {
            try
            {
                await action();
            }
            catch (Exception e) when (maskExceptions)
            {
                Console.Error.WriteLine("MvvmCross: exception on the main thread masked: " + e);
            }
        }
    }
}
