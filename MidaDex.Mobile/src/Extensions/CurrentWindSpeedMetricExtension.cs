/*
 * Gives the wind speed unit label for the user's unit format when the XAML is loaded.
 */
using System;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Localization;
using MvvmCross;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Extensions
{
    public class CurrentWindSpeedMetricExtension : IMarkupExtension
    {
        /// <summary>
        /// Shown when the unit format is Undefined, so no unit is claimed.
        /// </summary>
        private const String Undefined = "-";
        /// <summary>
        /// The service is resolved on each call, but the returned string is fixed once the element
        /// is built, so a later format change shows only on newly built pages.
        /// </summary>
        public Object ProvideValue(IServiceProvider serviceProvider)
        {
            switch (Mvx.Resolve<IUnitsFormatService>().GetUnitFormat())
            {
                case UnitFormat.Undefined:
                    return Undefined;
                case UnitFormat.Standard:
                // Standard and Metric share the meters-per-second label, as does any format
                // without its own case.
                case UnitFormat.Metric:
                    return AppResources.RES_WIND_SPEED_METER_SEC_UNIT;
                case UnitFormat.Imperial:
                    return AppResources.RES_WIND_SPEED_MILES_HOUR_UNIT;
                default:
                    return AppResources.RES_WIND_SPEED_METER_SEC_UNIT;
            }
        }
    }
}
