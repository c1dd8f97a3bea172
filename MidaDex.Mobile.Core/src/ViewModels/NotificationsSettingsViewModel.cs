/*
 * Push notification settings screen. Initialize loads the settings from the provider into
 * Settings, which the page edits in place. The update command sends the same object back and
 * closes the screen on success. A failed load and a failed update both show the general network
 * error, but only the failed load closes the screen.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model.Settings;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Edits the push notification settings kept on the server: loaded on Initialize, sent back
    /// by the save command.
    /// </summary>
    public class NotificationsSettingsViewModel : ViewModelBase
    {
        private readonly IPushNotificationsSettingsProvider _PushNotificationsSettingsProvider;
        private readonly IPushSettingsNotificationService _PushSettingsNotificationService;
        private readonly INetworkResponseErrorNotificationService _NetworkResponseErrorNotificationService;
        private PushNotificationsSettings _Settings;
        private IEdgeAsyncCommand _UpdateNotificationsSettingsCommand;

        public PushNotificationsSettings Settings
        {
            get => _Settings;
            set
            {
                if (Equals(_Settings, value))
                {
                    return;
                }

                _Settings = value;
                RaisePropertyChanged(() => Settings);
            }
        }

        public IEdgeAsyncCommand UpdateNotificationsSettingsCommand
        {
            get => _UpdateNotificationsSettingsCommand;
            set
            {
                if (Equals(_UpdateNotificationsSettingsCommand, value))
                {
                    return;
                }

                _UpdateNotificationsSettingsCommand = value;
                RaisePropertyChanged(() => UpdateNotificationsSettingsCommand);
            }
        }

        public NotificationsSettingsViewModel(IPushNotificationsSettingsProvider pushNotificationsSettingsProvider,
            IPushSettingsNotificationService pushSettingsNotificationService,
            INetworkResponseErrorNotificationService networkResponseErrorNotificationService)
        {
            _PushNotificationsSettingsProvider = pushNotificationsSettingsProvider;
            _PushSettingsNotificationService = pushSettingsNotificationService;
            _NetworkResponseErrorNotificationService = networkResponseErrorNotificationService;
            UpdateNotificationsSettingsCommand = new EdgeAsyncCommand(UpdateNotificationsSettingsCommandHandler);
        }

        /// <summary>
        /// The provider reports no errors of its own, so a failed load shows a general error and
        /// closes the screen.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            // Assigned through the property so the page is told about the loaded object.
            Settings = await _PushNotificationsSettingsProvider.Query();
            if (Settings == null)
            {
                await _NetworkResponseErrorNotificationService.NotifyUserAboutGeneralErrorAsync();
                await NavigationService.Close(this);
            }
        }

        private async Task UpdateNotificationsSettingsCommandHandler()
        {
            // Guards against a load that failed or has not finished, so Update is never called
            // with null.
            if (Settings == null)
            {
                return;
            }

            // The object the page edited is sent as it is; the bool result chooses between success
            // and the general error.
            if (await _PushNotificationsSettingsProvider.Update(Settings))
            {
                // Called without await, unlike the error notices, and the screen then closes.
                _PushSettingsNotificationService.NotifyUpdateSucceeded();
                await NavigationService.Close(this);
            }
            else
            {
                // On failure the screen stays open with the user's changes, so the update can be
                // tried again.
                await _NetworkResponseErrorNotificationService.NotifyUserAboutGeneralErrorAsync();
            }
        }
    }
}
