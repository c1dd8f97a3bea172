/*
 * Downloads weather forecasts from the server, either for one field by its id or for all fields of
 * this installation. Each method sends one gateway request and returns the result on success. On
 * failure it logs the problem, shows the user the response's error and returns null. Callers must
 * therefore handle a null result, not an exception.
 */
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network.Requests.Weather;
using MidaDex.Mobile.Core.Network.Responses.Weather;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils;
using SydeLio.Gateway;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services
{
    /// <summary>
    /// Weather Management Service for <see cref="IWeatherManagementService"/>
    /// </summary>
    public class WeatherManagementService : IWeatherManagementService
    {
        private const string TAG = nameof(WeatherManagementService);

        private readonly IGateway _Gateway;
        private readonly IDeviceInfoService _DeviceInfoService;
        private readonly ILogWriter _LogWriter;
        public WeatherManagementService(IGateway gateway,
            IDeviceInfoService deviceInfoService,
            ILogWriter logWriter)
        {
            _Gateway = gateway;
            this._DeviceInfoService = deviceInfoService;
            this._LogWriter = logWriter;
        }

        public async Task<WeatherForField> GetWeatherForField(Guid fieldId)
        {
            // Keyed by the field id alone; unlike the all-fields request, no installation id is
            // sent.
            var request = _Gateway.Builder.Create<IGetWeatherForFieldRequest>()
                .With(x => x.SetFieldId(fieldId))
                .Build();

            var response = await _Gateway.MakeRequestAsync<IGetWeatherForFieldResponse>(request);

            if (response.IsOk)
                return response.Result;

            _LogWriter.WriteLog(TAG, "Failed to get forcast for field. ");
            response.NotifyUserAboutResponseError();

            return null;
        }

        /// <summary>
        /// The log lines around the request record the start, the success or the failure, which
        /// gives a trace of each download attempt.
        /// </summary>
        public async Task<IList<WeatherForField>> GetWeatherForAllFields()
        {
            _LogWriter.WriteLog(TAG, "Preparing to download forcast from server");

            var request = _Gateway.Builder.Create<IGetWeatherForFieldsRequest>()
                .With(x => x.SetDeviceId(_DeviceInfoService.GetInstallationId()))
                .Build();

            var response = await _Gateway.MakeRequestAsync<IGetWeatherForFieldsResponse>(request);

            if (response.IsOk)
            {
                _LogWriter.WriteLog(TAG, "Forecast downloaded.");
                return response.Result;
            }

            _LogWriter.WriteLog(TAG, "Failed to download forcast from server.");
            // The error notice is raised here, inside the service, so the caller only receives
            // null.
            response.NotifyUserAboutResponseError();

            return null;
        }
    }
}
