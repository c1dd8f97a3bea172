/*
 * Receives calculator input from the calculator screen and shows the matching results for one
 * field. Prepare stores the CalculatorData, and Initialize, which MvvmCross runs after it, first
 * loads the field with its weather from the data's FieldId and then awaits GetData. GetData passes
 * the same data to ICalculatorService. It then either fills CalculatorResults for binding or
 * closes the page, and it records an analytics event for both the filled and the empty outcome.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{

    /// <summary>
    /// Runs the calculation for the data given by the calculator screen. The page closes itself
    /// when there is nothing to show.
    /// </summary>
    public class CalculatorResultsViewModel : ViewModelBaseWithAds, IMvxViewModel<CalculatorResultsViewModel.InitParams>
    {
        /// <summary>
        /// The leading space matters because these are appended directly to "GetData" in the event
        /// names.
        /// </summary>
        private const string NoData = " No positive results";
        private const string ResultsExist = " Calculation results exist";

        private readonly IMainManagementService _mainManagementService;
        private readonly ICalculatorService _calculatorService;
        private readonly ICalculatorResultViewModelNotificationService _notificationService;
        private readonly ITrackerService _trackerService;

        private FieldWithWeather _Field;
        /// <summary>
        /// Set only by Prepare and read by both Initialize and GetData, so it is null if Prepare
        /// was not called.
        /// </summary>
        private CalculatorData _calculatorData;

        /// <summary>
        /// Starts as an empty list so bindings see no items, not null, before GetData assigns the
        /// service's list.
        /// </summary>
        private IList<CalculatorResult> _calculatorResults = new List<CalculatorResult>();

        public CalculatorResultsViewModel(IMainManagementService mainManagementService,
            ICalculatorService calculatorService,
            ICalculatorResultViewModelNotificationService notificationService,
            ITrackerService trackerService)
        {
            _mainManagementService = mainManagementService;
            _calculatorService = calculatorService;
            _notificationService = notificationService;
            _trackerService = trackerService;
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

        #region Init parameters

        public class InitParams
        {
            public InitParams(CalculatorData calculatorData)
            {
                CalculatorData = calculatorData;
            }

            public CalculatorData CalculatorData { get; }
        }

        #endregion

        public IList<CalculatorResult> CalculatorResults
        {
            get => _calculatorResults;
            set
            {
                // For a List<T> this is a reference check, so a new list with the same items still
                // replaces the old one and raises the change.
                if (Equals(_calculatorResults, value))
                {
                    return;
                }

                _calculatorResults = value;
                RaisePropertyChanged(() => CalculatorResults);
            }
        }

        public override async Task Initialize()
        {
            // The base initialization from ViewModelBaseWithAds completes before the field is
            // requested.
            await base.Initialize();
            // Prepare must run first, and FieldId must have a value, or .Value throws.
            Field = await _mainManagementService.GetFieldWithWeather(_calculatorData.FieldId.Value);
            await GetData();
        }

        public void Prepare(InitParams parameter)
        {
            _calculatorData = parameter.CalculatorData;
        }

        private async Task GetData()
        {
            var calcResults = await _calculatorService.CalculateConditionsAsync(_calculatorData);
            // A null result is treated as failure and closes without a message. An empty list also
            // closes, but after notifying the user.
            if (calcResults == null)
            {
                // Closes without tracking an event, unlike the other two outcomes.
                await NavigationService.Close(this);
            }
            else if (calcResults.Any())
            {
                // Tracked before the results are assigned. The event name becomes "GetData
                // Calculation results exist".
                _trackerService.TrackEvent(GoogleAnalyticsEventConsts.CalculatorResultCategory, "GetData" + ResultsExist);
                // Replaces the whole list through the setter, which raises the change for the
                // bound view.
                CalculatorResults = calcResults;
            }
            else
            {
                _trackerService.TrackEvent(GoogleAnalyticsEventConsts.CalculatorResultCategory, "GetData" + NoData);
                _notificationService.NotifyUserThatThereAreNoPositiveResultsForProvidedCriteria();
                await NavigationService.Close(this);
            }
        }
    }
}
