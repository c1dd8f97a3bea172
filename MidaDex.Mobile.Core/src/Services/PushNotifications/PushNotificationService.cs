/*
 * Connects the cross-platform push plugin to the token upload service. Initialize sends any token
 * the plugin already holds and subscribes to the token refresh and notification-opened events;
 * Unregister sends a null token and detaches both handlers. The _isInitialized flag keeps the
 * handlers from being attached twice, and Unregister clears it so Initialize can run again after a
 * login or logout.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using Plugin.PushNotification.Abstractions;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.PushNotifications
{
    public class PushNotificationService : IPushNotificationService
    {
        private const string Tag = nameof(PushNotificationService);

        private readonly IPushTokenMaintenanceService _pushTokenMaintenanceService;
        private readonly IPushNotification _crossPushNotification;
        private readonly ILogWriter _logWriter;
        private bool _isInitialized = false;

        public PushNotificationService(IPushTokenMaintenanceService pushTokenMaintenanceService, IPushNotification crossPushNotification, ILogWriter logWriter)
        {
            _pushTokenMaintenanceService = pushTokenMaintenanceService;
            _crossPushNotification = crossPushNotification;
            _logWriter = logWriter;
        }

        public async Task Initialize()
        {
            // Repeated calls do nothing until Unregister resets the flag.
            if (_isInitialized) return;

            var existingToken = _crossPushNotification.Token;
            // A blank or whitespace token is not sent; the service then waits for the refresh
            // event to deliver one.
            if (!string.IsNullOrWhiteSpace(existingToken))
            {
                await _pushTokenMaintenanceService.UpdateTokenIfNeeded(existingToken);
                _logWriter.WriteLog(Tag, "Token already exist. Token updated in Initialize method");
            }

            _crossPushNotification.OnTokenRefresh += OnTokenRefresh;
            _crossPushNotification.OnNotificationOpened += OnNotificationOpened;
            _isInitialized = true;
            _logWriter.WriteLog(Tag, "PushNotificationService initialized.");
        }

        public async Task Unregister()
        {
            // The null token, together with the unregister flag, goes through the same comparison
            // against the stored token as a normal update.
            await _pushTokenMaintenanceService.UpdateTokenIfNeeded(null, true);
            _crossPushNotification.OnTokenRefresh -= OnTokenRefresh;
            _crossPushNotification.OnNotificationOpened -= OnNotificationOpened;
            _isInitialized = false;
        }

        private async void OnTokenRefresh(object source, PushNotificationTokenEventArgs e)
        {
            var token = e.Token;
            // A null token from the plugin is ignored, so the stored token stays as it was.
            if (token == null) return;
            await _pushTokenMaintenanceService.UpdateTokenIfNeeded(token);
            _logWriter.WriteLog(Tag, "Token refreshed");
        }

        private void OnNotificationOpened(object source, PushNotificationResponseEventArgs e)
        {
            _logWriter.WriteLog(Tag, "Message opened");
            foreach (var data in e.Data)
                _logWriter.WriteLog(Tag, $"{data.Key} : {data.Value}");

            if (!string.IsNullOrEmpty(e.Identifier))
                _logWriter.WriteLog(Tag, $"ActionId: {e.Identifier}");
        }
    }
}
