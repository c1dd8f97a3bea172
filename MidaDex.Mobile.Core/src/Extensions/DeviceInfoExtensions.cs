/*
 * Picks an ad quality from the device's pixel width: up to 320 gives Low, 321 to 750 Medium, above
 * 750 High, so exactly 750 is Medium.
 */
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Device;

namespace MidaDex.Mobile.Core.Extensions
{
    public static class DeviceInfoExtensions
    {
        public static AdQuality GetAdQuality(this DeviceInfo deviceInfo)
        {
            var width = deviceInfo.WidthPixels;

            if (width <= 320)
            {
                return AdQuality.Low;
            }

            if (width > 750)
            {
                return AdQuality.High;
            }

            return AdQuality.Medium;
        }
    }
}
