/*
 * Gateway response for IGetWeatherForFieldsResponse whose result is a list of WeatherForField
 * items.
 */
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Weather
{
    public class GetWeatherForFieldsHttpResponse : BaseHttpResponse<IList<WeatherForField>>, IGetWeatherForFieldsResponse
    {
    }
}
