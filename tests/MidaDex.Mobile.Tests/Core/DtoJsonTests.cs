/*
 * Checks that the app's serializer reads server JSON into the DTOs and writes them back in the
 * same shape, with wire enums as their upper-case mapped names. One test round-trips a
 * crop-protection record and compares JSON trees; the other reads an ad and push settings and then
 * writes one settings value.
 */
using System;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Model.Settings;
using MidaDex.Mobile.Core.Model.Settings.Dto;
using MidaDex.Mobile.Core.Network.Serialization;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    /// <summary>
    /// The shapes the server sends (default Json.NET reading) and the ones the app sends back
    /// (the app's camelCase serializer); wire enums travel as their mapped names.
    /// </summary>
    public class DtoJsonTests
    {
        /// <summary>
        /// This JsonSerializer is the app's type from Network.Serialization, not Newtonsoft's; only
        /// Newtonsoft.Json.Linq is imported.
        /// </summary>
        private readonly JsonSerializer _Serializer = new JsonSerializer();

        [Fact]
        public void CropProtectionRecordReadsAndWritesTheServerShape()
        {
            // One record covers a date without offset, a null decimal and an enum name, so all
            // three must survive reading and writing.
            const string json = "{\"id\":\"3f2504e0-4f89-11d3-9a0c-0305e82c3301\",\"plantName\":\"Wheat\"," +
                                "\"protectionDateTime\":\"2024-05-01T14:30:00\",\"protectionProductName\":\"Guard\"," +
                                "\"area\":12.5,\"protectionConcentration\":null,\"dose\":1.5," +
                                "\"dosageMeasureUnit\":\"KILO_PER_HECTARE\",\"protectionReason\":\"rust\"}";

            var record = _Serializer.Deserialize<CropProtectionRecordDto>(json);

            // The text carries no offset, so the expected value is the plain wall-clock DateTime.
            Assert.Equal(new DateTime(2024, 5, 1, 14, 30, 0), record.ProtectionDateTime);
            Assert.Equal(DosageMeasureUnit.KiloPerHectare, record.DosageMeasureUnit);
            Assert.Equal(12.5m, record.Area);
            Assert.Null(record.ProtectionConcentration);
            // DeepEquals ignores property order but needs every name present with an equal value,
            // so the null concentration must be written rather than left out and the unit must go
            // back as "KILO_PER_HECTARE".
            Assert.True(JToken.DeepEquals(JObject.Parse(json), JObject.Parse(_Serializer.Serialize(record))));
        }

        [Fact]
        public void AdDataAndPushSettingsReadTheirMappedNames()
        {
            var ad = _Serializer.Deserialize<AdData>("{\"adType\":\"AD_EDGE\",\"bannerUrl\":\"b\",\"viewedUrl\":\"v\",\"redirectUrl\":\"r\"}");
            var settings = _Serializer.Deserialize<PushNotificationSettingsDto>(
                "{\"notificationsSuspended\":true,\"notifyAboutRelevantArticles\":false,\"notifyAboutNearbyPests\":true,\"weatherChanges\":\"GOOD_WEATHER_ONLY\"}");

            Assert.Equal(AdType.AdEdge, ad.AdType);
            Assert.Equal(new[] { "b", "v", "r" }, new[] { ad.BannerUrl, ad.ViewedUrl, ad.RedirectUrl });
            Assert.True(settings.NotificationsSuspended && settings.NotifyAboutNearbyPests && !settings.NotifyAboutRelevantArticles);
            Assert.Equal(WeatherChanges.GoodWeatherOnly, settings.WeatherChanges);
            // Setting only WeatherChanges checks the writing direction of the mapping:
            // BadWeatherOnly must go out as "BAD_WEATHER_ONLY".
            Assert.Equal("BAD_WEATHER_ONLY", (string)JObject.Parse(_Serializer.Serialize(new PushNotificationSettingsDto { WeatherChanges = WeatherChanges.BadWeatherOnly }))["weatherChanges"]);
        }
    }
}
