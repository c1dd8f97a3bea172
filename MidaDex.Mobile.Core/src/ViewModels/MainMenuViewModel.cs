/*
 * Builds and maintains the main menu entries and routes a tapped entry either to navigation or to
 * login and logout. Until both the terms flag and the GDPR flag are true in the configuration
 * repository, only the Partners entry is shown. Once both are accepted, the full list is built:
 * the More fields entry appears only for non-pro versions, and either Login with Google or Logout
 * appears depending on the current login state. Messenger subscriptions keep the list current. An
 * agreements message rebuilds the whole list once both flags are set, and a login status message
 * swaps the login and logout entries in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.ViewModels.Settings;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class MainMenuViewModel : ViewModelBase
    {
        private readonly IConfigService _configService;
        private readonly IDeviceService _deviceService;
        private readonly IProVersionHelperService _proVersionHelper;
        private readonly IConfigurationRepository _ConfigurationRepository;
        private readonly IMvxMessenger _Messenger;
        private readonly IUserManagementService _UserManagementService;

        public ObservableCollection<MainMenuEntry> MenuItems
        {
            get => _MenuItems;
            set
            {
                if (Equals(_MenuItems, value))
                    return;

                _MenuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        public IEdgeAsyncCommand<MainMenuEntry> NavigateToViewCommand
        {
            get => _NavigateToViewCommand;
            set
            {
                if (Equals(_NavigateToViewCommand, value))
                    return;

                _NavigateToViewCommand = value;
                RaisePropertyChanged(() => NavigateToViewCommand);
            }
        }

        public IMvxCommand OpenFacebookFanPageCommand
        {
            get => _OpenFacebookFanPageCommand;
            set
            {
                if (Equals(_OpenFacebookFanPageCommand, value))
                    return;

                _OpenFacebookFanPageCommand = value;
                RaisePropertyChanged(() => OpenFacebookFanPageCommand);
            }
        }

        public MainMenuViewModel(IConfigService configService, IDeviceService deviceService, IProVersionHelperService proVersionHelper, IConfigurationRepository configurationRepository, IMvxMessenger messenger, IUserManagementService userManagementService)
        {
            _configService = configService;
            _deviceService = deviceService;
            _proVersionHelper = proVersionHelper;
            _ConfigurationRepository = configurationRepository;
            _Messenger = messenger;
            _UserManagementService = userManagementService;

            NavigateToViewCommand = new EdgeAsyncCommand<MainMenuEntry>(NavigateToViewCommandHandler);
            OpenFacebookFanPageCommand = new MvxCommand(OpenFacebookFanPageCommandHandler);

            // Both flags must be true for the full menu. For example, terms accepted but GDPR not
            // accepted gives the basic menu with Partners only.
            if (!configurationRepository.GetValue<bool>(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted) || !configurationRepository.GetValue<bool>(SettingKeys.GDPRSettings.IsAccepted))
            {
                InitBasicItems();
            }
            else
            {
                InitMenuItems();
            }

            // Subscriptions are made after the first list is built, so the handlers always work on
            // an existing collection.
            SubscribeForChanges();
        }

        private void SubscribeForChanges()
        {
            // The returned tokens are kept in fields because MvvmCross messenger subscriptions
            // last only while their token is referenced.
            _AgreementsSubscriptionToken = _Messenger.Subscribe<AgreementsChangedMessage>(AgreementsChangedMessageHandler);
            _LoginStateSubscriptionToken = _Messenger.Subscribe<LoginStatusChangedMessage>(LoginStatusChangedMessageHandler);
        }

        /// <summary>
        /// Swaps Login with Google for Logout, or the reverse, in place. If the entry to remove is
        /// absent, nothing is added. For example, the basic menu holds only Partners, so a login
        /// before the agreements are accepted leaves that menu unchanged. The added entry goes to
        /// the end of the list. The existence check before adding prevents a second Logout or Login
        /// entry.
        /// </summary>
        private void LoginStatusChangedMessageHandler(LoginStatusChangedMessage message)
        {
            if (message.IsLoggedIn)
            {
                var loginEntry = MenuItems?.FirstOrDefault(p => p.Type == MainMenuEntryType.LoginWithGoogle);
                if (loginEntry == null)
                    return;

                MenuItems?.Remove(loginEntry);

                if (MenuItems?.FirstOrDefault(p => p.Type == MainMenuEntryType.Logout) == null)
                {
                    MenuItems?.Add(new MainMenuEntry(MainMenuEntryType.Logout));
                }
            }
            else
            {
                var logoutEntry = MenuItems?.FirstOrDefault(p => p.Type == MainMenuEntryType.Logout);
                if (logoutEntry == null)
                    return;

                MenuItems?.Remove(logoutEntry);

                if (MenuItems?.FirstOrDefault(p => p.Type == MainMenuEntryType.LoginWithGoogle) == null)
                {
                    MenuItems?.Add(new MainMenuEntry(MainMenuEntryType.LoginWithGoogle));
                }
            }
        }

        /// <summary>
        /// Builds a fresh list rather than editing the current one. If either flag is still false,
        /// the menu is left as it is.
        /// </summary>
        private void AgreementsChangedMessageHandler(AgreementsChangedMessage message)
        {
            if (_ConfigurationRepository.GetValue<bool>(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted) &&
                _ConfigurationRepository.GetValue<bool>(SettingKeys.GDPRSettings.IsAccepted))
            {
                InitMenuItems();
            }
        }

        private void InitBasicItems()
        {
            MenuItems = new ObservableCollection<MainMenuEntry>
            {
                new MainMenuEntry(MainMenuEntryType.Partners)
            };
        }

        /// <summary>
        /// The fixed entries come first, then the optional ones in a set order. For example, a
        /// non-pro user who is logged out gets six entries ending with More fields and Login with
        /// Google, while a pro user who is logged in gets five entries ending with Logout.
        /// </summary>
        private void InitMenuItems()
        {
            var items = new ObservableCollection<MainMenuEntry>
            {
                new MainMenuEntry(MainMenuEntryType.FieldsList),
                new MainMenuEntry(MainMenuEntryType.FieldsRecords),
                new MainMenuEntry(MainMenuEntryType.Partners),
                new MainMenuEntry(MainMenuEntryType.Settings),
            };

            if (!_proVersionHelper.IsProVersion())
            {
                items.Add(new MainMenuEntry(MainMenuEntryType.MoreFields));
            }

            if (!_UserManagementService.IsLoggedIn)
            {
                items.Add(new MainMenuEntry(MainMenuEntryType.LoginWithGoogle));
            }
            else
            {
                items?.Add(new MainMenuEntry(MainMenuEntryType.Logout));
            }

            // The list is assigned only after it is fully populated, so bindings receive a single
            // change notification with the complete collection.
            MenuItems = items;
        }

        private MvxSubscriptionToken _AgreementsSubscriptionToken;
        private MvxSubscriptionToken _LoginStateSubscriptionToken;
        private ObservableCollection<MainMenuEntry> _MenuItems;

        private IEdgeAsyncCommand<MainMenuEntry> _NavigateToViewCommand;
        private IMvxCommand _OpenFacebookFanPageCommand;

        private void OpenFacebookFanPageCommandHandler()
        {
            // The fan page address comes from configuration under the FacebookConsts.FanPage key.
            _deviceService.OpenUri(_configService.GetValue(FacebookConsts.FanPage));
        }

        /// <summary>
        /// The Login and Logout entries only call the user management service. Swapping those
        /// entries in the menu is left to LoginStatusChangedMessageHandler.
        /// </summary>
        private async Task NavigateToViewCommandHandler(MainMenuEntry entry)
        {
            switch (entry.Type)
            {
                case MainMenuEntryType.FieldsList:
                    await NavigationService.Navigate<FieldsViewModel>();
                    break;

                case MainMenuEntryType.FieldsRecords:
                    await NavigationService.Navigate<FieldsRecordsViewModel>();
                    break;

                case MainMenuEntryType.MoreFields:
                    await NavigationService.Navigate<MoreFieldsViewModel>();
                    break;

                case MainMenuEntryType.Partners:
                    await NavigationService.Navigate<PartnersViewModel>();
                    break;

                case MainMenuEntryType.Settings:
                    await NavigationService.NavigateAsync<SettingsViewModel>();
                    break;
                
                case MainMenuEntryType.LoginWithGoogle:
                    await _UserManagementService.Login();
                    break;
                
                case MainMenuEntryType.Logout:
                    await _UserManagementService.Logout();
                    break;
                
                // Any entry type without a case here throws instead of being ignored.
                default:
                    throw new ArgumentOutOfRangeException(nameof(entry), entry, null);
            }
        }
    }
}
