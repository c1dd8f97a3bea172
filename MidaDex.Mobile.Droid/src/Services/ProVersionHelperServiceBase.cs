/*
 * Shared Android base for the pro-version helpers. It reads two store links from configuration,
 * opens the store listing through an ACTION_VIEW intent, and holds the SubscriptionInfo that
 * subclasses fill in. ShowInStore tries the store link first; if starting that intent throws, it
 * logs the error and opens the web link instead.
 */
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using Android.Content;
using Android.Net;
using Plugin.CurrentActivity;
using System;

namespace MidaDex.Mobile.Droid.Services
{
    public abstract class ProVersionHelperServiceBase
    {
        private const string TAG = "ProVersionHelperServiceBase";

        #region Private

        private readonly ICurrentActivity _CurrentActivity;
        private readonly string _GooglePlayLink;
        private readonly string _GooglePlayWebLink;
        protected readonly ILogWriter _LogWriter;

        #endregion

        #region Public

        /// <summary>
        /// Has a public setter; ProVersionHelperService.CheckSubscriptionStatus clears it to null.
        /// </summary>
        public SubscriptionInfo SubscriptionInfo { get; set; }

        #endregion

        #region Constructor

        protected ProVersionHelperServiceBase(ICurrentActivity currentActivity, IConfigService configService,
            ILogWriter logWriter)
        {
            _CurrentActivity = currentActivity;
            _LogWriter = logWriter;

            // The links are read only here, so configuration changes made later do not reach an
            // existing instance.
            _GooglePlayLink = configService.GetValue("ConfigConsts.ProVersionPlayStoreLink");
            _GooglePlayWebLink = configService.GetValue("ConfigConsts.ProVersionWebPlayStoreLink");
        }

        #endregion

        #region Public

        /// <summary>
        ///     Show the product to user, to buy pro version inside Google Play Store.
        /// </summary>
        public void ShowInStore()
        {
            try
            {
                _LogWriter.WriteLog(TAG, "Navigate to Google Play to show pro version.");

                var uri = global::Android.Net.Uri.Parse(_GooglePlayLink);
                var playStoreIntent = new Intent(Intent.ActionView);
                playStoreIntent.SetData(uri);

                _CurrentActivity.Activity.StartActivity(playStoreIntent);
            }
            catch (Exception e)
            {
                _LogWriter.LogException(TAG,
                    "Unexpected exception. Failed to navigate to google play. Show application in browser instead. Exception: ",
                    e);

                // The fallback has no try block of its own, so a failure here propagates out of
                // ShowInStore.
                var uri = global::Android.Net.Uri.Parse(_GooglePlayWebLink);
                var playStoreIntent = new Intent(Intent.ActionView);
                playStoreIntent.SetData(uri);

                _CurrentActivity.Activity.StartActivity(playStoreIntent);
            }
        }

        /// <summary>
        /// Always false at this level; nothing here reads SubscriptionInfo.
        /// </summary>
        public bool IsProVersion()
        {
            return false;
        }

        #endregion
    }
}
