/*
 * Asks Google Play services whether the device's location settings satisfy a default location
 * request. If the user can fix them, it shows the system dialog to turn location on. The check
 * result arrives asynchronously in OnResult. The dialog's outcome is delivered to the current
 * activity's activity result with RequestCheckSettingsCode.
 */
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using MidaDex.Mobile.Core.Services.Abstractions;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;

namespace MidaDex.Mobile.Droid.Services
{
    /// <summary>
    /// Derives from Java.Lang.Object so the instance can be passed to Java as a result callback.
    /// </summary>
    public class LocationService : Java.Lang.Object,ILocationService, IResultCallback
    {
        private GoogleApiClient _googleApiClient;
        /// <summary>
        /// Request code the current activity receives when the settings dialog closes.
        /// </summary>
        public static int RequestCheckSettingsCode = 1;

        public void RequestEnableLocation()
        {
            var locationRequest = LocationRequest.Create();
            var settingsRequest = CreateLocationSettingsRequest(locationRequest);

            var result = LocationServices.SettingsApi.CheckLocationSettings(CreateGoogleApiClient(), settingsRequest);
            // The check runs asynchronously; this instance receives the outcome in OnResult.
            result.SetResultCallback(this);
        }

        private GoogleApiClient CreateGoogleApiClient()
        {
            // One client is created lazily with the application context and reused. Connect is
            // called again whenever the client is not connected.
            if (_googleApiClient == null)
            {
                _googleApiClient = new GoogleApiClient
                    .Builder(CrossCurrentActivity.Current.AppContext)
                    .AddApi(LocationServices.API)
                    .Build();
            }
            if (!_googleApiClient.IsConnected)
            {
                _googleApiClient.Connect();
            }

            return _googleApiClient;
        }

        private static LocationSettingsRequest CreateLocationSettingsRequest(LocationRequest locationRequest)
        {
            var locationSettingBuilder = new LocationSettingsRequest.Builder();
            locationSettingBuilder.AddLocationRequest(locationRequest).Build();

            // Marks location as required for the settings dialog the check may show.
            locationSettingBuilder.SetAlwaysShow(true);

            return locationSettingBuilder.Build();
        }

        public void OnResult(Java.Lang.Object result)
        {
            if(result is LocationSettingsResult settingsResult)
            {
                var status = settingsResult.Status;
                // Only ResolutionRequired is acted on; success or a status the user cannot fix
                // does nothing.
                if(status.StatusCode == CommonStatusCodes.ResolutionRequired)
                {
                    status.StartResolutionForResult(CrossCurrentActivity.Current.Activity, RequestCheckSettingsCode);
                }
            }
        }
    }
}
