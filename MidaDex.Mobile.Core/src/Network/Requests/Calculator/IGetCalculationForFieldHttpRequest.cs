using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.Calculator
{
	/// <summary>
	/// Asks for the spraying time windows of one field; the criteria are the payload.
	/// </summary>
	public interface IGetCalculationForFieldHttpRequest : IRequest<CalculatorData>
	{
	}
}
