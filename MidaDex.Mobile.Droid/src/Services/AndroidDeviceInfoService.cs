/*
 * Builds a DeviceInfo with the screen size in density-independent units and in raw pixels, plus
 * the device brand and a platform name taken from configuration. The context and config service
 * are kept in static fields, so each new instance replaces them for every instance.
 */
using Android.Content;
using Android.OS;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using Android.Gms.Ads;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Droid.Services
{
    public class AndroidDeviceInfoService : IPlatformDeviceInfoService
    {
        #region fields
        /// <summary>
        /// Static, so the most recently constructed instance's context is used by all instances.
        /// </summary>
        private static Context _Context;
        private static IConfigService _ConfigService;
        #endregion

        private string _AdId;

        public AndroidDeviceInfoService(Context context, IConfigService configService)
        {
            _Context = context;
            _ConfigService = configService;
        }

        public MidaDex.Mobile.Core.Services.Device.DeviceInfo ResolveDeviceInfo()
        {
            // Size in dp is pixels divided by density, truncated: 1080 px at density 2.625 gives
            // 411.
            return new MidaDex.Mobile.Core.Services.Device.DeviceInfo
            {
                DeviceWidth = (int)(_Context.Resources.DisplayMetrics.WidthPixels / _Context.Resources.DisplayMetrics.Density),
                DeviceHeight = (int)(_Context.Resources.DisplayMetrics.HeightPixels / _Context.Resources.DisplayMetrics.Density),
                Brand = Build.Brand,
                Platform = _ConfigService.GetValue(DeviceInfoConsts.PlatformAndroid),
                WidthPixels = _Context.Resources.DisplayMetrics.WidthPixels,
                HeightPixels = _Context.Resources.DisplayMetrics.HeightPixels
            };
        }
    }
}
