/*
 * Builds a DeviceInfo in two steps: the platform-specific service creates it, then the
 * cross-platform device plugin overwrites its model, OS version, id and idiom. The service also
 * keeps two settings in the configuration repository. One is an installation id, made once from
 * the device id plus a new GUID and then reused. The other is an original installation id, which
 * records the first installation id seen and is then also held in memory.
 */
using System;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Repositories;
using Plugin.DeviceInfo;

namespace MidaDex.Mobile.Core.Services.Device
{
    public class DeviceInfoService : IDeviceInfoService
    {
        private readonly IPlatformDeviceInfoService _PlatformDeviceInfoService;
        private readonly IConfigurationRepository _ConfigRepository;
        /// <summary>
        /// Holds the original installation id after the first GetInstallationId call, so later
        /// calls skip reading it from the repository.
        /// </summary>
        string _OriginalInstallationId;

        public DeviceInfoService(IPlatformDeviceInfoService platformDeviceInfoService, IConfigurationRepository configRepository)
        {
            _PlatformDeviceInfoService = platformDeviceInfoService;
            _ConfigRepository = configRepository;
        }

        public DeviceInfo GetDeviceInfo()
        {
            var deviceInfo = _PlatformDeviceInfoService.ResolveDeviceInfo();
            deviceInfo.Model = CrossDeviceInfo.Current.Model;
            deviceInfo.OSVersion = CrossDeviceInfo.Current.Version;
            deviceInfo.Id = CrossDeviceInfo.Current.Id;
            deviceInfo.Type = CrossDeviceInfo.Current.Idiom.FromDeviceIdiom();

            // Called for its side effect of creating and storing both ids; the returned value is
            // not put into the DeviceInfo.
            GetInstallationId();

            return deviceInfo;
        }

        public string GetInstallationId()
        {
            var installationId = _ConfigRepository.GetValue<string>(SettingKeys.DeviceInfoSettings.InstallationId);

            if (string.IsNullOrEmpty(installationId))
            {
                // Example: a device id of abc gives abc_ followed by a fresh GUID; the value is
                // stored so later calls return the same one.
                installationId = $"{CrossDeviceInfo.Current.Id}_{Guid.NewGuid()}";
                _ConfigRepository.SetValue(SettingKeys.DeviceInfoSettings.InstallationId, installationId);
            }

            if (string.IsNullOrEmpty(_OriginalInstallationId))
            {
                _OriginalInstallationId = _ConfigRepository.GetValue<string>(SettingKeys.DeviceInfoSettings.OriginalInstallationId);

                // The original id is written only when none is stored, so it keeps the first
                // installation id seen even if the installation id setting is later replaced.
                if (string.IsNullOrEmpty(_OriginalInstallationId))
                {
                    _OriginalInstallationId = installationId;
                    _ConfigRepository.SetValue(SettingKeys.DeviceInfoSettings.OriginalInstallationId, _OriginalInstallationId);
                }
            }

            return installationId;
        }
    }
}
