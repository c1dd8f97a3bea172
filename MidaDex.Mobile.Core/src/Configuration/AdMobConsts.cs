/*
 * Holds the configuration key names for ad settings, each formed by joining a shared prefix, a dot
 * and a setting name.
 */
namespace MidaDex.Mobile.Core.Configuration
{
    public class AdMobConsts
    {
        private const string _Prefix = "AdMobConsts";

        // Keys
        public const string AndroidAppAdMobId = _Prefix + ".AndroidAppAdMobId";

        public const string AndroidAdMobDebug = _Prefix + ".AndroidAdMobDebug";

        public const string AndroidAdMobFullScreenDebug = _Prefix + ".AndroidAdMobFullScreenDebug";

        public const string AndroidLaunchFullScreenAd = _Prefix + ".AndroidLaunchFullScreenAd";

        // Helper methods

        public static string GetKeyFromPage(string page)
        {
            // Builds a key at run time in the same form, so GetKeyFromPage("Main") yields
            // "AdMobConsts.Main".
            return _Prefix + "." + page;
        }
    }
}
