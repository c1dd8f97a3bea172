/*
 * Checks that the main management service joins each field with the weather entry that has the
 * same Id, splits its forecast into a current slot and a later forecast sorted by start time, and
 * reuses the merged list only while every field has weather. A field source with a QueryAll
 * counter and a weather source returning a fixed list feed the service. The counter shows whether
 * a call fetched fields again or was answered from cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross.Plugin.Messenger;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class MainManagementServiceTests
    {
        private class FieldsSource : IFieldsManager
        {
            public IList<Field> Fields = new List<Field>();
            /// <summary>
            /// Raised by every QueryAll call; the test reads it to tell whether the service fetched
            /// fields again.
            /// </summary>
            public int Queries;

            public Task<IList<Field>> QueryAll()
            {
                Queries++;
                // A new list each call, so the service cannot change Fields through the list it
                // receives.
                return Task.FromResult<IList<Field>>(Fields.ToList());
            }

            public Task<Field> Add(Field field) => throw new NotSupportedException();
            public Task<Field> Edit(Field field) => throw new NotSupportedException();
            public Task<bool> Delete(Guid fieldId) => throw new NotSupportedException();
            /// <summary>
            /// Does nothing, so only the service's own cache decides whether fields are fetched
            /// again.
            /// </summary>
            public void ClearCache() { }
        }

        private class WeatherSource : IWeatherManagementService
        {
            public IList<WeatherForField> Weather = new List<WeatherForField>();

            public Task<IList<WeatherForField>> GetWeatherForAllFields() => Task.FromResult(Weather);
            public Task<WeatherForField> GetWeatherForField(Guid id) => throw new NotSupportedException();
        }

        /// <summary>
        /// A three-hour slot from start. CountedStatus is fixed at 5, and no assertion reads it.
        /// </summary>
        private static Weather Slot(DateTime start) => new Weather { StartTime = start, EndTime = start.AddHours(3), CountedStatus = 5 };

        [Fact]
        public async Task MergesEachFieldWithItsWeatherAndServesFreshForecastsFromCache()
        {
            // Taken once so every expected start time compares exactly with the slot times.
            var now = DateTime.Now;
            var north = new Field { Id = Guid.NewGuid(), Name = "North", Latitude = 52.2, Longitude = 21.0 };
            // South has no matching weather entry.
            var south = new Field { Id = Guid.NewGuid(), Name = "South" };
            var fields = new FieldsSource { Fields = { north, south } };
            var weather = new WeatherSource
            {
                Weather =
                {
                    new WeatherForField
                    {
                        // The slots are out of order: +5h, -1h, +2h. The test expects the -1h
                        // slot, already started, as current weather and +2h then +5h as the
                        // forecast.
                        Id = north.Id, CalculationDate = now,
                        Forecast = new List<Weather> { Slot(now.AddHours(5)), Slot(now.AddHours(-1)), Slot(now.AddHours(2)) }
                    }
                }
            };
            var service = new MainManagementService(new NullLogWriter(), fields, weather, new MvxMessengerHub());

            var merged = await service.GetFieldsWithWeathers();

            var northMerged = merged.Single(f => f.Name == "North");
            Assert.Equal(north.Id, northMerged.Id);
            Assert.Equal(52.2, northMerged.Latitude);
            Assert.Equal(now.AddHours(-1), northMerged.CurrentWeather.StartTime);
            Assert.Equal(new DateTime?[] { now.AddHours(2), now.AddHours(5) }, northMerged.FiveDayForecast.Select(w => w.StartTime));
            Assert.Equal(now, northMerged.CalculationDate);
            // A field with no weather entry is still listed, with null current weather.
            Assert.Null(merged.Single(f => f.Name == "South").CurrentWeather);

            // A field without weather makes the list stale; with weather for all it is served again.
            await service.GetFieldsWithWeathers();
            // Both calls so far reached the field source.
            Assert.Equal(2, fields.Queries);
            fields.Fields.Remove(south);
            // With South gone every field has weather; ClearCache drops the stored list so the
            // next call fetches.
            service.ClearCache();
            await service.GetFieldsWithWeathers();
            await service.GetFieldsWithWeathers();
            // The first call after ClearCache fetches and the second reuses its result, so the
            // count rises by one only.
            Assert.Equal(3, fields.Queries);
        }
    }
}
