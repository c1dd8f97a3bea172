/*
 * Opens the phone dialer from the current activity with the given number filled in, after logging
 * the request.
 */
using Android.Content;
using Android.Telecom;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using Plugin.CurrentActivity;
using System;
using Android.Net;

namespace MidaDex.Mobile.Droid.Services
{
    public class AndroidPhoneCallerService : IPhoneCallerService
    {
        #region fields
        private readonly ILogWriter _LogWriter;
        #endregion

        #region consts
        private const string PHONE_SCHEME = "tel:";
        private const string TAG = nameof(AndroidPhoneCallerService);
        #endregion

        public AndroidPhoneCallerService(ILogWriter logWriter)
        {
            _LogWriter = logWriter;
        }

        #region IPhoneCallerService implementation
        public void CallPhone(string phone)
        {
            _LogWriter.WriteLog(TAG, "Make a phone call");
            var activity = CrossCurrentActivity.Current.Activity;
            // The number is appended to the "tel:" scheme as given, for example "0123" becomes
            // "tel:0123".
            var uri = Android.Net.Uri.Parse(PHONE_SCHEME + phone);
            // ActionDial only shows the dialer and lets the user start the call, so no call
            // permission is needed.
            var intent = new Intent(Intent.ActionDial, uri);
            activity.StartActivity(intent);
        }
        #endregion
    }
}
