/*
 * Reads AdMob ad unit ids from the injected configuration service. GetAdIdForPage turns a page
 * name into a config key through AdMobConsts, while GetInterstitialAdId reads one fixed key. The
 * config service and log writer come in through the constructor and are shared by both lookups.
 */
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Services;
using System.Collections.Generic;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Services.Ads;

namespace MidaDex.Mobile.Droid.Services
{
    public class AdMobDataProviderService : IAdMobDataProviderService
    {
        /// <summary>
        /// The class name is passed to LogException as the log tag, so failed lookups can be traced
        /// to this service.
        /// </summary>
        private const string TAG = nameof(AdMobDataProviderService);
        private readonly IConfigService _ConfigService = null;
        private readonly ILogWriter _LogWriter = null;

        public AdMobDataProviderService(
            IConfigService configService,
            ILogWriter logWriter)
        {
            _ConfigService = configService;
            _LogWriter = logWriter;
        }

        #region IAdMobDataProviderService
        /// <summary>
        /// The config key is derived from the page name. A missing key is logged and gives null
        /// instead of throwing.
        /// </summary>
        public string GetAdIdForPage(string page)
        {
            try
            {
                return _ConfigService.GetValue(AdMobConsts.GetKeyFromPage(page));
            }
            catch(KeyNotFoundException keyException)
            {
                // Only KeyNotFoundException is caught here, so any other exception from deriving
                // the key or reading the configuration still reaches the caller.
                _LogWriter.LogException(
                    TAG,
                    $"Can't find Ad id for given page: {page}. Please check if key for given page was added to configuration file.",
                    keyException);

                return null;
            }
        }

        public string GetInterstitialAdId()
        {
            // Unlike GetAdIdForPage, this lookup has no KeyNotFoundException handling.
            return _ConfigService.GetValue(AdMobConsts.AndroidLaunchFullScreenAd);
        }
        #endregion
    }
}
