/*
 * Asks the user for a verification PIN by showing a VerifyPinDialog on the current FormsActivity,
 * and exposes the answer as a Task of (code, cancelled). The dialog's ResultEvent completes the
 * pending TaskCompletionSource. The handler unsubscribes itself, so each dialog answers only once.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Droid.Fragments;
using FormsActivity = MidaDex.Mobile.Droid.FormsActivity;
using Plugin.CurrentActivity;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Droid.Services
{
    public class VerificationPinProvider : IVerificationPinProvider
    {
        #region Private

        private readonly ICurrentActivity _CurrentActivity;
        private VerifyPinDialog _Fragment;
        private TaskCompletionSource<(string, bool)> _TaskCompletionSource;

        #endregion

        #region Constructor

        /// <summary>
        ///     Class constructor
        /// </summary>
        /// <param name="currentActivity">
        ///     Current activity
        /// </param>
        public VerificationPinProvider(ICurrentActivity currentActivity)
        {
            _CurrentActivity = currentActivity;
        }

        #endregion

        #region Public

        public Task<(string, bool)> GetVerificationCodeAsync()
        {
            var activity = _CurrentActivity.Activity as FormsActivity;

            // With no FormsActivity, the method answers at once with a null code and cancelled set
            // to true.
            if (activity == null)
                return Task.FromResult((default(string), true));

            // A request still pending from an earlier call is cancelled, so its awaiter gets a
            // TaskCanceledException.
            _TaskCompletionSource?.TrySetCanceled();
            _TaskCompletionSource = new TaskCompletionSource<(string, bool)>();

            if(_Fragment != null)
                _Fragment.ResultEvent -= OnFragmentResult;

            _Fragment = new VerifyPinDialog();
            _Fragment.ResultEvent += OnFragmentResult;

            _Fragment.Show(activity.SupportFragmentManager, "VerifyPinDialog");

            return _TaskCompletionSource.Task;
        }

        #endregion

        #region Private

        private void OnFragmentResult(bool confirmed, string code)
        {
            _Fragment.ResultEvent -= OnFragmentResult;

            // The second item inverts the dialog flag: OK gives (text, false), and Cancel or a
            // dismissal gives (text, true).
            _TaskCompletionSource.TrySetResult((code, !confirmed));
        }

        #endregion
    }
}
