/*
 * Picks the application language at startup and pushes the matching culture to the platform. The
 * device's two-letter code is used when the platform reports one; when it reports none, the
 * language given to the constructor is used instead. The chosen code is kept in
 * ApplicationLanguage, which other services read later, for example when a push token is sent to
 * the server.
 */
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Utils;
using System;
using System.Globalization;

namespace MidaDex.Mobile.Core.Services.Localization
{
    public class LocalizationService : ILocalizationService
    {
        private const string TAG = nameof(LocalizationService);

        private readonly string _DefaultLanguage;
        private readonly IPlatformLocalizationService _PlatformLocalizationService;
        private readonly ILogWriter _LogWriter;

        public string ApplicationLanguage { get; private set; }

        public LocalizationService(string defaultLanguage, IPlatformLocalizationService platformLocalizationService, ILogWriter logWriter)
        {
            _LogWriter = logWriter;
            _DefaultLanguage = defaultLanguage;
            _PlatformLocalizationService = platformLocalizationService;

        }

        /// <summary>
        /// Resolves the device language, falling back to the default language, and applies it to the platform locales.
        /// </summary>
        public CultureInfo? SetupLocalization()
        {
            // If the CultureInfo constructor throws for an unknown code, this stays null and
            // ApplicationLanguage is left unset. If only SetupLocales throws, the culture and
            // language are already assigned and the culture is still returned.
            CultureInfo? cultureInfo = null;
            try
            {
                var twoLetterCode = _PlatformLocalizationService.ResolveDeviceLocalization();

                if (twoLetterCode != null)
                {
                    cultureInfo = new CultureInfo(twoLetterCode);
                    ApplicationLanguage = twoLetterCode;
                }
                else
                {
                    cultureInfo = new CultureInfo(_DefaultLanguage);
                    ApplicationLanguage = _DefaultLanguage;
                }

                _PlatformLocalizationService.SetupLocales(cultureInfo);
            }
            catch (Exception genericException)
            {
                _LogWriter.LogException(TAG, nameof(SetupLocalization), genericException);
            }

            return cultureInfo;
        }
    }
}
