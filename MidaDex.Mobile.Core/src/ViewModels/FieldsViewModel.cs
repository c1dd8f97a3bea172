/*
 * Backs the main list of the user's fields with their current weather. The user can filter the
 * list by spray status and start the delete, edit, details, map, logs, notification-history,
 * more-fields and subscription flows from it. InitFields loads every field into AllFields, sorted
 * by name, and GetFieldsFilteredByCountedStatus derives Fields from it using SelectedState.
 * AllFields is therefore the source and Fields is the subset on screen. A reload runs when the
 * view appears, on pull-to-refresh, after a delete and on each of three messenger messages
 * subscribed in the constructor. The RaisePropertyChanged override reacts to SelectedState and
 * SelectedItem changes, and Dispose ends the messenger subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.Plugin.Messenger;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class FieldsViewModel : ViewModelBaseWithAds, IDisposable
    {
        #region Fields

        private readonly IPushNotificationService _PushNotificationService;
        private readonly IPermissionService _PermissionService;
        private readonly ITranslationHelperService _TranslationHelperService;
        private readonly IMainManagementService _MainManagementService;
        /// <summary>
        /// Pairs of a FieldStateFilter value and its translated label for the filter picker; set
        /// once in the constructor. The key is typed object, so each enum value is stored boxed.
        /// </summary>
        private IList<KeyValuePair<object, string>> _fieldStateFilters;
        private readonly IMvxMessenger _Messenger;
        private readonly IMainViewModelNotificationService _MainViewModelNotificationService;
        /// <summary>
        /// Subset of _AllFields that is currently shown; always rebuilt from _AllFields by
        /// GetFieldsFilteredByCountedStatus and never loaded directly.
        /// </summary>
        private IList<FieldWithWeather> _Fields;
        /// <summary>
        /// Every loaded field sorted by name, or null before the first load; each filter pass reads
        /// from this list.
        /// </summary>
        private IList<FieldWithWeather> _AllFields;
        private readonly ISprayStatusHelperService _SprayStatusHelperService;
        /// <summary>
        /// Spray status that the list is filtered by; changing it re-filters Fields through the
        /// RaisePropertyChanged override.
        /// </summary>
        private FieldStateFilter _SelectedState;
        private readonly ITrackerService _TrackerService;
        /// <summary>
        /// Tokens returned by the three messenger subscriptions, kept so Dispose can dispose them
        /// and end those subscriptions.
        /// </summary>
        private readonly IList<MvxSubscriptionToken> _SubscriptionTokens = new List<MvxSubscriptionToken>();
        private ICommand _NavigateToMapCommand;
        private ICommand _NavigateToNotificationsHistoryCommand;
        private ICommand _RefreshCommand;
        private ICommand _DeleteFieldCommand;
        private ICommand _EditFieldCommand;
        private ICommand _ShowFieldDetailsCommand;
        private ICommand _ShowLogsCommand;

        private bool _isRefreshing;

        #endregion Fields

        #region Commands

        public ICommand NavigateToMapCommand
        {
            get => _NavigateToMapCommand;
            set
            {
                if (Equals(_NavigateToMapCommand, value))
                {
                    return;
                }

                _NavigateToMapCommand = value;
                RaisePropertyChanged(() => NavigateToMapCommand);
            }
        }

        public ICommand NavigateToNotificationsHistoryCommand
        {
            get => _NavigateToNotificationsHistoryCommand;
            set
            {
                if (Equals(_NavigateToNotificationsHistoryCommand, value))
                {
                    return;
                }

                _NavigateToNotificationsHistoryCommand = value;
                RaisePropertyChanged(() => NavigateToNotificationsHistoryCommand);
            }
        }

        public ICommand RefreshCommand
        {
            get => _RefreshCommand;
            set
            {
                if (Equals(_RefreshCommand, value))
                {
                    return;
                }

                _RefreshCommand = value;
                RaisePropertyChanged(() => RefreshCommand);
            }
        }

        public ICommand DeleteFieldCommand
        {
            get => _DeleteFieldCommand;
            set
            {
                if (Equals(_DeleteFieldCommand, value))
                {
                    return;
                }

                _DeleteFieldCommand = value;
                RaisePropertyChanged(() => DeleteFieldCommand);
            }
        }

        public ICommand EditFieldCommand
        {
            get => _EditFieldCommand;
            set
            {
                if (Equals(_EditFieldCommand, value))
                {
                    return;
                }

                _EditFieldCommand = value;
                RaisePropertyChanged(() => EditFieldCommand);
            }
        }

        public ICommand ShowFieldDetailsCommand
        {
            get => _ShowFieldDetailsCommand;
            set
            {
                if (Equals(_ShowFieldDetailsCommand, value))
                {
                    return;
                }

                _ShowFieldDetailsCommand = value;
                RaisePropertyChanged(() => ShowFieldDetailsCommand);
            }
        }

        public ICommand ShowLogsCommand
        {
            get => _ShowLogsCommand;
            set
            {
                if (Equals(_ShowLogsCommand, value))
                {
                    return;
                }

                _ShowLogsCommand = value;
                RaisePropertyChanged(() => ShowLogsCommand);
            }
        }

        /// <summary>
        /// Assigned only in the constructor, so these two have no backing field or change
        /// notification.
        /// </summary>
        public ICommand GetMoreFieldsCommand { get; }
        public ICommand ShowSubscriptionsCommand { get; }

        /// <summary>
        /// True while RefreshCommandHandler is reloading; a second refresh that arrives while it is
        /// true returns at once.
        /// </summary>
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value)
                {
                    return;
                }

                _isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
            }
        }

        #endregion Commands

        public IList<KeyValuePair<object, string>> FieldStateFilters
        {
            get => _fieldStateFilters;
            private set
            {
                if (Equals(_fieldStateFilters, value))
                {
                    return;
                }

                _fieldStateFilters = value;
                RaisePropertyChanged(() => FieldStateFilters);
            }
        }

        public IList<FieldWithWeather> Fields
        {
            get => _Fields;
            private set
            {
                if (Equals(_Fields, value))
                {
                    return;
                }

                _Fields = value;
                RaisePropertyChanged(() => Fields);
            }
        }

        public IList<FieldWithWeather> AllFields
        {
            get => _AllFields;
            private set
            {
                if (Equals(_AllFields, value))
                {
                    return;
                }

                _AllFields = value;
                RaisePropertyChanged(() => AllFields);
            }
        }

        /// <summary>
        /// Setting a different value raises a notification that the RaisePropertyChanged override
        /// turns into a new filter pass.
        /// </summary>
        public FieldStateFilter SelectedState
        {
            get => _SelectedState;
            set
            {
                if (_SelectedState == value)
                {
                    return;
                }

                _SelectedState = value;
                RaisePropertyChanged(() => SelectedState);
            }
        }

        private FieldWithWeather _SelectedItem;

        /// <summary>
        /// Setting a field that has an Id opens its details and then clears the selection again;
        /// see the RaisePropertyChanged override.
        /// </summary>
        public FieldWithWeather SelectedItem
        {
            get => _SelectedItem;
            set
            {
                if (Equals(_SelectedItem, value))
                {
                    return;
                }

                _SelectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// The commands are created first, then the filter list and SelectedState are set. Fields
        /// is still null at that point, so the SelectedState notification stores the state without
        /// filtering. The messenger subscriptions start here and last until Dispose.
        /// </summary>
        public FieldsViewModel(IPermissionService permissionService, ITranslationHelperService translationHelperService,
            IMainManagementService mainManagementService, IMvxMessenger messenger, IMainViewModelNotificationService mainViewModelNotificationService, ISprayStatusHelperService sprayStatusHelperService, ITrackerService trackerService,
            IPushNotificationService pushNotificationService)
        {
            _PushNotificationService = pushNotificationService;
            _PermissionService = permissionService;
            _TranslationHelperService = translationHelperService;
            _MainManagementService = mainManagementService;
            _Messenger = messenger;
            this._MainViewModelNotificationService = mainViewModelNotificationService;
            _SprayStatusHelperService = sprayStatusHelperService;
            this._TrackerService = trackerService;
            NavigateToMapCommand = new EdgeAsyncCommand(NavigateToMapCommandHandler);
            NavigateToNotificationsHistoryCommand = new EdgeAsyncCommand(NavigateToNotificationsHistoryCommandHandler);
            RefreshCommand = new EdgeAsyncCommand(RefreshCommandHandler);
            DeleteFieldCommand = new EdgeAsyncCommand<FieldWithWeather>(DeleteFieldCommandHandlerAsync);
            EditFieldCommand = new EdgeAsyncCommand<FieldWithWeather>(EditFieldCommandHandler);
            ShowFieldDetailsCommand = new EdgeAsyncCommand<Guid>(ShowFieldDetailsCommandHandler);
            ShowLogsCommand = new EdgeAsyncCommand(ShowLogsCommandHandler);
            GetMoreFieldsCommand = new EdgeAsyncCommand(GetMoreFieldsCommandHandler);
            ShowSubscriptionsCommand = new EdgeAsyncCommand(ShowSubscriptionsCommandHandler);

            InitFieldStateFilters();
            SelectedState = FieldStateFilter.All;
            SubscribeForMessengerEvents();
        }

        /// <summary>
        /// Hooks into property change notifications so that selection and filter changes trigger
        /// work before the base class raises the event.
        /// </summary>
        public async override Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (changedArgs.PropertyName == nameof(SelectedState))
            {
                // Fields stays null until the first load. A filter change before then only stores
                // the new state, and the next InitFields applies it.
                if (Fields != null)
                {
                    // Filter field state
                    Fields = GetFieldsFilteredByCountedStatus();
                }
            }

            if (changedArgs.PropertyName == nameof(SelectedItem))
            {
                // Selecting an item acts as a tap: details open for its Id, then SelectedItem is
                // reset so the same field can be picked again. The reset comes back through this
                // method with a null item and goes straight to the base call.
                if (SelectedItem?.Id != null)
                {
                    ShowFieldDetailsCommand.Execute(SelectedItem.Id.Value);
                    SelectedItem = null;
                }
            }

            await base.RaisePropertyChanged(changedArgs);
        }

        /// <summary>
        /// Runs the base setup and then push notification setup. The subscription status is checked
        /// only when the pro version is active.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await _PushNotificationService.Initialize();

            if (ProVersionHelperService.IsProVersion())
            {
                await ProVersionHelperService.CheckSubscriptionStatus();
            }
        }

        /// <summary>
        /// Declared async void because the base method returns void; the fields reload every time
        /// the view appears.
        /// </summary>
        public async override void ViewAppeared()
        {
            await InitFields();
        }

        #region EventHandlers

        /// <summary>
        /// All three messages lead to the same full reload through InitFields.
        /// </summary>
        private void SubscribeForMessengerEvents()
        {
            _SubscriptionTokens.Add(_Messenger.Subscribe<NewFieldAddedMessage>(NewFieldAddedMessageHandler));
            _SubscriptionTokens.Add(_Messenger.Subscribe<FieldEditedMessage>(FieldEditedMessageHandler));
            _SubscriptionTokens.Add(_Messenger.Subscribe<RefreshRequestMessage>(RefreshRequestMessageHandler));
        }

        private async void RefreshRequestMessageHandler(RefreshRequestMessage message)
        {
            await InitFields();
        }

        private async void NewFieldAddedMessageHandler(NewFieldAddedMessage message)
        {
            await InitFields();
        }

        private async void FieldEditedMessageHandler(FieldEditedMessage fieldEditedMessage)
        {
            await InitFields();
        }

        #endregion EventHandlers

        private async Task ShowLogsCommandHandler()
        {
            await NavigationService.NavigateAsync<LogsViewModel>();
        }

        private async Task GetMoreFieldsCommandHandler()
        {
            await NavigationService.NavigateAsync<MoreFieldsViewModel>();
        }

        private async Task ShowSubscriptionsCommandHandler()
        {
            await NavigationService.NavigateAsync<SubscriptionViewModel>();
        }

        private async Task NavigateToNotificationsHistoryCommandHandler()
        {
            await NavigationService.Navigate<NotificationsHistoryViewModel>();
        }

        /// <summary>
        /// Nothing happens unless the user confirms. A field without an Id is not deleted, but the
        /// list is still reloaded after confirmation.
        /// </summary>
        private async Task DeleteFieldCommandHandlerAsync(FieldWithWeather field)
        {
            if (!await this._MainViewModelNotificationService.AskUserIfHeWantsToDeleteField())
            {
                return;
            }

            if (field.Id.HasValue)
            {
                await _MainManagementService.DeleteField(field.Id.Value);
            }

            await InitFields();
        }

        /// <summary>
        /// Records a tracking event, then opens the edit screen with the field's Id.
        /// </summary>
        private async Task EditFieldCommandHandler(FieldWithWeather field)
        {
            this._TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MainCategory, "EditFieldCommandHandler");
            await NavigationService.Navigate<EditFieldViewModel, EditFieldViewModel.InitParams>(new EditFieldViewModel.InitParams(field.Id.Value));
        }

        private async Task ShowFieldDetailsCommandHandler(Guid fieldId)
        {
            await NavigationService.Navigate<FieldPreviewViewModel, FieldPreviewViewModel.InitParams>(new FieldPreviewViewModel.InitParams(fieldId));
        }

        /// <summary>
        /// Re-derives Fields under the current SelectedState after each load, so the chosen filter
        /// survives a refresh or message-driven reload.
        /// </summary>
        private async Task InitFields()
        {
            var fieldsWithWeather = await _MainManagementService.GetFieldsWithWeathers();
            AllFields = fieldsWithWeather?.OrderBy(x => x.Name).ToList();
            Fields = GetFieldsFilteredByCountedStatus();
        }

        /// <summary>
        /// Filters AllFields by the spray status that the helper computes from each field's
        /// CurrentWeather, then sorts the result by name. Example: with SelectedState CanSpray and
        /// fields A (Spray), B (CanSpray) and C (CanSpray), the result is B, C. Each call logs a
        /// tracking event containing the state. All and any other value return a new copy of
        /// AllFields, so Fields never shares a list instance with AllFields.
        /// </summary>
        private IList<FieldWithWeather> GetFieldsFilteredByCountedStatus()
        {
            this._TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MainCategory, "GetFieldsFilteredByCountedStatus " + SelectedState);

            switch (SelectedState)
            {
                case FieldStateFilter.Spray:
                    return AllFields.Where(field => _SprayStatusHelperService.GetSprayStatus(field.CurrentWeather) == SprayStatus.Spray)?.OrderBy(x => x.Name).ToList() ?? AllFields.ToList();
                case FieldStateFilter.CanSpray:
                    return AllFields.Where(field => _SprayStatusHelperService.GetSprayStatus(field.CurrentWeather) == SprayStatus.CanSpray)?.OrderBy(x => x.Name).ToList() ?? AllFields.ToList();
                case FieldStateFilter.DoNotSpray:
                    return AllFields.Where(field => _SprayStatusHelperService.GetSprayStatus(field.CurrentWeather) == SprayStatus.DoNotSpray)?.OrderBy(x => x.Name).ToList() ?? AllFields.ToList();
                case FieldStateFilter.All:
                    return AllFields.ToList();
            }
            return AllFields.ToList();
        }

        /// <summary>
        /// The map opens only when location access is granted; a refusal returns without
        /// navigating.
        /// </summary>
        private async Task RequestPermissionAndNavigate()
        {
            if (!await _PermissionService.RequestLocationAccess())
            {
                return;
            }

            await NavigationService.Navigate<MapViewModel>();
        }

        private async Task NavigateToMapCommandHandler()
        {
            this._TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MainCategory, "NavigateToMapCommandHandler");
            await RequestPermissionAndNavigate();
        }

        /// <summary>
        /// IsRefreshing guards against overlapping reloads from repeated pull-to-refresh. It is
        /// reset even when InitFields throws.
        /// </summary>
        private async Task RefreshCommandHandler()
        {
            this._TrackerService.TrackEvent(GoogleAnalyticsEventConsts.MainCategory, "RefreshCommandHandler");
            if (IsRefreshing)
            {
                return;
            }

            IsRefreshing = true;
            try
            {
                await InitFields();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Entries appear in this order in the picker: All, Spray, CanSpray, DoNotSpray. The labels
        /// are read from the translation service once, at construction.
        /// </summary>
        private void InitFieldStateFilters()
        {
            FieldStateFilters = new List<KeyValuePair<object, string>>()
            {
                new KeyValuePair<object, string>(FieldStateFilter.All, _TranslationHelperService.AllTranslation),
                new KeyValuePair<object, string>(FieldStateFilter.Spray, _TranslationHelperService.SprayTranslation),
                new KeyValuePair<object, string>(FieldStateFilter.CanSpray, _TranslationHelperService.CanSprayTranslation),
                new KeyValuePair<object, string>(FieldStateFilter.DoNotSpray, _TranslationHelperService.DoNotSprayTranslation),
            };
        }

        /// <summary>
        /// Disposes each messenger token, which ends its subscription, then empties the list so a
        /// second Dispose call loops over nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (var subscriptionToken in _SubscriptionTokens)
            {
                subscriptionToken.Dispose();
            }
            _SubscriptionTokens.Clear();
        }
    }
}
