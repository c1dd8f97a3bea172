/*
 * Keeps the push token registered on the server in step with the one the plugin reports. A request
 * is made only when notifications are allowed in settings and the token differs from the last one
 * the server accepted. The stored copy is replaced only after an OK response.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network.Requests.AddToken;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Services.Localization;
using MidaDex.Mobile.Core.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.PushNotifications
{
    public class PushTokenMaintenanceService : IPushTokenMaintenanceService
    {
        private const string TAG = nameof(PushTokenMaintenanceService);

        private readonly IGateway _Gateway;
        private readonly IConfigurationRepository _ConfigurationRepository;
        private readonly IDeviceInfoService _DeviceInfoService;
        private readonly ILocalizationService _LocalizationService;
        private readonly ILogWriter _LogWriter;

        public PushTokenMaintenanceService(IGateway gateway, IConfigurationRepository configurationRepository,
            IDeviceInfoService deviceInfoService, ILocalizationService localizationService,
            ILogWriter logWriter)
        {
            _Gateway = gateway;
            _ConfigurationRepository = configurationRepository;
            _DeviceInfoService = deviceInfoService;
            _LocalizationService = localizationService;
            _LogWriter = logWriter;
        }

        public async Task UpdateTokenIfNeeded(string token, bool unregister = false)
        {
            _LogWriter.WriteLog(TAG, "Update Token if needed");
            // Example: with "abc" stored, an incoming "abc" sends nothing; an incoming "xyz" sends
            // a request and, on OK, stores "xyz", so the next "xyz" is skipped. A null token from
            // Unregister is sent when a token is stored, and on success null becomes the stored
            // value.
            if (_ConfigurationRepository.GetValue<bool>(SettingKeys.Notifications.IsNotificationAllowed) &&
                !_ConfigurationRepository.GetValue<string>(SettingKeys.Notifications.NotificationToken).Equals(token))
            {
                IRawResponse? receivedResponse = null;
                var tokenDto = PrepareRequestDataDto(token);

                var request = _Gateway.Builder.Create<IAddTokenRequest>().With(x => x.SetPayload(tokenDto)).Build();

                receivedResponse = await _Gateway.MakeRequestAsync<IRawResponse>(request);

                if (receivedResponse != null && receivedResponse.IsOk)
                {
                    _ConfigurationRepository.SetValue(SettingKeys.Notifications.NotificationToken, token);
                    return;
                }

                // A failed response with an error object logs that exception; a null response, or
                // one without an error, falls through to the plain log line.
                if (receivedResponse?.Error != null)
                {
                    _LogWriter.LogException(TAG, "Failed to update token. ", receivedResponse.Error);
                    return;
                }

                _LogWriter.WriteLog(TAG, "Failed to update token.");
            }
        }

        /// <summary>
        /// Combines the token with the device platform and the localization service's
        /// ApplicationLanguage, which is whatever SetupLocalization chose, or null if it never set
        /// one.
        /// </summary>
        private TokenDto PrepareRequestDataDto(string token)
        {
            var dto = new TokenDto
            {
                Token = token
            };

            var deviceInfo = _DeviceInfoService.GetDeviceInfo();
            dto.Platform = deviceInfo.Platform;
            dto.Language = _LocalizationService.ApplicationLanguage;
            return dto;
        }
    }
}
