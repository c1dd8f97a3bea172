/*
 * Lets code show alerts by posting each NotificationService call to the MvvmCross main-thread
 * dispatcher. The awaitable variants pass the dialog's outcome back through a
 * TaskCompletionSource. The delegate on the main thread completes it once the alert closes, so
 * callers wait for the user rather than for the dispatch. Subclasses add only their own messages
 * on top of these wrappers.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MvvmCross.Base;

    public abstract class MainThreadNotificationService
    {
        private readonly IMvxMainThreadAsyncDispatcher _MainThreadDispatcher;

        private readonly NotificationService _NotificationService;

        protected MainThreadNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher)
        {
            this._MainThreadDispatcher = mainThreadDispatcher;
            // Each instance creates its own NotificationService, which holds no state and only
            // provides the alert calls.
            this._NotificationService = new NotificationService();
        }

        /// <summary>
        /// The dispatch task is not awaited, so this returns before the alert is shown or
        /// dismissed.
        /// </summary>
        public void ShowSimpleNotification(string title, string message)
        {
            this._MainThreadDispatcher.ExecuteOnMainThreadAsync(
                async () =>
                    {
                        await this._NotificationService.ShowSimpleNotificationAsync(
                            title,
                            message);
                    });
        }

        public Task ShowSimpleNotificationAsync(string title, string message)
        {
            // The returned task completes only when the main-thread delegate sets a result after
            // the alert closes.
            var tcs = new TaskCompletionSource<bool>();

            this._MainThreadDispatcher.ExecuteOnMainThreadAsync(
                async () =>
                    {
                        await this._NotificationService.ShowSimpleNotificationAsync(title, message);
                        tcs.SetResult(true);
                    });

            return tcs.Task;
        }

        public Task<bool> ShowSimpleYesNoQuestionAsync(string title, string message)
        {
            var tcs = new TaskCompletionSource<bool>();

            this._MainThreadDispatcher.ExecuteOnMainThreadAsync(
                async () =>
                    {
                        // The Yes/No choice is passed through the completion source; true means
                        // Yes.
                        var result = await this._NotificationService.ShowSimpleYesNoQuestionAsync(title, message);
                        tcs.SetResult(result);
                    });

            return tcs.Task;
        }
    }
}
