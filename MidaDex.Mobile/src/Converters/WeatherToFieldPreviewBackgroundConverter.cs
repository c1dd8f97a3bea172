/*
 * Chooses a field preview background image from the spray status that a helper service computes
 * for a Weather object, with four image paths set from markup. Undefined and unlisted statuses
 * both use the gray image, so every status gets a path.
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
    public class WeatherToFieldPreviewBackgroundConverter : IValueConverter
    {
        /// <summary>
        /// Resolved through MvvmCross on the first Convert call and reused by this instance
        /// afterwards.
        /// </summary>
        private ISprayStatusHelperService _SprayStatusHelperService;

        #region Properties

        /// <summary>
        /// Each path is returned unchanged, so an unset property yields null for its status.
        /// </summary>
        public string GreenImagePath { get; set; }
        public string BlueImagePath { get; set; }
        public string YellowImagePath { get; set; }
        public string GrayImagePath { get; set; }

        #endregion

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_SprayStatusHelperService == null)
                _SprayStatusHelperService = Mvx.Resolve<ISprayStatusHelperService>();

            // A null or non-Weather value becomes null, and the helper still receives it to decide
            // the status.
            var weather = value as Weather;

            var status = _SprayStatusHelperService.GetSprayStatus(weather);

            switch (status)
            {
                // Undefined and the default branch share the gray image.
                case SprayStatus.Undefined:
                    return GrayImagePath;

                case SprayStatus.Spray:
                    return GreenImagePath;

                case SprayStatus.CanSpray:
                    return BlueImagePath;

                // DoNotSpray uses the yellow image.
                case SprayStatus.DoNotSpray:
                    return YellowImagePath;

                default:
                    return GrayImagePath;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Image paths cannot be turned back into weather; converting back throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
