/*
 * Builds the weather request for all of a device's fields, identified only by the device id, with
 * the unit format and UI language added alongside. SetDeviceId must be called before the URL is
 * built; units and language come from the units service and the current culture at that moment.
 * The HTTP method is left at the base default.
 */
using System.Globalization;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Weather
{
    public class GetWeatherForFieldsHttpRequest : BaseHttpRequest, IGetWeatherForFieldsRequest
    {
        private readonly IConfigService _configService;
        private readonly IUnitsFormatService _unitsFormatService;
        private string _deviceId;

        public GetWeatherForFieldsHttpRequest(IConfigService configService, IUnitsFormatService unitsFormatService)
        {
            _configService = configService;
            _unitsFormatService = unitsFormatService;
        }

        protected override string GetUrlInternal()
        {
            return _configService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_configService.GetValue(NetworkServicesConsts.GetWeatherForFieldsEndpoint))
                .AddUrlParameter(UrlParameterConsts.DeviceId, _deviceId)
                .AddUrlParameter(UrlParameterConsts.Units,
                    _unitsFormatService.GetUnitFormat())
                .AddUrlParameter(UrlParameterConsts.Lang, CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
        }

        public void SetDeviceId(string deviceId)
        {
            _deviceId = deviceId;
        }
    }
}
