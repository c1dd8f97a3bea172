/*
 * Weather change filters, numbered 0 to 3, each mapped to its JSON string by JsonEnumMap.
 */
using MidaDex.Mobile.Core.Converters;

namespace MidaDex.Mobile.Core.Model.Settings
{
	public enum WeatherChanges
	{
		[JsonEnumMap("NONE")] None = 0,
		[JsonEnumMap("GOOD_WEATHER_ONLY")] GoodWeatherOnly = 1,
		[JsonEnumMap("BAD_WEATHER_ONLY")] BadWeatherOnly = 2,
		[JsonEnumMap("ALL")] All = 3,
	}
}
