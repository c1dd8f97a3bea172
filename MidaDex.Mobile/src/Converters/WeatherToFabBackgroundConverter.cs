/*
 * Picks the floating action button's background color for a Weather object from the spray status
 * that a helper service computes, using the ripple effect's FabBackgroundColor values.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using RippleEffect = MidaDex.Mobile.Effects.RippleEffect;
using MvvmCross;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WeatherToFabBackgroundConverter : IValueConverter
    {
        /// <summary>
        /// Resolved through MvvmCross on the first Convert call and reused for this instance's
        /// lifetime.
        /// </summary>
        private ISprayStatusHelperService _SprayStatusHelperService;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_SprayStatusHelperService == null)
                _SprayStatusHelperService = Mvx.Resolve<ISprayStatusHelperService>();

            // A non-Weather value becomes null, which is still passed to the helper to decide the
            // status.
            var weather = value as Weather;
            var status = _SprayStatusHelperService.GetSprayStatus(weather);
            // Four statuses map to fixed colors; the pairing should stay in step with the field
            // preview images.
            switch (status)
            {
                case SprayStatus.Undefined:
                    return RippleEffect.FabBackgroundColor.Gray;

                case SprayStatus.Spray:
                    return RippleEffect.FabBackgroundColor.Green;

                case SprayStatus.CanSpray:
                    return RippleEffect.FabBackgroundColor.Blue;

                case SprayStatus.DoNotSpray:
                    return RippleEffect.FabBackgroundColor.Orange;
            }

            // Reached only for a status not listed above.
            return RippleEffect.FabBackgroundColor.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back returns null instead of throwing.
            return null;
        }
    }
}
