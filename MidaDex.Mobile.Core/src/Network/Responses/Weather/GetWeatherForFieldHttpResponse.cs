/*
 * Gateway response for IGetWeatherForFieldResponse carrying one WeatherForField result.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Weather
{
    public class GetWeatherForFieldHttpResponse : BaseHttpResponse<WeatherForField>, IGetWeatherForFieldResponse
    {
    }
}
