/*
 * Loads one stored field for editing, copies its values into the form properties of the shared
 * base view model, and writes them back when the user confirms. The field id arrives through
 * Prepare, which MvvmCross calls before Initialize, so Initialize can fetch the field with its
 * weather data by that id. Confirming runs the base validation and then saves through the main
 * management service. Only a successful save records the tracking event, shows the saved notice
 * and closes the page. Name uniqueness is checked against every field except the one being edited.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class EditFieldViewModel : FieldManagementViewModelBase,
        IMvxViewModel<EditFieldViewModel.InitParams>
    {
        private readonly IEditFieldNotificationService _editFieldNotification;
        private readonly ITrackerService _trackerService;
        private Guid _fieldId;
        private FieldWithWeather _field;
        public FieldWithWeather Field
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

        public EditFieldViewModel(IFieldTypeService fieldTypeService, IMainManagementService mainManagementService,
            IFieldManagementViewModelBaseNotificationService notificationService, IEditFieldNotificationService editFieldNotification,
            ITrackerService trackerService, IFieldsManager fieldsManager)
            : base(fieldTypeService, mainManagementService, notificationService, fieldsManager)
        {
            _editFieldNotification = editFieldNotification;
            _trackerService = trackerService;
        }

        public void Prepare(InitParams parameter)
        {
            _fieldId = parameter.FieldId;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            Field = await MainManagementService.GetFieldWithWeather(_fieldId);

            Name = Field.Name;
            Description = Field.Description;
            Area = Field.Area;
            // Items is filled in the base constructor, so a category can be matched here; if none
            // has the field's type, SelectedItem stays null and Validate later asks the user to
            // pick a type.
            SelectedItem = Items.FirstOrDefault(p => p.Type == Field.Type);
        }

        protected override async Task ConfirmCommandHandler()
        {
            if (!await Validate())
            {
                return;
            }

            // Field is changed in place before the save call, so when EditField returns false the
            // page stays open and the object already holds the edited values.
            Field.Name = Name;
            Field.Type = SelectedItem?.Type ?? Model.Enums.FieldTypeEnum.Undefined;
            Field.Area = Area;
            Field.Description = Description;

            if (await MainManagementService.EditField(Field))
            {
                _trackerService.TrackEvent(GoogleAnalyticsEventConsts.EditFieldCategory, nameof(ConfirmCommandHandler));
                _editFieldNotification.NotifyUserThatDataWasSavedSuccessfully();
                await NavigationService.Close(this);
            }
        }

        protected override bool ValidateNameIsUnique(System.Collections.Generic.IList<Model.Dto.Field> fields)
        {
            // Removes the edited field by id before the base check, so keeping the same name, or
            // changing only its case, as from "North" to "north", is not reported as a duplicate
            // of itself.
            fields = fields.Where(p => !Equals(p.Id, Field.Id)).ToList();
            return base.ValidateNameIsUnique(fields);
        }

        public class InitParams
        {
            public Guid FieldId { get; set; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }
    }
}
