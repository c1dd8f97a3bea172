// Plain stand-in of Google Play services' ads (AdMob): ads load nothing. A load request ends with the listener's
// OnAdFailedToLoad (no fill); nothing is ever shown or opened.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Ads
{
    public abstract class AdListener : Java.Lang.Object
    {
        /// <summary>Error code of a request that got no ad.</summary>
        public const int ErrorCodeNoFill = 3;

        public virtual void OnAdClosed() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdLeftApplication() { }
        public virtual void OnAdOpened() { }
        public virtual void OnAdLoaded() { }
    }

    public sealed class AdSize : Java.Lang.Object
    {
        AdSize(int width, int height) { Width = width; Height = height; }

        public int Width { get; }
        public int Height { get; }

        public static AdSize Banner { get; } = new AdSize(320, 50);
    }

    public sealed class AdRequest : Java.Lang.Object
    {
        AdRequest() { }

        public sealed class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>A banner ad view: holds its unit id; loading gets no ad.</summary>
    public class AdView : Android.Views.ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        public void LoadAd(AdRequest request) => DeviceHost.Post(() => AdListener?.OnAdFailedToLoad(AdListener.ErrorCodeNoFill));
    }

    /// <summary>A full-screen ad: loading gets no ad, so it is never shown.</summary>
    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { }

        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request) => DeviceHost.Post(() => AdListener?.OnAdFailedToLoad(AdListener.ErrorCodeNoFill));

        public void Show()
        {
            if (!IsLoaded)
                return;
        }
    }
}

namespace Android.Gms.Ads.Doubleclick
{
    internal static class NamespaceHolder
    {
    }
}
