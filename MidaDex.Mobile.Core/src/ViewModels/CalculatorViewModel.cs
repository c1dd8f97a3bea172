/*
 * Collects optional wind, temperature and humidity limits plus a required conditions period for
 * one field, checks them, and hands them to the results screen. Prepare stores the field id, and
 * Initialize then loads that field with its weather for display. Each input property raises a
 * change only when its value differs. CalculateCommand runs CalculateCommandHandler, which works
 * out every check as a flag and lets Validate show the first failing one through the notification
 * service. Only on success does it record an analytics event and navigate to
 * CalculatorResultsViewModel with a CalculatorData built from the inputs and the loaded field's
 * Id.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Gathers the user's wind, temperature, humidity and period limits for one field and opens the
    /// results screen with them.
    /// </summary>
    public class CalculatorViewModel : ViewModelBaseWithAds, IMvxViewModel<CalculatorViewModel.InitParams>
    {
        private readonly ICalculatorViewModelNotificationService _notificationService;
        private readonly IMainManagementService _mainManagementService;
        private readonly ITrackerService _trackerService;

        /// <summary>
        /// Empty Guid until Prepare runs. Initialize passes it to the field lookup.
        /// </summary>
        private Guid _fieldId;

        private FieldWithWeather _Field;
        /// <summary>
        /// These nullable inputs hold null while the user has entered nothing, and null is passed
        /// on unchanged to CalculatorData.
        /// </summary>
        private double? _Wind;
        private double? _TemperatureMin;
        private double? _TemperatureMax;
        private double? _HumidityMin;
        private double? _HumidityMax;
        private int? _ConditionsPeriod;
        private ICommand _CalculateCommand;

        public CalculatorViewModel(
            IUnitsFormatService unitsFormatService,
            ICalculatorViewModelNotificationService notificationService,
            IMainManagementService mainManagementService,
            ITrackerService trackerService)
        {
            _notificationService = notificationService;
            _mainManagementService = mainManagementService;
            _trackerService = trackerService;

            // The unit format is read once at construction and does not change while the page
            // lives.
            UnitFormat = unitsFormatService.GetUnitFormat();

            // The handler is wrapped in EdgeAsyncCommand, not called directly.
            CalculateCommand = new EdgeAsyncCommand(CalculateCommandHandler);

        }

        public FieldWithWeather Field
        {
            get => _Field;
            set
            {
                if (Equals(_Field, value))
                {
                    return;
                }
                _Field = value;
                RaisePropertyChanged(() => Field);
            }
        }

        public UnitFormat UnitFormat { get; }

        public double? Wind
        {
            get => _Wind;
            set
            {
                // Equals on two double? values compares the numbers, so entering the same value
                // again raises no change, and null equals null.
                if (Equals(_Wind, value))
                {
                    return;
                }

                _Wind = value;
                RaisePropertyChanged(() => Wind);
            }
        }

        public double? TemperatureMin
        {
            get => _TemperatureMin;
            set
            {
                if (Equals(_TemperatureMin, value))
                {
                    return;
                }

                _TemperatureMin = value;
                RaisePropertyChanged(() => TemperatureMin);
            }
        }

        public double? TemperatureMax
        {
            get => _TemperatureMax;
            set
            {
                if (Equals(_TemperatureMax, value))
                {
                    return;
                }

                _TemperatureMax = value;
                RaisePropertyChanged(() => TemperatureMax);
            }
        }

        public double? HumidityMin
        {
            get => _HumidityMin;
            set
            {
                if (Equals(_HumidityMin, value))
                {
                    return;
                }

                _HumidityMin = value;
                RaisePropertyChanged(() => HumidityMin);
            }
        }

        public double? HumidityMax
        {
            get => _HumidityMax;
            set
            {
                if (Equals(_HumidityMax, value))
                {
                    return;
                }

                _HumidityMax = value;
                RaisePropertyChanged(() => HumidityMax);
            }
        }

        public int? ConditionsPeriod
        {
            get => _ConditionsPeriod;
            set
            {
                if (Equals(_ConditionsPeriod, value))
                {
                    return;
                }

                _ConditionsPeriod = value;
                RaisePropertyChanged(() => ConditionsPeriod);
            }
        }

        public ICommand CalculateCommand
        {
            get => _CalculateCommand;
            // The constructor sets the command through this setter, so a change is raised once
            // during construction.
            set
            {
                if (Equals(_CalculateCommand, value))
                {
                    return;
                }

                _CalculateCommand = value;
                RaisePropertyChanged(() => CalculateCommand);
            }
        }

        #region Init parameters

        public class InitParams
        {
            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }

            public Guid FieldId { get; }
        }

        #endregion

        #region Public methods

        public override async Task Initialize()
        {
            // Base initialization finishes before the field is loaded.
            await base.Initialize();
            // Uses the id stored by Prepare, which MvvmCross calls before Initialize.
            Field = await _mainManagementService.GetFieldWithWeather(_fieldId);
        }

        public void Prepare(InitParams parameter)
        {
            _fieldId = parameter.FieldId;
        }

        #endregion

        #region Private methods

        private async Task CalculateCommandHandler()
        {
            // A null limit means "not set" and always passes its own check. For example, Wind 0
            // passes and Wind -1 fails.
            var isCorrectWind = Wind == null || Wind >= 0;
            // A minimum below zero is rejected: TemperatureMin -2 fails and 0 passes.
            var isCorrectTemperatureMin = TemperatureMin == null || TemperatureMin >= 0;
            // This check depends on TemperatureMin being set. With no minimum, any maximum passes,
            // even a negative one. With min 5 and max 3, it fails.
            var isCorrectTemperatureMax = TemperatureMin == null || (TemperatureMin <= TemperatureMax && TemperatureMax >= 0);
            // Same rule for humidity: HumidityMin -1 fails and 0 passes.
            var isCorrectHumidityMin = HumidityMin == null || HumidityMin >= 0;
            // Follows the same pattern as the temperature maximum: the maximum is only checked
            // when HumidityMin is set.
            var isCorrectHumidityMax = HumidityMin == null || (HumidityMin <= HumidityMax && HumidityMax >= 0);
            // ConditionsPeriod is not counted here. With only a period of 3 entered, this is false
            // and the no-data message shows, while a maximum alone, such as TemperatureMax 20,
            // counts.
            var isAnyDataProvided = Wind != null || TemperatureMin != null || TemperatureMax != null || HumidityMin != null || HumidityMax != null;
            // A null period makes this false, but noConditionPeriod is checked first, so the user
            // gets the "required" message, not the "incorrect" one.
            var isProperConditionPeriod = ConditionsPeriod >= 1;
            var noConditionPeriod = ConditionsPeriod == null;

            // Every flag is worked out before Validate runs, and Validate only decides which
            // message, if any, the user sees. The argument order matches its parameters one to
            // one.
            if (!await Validate(isCorrectWind, isCorrectTemperatureMin, isCorrectTemperatureMax, isCorrectHumidityMin, isCorrectHumidityMax, isProperConditionPeriod, isAnyDataProvided, noConditionPeriod))
            {
                return;
            }

            // Tracked only after validation passes, so rejected input records no event.
            _trackerService.TrackEvent(GoogleAnalyticsEventConsts.CalculatorCategory, "CalculateCommandHandler");

            // Wind is passed as MaxWind. FieldId needs Initialize to have loaded Field with an Id,
            // because .Value throws when it is null.
            var calculatorData = new CalculatorData
            {
                ConditionsPeriod = ConditionsPeriod,
                HumidityMax = HumidityMax,
                HumidityMin = HumidityMin,
                TemperatureMax = TemperatureMax,
                TemperatureMin = TemperatureMin,
                MaxWind = Wind,
                FieldId = Field.Id.Value
            };

            // The results screen receives only this data and loads the field again itself from
            // FieldId.
            await NavigationService.Navigate<CalculatorResultsViewModel, CalculatorResultsViewModel.InitParams>(new CalculatorResultsViewModel.InitParams(calculatorData));
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is shown: period present, period
        /// at least 1, any limit given, wind, temperature, humidity.
        /// </summary>
        private async Task<bool> Validate(bool windIsCorrect, bool temperatureMinIsCorrect, bool temperatureMaxIsCorrect, bool humidityMinIsCorrect, bool humidityMaxIsCorrect, bool conditionPeriodIsCorrect, bool isAnyDataProvided, bool noConditionPeriod)
        {
            if (noConditionPeriod)
            {
                await _notificationService.NotifyUserThatConditionsPeriodIsRequired();
                return false;
            }

            // Reached only with a period present, so a failure here means a value below 1, such as
            // 0 or -2.
            if (!conditionPeriodIsCorrect)
            {
                await _notificationService.NotifyUserThatConditionsPeriodIsIncorrect();
                return false;
            }

            // Limit checks run only after the period passes, so a bad period hides any bad limit.
            if (!isAnyDataProvided)
            {
                await _notificationService.NotifyUserThatThereIsNoDataProvided();
                return false;
            }

            // Wind is checked before temperature and humidity, so with Wind -1 and a bad
            // temperature range only the wind message shows.
            if (!windIsCorrect)
            {
                await _notificationService.NotifyUserThatWindIsIncorrect();

                return false;
            }

            // Min and max failures share one message. With TemperatureMin 5 and TemperatureMax
            // empty, the lifted comparison 5 <= null is false, so the maximum flag fails and this
            // message shows.
            if (!temperatureMinIsCorrect || !temperatureMaxIsCorrect)
            {
                await _notificationService.NotifyUserIncorrectTemperatureRange();

                return false;
            }

            // Same as temperature: HumidityMin 40 with HumidityMax 30 fails, and so does
            // HumidityMin 40 with no maximum.
            if (!humidityMinIsCorrect || !humidityMaxIsCorrect)
            {
                await _notificationService.NotifyUserIncorrectHumidityRange();

                return false;
            }

            // True only when every check passed. The caller then tracks the event and navigates.
            return true;
        }

        #endregion

    }
}
