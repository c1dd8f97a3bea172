/*
 * Turns a Weather value into a localized spray status label for display, using the spray status
 * helper service to decide the status. The service is resolved from MvvmCross on the first Convert
 * call and is reused on later calls. Conversion works in one direction only.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Localization;
using MvvmCross;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WeatherToStatusConverter : IValueConverter
    {
        private ISprayStatusHelperService _SprayStatusHelperService;

        public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_SprayStatusHelperService == null)
            {
                _SprayStatusHelperService = Mvx.Resolve<ISprayStatusHelperService>();
            }

            // A value that is not a Weather reaches the service as null, and how that is handled
            // is up to the service; any status other than the three listed gives the unknown
            // label.
            switch (_SprayStatusHelperService.GetSprayStatus(value as Weather))
            {
                case SprayStatus.Spray: return AppResources.RES_FIELD_STATUS_SPRAY;
                case SprayStatus.CanSpray: return AppResources.RES_FIELD_STATUS_CAN_SPRAY;
                case SprayStatus.DoNotSpray: return AppResources.RES_FIELD_STATUS_DONT_SPRAY;
                default: return AppResources.RES_FIELD_STATUS_UNKNOWN;
            }
        }

        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
