using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.ViewModels.Tutorial;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels.Settings
{
    /// <summary>
    /// Settings list: subscription (pro only), notifications (when their status is known),
    /// support and tutorial. Holds a messenger subscription, so Dispose must run to release it.
    /// </summary>
    public class SettingsViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Kinds of entries on the settings screen.
        /// </summary>
        public enum SettingsType
        {
            Subscription,
            Notifications,
            Support,
            Tutorial
        }

        /// <summary>
        /// One entry on the settings screen. DetailInfo is a bool (subscription valid) for
        /// Subscription, a PushNotificationsStatus for Notifications and null otherwise.
        /// </summary>
        public class SettingsItem
        {
            public SettingsType Type { get; }

            public object DetailInfo { get; }

            public SettingsItem(SettingsType type, object detailInfo = null)
            {
                Type = type;
                DetailInfo = detailInfo;
            }
        }

        private readonly ISettingsLoader _SettingsLoader;
        private readonly INotificationsService _NotificationsService;
        private readonly MvxSubscriptionToken _SubscriptionToken;
        private IList<SettingsItem> _SettingsItems;
        private IEdgeAsyncCommand<SettingsItem> _SettingsItemSelectedAsyncCommand;

        public IList<SettingsItem> SettingsItems
        {
            get => _SettingsItems;
            set
            {
                if (Equals(_SettingsItems, value))
                {
                    return;
                }

                _SettingsItems = value;
                RaisePropertyChanged(() => SettingsItems);
            }
        }

        public IEdgeAsyncCommand<SettingsItem> SettingsItemSelectedAsyncCommand
        {
            get => _SettingsItemSelectedAsyncCommand;
            set
            {
                if (Equals(_SettingsItemSelectedAsyncCommand, value))
                {
                    return;
                }

                _SettingsItemSelectedAsyncCommand = value;
                RaisePropertyChanged(() => SettingsItemSelectedAsyncCommand);
            }
        }

        public SettingsViewModel(ISettingsLoader settingsLoader, INotificationsService notificationsService, IMvxMessenger messenger)
        {
            _SettingsLoader = settingsLoader;
            _NotificationsService = notificationsService;
            SettingsItemSelectedAsyncCommand = new EdgeAsyncCommand<SettingsItem>(SettingsItemSelectedCommandHandler);
            _SubscriptionToken = messenger.Subscribe<SubscriptionChangedMessage>(SubscriptionChangedMessageHandler);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await LoadSettings();
        }

        /// <summary>
        /// Reloads on every return from a settings screen, so a changed status is shown.
        /// async void because the override returns void.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            if (SettingsItems != null)
            {
                await LoadSettings();
            }
        }

        private async void SubscriptionChangedMessageHandler(SubscriptionChangedMessage obj)
        {
            await LoadSettings();
        }

        private async Task LoadSettings()
        {
            SettingsItems = await _SettingsLoader.LoadSettingsAsync();
        }

        private async Task SettingsItemSelectedCommandHandler(SettingsItem item)
        {
            switch (item?.Type)
            {
                case SettingsType.Subscription:
                    await NavigationService.Navigate<SubscriptionViewModel>();
                    break;

                case SettingsType.Notifications:
                    // Settings kept on the server do not help while the system blocks the app's
                    // notifications, so the user is told about that instead.
                    if (item.DetailInfo is PushNotificationsStatus status && status == PushNotificationsStatus.Disabled)
                    {
                        await _NotificationsService.NotifyNotificationsDisabled();
                    }
                    else
                    {
                        await NavigationService.Navigate<NotificationsSettingsViewModel>();
                    }
                    break;

                case SettingsType.Support:
                    await NavigationService.Navigate<LogsViewModel>();
                    break;

                case SettingsType.Tutorial:
                    await NavigationService.Navigate<TutorialViewModel, TutorialViewModel.Params>(new TutorialViewModel.Params(false));
                    break;
            }
        }

        public void Dispose()
        {
            _SubscriptionToken?.Dispose();
        }
    }
}
