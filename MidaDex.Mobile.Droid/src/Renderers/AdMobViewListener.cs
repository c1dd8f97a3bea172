/*
 * Turns the Google Mobile Ads listener callbacks into optional delegates. Each override first runs
 * the base handler and then invokes the matching delegate if one was given, so callers hook only
 * the events they need.
 */
using Android.Gms.Ads;
using System;

namespace MidaDex.Mobile.Droid.Renderers
{
    public class AdMobViewListener : AdListener
    {
        private readonly Action _AdOpened;
        private readonly Action _AdLoaded;
        private readonly Action _AdLeftApplication;
        private readonly Action<int> _AdFailedToLoad;

        /// <summary>
        /// Every delegate defaults to null. A callback whose delegate was left out does nothing
        /// beyond the base call.
        /// </summary>
        public AdMobViewListener(Action adOpened = null, Action adLoaded = null, Action adLeftApplication = null, Action<int> adFailedToLoad = null)
        {
            _AdOpened = adOpened;
            _AdLoaded = adLoaded;
            _AdLeftApplication = adLeftApplication;
            _AdFailedToLoad = adFailedToLoad;
        }

        public override void OnAdLeftApplication()
        {
            base.OnAdLeftApplication();
            _AdLeftApplication?.Invoke();
        }

        public override void OnAdOpened()
        {
            base.OnAdOpened();
            _AdOpened?.Invoke();
        }

        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
            _AdLoaded?.Invoke();
        }

        public override void OnAdFailedToLoad(int errorCode)
        {
            base.OnAdFailedToLoad(errorCode);
            _AdFailedToLoad?.Invoke(errorCode);
        }
    }
}
