/*
 * Reads and writes this installation's push notification settings on the server. It also combines
 * them with the device's own notification switch into one status. Query and Update each send one
 * gateway request keyed by the installation id. AutoMapper converts between the server DTO and the
 * PushNotificationsSettings model. QueryStatus checks the device first and calls the server only
 * when notifications are enabled there.
 */
using MidaDex.Mobile.Core.Network.Requests.Notifications;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using AutoMapper;
using SydeLio.Gateway;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Settings;
using MidaDex.Mobile.Core.Model.Settings.Dto;
using MidaDex.Mobile.Core.Network.Responses.Notifications;

namespace MidaDex.Mobile.Core.Services
{
    public class PushNotificationsSettingsProvider : IPushNotificationsSettingsProvider
    {
        private readonly INotificationsService _notificationsService;
        private readonly IGateway _gateway;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IMapper _mapper;

        public PushNotificationsSettingsProvider(
            INotificationsService notificationsService,
            IGateway gateway,
            IDeviceInfoService deviceInfoService,
            IMapper mapper)
        {
            _notificationsService = notificationsService;
            _gateway = gateway;
            _deviceInfoService = deviceInfoService;
            _mapper = mapper;
        }

        /// <summary>
        /// A failed request returns null instead of throwing; QueryStatus relies on this to report
        /// Unknown.
        /// </summary>
        public async Task<PushNotificationsSettings> Query()
        {
            var request = _gateway.Builder.Create<IGetNotificationsSettingsRequest>()
                .With(x => x.SetDeviceId(_deviceInfoService.GetInstallationId()))
                .Build();

            var response = await _gateway.MakeRequestAsync<IGetNotificationsSettingsResponse>(request);

            return response.IsOk ? _mapper.Map<PushNotificationsSettings>(response.Result) : null;
        }

        public async Task<bool> Update(PushNotificationsSettings settings)
        {
            // The model is mapped to the DTO before sending. The result only says whether the
            // server accepted the update; it does not echo the stored values.
            var request = _gateway.Builder.Create<IUpdatePushNotificationsSettingsRequest>()
                .With(x => x.SetDeviceId(_deviceInfoService.GetInstallationId()))
                .With(x => x.SetPayload(_mapper.Map<PushNotificationSettingsDto>(settings)))
                .Build();

            var response = await _gateway.MakeRequestAsync<IUpdatePushNotificationsSettingsResponse>(request);

            return response.IsOk;
        }

        /// <summary>
        /// The order of checks matters: Disabled on the device overrides any server state and skips
        /// the network call. For example, with the device enabled and the server reporting
        /// NotificationsSuspended true, the result is Suspended; if the query fails, it is Unknown.
        /// </summary>
        public async Task<PushNotificationsStatus> QueryStatus()
        {
            // check if disabled in device
            if (!_notificationsService.NotificationsEnabled())
                return PushNotificationsStatus.Disabled;

            // query server
            var settings = await Query();
            if (settings == null)
                return PushNotificationsStatus.Unknown;

            return settings.NotificationsSuspended
                ? PushNotificationsStatus.Suspended
                : PushNotificationsStatus.Enabled;
        }
    }
}
