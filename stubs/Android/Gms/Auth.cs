// Plain stand-in of Google sign-in: the sign-in "activity" is answered by the device with its configured
// account (--account); with no account the sign-in is cancelled.
using System;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common.Apis;
using Android.Runtime;

namespace Android.Gms.Auth.Api
{
    public static class Auth
    {
        public static Android.Gms.Common.Apis.Api GOOGLE_SIGN_IN_API { get; } = new Android.Gms.Common.Apis.Api("Auth.GOOGLE_SIGN_IN_API");

        public static IGoogleSignInApi GoogleSignInApi { get; } = new DeviceSignInApi();

        sealed class DeviceSignInApi : IGoogleSignInApi
        {
            const string SignInAction = "com.google.android.gms.auth.GOOGLE_SIGN_IN";
            const string AccountExtra = "authAccount";

            public Intent GetSignInIntent(GoogleApiClient client)
            {
                DeviceHost.ResultProviders[SignInAction] = intent =>
                {
                    if (string.IsNullOrEmpty(DeviceHost.Account))
                        return Tuple.Create(Result.Canceled, new Intent(SignInAction));
                    return Tuple.Create(Result.Ok, new Intent(SignInAction).PutExtra(AccountExtra, DeviceHost.Account));
                };
                return new Intent(SignInAction);
            }

            public GoogleSignInResult GetSignInResultFromIntent(Intent data)
            {
                var email = data?.GetStringExtra(AccountExtra);
                return new GoogleSignInResult(email == null ? null : new GoogleSignInAccount(email));
            }

            /// <summary>
            /// Sign-out always reports success and changes nothing here. The device account stays
            /// set, so the next sign-in answers with the same account again.
            /// </summary>
            public PendingResult SignOut(GoogleApiClient client) => new PendingResult(new Statuses(CommonStatusCodes.Success));
        }
    }
}

namespace Android.Gms.Auth.Api.SignIn
{
    public interface IGoogleSignInApi
    {
        Intent GetSignInIntent(GoogleApiClient client);
        GoogleSignInResult GetSignInResultFromIntent(Intent data);
        PendingResult SignOut(GoogleApiClient client);
    }

    public class GoogleSignInOptions : Java.Lang.Object
    {
        GoogleSignInOptions(bool requestEmail) { RequestsEmail = requestEmail; }

        public bool RequestsEmail { get; }

        public static GoogleSignInOptions DefaultSignIn { get; } = new GoogleSignInOptions(false);

        public class Builder : Java.Lang.Object
        {
            bool _Email;

            public Builder(GoogleSignInOptions options) { _Email = options.RequestsEmail; }

            public Builder RequestEmail() { _Email = true; return this; }

            public GoogleSignInOptions Build() => new GoogleSignInOptions(_Email);
        }
    }

    public class GoogleSignInAccount : Java.Lang.Object
    {
        public GoogleSignInAccount(string email) { Email = email; }

        public string Email { get; }
    }

    public class GoogleSignInResult : Java.Lang.Object
    {
        public GoogleSignInResult(GoogleSignInAccount account) { SignInAccount = account; }

        public bool IsSuccess => SignInAccount != null;

        public GoogleSignInAccount SignInAccount { get; }
    }
}
