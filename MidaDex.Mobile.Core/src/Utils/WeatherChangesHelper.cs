/*
 * Exposes every WeatherChanges enum value, sorted by underlying value, as a new array on each
 * read.
 */
using System;
using MidaDex.Mobile.Core.Model.Settings;

namespace MidaDex.Mobile.Core.Utils
{
    public static class WeatherChangesHelper
    {
        public static WeatherChanges[] GetWeatherChanges
        {
            get
            {
                return (WeatherChanges[]) Enum.GetValues(typeof(WeatherChanges));
            }
        }
    }
}
