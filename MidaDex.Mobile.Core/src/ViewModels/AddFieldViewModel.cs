/*
 * Screen for adding a field at a location given by the caller. MvvmCross calls Prepare with the
 * coordinates before the view model is shown. On confirm, the form is validated, a Field is built
 * from the stored coordinates and the inputs kept by the base class, and it is passed to the main
 * management service. Only a successful add is tracked and closes the screen.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Notifications;
using Field = MidaDex.Mobile.Core.Model.Dto.Field;
using MvvmCross.ViewModels;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class AddFieldViewModel : FieldManagementViewModelBase, IMvxViewModel<AddFieldViewModel.InitParam>
    {
        public AddFieldViewModel(
            IFieldTypeService fieldTypeService,
            IMainManagementService mainManagementService,
            IFieldManagementViewModelBaseNotificationService notificationService,
            ITrackerService trackerService,
            IFieldsManager fieldsManager) : base(fieldTypeService, mainManagementService, notificationService, fieldsManager)
        {
            _trackerService = trackerService;
        }

        public void Prepare(InitParam parameter)
        {
            // Coordinates are stored exactly as given, with no range check.
            _Latitude = parameter.Latitude;
            _Longitude = parameter.Longitude;
        }

        protected override async Task ConfirmCommandHandler()
        {
            // If validation fails, the screen stays open and nothing is saved.
            if (!await Validate())
            {
                return;
            }

            // When no field type is selected, the field is saved with the type Undefined instead
            // of being rejected.
            var field = new Field
            {
                Latitude = _Latitude,
                Longitude = _Longitude,
                Name = Name,
                Type = SelectedItem?.Type ?? FieldTypeEnum.Undefined,
                Area = Area,
                Description = Description
            };

            bool isSuccess = await MainManagementService.AddField(field);
            // After a failed add the screen stays open with the entered values, so the user can
            // confirm again.
            if (isSuccess)
            {
                _trackerService.TrackEvent(GoogleAnalyticsEventConsts.AddFieldCategory, "ConfirmCommandHandler");
                await NavigationService.Close(this);
            }
            
        }

        #region  Init parameters


        public class InitParam
        {
            /// <summary>
            /// Longitude comes before latitude here, so callers must pass the arguments in that
            /// order, or the two values end up swapped.
            /// </summary>
            public InitParam(double longitude, double latitude)
            {
                Longitude = longitude;
                Latitude = latitude;
            }

            public double Longitude { get;  }
            public double Latitude { get;  }
        }

        #endregion

        private readonly ITrackerService _trackerService;

        /// <summary>
        /// This is set only in Prepare and stays 0 if Prepare is never called.
        /// </summary>
        private double _Longitude;

        private double _Latitude;
    }
}
