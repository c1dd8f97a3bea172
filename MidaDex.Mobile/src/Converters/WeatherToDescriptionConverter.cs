/*
 * Builds the spray recommendation line for a Weather object: a spray status helper, resolved
 * through MvvmCross on first use, decides the status, and the weather's CountedStatus gives the
 * hour count placed before the status text. Spacing between the parts comes from a fixed indent
 * and literal spaces, so the line lines up only in the layout it was built for.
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
    public class WeatherToDescriptionConverter : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Resolved on the first Convert call and then reused for the life of this converter
        /// instance.
        /// </summary>
        private ISprayStatusHelperService _SprayStatusHelperService;

        /// <summary>
        /// Количество пробелов до количества часов текста рекомендации.
        /// </summary>
        private const string Space = "   ";

        /// <summary>
        /// Символ количества часов, когда количество часов неизвестно.
        /// </summary>
        private const string UnknownCountSymbol = "?";

        #endregion

        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_SprayStatusHelperService == null)
                _SprayStatusHelperService = Mvx.Resolve<ISprayStatusHelperService>();

            var weather = value as Weather;

            // Null when there is no weather; interpolating null inserts nothing, so the line keeps
            // its spaces with an empty count.
            var count = weather?.CountedStatus;

            // The helper gets the weather even when it is null and decides the status itself.
            var status = _SprayStatusHelperService.GetSprayStatus(weather);

            switch (status)
            {
                case SprayStatus.Spray:
                    // With a count of 4 this yields three spaces, "4", six spaces and then the
                    // Spray text.
                    return $"{Space}{count}      {AppResources.RES_FIELD_STATUS_SPRAY}";

                case SprayStatus.CanSpray:
                    return $"{Space}{count}      {AppResources.RES_FIELD_STATUS_CAN_SPRAY}";

                case SprayStatus.DoNotSpray:
                    return $"{Space}{count}      {AppResources.RES_FIELD_STATUS_DONT_SPRAY}";

                // Any other status, such as Undefined, ignores the count and shows "?" with the
                // unknown-status text.
                default:
                    return $"{Space}{UnknownCountSymbol}      {AppResources.RES_FIELD_STATUS_UNKNOWN}";
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
