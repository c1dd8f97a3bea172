/*
 * Builds the rows of the settings screen in a fixed order. The subscription row comes first, for
 * pro users only. Next comes the notifications row, unless its status could not be found. The
 * Support and Tutorial rows always come last. Each call returns a new list.
 */
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.ViewModels.Settings;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services
{
    public class SettingsLoader : ISettingsLoader
    {
        private readonly IProVersionHelperService _proVersionHelper;
        private readonly IPushNotificationsSettingsProvider _pushNotificationsSettingsProvider;

        /// <summary>
        /// Created once per loader and appended to every result, so the same two item objects
        /// appear in every loaded list.
        /// </summary>
        private readonly IList<SettingsViewModel.SettingsItem> _baseSettings =
            new List<SettingsViewModel.SettingsItem>
            {
                new SettingsViewModel.SettingsItem(SettingsViewModel.SettingsType.Support),
                new SettingsViewModel.SettingsItem(SettingsViewModel.SettingsType.Tutorial)
            };

        public SettingsLoader(
            IProVersionHelperService proVersionHelper,
            IPushNotificationsSettingsProvider pushNotificationsSettingsProvider)
        {
            _proVersionHelper = proVersionHelper;
            _pushNotificationsSettingsProvider = pushNotificationsSettingsProvider;
        }

        public async Task<IList<SettingsViewModel.SettingsItem>> LoadSettingsAsync()
        {
            var settingsItems = new List<SettingsViewModel.SettingsItem>();

            if (_proVersionHelper.IsProVersion())
                AddSubscriptionSettings(settingsItems);

            // Awaited, so building the list waits on a possible server query made by the
            // notifications provider.
            await AddNotificationsSettings(settingsItems);

            settingsItems.AddRange(_baseSettings);

            return settingsItems;
        }

        private async Task AddNotificationsSettings(List<SettingsViewModel.SettingsItem> settingsItems)
        {
            var status = await _pushNotificationsSettingsProvider.QueryStatus();
            // Unknown means the device allows notifications but the server query failed. In that
            // case the row is left out rather than shown with a guessed state.
            if (status == PushNotificationsStatus.Unknown) return;

            var notificationsItem = new SettingsViewModel.SettingsItem(SettingsViewModel.SettingsType.Notifications, status);
            settingsItems.Add(notificationsItem);
        }

        private void AddSubscriptionSettings(ICollection<SettingsViewModel.SettingsItem> settingsItems)
        {
            // The row carries whether the subscription is currently valid, not just that the user
            // is on the pro version.
            var proVersionActivatedItem = new SettingsViewModel.SettingsItem(SettingsViewModel.SettingsType.Subscription,
                _proVersionHelper.IsProVersionSubscriptionValid());
            settingsItems.Add(proVersionActivatedItem);
        }
    }
}
