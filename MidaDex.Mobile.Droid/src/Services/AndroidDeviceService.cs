/*
 * Opens a URL by sending an ACTION_VIEW intent from the current activity and letting Android pick
 * the app that handles it. Exceptions, such as no activity being able to handle the intent, are
 * logged under TAG instead of reaching the caller.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using Android.Content;
using Android.Net;
using Plugin.CurrentActivity;
using System;

namespace MidaDex.Mobile.Droid.Services
{
    public class AndroidDeviceService : IDeviceService
    {
        private const string TAG = "AndroidDeviceService";

        #region Private

        private readonly ILogWriter _LogWriter;

        #endregion

        #region Constructor

        public AndroidDeviceService(ILogWriter logWriter)
        {
            _LogWriter = logWriter;
        }

        #endregion

        #region Public

        public void OpenUri(string url)
        {
            try
            {
                var uri = global::Android.Net.Uri.Parse(url);

                var intent = new Intent(Intent.ActionView, uri);

                CrossCurrentActivity.Current.Activity
                    .StartActivity(intent);
            }
            catch (Exception e)
            {
                _LogWriter.LogException(TAG, $"Unexpected exception while opening url: {url}", e);
            }
        }

        #endregion
    }
}
