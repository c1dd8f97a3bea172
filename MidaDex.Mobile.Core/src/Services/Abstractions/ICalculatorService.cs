/*
 * Computes conditions asynchronously, turning one CalculatorData input into a list of
 * CalculatorResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface ICalculatorService
	{
		Task<IList<CalculatorResult>> CalculateConditionsAsync(CalculatorData calculatorData);
	}
}
