/*
 * Export screen. Prepare prefills the address from the configuration repository, and the page lets
 * the user choose Excel or PDF. The request command checks the address, sends the request through
 * the export provider and shows the outcome. On success the screen closes; on failure it stays
 * open so the user can try again.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.IoC;

namespace MidaDex.Mobile.Core.ViewModels.FieldRecords
{
    /// <summary>
    /// Asks the server to e-mail the records of all fields as an Excel or PDF file.
    /// </summary>
    public class FieldsRecordsExportViewModel : ViewModelBase
    {
        private static readonly Regex _EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        private readonly IFieldsRecordsExportProvider _FieldsRecordsExportProvider;
        private readonly IFieldsReportsExportNotificationService _NotificationService;
        /// <summary>
        /// Typed as object because the control binds through the boxed keys of ExportFileTypes; it
        /// starts at Excel.
        /// </summary>
        private object _SelectedExportFileType = ExportFileType.Excel;
        private IEdgeAsyncCommand _RequestExportCommand;

        /// <summary>
        /// The address the export goes to; the page binds EmailAddress.Object.
        /// </summary>
        public ObservableWrapper<string> EmailAddress { get; } = new ObservableWrapper<string>();

        /// <summary>
        /// Keys are boxed ExportFileType values, as the segmented control hands them back.
        /// </summary>
        public IList<KeyValuePair<object, string>> ExportFileTypes { get; }

        /// <summary>
        /// Holds the logged-in user's e-mail, which prefills the address.
        /// </summary>
        [MvxInject]
        public IConfigurationRepository ConfigurationRepository { get; set; }

        public object SelectedExportFileType
        {
            get => _SelectedExportFileType;
            set
            {
                if (Equals(_SelectedExportFileType, value))
                {
                    return;
                }

                _SelectedExportFileType = value;
                RaisePropertyChanged(() => SelectedExportFileType);
            }
        }

        public IEdgeAsyncCommand RequestExportCommand
        {
            get => _RequestExportCommand;
            set
            {
                if (Equals(_RequestExportCommand, value))
                {
                    return;
                }

                _RequestExportCommand = value;
                RaisePropertyChanged(() => RequestExportCommand);
            }
        }

        public FieldsRecordsExportViewModel(IFieldsRecordsExportProvider fieldsRecordsExportProvider,
            IFieldsReportsExportNotificationService notificationService,
            ITranslationHelperService translationHelperService)
        {
            _FieldsRecordsExportProvider = fieldsRecordsExportProvider;
            _NotificationService = notificationService;
            ExportFileTypes = new List<KeyValuePair<object, string>>
            {
                new KeyValuePair<object, string>(ExportFileType.Excel, translationHelperService.ExportToExcelTranslation),
                new KeyValuePair<object, string>(ExportFileType.Pdf, translationHelperService.ExportToPdfTranslation)
            };
            RequestExportCommand = new EdgeAsyncCommand(RequestExportCommandHandler);
        }

        public override void Prepare()
        {
            base.Prepare();
            // ConfigurationRepository is injected as a property, so it is null-checked. A missing
            // repository or stored value leaves the address null, and the user types it in.
            EmailAddress.Object = ConfigurationRepository?.GetValue<string>(SettingKeys.UserRegistrationSettings.UserAuthorizationEmail);
        }

        private async Task RequestExportCommandHandler()
        {
            var email = EmailAddress.Object?.Trim();
            if (string.IsNullOrEmpty(email) || !_EmailPattern.IsMatch(email))
            {
                _NotificationService.NotifyIncorrectEmail();
                return;
            }

            // Any selection that is not an ExportFileType, null included, falls back to Excel.
            var exportFileType = SelectedExportFileType is ExportFileType type ? type : ExportFileType.Excel;
            if (await _FieldsRecordsExportProvider.RequestExport(email, exportFileType))
            {
                // Awaited before Close, so the notice completes before the screen is closed.
                await _NotificationService.NotifyExportRequestSent();
                await NavigationService.Close(this);
            }
            else
            {
                await _NotificationService.NotifyExportRequestError();
            }
        }
    }
}
