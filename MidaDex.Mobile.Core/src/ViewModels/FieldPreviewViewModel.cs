/*
 * Shows one field with its weather and offers commands that open the calculator, the edit page,
 * the notes and the records for that field. Prepare stores the field id and Initialize loads the
 * field by it. Each command handler logs a tracking event under the edit-field category and then
 * navigates with the loaded field's id. The constructor subscribes to FieldEditedMessage, and when
 * a message names the shown field the field is fetched again so the page reflects the edit.
 * Dispose ends the subscriptions through their stored tokens.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MidaDex.Mobile.Core.ViewModels.FieldRecords;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class FieldPreviewViewModel : ViewModelBaseWithAds,
        IMvxViewModel<FieldPreviewViewModel.InitParams>,
        IDisposable
    {
        private readonly IMainManagementService _MainManagementService;
        private readonly IMvxMessenger _Messenger;
        private readonly ITrackerService _TrackerService;

        private Guid _fieldId;
        private Model.FieldWithWeather _field;
        private IEdgeAsyncCommand _calculatorCommand;
        private IEdgeAsyncCommand _editFieldCommand;
        private IEdgeAsyncCommand _showNotesCommand;
        private IEdgeAsyncCommand _showRecordsCommand;
        /// <summary>
        /// The loaded field that every command handler reads; they use Field.Id.Value, so they rely
        /// on Initialize having set a field whose id has a value.
        /// </summary>
        public Model.FieldWithWeather Field
        {
            get => _field;
            set
            {
                if (Equals(_field, value))
                {
                    return;
                }
                _field = value;
                RaisePropertyChanged(() => Field);
            }
        }
        public IEdgeAsyncCommand CalculatorCommand
        {
            get => _calculatorCommand;
            set
            {
                if (Equals(_calculatorCommand, value))
                {
                    return;
                }
                _calculatorCommand = value;
                RaisePropertyChanged(() => CalculatorCommand);
            }
        }
        public IEdgeAsyncCommand EditFieldCommand
        {
            get => _editFieldCommand;
            set
            {
                if (Equals(_editFieldCommand, value))
                {
                    return;
                }
                _editFieldCommand = value;
                RaisePropertyChanged(() => EditFieldCommand);
            }
        }
        public IEdgeAsyncCommand ShowNotesCommand
        {
            get => _showNotesCommand;
            set
            {
                if (Equals(_showNotesCommand, value))
                {
                    return;
                }
                _showNotesCommand = value;
                RaisePropertyChanged(() => ShowNotesCommand);
            }
        }
        public IEdgeAsyncCommand ShowRecordsCommand
        {
            get => _showRecordsCommand;
            set
            {
                if (Equals(_showRecordsCommand, value))
                {
                    return;
                }
                _showRecordsCommand = value;
                RaisePropertyChanged(() => ShowRecordsCommand);
            }
        }
        private readonly IList<MvxSubscriptionToken> _SubscriptionTokens = new List<MvxSubscriptionToken>();

        public FieldPreviewViewModel(IMainManagementService mainManagementService, IMvxMessenger messenger, ITrackerService trackerService)
        {
            _MainManagementService = mainManagementService;
            _Messenger = messenger;
            _TrackerService = trackerService;
            CalculatorCommand = new EdgeAsyncCommand(CalculatorCommandHandler);
            EditFieldCommand = new EdgeAsyncCommand(EditFieldCommandHandler);
            ShowNotesCommand = new EdgeAsyncCommand(ShowNotesCommandHandler);
            ShowRecordsCommand = new EdgeAsyncCommand(ShowRecordsCommandHandler);

            // The returned token is stored rather than discarded so that Dispose can end this
            // subscription.
            _SubscriptionTokens.Add(_Messenger.Subscribe<FieldEditedMessage>(FieldEditedMessageHandler));
        }

        private async Task ShowRecordsCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.EditFieldCategory, nameof(ShowRecordsCommandHandler));
            // Each navigation passes the loaded field's id, unwrapped from its nullable form, as
            // the target page's init parameters.
            await NavigationService.Navigate<FieldRecordsViewModel, FieldRecordsViewModel.InitParams>(new FieldRecordsViewModel.InitParams(Field.Id.Value));
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            Field = await _MainManagementService.GetFieldWithWeather(_fieldId);
        }

        private async Task ShowNotesCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.EditFieldCategory, nameof(ShowNotesCommandHandler));
            // The notes page receives the field name as well as its id.
            await NavigationService.Navigate<FieldNotesMainViewModel, FieldNotesMainViewModel.InitParams>(new FieldNotesMainViewModel.InitParams(Field.Id.Value, Field.Name));
        }

        /// <summary>
        /// Declared async void because the messenger calls a void-returning action. Messages about
        /// other fields fail the id comparison and are ignored; a match fetches the field again and
        /// assigns it to Field, which raises the property change when the fetched object differs
        /// from the current one.
        /// </summary>
        private async void FieldEditedMessageHandler(FieldEditedMessage message)
        {
            if (message.FieldId == Field.Id)
            {
                Field = await _MainManagementService.GetFieldWithWeather(message.FieldId);
            }
        }

        private async Task EditFieldCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.EditFieldCategory, nameof(EditFieldCommandHandler));
            await NavigationService.Navigate<EditFieldViewModel, EditFieldViewModel.InitParams>(new EditFieldViewModel.InitParams(Field.Id.Value));
        }

        private async Task CalculatorCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.EditFieldCategory, nameof(CalculatorCommandHandler));
            await NavigationService.Navigate<CalculatorViewModel, CalculatorViewModel.InitParams>(new CalculatorViewModel.InitParams(Field.Id.Value));
        }

        public void Prepare(InitParams parameter)
        {
            _fieldId = parameter.FieldId;
        }

        /// <summary>
        /// Disposes each token and then clears the list, so a second call finds nothing left to
        /// release.
        /// </summary>
        public void Dispose()
        {
            foreach (var subscriptionToken in _SubscriptionTokens)
            {
                subscriptionToken.Dispose();
            }
            _SubscriptionTokens.Clear();
        }
        /// <summary>
        /// Carries the field id during navigation; unlike the edit page's parameters, its id has no
        /// setter and is fixed at construction.
        /// </summary>
        public class InitParams
        {
            public Guid FieldId { get; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }
    }
}
