/*
 * Combines fields from the fields manager with weather from the weather service into
 * FieldWithWeather items, and keeps them in an in-memory list that serves as a cache.
 * GetFieldsWithWeathers rebuilds that list when it is empty or when the earliest current-weather
 * end time has passed. GetFieldWithWeather reads from the list and forces a rebuild when an id is
 * not found. AddField, EditField and DeleteField call the fields manager first and patch the
 * cached list only after it succeeds. Add and edit also fetch weather for that one field and
 * publish a messenger message.
 */
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services
{
    public class MainManagementService : IMainManagementService
    {
        private const string TAG = "MainManagementService";

        private readonly ILogWriter _LogWriter;
        private readonly IFieldsManager _fieldsManager;
        private readonly IWeatherManagementService _WeatherManagementService;
        private readonly IMvxMessenger _Messenger;

        /// <summary>
        /// Holds the last merged result. It starts empty, is replaced as a whole by a rebuild or
        /// ClearCache, and is changed in place by add, edit and delete.
        /// </summary>
        private IList<FieldWithWeather> _CachedItems;

        public MainManagementService(ILogWriter logWriter, IFieldsManager fieldsManager, IWeatherManagementService weatherManagementService, IMvxMessenger messenger)
        {
            _LogWriter = logWriter;
            _fieldsManager = fieldsManager;
            _WeatherManagementService = weatherManagementService;
            _Messenger = messenger;

            _CachedItems = new List<FieldWithWeather>();
        }

        public async Task<IList<FieldWithWeather>> GetFieldsWithWeathers()
        {
            // The cache is used only if it has items and every item has a current-weather end
            // time, so a single field cached without weather forces a full reload.
            if (_CachedItems != null && _CachedItems.Any() && _CachedItems.All(p => p.CurrentWeather?.EndTime != null))
            {
                // The earliest end time decides freshness: with end times of 14:00 and 16:00 and
                // the clock at 14:30, the minimum is already past, so everything is reloaded.
                var currentWeatherEndDate = _CachedItems.Min(p => p.CurrentWeather?.EndTime);
                if (currentWeatherEndDate != null && currentWeatherEndDate >= DateTime.Now)
                {
                    _LogWriter.WriteLog(TAG, "Forecasts are up to date");
                    // ToList hands out a new list object, so callers cannot add to or remove from
                    // the cache; the items themselves are the cached instances.
                    return _CachedItems.ToList();
                }
            }

            var fieldsWithWeather = new List<FieldWithWeather>();

            var fields = await _fieldsManager.QueryAll();

            // A null result is treated as a failed query: the existing cache is left as it was and
            // an empty list is returned.
            if (fields == null)
            {
                _LogWriter.WriteLog(TAG, "Error. Failed to obtain list of fields.");
                return new List<FieldWithWeather>();
            }

            // Weather for all fields comes from one call; a null result is tolerated and gives
            // fields with no weather.
            var weatherForFields = await _WeatherManagementService.GetWeatherForAllFields();

            foreach (var field in fields)
            {
                // Weather is matched to a field by Id; a field with no match is merged with null
                // weather.
                var weatherForField = weatherForFields?.FirstOrDefault(wff => wff.Id.Equals(field.Id));
                var fieldWithWeather = MergeData(field, weatherForField);
                fieldsWithWeather.Add(fieldWithWeather);
            }

            // The cache is replaced even when some items lack current weather; such items make the
            // next call reload again.
            _CachedItems = fieldsWithWeather;

            return fieldsWithWeather.ToList();
        }

        public async Task<FieldWithWeather> GetFieldWithWeather(Guid id)
        {
            _LogWriter.WriteLog(TAG, "Try to get field with weather for field ID: ", id.ToString());

            // Cached items are returned here without checking their weather end times.
            var field = _CachedItems.FirstOrDefault(f => f.Id == id);

            if (field != null)
            {
                _LogWriter.WriteLog(TAG, "There is a data in cache for field with given ID. Returning data from cache. Filed ID: ", id.ToString());
                return field;
            }
            else
            {
                _LogWriter.WriteLog(TAG, "There is no item in cache witch such id. Clear cache to force downloading new data. Filed ID: ", id.ToString());

                // Emptying the list makes the Any() check in GetFieldsWithWeathers fail, so the
                // next call must reload from the services.
                _CachedItems.Clear();

                var fields = await GetFieldsWithWeathers();

                var currentField = fields?.FirstOrDefault(f => f.Id == id);

                if (currentField == null)
                {
                    _LogWriter.WriteLog(TAG, "Something went wrong. There is no field for given field Id: ", id.ToString());
                    // Null means the id is unknown even after a fresh reload.
                    return null;
                }

                return currentField;
            }
        }

        /// <summary>
        /// Also asks the fields manager to clear its own cache, then swaps in a new empty list so
        /// the next read reloads.
        /// </summary>
        public void ClearCache()
        {
            _fieldsManager.ClearCache();
            _CachedItems = new List<FieldWithWeather>();
        }

        /// <summary>
        /// Returns false only when the manager gives back no field or a field without an Id. A
        /// failed weather fetch is logged but still counts as success, and the field is then cached
        /// with no weather.
        /// </summary>
        public async Task<bool> AddField(Field field)
        {
            _LogWriter.WriteLog(TAG, "Add new field");

            Field createdField = await _fieldsManager.Add(field);

            if (createdField is null || !createdField.Id.HasValue)
            {
                _LogWriter.WriteLog(TAG, "Failed to add field");
                return false;
            }

            _LogWriter.WriteLog(TAG, "Get weather for field");

            var weatherForField = await _WeatherManagementService.GetWeatherForField(createdField.Id.Value);

            if (weatherForField is null)
            {
                _LogWriter.WriteLog(TAG, "Failed to get weather for field with id: ", createdField.Id.Value.ToString());
            }

            FieldWithWeather fieldWithWeather = MergeData(createdField, weatherForField);

            _LogWriter.WriteLog(TAG, "Put field and weather data into cache");

            // The new item is appended without a reload; if it has no current weather, the next
            // GetFieldsWithWeathers reloads everything.
            _CachedItems.Add(fieldWithWeather);

            // Published after the cache is updated, so subscribers that read from this service
            // already see the new field.
            _Messenger.Publish(new NewFieldAddedMessage(this));

            return true;
        }

        /// <summary>
        /// Follows the same sequence as AddField, but replaces the cached entry in place instead of
        /// appending one.
        /// </summary>
        public async Task<bool> EditField(FieldWithWeather param)
        {
            _LogWriter.WriteLog(TAG, "Edit existing field. FieldID: ", param.Id.ToString());

            Field field = param;

            Field editedField = await _fieldsManager.Edit(field);

            if (editedField is null || !editedField.Id.HasValue)
            {
                _LogWriter.WriteLog(TAG, "Field update field");
                return false;
            }

            _LogWriter.WriteLog(TAG, "Get weather for field");

            var weatherForField = await _WeatherManagementService.GetWeatherForField(editedField.Id.Value);

            if (weatherForField is null)
            {
                _LogWriter.WriteLog(TAG, "Failed to get weather for field with id: ", editedField.Id.Value.ToString());
            }

            FieldWithWeather fieldWithWeather = MergeData(editedField, weatherForField);

            _LogWriter.WriteLog(TAG, "Put field and weather data into cache");

            // IndexOf uses the list's default equality for FieldWithWeather, so it finds param
            // only if param matches a cached entry. The merged item is put back at the same index,
            // which keeps the list order unchanged.
            int cachedItemIndex = _CachedItems.IndexOf(param);

            if (cachedItemIndex >= 0)
            {
                _CachedItems.RemoveAt(cachedItemIndex);
                _CachedItems.Insert(cachedItemIndex, fieldWithWeather);
            }
            else
            {
                _LogWriter.WriteLog(TAG, "Unexpected behavior. Edited item does not exist in cache. Clear cache to avoid data inconsistency");
                // Emptying the whole cache makes the next read reload from the server instead of
                // keeping a list that may disagree with it.
                ClearCache();
            }

            // Id.Value cannot be null here, because MergeData copies editedField.Id, which was
            // checked above.
            _Messenger.Publish(new FieldEditedMessage(this, fieldWithWeather.Id.Value));

            return true;
        }

        public async Task<bool> DeleteField(Guid fieldId)
        {
            _LogWriter.WriteLog(TAG, "Try to delete item. ID: ", fieldId.ToString());

            // The cache is changed only after the manager reports success; an id that is not in
            // the cache still returns true.
            if (await _fieldsManager.Delete(fieldId))
            {
                _LogWriter.WriteLog(TAG, "Successfuly deleted item from server. ID: ", fieldId.ToString());

                var fieldWithWeather = _CachedItems.FirstOrDefault(f => f.Id == fieldId);

                if (fieldWithWeather != null)
                {
                    _CachedItems.Remove(fieldWithWeather);
                }

                return true;
            }

            _LogWriter.WriteLog(TAG, "Failed to delete item from server");
            return false;
        }

        /// <summary>
        /// Copies the field's properties and splits its forecasts. The forecast with the earliest
        /// StartTime becomes CurrentWeather, and the rest, still sorted, become FiveDayForecast.
        /// With null weather, CalculationDate is null and neither forecast property is assigned.
        /// </summary>
        private FieldWithWeather MergeData(Field field, WeatherForField weatherForField)
        {
            var forecasts = weatherForField?.Forecast.ToList();

            FieldWithWeather fieldWithWeather = new FieldWithWeather()
            {
                Id = field.Id,
                Longitude = field.Longitude,
                Latitude = field.Latitude,
                Name = field.Name,
                Type = field.Type,
                Area = field.Area,
                Description = field.Description,
                CalculationDate = weatherForField?.CalculationDate,
            };

            if (forecasts != null && forecasts.Count > 0)
            {
                var orderedForecasts = forecasts.OrderBy(w => w.StartTime)?.ToList();
                fieldWithWeather.CurrentWeather = orderedForecasts.First();
                // Remove drops the first matching element, which is index 0, so forecasts starting
                // at 9:00, 12:00 and 15:00 give a current forecast of 9:00 and a two-item
                // remainder.
                orderedForecasts.Remove(fieldWithWeather.CurrentWeather);
                fieldWithWeather.FiveDayForecast = orderedForecasts;
            }

            return fieldWithWeather;
        }
    }
}
