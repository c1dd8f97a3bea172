/*
 * Declares awaitable user messages for a calculator screen, covering wind, the conditions period,
 * temperature and humidity ranges, and missing data.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface ICalculatorViewModelNotificationService
	{
		/// <summary>
		/// One message for each invalid calculator input.
		/// </summary>
		Task NotifyUserThatWindIsIncorrect();
		Task NotifyUserThatConditionsPeriodIsIncorrect();
		Task NotifyUserIncorrectTemperatureRange();
		Task NotifyUserIncorrectHumidityRange();
		Task NotifyUserThatThereIsNoDataProvided();
		Task NotifyUserThatConditionsPeriodIsRequired();
	}
}
