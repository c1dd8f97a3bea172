/*
 * Drives a map screen that shows the user's fields and guides the user through placing a new one.
 * The add command clears the map and moves AddFieldStatus from ReadyToAdd to SetLocation. A tap
 * routed through MapTappedHandler drops a single temporary field and moves the status to
 * ConfirmLocation. The confirm command then opens the add-field screen at that position, reloads,
 * and returns to ReadyToAdd. Items is rebuilt from the main management service at initialization,
 * when the messenger reports an added or edited field, and whenever the add flow is reset; address
 * search recentres MyPosition on the first geocoded match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

using Plugin.Connectivity.Abstractions;
using Plugin.Geolocator.Abstractions;

using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class MapViewModel : ViewModelBaseWithAds, IDisposable
    {
        #region Private Fields
        private const string TAG = nameof(MapViewModel);

        private readonly ITranslationHelperService _TranslationHelper;
        private readonly IMainManagementService _MainManagementService;
        private readonly IAddFieldTipNotificationService _AddFieldTipNotificationService;
        private readonly ITrackerService _TrackerService;
        private readonly IGeolocator _Geolocator;
        private readonly ISearchAddressNotificationService _SearchAddressNotificationService;
        private readonly ILogWriter _LogWriter;
        private readonly IConnectivity _Connectivity;
        private readonly ILocationService _locationService;
        #endregion

        #region Fields
        private string _SearchAddress;
        private Field _MyFieldPlace;

        /// <summary>
        /// Holds both saved fields loaded from the service and, while a location is being chosen,
        /// the single temporary Field built by CreateTempLocation.
        /// </summary>
        private ObservableCollection<ILocalizableEntity> _Items;
        /// <summary>
        /// Add-flow state machine: ReadyToAdd, then SetLocation after the add command, then
        /// ConfirmLocation after a map tap, and back to ReadyToAdd on confirm, cancel or close.
        /// </summary>
        private AddFieldStatus _AddFieldStatus;
        private GeoPosition _MyPosition;
        private ICommand _AddFieldCommand;
        private ICommand _ConfirmFieldLocationCommand;
        private ICommand _CancelAddingFieldCommand;
        private ICommand _FieldsListCommand;
        private ICommand _SearchCommand;
        private ILocalizableEntity _SelectedItem;
        #endregion

        #region Properties
        public ObservableCollection<ILocalizableEntity> Items
        {
            get { return _Items; }
            set
            {
                // For a collection this is a reference check, so assigning the same instance again
                // raises no change; CreateNewItems always assigns a new instance, so a reload
                // always notifies.
                if (Equals(_Items, value))
                    return;

                _Items = value;

                RaisePropertyChanged(() => Items);
            }
        }
        public AddFieldStatus AddFieldStatus
        {
            get { return _AddFieldStatus; }
            set
            {
                if (_AddFieldStatus == value)
                    return;

                _AddFieldStatus = value;

                RaisePropertyChanged(() => AddFieldStatus);
            }
        }
        public GeoPosition MyPosition
        {
            get { return _MyPosition; }
            set
            {
                if (Equals(_MyPosition, value))
                    return;

                _MyPosition = value;

                RaisePropertyChanged(() => MyPosition);
            }
        }
        public string SearchAddress
        {
            get { return _SearchAddress; }
            set
            {
                if (string.Equals(_SearchAddress, value))
                    return;

                _SearchAddress = value;

                RaisePropertyChanged(() => SearchAddress);
            }
        }
        public ICommand AddFieldCommand
        {
            get { return _AddFieldCommand; }
            set
            {
                if (Equals(_AddFieldCommand, value))
                    return;

                _AddFieldCommand = value;

                RaisePropertyChanged(() => AddFieldCommand);
            }
        }
        public ICommand ConfirmFieldLocationCommand
        {
            get { return _ConfirmFieldLocationCommand; }
            set
            {
                if (Equals(_ConfirmFieldLocationCommand, value))
                    return;

                _ConfirmFieldLocationCommand = value;

                RaisePropertyChanged(() => ConfirmFieldLocationCommand);
            }
        }
        public ICommand CancelAddingFieldCommand
        {
            get { return _CancelAddingFieldCommand; }
            set
            {
                if (Equals(_CancelAddingFieldCommand, value))
                    return;

                _CancelAddingFieldCommand = value;

                RaisePropertyChanged(() => CancelAddingFieldCommand);
            }
        }
        public ICommand FieldsListCommand
        {
            get { return _FieldsListCommand; }
            set
            {
                if (Equals(_FieldsListCommand, value))
                    return;

                _FieldsListCommand = value;

                RaisePropertyChanged(() => FieldsListCommand);
            }
        }
        public ICommand SearchCommand
        {
            get { return _SearchCommand; }
            set
            {
                if (Equals(_SearchCommand, value))
                    return;

                _SearchCommand = value;

                RaisePropertyChanged(() => SearchCommand);
            }
        }
        public ILocalizableEntity SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (Equals(_SelectedItem, value))
                    return;

                _SelectedItem = value;

                RaisePropertyChanged(() => SelectedItem);
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Guards every clear, add and replacement of Items so the three helpers below never
        /// interleave on the collection.
        /// </summary>
        private readonly object _ItemsSyncRoot = new object();
        private readonly IList<MvxSubscriptionToken> _SubscriptionTokens = new List<MvxSubscriptionToken>();
        #endregion

        #region Constructor
        public MapViewModel(
            ITranslationHelperService translationHelperService,
            IMainManagementService mainManagementService,
            IAddFieldTipNotificationService addFieldTipNotificationService,
            IMvxMessenger messenger,
            ITrackerService trackerService,
            IGeolocator geolocator,
            ISearchAddressNotificationService searchAddressNotificationService,
            ILogWriter logWriter,
            IConnectivity connectivity,
            ILocationService locationService)
        {
            _TranslationHelper = translationHelperService;
            _MainManagementService = mainManagementService;
            _AddFieldTipNotificationService = addFieldTipNotificationService;
            _TrackerService = trackerService;
            _Geolocator = geolocator;
            _SearchAddressNotificationService = searchAddressNotificationService;
            _LogWriter = logWriter;
            _Connectivity = connectivity;
            _locationService = locationService;

            // Fixed starting centre, so MyPosition already has coordinates for CreateTempLocation
            // and the confirm command before Initialize finds a real position.
            MyPosition = new GeoPosition { Latitude = 52.229676, Longitude = 21.012229 };
            AddFieldStatus = AddFieldStatus.ReadyToAdd;

            // Each handler returns a Task so it can be wrapped by the async command type,
            // including the handlers that finish synchronously.
            AddFieldCommand = new EdgeAsyncCommand(AddFieldCommandHandler);
            ConfirmFieldLocationCommand = new EdgeAsyncCommand(ConfirmFieldLocationCommandHandler);
            CancelAddingFieldCommand = new EdgeAsyncCommand(CancelAddingFieldCommandHandler);
            FieldsListCommand = new EdgeAsyncCommand(FieldsListCommandHandler);
            SearchCommand = new EdgeAsyncCommand(SearchCommandHandler);

            // Tokens are kept so Dispose can release both subscriptions; each message triggers a
            // full reload of Items.
            _SubscriptionTokens.Add(messenger.Subscribe<NewFieldAddedMessage>(NewFieldAddedMessageHandler));
            _SubscriptionTokens.Add(messenger.Subscribe<FieldEditedMessage>(FieldEditedMessageHandler));
        }
        #endregion

        #region Private Async Methods
        private async Task SearchCommandHandler()
        {
            _LogWriter.WriteLog(TAG, $"Start search command. Search for: ", SearchAddress);
            // Logging and tracking run before the empty check, so even a tap with an empty search
            // box is recorded.
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MapCategory, nameof(SearchCommandHandler));

            if (string.IsNullOrWhiteSpace(SearchAddress))
                return;

            // Checks run in order: connection, device support, then whether location is switched
            // on; the first failure shows its notice and ends the search, and the last two share
            // one notice but log different text.
            if (!_Connectivity.IsConnected)
            {
                _LogWriter.WriteLog(TAG, $"No internet connection.");
                _SearchAddressNotificationService.ShowInfoThatThereIsNoInternetConnection();
                return;
            }

            if (!_Geolocator.IsGeolocationAvailable)
            {
                _LogWriter.WriteLog(TAG, $"Location services not available for this device");
                _SearchAddressNotificationService.ShowInfoThatLocationApiIsDisabledOrNotAvailable();
                return;
            }

            if (!_Geolocator.IsGeolocationEnabled)
            {
                _LogWriter.WriteLog(TAG, $"Location services were disabled on this device");
                _SearchAddressNotificationService.ShowInfoThatLocationApiIsDisabledOrNotAvailable();
                return;
            }

            try
            {
                // A null result is treated like an empty one, and ToList enumerates the results
                // once so the count check and the index below see the same data.
                var addressList = (await _Geolocator.GetPositionsForAddressAsync(SearchAddress))?.ToList();

                if (addressList == null || addressList.Any() == false)
                {
                    _SearchAddressNotificationService.ShowInfoThatWeFailedToFindGivenAddress();
                    return;
                }

                // Only the first match is used; with two results, the map centres on the first
                // result's coordinates and the second is ignored.
                MyPosition = new GeoPosition { Latitude = addressList[0].Latitude, Longitude = addressList[0].Longitude };
            }
            catch (Exception ex)
            {
                // Any failure while geocoding is logged and shown as a generic notice, and
                // MyPosition keeps its previous value.
                _LogWriter.LogException(TAG, "Unexpected exception while geocoding", ex);
                _SearchAddressNotificationService.ShowInfoAboutUnexpectedException();
            }
        }
        #endregion

        #region Public Sync Methods
        /// <summary>
        /// Taps are ignored in ReadyToAdd. In SetLocation or ConfirmLocation each tap moves the
        /// marker: the map is cleared, so only one temporary field is shown, and repeated taps
        /// simply reposition it.
        /// </summary>
        public void MapTappedHandler(MapTapEventArgs e)
        {
            if (AddFieldStatus == AddFieldStatus.SetLocation || AddFieldStatus == AddFieldStatus.ConfirmLocation)
            {
                MyPosition = e.Position;
                ClearItems();

                // Must follow the MyPosition assignment, because CreateTempLocation reads the
                // tapped coordinates from MyPosition.
                _MyFieldPlace = CreateTempLocation();
                AddToItems(_MyFieldPlace);
                AddFieldStatus = AddFieldStatus.ConfirmLocation;
            }
        }
        #endregion

        #region Overrides of ViewModelBase
        /// <summary>
        /// Items are loaded first so they can serve as a fallback position. Priority is last known
        /// device location, then the first field, then the constructor default. Asking to enable
        /// location does not stop the method, which still reads the last known location.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();

            await InitItems();

            if (!_Geolocator.IsGeolocationEnabled)
            {
                _locationService.RequestEnableLocation();
            }
            var lastKnownPosition = await _Geolocator.GetLastKnownLocationAsync();
            if (lastKnownPosition != null)
            {
                MyPosition = new GeoPosition { Latitude = lastKnownPosition.Latitude, Longitude = lastKnownPosition.Longitude };
            }
            else
            {
                var firstItem = Items?.FirstOrDefault();
                if (firstItem != null)
                {
                    MyPosition = new GeoPosition { Longitude = firstItem.Longitude, Latitude = firstItem.Latitude };
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles leaving the screen: while a field is being placed, the first call only resets
        /// the add flow and keeps the screen open; a call in ReadyToAdd closes it.
        /// </summary>
        public async void TryClose()
        {
            if (AddFieldStatus != AddFieldStatus.ReadyToAdd)
            {
                await ResetAddFieldStatus();
                return;
            }

            await NavigationService.Close(this);
        }

        #region Private Async Methods
        /// <summary>
        /// Declared void to match the messenger callback signature; the reload is still awaited
        /// inside.
        /// </summary>
        private async void NewFieldAddedMessageHandler(NewFieldAddedMessage newFieldAddedMessage)
        {
            await InitItems();
        }

        private async void FieldEditedMessageHandler(FieldEditedMessage fieldEditedMessage)
        {
            await InitItems();
        }

        private async Task ConfirmFieldLocationCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MapCategory, nameof(ConfirmFieldLocationCommandHandler));

            // Longitude is passed before latitude, matching the parameter order of InitParam; once
            // the navigation call completes, items are reloaded and the flow returns to
            // ReadyToAdd.
            await NavigationService.Navigate<AddFieldViewModel, AddFieldViewModel.InitParam>(new AddFieldViewModel.InitParam(MyPosition.Longitude, MyPosition.Latitude));
            await InitItems();
            AddFieldStatus = AddFieldStatus.ReadyToAdd;
        }

        private async Task CancelAddingFieldCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MapCategory, nameof(CancelAddingFieldCommandHandler));

            // Does nothing when no field is being placed.
            if (AddFieldStatus != AddFieldStatus.ReadyToAdd)
            {
                await ResetAddFieldStatus();
            }
        }
        #endregion

        #region Private Sync Methods
        /// <summary>
        /// Completes synchronously and returns a finished task so it fits the async command
        /// wrapper.
        /// </summary>
        private Task AddFieldCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MapCategory, nameof(AddFieldCommandHandler));

            // The map is emptied while the user picks a spot; saved fields come back through
            // InitItems when the flow is confirmed or reset.
            ClearItems();
            _AddFieldTipNotificationService.ShowTipTapOnMapToSetLocation();
            AddFieldStatus = AddFieldStatus.SetLocation;

            return Task.FromResult(true);
        }

        private async Task FieldsListCommandHandler()
        {
            // Closes this view model instead of navigating to a new one.
            await NavigationService.Close(this);
        }

        /// <summary>
        /// Builds an unsaved marker at the current MyPosition with a fresh Guid, the translated
        /// label as its name, and IsNewField set.
        /// </summary>
        private Field CreateTempLocation()
        {
            return new Field
            {
                Longitude = MyPosition.Longitude,
                Latitude = MyPosition.Latitude,
                Name = _TranslationHelper.MyFieldTranslation,
                Id = Guid.NewGuid(),
                IsNewField = true
            };
        }
        #endregion

        private async Task InitItems()
        {
            var fields = await _MainManagementService.GetFieldsWithWeathers();
            // A null result from the service becomes an empty list, so after this method Items is
            // an empty collection rather than null.
            var items = fields ?? new List<FieldWithWeather>();
            CreateNewItems(items);
        }

        #region Private Sync Methods
        private void ClearItems()
        {
            lock (_ItemsSyncRoot)
            {
                // The null-conditional covers the period before the first InitItems has created
                // the collection.
                Items?.Clear();
            }
        }

        private void AddToItems(ILocalizableEntity localizableEntity)
        {
            lock (_ItemsSyncRoot)
            {
                Items.Add(localizableEntity);
            }
        }
        private void CreateNewItems(IEnumerable<ILocalizableEntity> items)
        {
            lock (_ItemsSyncRoot)
            {
                // Replaces the whole collection instead of changing it in place, so bindings see
                // one Items change rather than one event per element.
                Items = new MvxObservableCollection<ILocalizableEntity>(items);
            }
        }
        #endregion

        #region Private Async Methods
        /// <summary>
        /// Reloads saved fields first, then drops the temporary marker and returns to ReadyToAdd.
        /// </summary>
        private async Task ResetAddFieldStatus()
        {
            await InitItems();
            _MyFieldPlace = null;
            AddFieldStatus = AddFieldStatus.ReadyToAdd;
        }
        #endregion

        #region Implementation of IDisposable
        public void Dispose()
        {
            // Each token is disposed and the list is then emptied, so a second Dispose call finds
            // nothing to release.
            foreach (var token in _SubscriptionTokens)
            {
                token.Dispose();
            }
            _SubscriptionTokens.Clear();
        }
        #endregion
    }
}
