/*
 * Weather lookup for one field by Guid, or for all fields at once as a list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IWeatherManagementService
	{
		Task<WeatherForField> GetWeatherForField(Guid id);
		Task<IList<WeatherForField>> GetWeatherForAllFields();
    }
}
