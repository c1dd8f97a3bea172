using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Calculator
{
	/// <summary>
	/// Typed answer of GetCalculationForFieldHttpResponse; Result holds the list of CalculatorResult.
	/// </summary>
	public interface IGetCalculationForFieldHttpResponse : IResponse<IList<CalculatorResult>>
	{
	}
}
