// Plain stand-in of Google Play services' location settings: the device's location settings are always met.
using Android.Gms.Common.Apis;

namespace Android.Gms.Location
{
    public class LocationRequest : Java.Lang.Object
    {
        LocationRequest() { }

        public static LocationRequest Create() => new LocationRequest();
    }

    public class LocationSettingsRequest : Java.Lang.Object
    {
        LocationSettingsRequest(int count, bool alwaysShow) { RequestCount = count; AlwaysShow = alwaysShow; }

        public int RequestCount { get; }
        public bool AlwaysShow { get; }

        public class Builder : Java.Lang.Object
        {
            int _Count;
            bool _AlwaysShow;

            public Builder AddLocationRequest(LocationRequest request) { _Count++; return this; }
            public Builder SetAlwaysShow(bool show) { _AlwaysShow = show; return this; }
            public LocationSettingsRequest Build() => new LocationSettingsRequest(_Count, _AlwaysShow);
        }
    }

    public class LocationSettingsResult : Java.Lang.Object
    {
        public LocationSettingsResult(Statuses status) { Status = status; }

        public Statuses Status { get; }
    }

    public interface ISettingsApi
    {
        PendingResult CheckLocationSettings(GoogleApiClient client, LocationSettingsRequest request);
    }

    public static class LocationServices
    {
        public static Api API { get; } = new Api("LocationServices.API");

        public static ISettingsApi SettingsApi { get; } = new DeviceSettingsApi();

        sealed class DeviceSettingsApi : ISettingsApi
        {
            /// <summary>
            /// The client and request are not checked, and the status is never ResolutionRequired.
            /// An app's branch that asks the user to change location settings is never reached.
            /// </summary>
            public PendingResult CheckLocationSettings(GoogleApiClient client, LocationSettingsRequest request) =>
                new PendingResult(new LocationSettingsResult(new Statuses(CommonStatusCodes.Success)));
        }
    }
}
