/*
 * Gets a Google account email by starting the Google sign-in screen and completing a pending task
 * when the activity result arrives. GetAuthorizationEmail signs the client out, launches the
 * sign-in intent with SIGN_IN_RESULT_ID and returns the task. The host activity must forward its
 * activity results to HandleActivityResult for the task to finish. Only one request is pending at
 * a time, because a new call cancels the previous task. A failed or cancelled sign-in completes
 * the task with null, not an exception.
 */
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common;
using MidaDex.Mobile.Core.Services.Abstractions;
using Android.Gms.Common.Apis;
using Plugin.CurrentActivity;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Droid.Services
{
    /// <summary>
    /// The class used for google sign in service
    /// </summary>
    public class GoogleSignInService : IAuthorizationEmailProvider
    {
        #region fields
        /// <summary>
        /// Supplies the activity that starts the sign-in screen and hosts the client.
        /// </summary>
        private readonly ICurrentActivity _CurrentActivity;
        private GoogleApiClient _GoogleClient;

        /// <summary>
        /// Request code linking the started sign-in activity to its result. It must not clash with
        /// other request codes the host activity handles.
        /// </summary>
        public const int SIGN_IN_RESULT_ID = 339;

        /// <summary>
        /// The pending request. It is replaced on each call, and results complete whichever request
        /// is current.
        /// </summary>
        private TaskCompletionSource<string> _AuthEmailTaskCompletionSource;
        #endregion

        #region ctor
        public GoogleSignInService(ICurrentActivity currentActivity)
        {
            _CurrentActivity = currentActivity;

            // The client is built right away, so the current activity must already be a
            // FormsActivity when this service is created.
            ConfigureGoogleSignIn();
        }
        #endregion

        #region public
        /// <summary>
        /// Gets the authentication email
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public Task<string> GetAuthorizationEmail()
        {
            // Cancel previous auth task if it was initialized
            _AuthEmailTaskCompletionSource?.TrySetCanceled();

            // Initialize new task
            _AuthEmailTaskCompletionSource = new TaskCompletionSource<string>();

            // Sign out current account from google api client
            Auth.GoogleSignInApi.SignOut(_GoogleClient);

            // Uses the same client that was just signed out, so the sign-in screen starts without
            // the previous session.
            var intent = Auth.GoogleSignInApi.GetSignInIntent(_GoogleClient);
            _CurrentActivity.Activity.StartActivityForResult(intent, SIGN_IN_RESULT_ID);

            // This task completes in HandleGoogleSignInResult, or is cancelled by the next call.
            return _AuthEmailTaskCompletionSource.Task;
        }

        /// <summary>
		/// Configurations for google sign-in api
		/// </summary>
		private void ConfigureGoogleSignIn()
        {
            var signInOptions = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
                .RequestEmail()
                .Build();

            // The cast requires a FormsActivity. It is used as the auto-manage owner, the
            // connection-failure listener and the connection callbacks.
            var activity = (FormsActivity) _CurrentActivity.Activity;

            _GoogleClient = new GoogleApiClient.Builder(activity)
                .EnableAutoManage(activity, activity)
                .AddApi(Auth.GOOGLE_SIGN_IN_API, signInOptions)
                .AddConnectionCallbacks(activity)
                .Build();
        }
        #endregion

        #region GoogleApiClient.IConnectionCallbacks

        /// <inheritdoc cref="GoogleApiClient.IConnectionCallbacks.OnConnected(Android.OS.Bundle)"/>
        public void OnConnected(Android.OS.Bundle connectionHint) { }

        /// <inheritdoc cref="GoogleApiClient.IConnectionCallbacks.OnConnectionSuspended(int)"/>
        public void OnConnectionSuspended(int cause) { }
        #endregion

        #region GoogleApiClient.IOnConnectionFailedListener

        /// <inheritdoc cref="GoogleApiClient.IOnConnectionFailedListener.OnConnectionFailed(ConnectionResult)"/>
        public void OnConnectionFailed(ConnectionResult result) { }
        #endregion

        #region activity result

        /// <summary>
        /// The host activity can forward every result; only the sign-in request code is handled.
        /// </summary>
        public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == SIGN_IN_RESULT_ID)
            {
                var result = Auth.GoogleSignInApi.GetSignInResultFromIntent(data);
                HandleGoogleSignInResult(result);
            }
        }

        private void HandleGoogleSignInResult(GoogleSignInResult result)
        {
            if (result.IsSuccess)
            {
                // TrySetResult does nothing if the task is already finished, and the ?. skips
                // results that arrive with no request started.
                _AuthEmailTaskCompletionSource?.TrySetResult(result.SignInAccount.Email);
            }
            else
            {
                // A failed or cancelled sign-in reports null, so callers must check for a missing
                // email.
                _AuthEmailTaskCompletionSource?.TrySetResult(null);
            }
        }
        #endregion
    }
}
