// Plain stand-in of Google Play services' API client and results: the client connects at once, pending results
// are delivered on the UI thread, statuses succeed.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;

        public int ErrorCode { get; set; }
    }
}

namespace Android.Gms.Common.Apis
{
    public class Api : Java.Lang.Object
    {
        public Api(string name) { Name = name; }

        public string Name { get; }
    }

    public static class CommonStatusCodes
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
    }

    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode) { StatusCode = statusCode; }

        public int StatusCode { get; }

        public bool IsSuccess => StatusCode == CommonStatusCodes.Success;

        /// <summary>
        /// No resolution dialog is shown. The activity gets Result.Ok on the UI thread right away,
        /// whereas the real call starts the Play services resolution UI and the user's choice
        /// decides the result.
        /// </summary>
        public void StartResolutionForResult(Activity activity, int requestCode) =>
            DeviceHost.Post(() => activity.DeliverResult(requestCode, Result.Ok, null));
    }

    public interface IResultCallback
    {
        void OnResult(Java.Lang.Object result);
    }

    /// <summary>A result that is already there; the callback gets it on the UI thread.</summary>
    public class PendingResult : Java.Lang.Object
    {
        readonly Java.Lang.Object _Result;

        public PendingResult(Java.Lang.Object result) { _Result = result; }

        public void SetResultCallback(IResultCallback callback) => DeviceHost.Post(() => callback.OnResult(_Result));
    }

    public class GoogleApiClient : Java.Lang.Object
    {
        readonly List<IConnectionCallbacks> _Callbacks;

        GoogleApiClient(List<Api> apis, List<IConnectionCallbacks> callbacks, bool autoManage)
        {
            Apis = apis;
            _Callbacks = callbacks;
            if (autoManage)
                Connect();
        }

        public List<Api> Apis { get; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            if (IsConnected)
                return;
            IsConnected = true;
            foreach (var callback in _Callbacks)
                DeviceHost.Post(() => callback.OnConnected(null));
        }

        public void Disconnect() => IsConnected = false;

        public interface IConnectionCallbacks
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        public class Builder : Java.Lang.Object
        {
            readonly List<Api> _Apis = new List<Api>();
            readonly List<IConnectionCallbacks> _Callbacks = new List<IConnectionCallbacks>();
            bool _AutoManage;

            public Builder(Context context) { }

            /// <summary>
            /// The activity and listener are ignored. The real auto-managed client follows the
            /// activity's lifecycle and reports failures to the listener; here the client connects
            /// once in Build and is never disconnected by the activity.
            /// </summary>
            public Builder EnableAutoManage(Android.Support.V4.App.FragmentActivity activity, IOnConnectionFailedListener listener)
            {
                _AutoManage = true;
                return this;
            }

            public Builder AddApi(Api api) { _Apis.Add(api); return this; }

            public Builder AddApi(Api api, Java.Lang.Object options) { _Apis.Add(api); return this; }

            public Builder AddConnectionCallbacks(IConnectionCallbacks callbacks) { _Callbacks.Add(callbacks); return this; }

            public GoogleApiClient Build() => new GoogleApiClient(_Apis, _Callbacks, _AutoManage);
        }
    }
}
