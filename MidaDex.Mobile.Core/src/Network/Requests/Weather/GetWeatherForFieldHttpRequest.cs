/*
 * Builds the request for one field's weather, putting the field id, the unit format and the UI
 * language into the query string. The unit format and culture are read fresh on every URL build,
 * while the field id must first be stored through SetFieldId. No HTTP method is set here, so the
 * base default applies.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Weather
{
    public class GetWeatherForFieldHttpRequest : BaseHttpRequest, IGetWeatherForFieldRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly IUnitsFormatService _UnitsFormatService;
        private Guid _FieldId;

        public GetWeatherForFieldHttpRequest(IConfigService configService, IUnitsFormatService unitsFormatService)
        {
            _ConfigService = configService;
            _UnitsFormatService = unitsFormatService;
        }

        protected override string GetUrlInternal()
        {
            return
                _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                    .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.GetWeatherForFieldEndpoint))
                    .AddUrlParameter(UrlParameterConsts.FieldId, _FieldId)
                    .AddUrlParameter(UrlParameterConsts.Units, _UnitsFormatService.GetUnitFormat())
                    .AddUrlParameter(UrlParameterConsts.Lang, CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
        }
        public void SetFieldId(Guid fieldId)
        {
            _FieldId = fieldId;
        }
    }
}
