/*
 * Maps the device's Android locale to an app localization id through an injected dictionary, and
 * applies a chosen culture to the current thread. ResolveDeviceLocalization first tries the full
 * locale string, then the language part before the first underscore or hyphen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using MidaDex.Mobile.Core.Services.Localization;
using Java.Util;

namespace MidaDex.Mobile.Droid.Localization
{
    public class AndroidLocalizationService : IPlatformLocalizationService
    {
        #region fields
        private readonly IDictionary<string, string> _LanguageMapping;
        #endregion

        public AndroidLocalizationService(IDictionary<string, string> languageMapping)
        {
            _LanguageMapping = languageMapping;
        }

        #region IPlatformLocalizationService implementation
		/// <inheritdoc cref="IPlatformLocalizationService.ResolveDeviceLocalization"/>
        public string ResolveDeviceLocalization()
        {
            string locale = Locale.Default?.ToString();
            // The exact locale string is tried first, so a mapping for "en_US" wins over one for
            // "en".
            string localizationId = locale != null && _LanguageMapping.ContainsKey(locale) ? _LanguageMapping[locale] : null;
            if (locale != null && localizationId == null)
            {
                // Fallback to the language code: "pt_BR" becomes ["pt", "BR"] and "pt" is looked
                // up. If neither key is mapped, or Locale.Default is null, the result is null.
                var localeParts = locale.Replace("_", "-").Split('-');
                if (localeParts.Any())
                {
                    localizationId = _LanguageMapping.ContainsKey(localeParts.First()) ? _LanguageMapping[localeParts.First()] : null;
                }
            }

            return localizationId;
        }

		/// <inheritdoc cref="IPlatformLocalizationService.SetupLocales"/>
        public void SetupLocales(CultureInfo cultureInfo)
        {
            // Only the calling thread's formatting and resource cultures change, so this must run
            // on the thread whose culture matters.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }
        #endregion
    }
}
