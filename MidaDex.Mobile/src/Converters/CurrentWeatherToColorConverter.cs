/*
 * Maps a weather sample to one of four colors by asking the spray status service for its rating.
 * The colors come from the four settable properties, normally assigned where the converter is
 * declared; an unassigned one keeps the default Color value. The service is resolved from the
 * MvvmCross container on the first call and reused afterwards.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class CurrentWeatherToColorConverter : IValueConverter
    {
        private ISprayStatusHelperService _SprayStatusHelperService;

        public Color GreenColor { get; set; }

        public Color BlueColor { get; set; }

        public Color YellowColor { get; set; }

        public Color GrayColor { get; set; }

        public object Convert(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_SprayStatusHelperService == null)
            {
                _SprayStatusHelperService = Mvx.Resolve<ISprayStatusHelperService>();
            }

            // The as cast turns any non-Weather value into null, and that null is still passed to
            // the service, which decides how it is rated.
            var weather = value as Weather;
            var sprayStatus= _SprayStatusHelperService.GetSprayStatus(weather);

            switch (sprayStatus)
            {
                case SprayStatus.DoNotSpray:
                    {
                        return YellowColor;
                    }
                case SprayStatus.CanSpray:
                    {
                        return BlueColor;
                    }
                case SprayStatus.Spray:
                    {
                        return GreenColor;
                    }
                default:
                    {
                        return GrayColor;
                    }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
