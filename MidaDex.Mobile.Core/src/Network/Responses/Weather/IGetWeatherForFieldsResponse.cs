using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Weather
{
	/// <summary>
	/// Typed answer of GetWeatherForFieldsHttpResponse; Result holds the list of WeatherForField.
	/// </summary>
	public interface IGetWeatherForFieldsResponse : IResponse<IList<WeatherForField>>
	{
	}
}
