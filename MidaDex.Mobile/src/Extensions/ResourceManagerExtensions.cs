/*
 * Looks up a resource string. A null or empty key gives an empty string, and a key with no
 * matching resource is returned as it is, so untranslated keys stay visible.
 */
using System;
using System.Globalization;
using System.Resources;

namespace MidaDex.Mobile.Extensions
{
    public static class ResourceManagerExtensions
    {
        public static String GetTranslation(this ResourceManager resourceManager, String key, CultureInfo cultureInfo)
        {
            if (String.IsNullOrEmpty(key))
            {
                return String.Empty;
            }

            return resourceManager.GetString(key, cultureInfo) ?? key;
        }

        public static String GetTranslation(this ResourceManager resourceManager, String key)
        {
            // Uses the app's resource culture; when that is null, ResourceManager falls back to
            // the current UI culture.
            return resourceManager.GetTranslation(key, Localization.AppResources.Culture);
        }
    }
}
