using MidaDex.Mobile.Core.Converters;
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Model.Settings.Dto
{
    /// <summary>
    /// Push notification settings as the server sends them; the weather filter travels as its
    /// mapped name (e.g. "GOOD_WEATHER_ONLY").
    /// </summary>
    public class PushNotificationSettingsDto
    {
        public bool NotificationsSuspended { get; set; }

        public bool NotifyAboutNearbyPests { get; set; }

        public bool NotifyAboutRelevantArticles { get; set; }

        [JsonConverter(typeof(JsonEnumMapConverter<WeatherChanges>))]
        public WeatherChanges WeatherChanges { get; set; }
    }
}
