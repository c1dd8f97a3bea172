using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Weather
{
	/// <summary>
	/// Typed answer of GetWeatherForFieldHttpResponse; Result holds the WeatherForField.
	/// </summary>
	public interface IGetWeatherForFieldResponse : IResponse<WeatherForField>
	{
	}
}
