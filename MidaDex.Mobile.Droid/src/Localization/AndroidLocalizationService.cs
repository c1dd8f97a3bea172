using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using MidaDex.Mobile.Core.Services.Localization;
using Java.Util;

namespace MidaDex.Mobile.Droid.Localization
{
    /// <summary>
    /// Maps the device locale to an app localization id using the mapping supplied to the
    /// constructor.
    /// </summary>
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
            // Java locale strings use an underscore, for example "de_AT". The exact string is
            // tried first, and then only the language part "de".
            string language = Locale.Default?.ToString();
            string localizationId = language != null && _LanguageMapping.ContainsKey(language) ? _LanguageMapping[language] : null;
            if (language != null && localizationId == null)
            {
                var bits = language.Replace("_", "-").Split('-');
                if (bits.Any())
                {
                    localizationId = _LanguageMapping.ContainsKey(bits.First()) ? _LanguageMapping[bits.First()] : null;
                }
            }

            // The result is null when neither the full locale nor its language part is in the
            // mapping.
            return localizationId;
        }

		/// <inheritdoc cref="IPlatformLocalizationService.SetupLocales"/>
        public void SetupLocales(CultureInfo cultureInfo)
        {
            // Both cultures are set, so number and date formatting follow the same culture that
            // resource lookup uses.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }
        #endregion
    }
}
