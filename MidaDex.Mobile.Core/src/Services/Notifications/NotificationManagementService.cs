/*
 * Wraps the server's notification endpoints for deleting one notification, deleting several and
 * downloading the list for this device. Each method builds a request through the gateway and
 * reports success on an OK response; otherwise it notifies the user and writes a log line.
 * Notifications are fetched by the current installation id, so after a login or logout changes
 * that id, the list follows the new id.
 */
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network.Requests.Notifications;
using MidaDex.Mobile.Core.Network.Responses.Notifications;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils;
using SydeLio.Gateway;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
    public class NotificationManagementService : INotificationManagementService
    {
        private const string TAG = nameof(NotificationManagementService);

        private readonly IGateway _Gateway;
        private readonly IDeviceInfoService _DeviceInfoService;
        private readonly ILogWriter _LogWriter;

        public NotificationManagementService(IGateway gateway, IDeviceInfoService deviceInfoService, ILogWriter logWriter)
        {
            _Gateway = gateway;
            _DeviceInfoService = deviceInfoService;
            _LogWriter = logWriter;
        }

        /// <summary>
        /// Returns true on OK; on failure the user is notified and false is returned, with no
        /// retry.
        /// </summary>
        public async Task<bool> DeleteNotification(Guid notificationId)
        {
            var request = _Gateway.Builder.Create<IDeleteNotificationRequest>().With(x => x.SetNotificationId(notificationId)).Build();
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);
            if (response.IsOk)
            {
                return true;
            }

            response.NotifyUserAboutResponseError();
            _LogWriter.WriteLog(TAG, "Failed to remove notification.");
            return false;
        }

        /// <summary>
        /// Sends all ids in one request, so success or failure is reported for the batch as a
        /// whole, not for each id.
        /// </summary>
        public async Task<bool> DeleteNotifications(NotificationIds notificationIds)
        {
            var request = _Gateway.Builder.Create<IDeleteNotificationsRequest>().With(x => x.SetPayload(notificationIds)).Build();
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);
            if (response.IsOk)
            {
                return true;
            }

            response.NotifyUserAboutResponseError();
            _LogWriter.WriteLog(TAG, "Failed to remove notification.");
            return false;
        }

        public async Task<IList<Notification>> GetNotifications()
        {
            var installationId = _DeviceInfoService.GetInstallationId();
            var request = _Gateway.Builder.Create<IGetNotificationsRequest>().With(x => x.SetDeviceId(installationId)).Build();
            var response = await _Gateway.MakeRequestAsync<IGetNotificationsResponse>(request);
            if (response.IsOk)
            {
                _LogWriter.WriteLog(TAG, "Notifications data downloaded");
                // ToList copies the server result into a new list, so callers can change it
                // without touching the response.
                return response.Result.ToList();
            }

            _LogWriter.WriteLog(TAG, "Failed to download notifications data from server.");
            response.NotifyUserAboutResponseError();
            // Failure returns null rather than an empty list, so callers must tell "no data" apart
            // from "no notifications".
            return null;
        }
    }
}
