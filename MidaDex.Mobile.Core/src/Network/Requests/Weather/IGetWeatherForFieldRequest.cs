/*
 * Gateway request for the weather of one field, given by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Weather
{
	public interface IGetWeatherForFieldRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
	}
}
