/*
 * Reports calculator input problems (wind, conditions period, temperature and humidity ranges,
 * missing data) to the user. Unlike the dispatcher-based services, it derives from
 * NotificationService and needs no constructor arguments. Every method awaits
 * ShowSimpleNotificationAsync, so a caller awaiting the returned Task resumes only after that call
 * completes. Each method passes RES_CMN_INFO first and its own message resource second.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Notifications
{
    public class CalculatorViewModelNotificationService : NotificationService, ICalculatorViewModelNotificationService
    {
        public async Task NotifyUserThatWindIsIncorrect()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_WIND_VALUE_INCORECT);

        public async Task NotifyUserThatConditionsPeriodIsIncorrect()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_CONDITIONS_PERIOD_VALUE_INCORECT);

        public async Task NotifyUserIncorrectTemperatureRange()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_INCORRECT_TEMPERATURE_RANGE);

        public async Task NotifyUserIncorrectHumidityRange()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_INCORRECT_HUMIDITY_RANGE);

        public async Task NotifyUserThatThereIsNoDataProvided()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_NO_DATA_PROVIDED);

        /// <summary>
        /// Uses a different resource from NotifyUserThatConditionsPeriodIsIncorrect, so a missing
        /// period and a wrong one give different texts.
        /// </summary>
        public async Task NotifyUserThatConditionsPeriodIsRequired()
            => await ShowSimpleNotificationAsync(AppResources.RES_CMN_INFO, AppResources.RES_CALCULATOR_CONDITIONS_PERIOD_IS_NULL);
    }
}
