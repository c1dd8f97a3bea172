/*
 * Redeems a premium code for this installation. A null or empty code is rejected locally with a
 * notification and is never sent. Any other code goes through the gateway together with the
 * installation id, and the status of the reply picks one of two handlers. Each outcome ends in one
 * user notification. Only a newly applied code also publishes a refresh message.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Network.Requests.PremiumCode;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.Plugin.Messenger;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services
{
    public class PremiumCodeService : IPremiumCodeService
    {
        private readonly IGateway _Gateway;
        private readonly IDeviceInfoService _DeviceInfoService;
        private readonly IPremiumCodeNotificationService _NotificationService;
        private readonly IMvxMessenger _Messenger;

        public PremiumCodeService(IGateway gateway,
            IDeviceInfoService deviceInfoService,
            IPremiumCodeNotificationService notificationService,
            IMvxMessenger messenger)
        {
            _Gateway = gateway;
            _DeviceInfoService = deviceInfoService;
            _NotificationService = notificationService;
            _Messenger = messenger;
        }

        public async Task UsePremiumCode(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                _NotificationService.NotifyUserThatCodeCannotBeEmpty();
                return;
            }

            // The installation id ties the redemption to this device and is read anew on each
            // call.
            var request = _Gateway.Builder.Create<IUsePremiumCodeRequest>()
                .With(x => x.SetPremiumCode(code))
                .And(x => x.SetDeviceId(_DeviceInfoService.GetInstallationId()))
                .Build();

            // A raw response is requested so the handlers can read the HTTP status code
            // themselves.
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);

            if (response.IsOk)
            {
                HandleCorrectResponse(response);
            }
            else
            {
                HandleBadResponse(response);
            }
        }

        private void HandleBadResponse(IRawResponse response)
        {
            // Offline there is no HttpResponseMessage. A 404 means the code is unknown; every other
            // failure gets the generic error message.
            if ((response.ProtocolResponse as HttpResponseMessage)?.StatusCode == HttpStatusCode.NotFound)
            {
                _NotificationService.NotifyUserThatCodeIsInvalid();
            }
            else
            {
                response.NotifyUserAboutResponseError();
            }
        }

        /// <summary>
        /// Success statuses are split further. 205 Reset Content means the code is valid but its
        /// fields were already granted, so nothing is refreshed. Any other success status counts as
        /// newly applied.
        /// </summary>
        private void HandleCorrectResponse(IRawResponse response)
        {
            if (((HttpResponseMessage)response.ProtocolResponse).StatusCode == HttpStatusCode.ResetContent)
            {
                _NotificationService.NotifyUserThatHeAlreadyHasNumberOfFieldsGrantedByCode();
            }
            else
            {
                _NotificationService.NotifyUserThatCodeWasSuccessfullyApplied();
                // Published after the notification, with this service as sender, so that
                // subscribers reload state the code may have changed.
                _Messenger.Publish(new RefreshRequestMessage(this));
            }
        }
    }
}
