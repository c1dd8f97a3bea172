/*
 * Exercises the add forms' view models without a device. Each is built with test doubles that
 * record what it sends, filled in and saved. The test then checks which messages it raised and
 * what reached the manager, provider or navigation. Every message double appends a fixed name to
 * the shared _Messages list, so one equality assertion checks both which message came and that it
 * came alone. The navigation double only records closed view models, and the notes manager echoes
 * what it is given.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MidaDex.Mobile.Core.ViewModels.FieldRecords;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xunit;

namespace MidaDex.Mobile.Tests.ViewModels
{
    /// <summary>
    /// The rules of the add/edit forms: which message a wrong entry gives, and that a wrong entry
    /// saves nothing.
    /// </summary>
    public class FormValidationTests
    {
        /// <summary>
        /// Static, so every test uses the same field id. No assertion depends on its value.
        /// </summary>
        private static readonly Guid _FieldId = Guid.NewGuid();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> _Messages = new List<string>();
        private readonly RecordingNavigation _Navigation = new RecordingNavigation();

        [Fact]
        public async Task CostNoteWithUnreadableAmountIsNotSaved()
        {
            var manager = new RecordingNotesManager<CostNote>();
            var viewModel = new AddFieldCostNoteViewModel(manager, new CostNoteMessages(_Messages)) { NavigationService = _Navigation };
            // Prepare hands over the field id before any save.
            viewModel.Prepare(new AddFieldCostNoteViewModel.InitParams(_FieldId));
            viewModel.Title = "Fertiliser";
            // Letters after the number make the amount unreadable. Only AmountIsIncorrect is
            // raised, and nothing is added.
            viewModel.Amount = "12 zl";
            viewModel.SelectedCurrency = "PLN";

            await viewModel.SaveCommand.ExecuteAsync();

            Assert.Equal(new[] { "AmountIsIncorrect" }, _Messages);
            Assert.Empty(manager.Added);
        }

        [Fact]
        public async Task CostNoteIsSavedWithParsedAmountAndFormCloses()
        {
            var manager = new RecordingNotesManager<CostNote>();
            var viewModel = new AddFieldCostNoteViewModel(manager, new CostNoteMessages(_Messages)) { NavigationService = _Navigation };
            viewModel.Prepare(new AddFieldCostNoteViewModel.InitParams(_FieldId));
            viewModel.Title = "Fertiliser";
            // "12,50" is stored as 12.50m. The date is set to today, and the form closes itself
            // through navigation.
            viewModel.Amount = "12,50";
            viewModel.SelectedCurrency = "EUR";

            await viewModel.SaveCommand.ExecuteAsync();

            Assert.Empty(_Messages);
            var saved = Assert.Single(manager.Added);
            Assert.Equal(12.50m, saved.Amount);
            Assert.Equal("EUR", saved.Currency);
            Assert.Equal(DateTime.Today, saved.Date);
            Assert.Same(viewModel, Assert.Single(_Navigation.Closed));
        }

        [Fact]
        public async Task CropRotationYearBeforeSupportedYearIsRejected()
        {
            var manager = new RecordingNotesManager<CropRotationNote>();
            // The picker offers 1990 to 2030, while saving refuses years before 2000.
            var config = new Config
            {
                [ConfigConsts.CropRotationMinPickerYear] = "1990",
                [ConfigConsts.CropRotationMaxPickerYear] = "2030",
                [ConfigConsts.CropRotationMinSupportedYear] = "2000"
            };
            var viewModel = new AddFieldCropRotationNoteViewModel(manager, new CropRotationMessages(_Messages), config) { NavigationService = _Navigation };
            viewModel.Prepare(new AddFieldCropRotationNoteViewModel.InitParams(_FieldId));
            viewModel.Cultivation = "Wheat";
            // 1995 is inside the picker range but below the supported minimum, so only
            // YearIsIncorrect is raised.
            viewModel.Year = 1995;

            await viewModel.SaveCommand.ExecuteAsync();

            Assert.Equal(1990, viewModel.Years[0]);
            Assert.Equal(2030, viewModel.Years[viewModel.Years.Count - 1]);
            Assert.Equal(new[] { "YearIsIncorrect" }, _Messages);
            Assert.Empty(manager.Added);
        }

        [Fact]
        public async Task CropProtectionRecordWithoutReasonIsNotSaved()
        {
            var manager = new RecordingRecordsManager();
            var viewModel = new AddCropProtectionRecordViewModel(manager, new RecordMessages(_Messages)) { NavigationService = _Navigation };
            viewModel.Prepare(new AddCropProtectionRecordViewModel.InitParams(_FieldId));
            // Record.Object is the record the form edits. The reason and the unit are left unset.
            var record = viewModel.Record.Object;
            record.PlantName = "Wheat";
            record.ProtectionProductName = "Fungicide";
            record.Area = 2.5m;
            record.Dose = 1.2m;

            await viewModel.SaveRecordCommand.ExecuteAsync();

            Assert.Equal(new[] { "AllFieldsAreRequired" }, _Messages);
            Assert.Empty(manager.Added);
            // Without a pick, the unit stays on litres per hectare.
            Assert.Equal(DosageMeasureUnit.LiterPerHectare, record.DosageMeasureUnit);
        }

        [Fact]
        public async Task ExportToMalformedAddressIsNotRequested()
        {
            var provider = new RecordingExportProvider();
            var viewModel = new FieldsRecordsExportViewModel(provider, new ExportMessages(_Messages), new Translations()) { NavigationService = _Navigation };
            // A string without an at sign is refused, and RequestExport is never called.
            viewModel.EmailAddress.Object = "farmer.example.com";

            await viewModel.RequestExportCommand.ExecuteAsync();

            Assert.Equal(new[] { "IncorrectEmail" }, _Messages);
            Assert.Empty(provider.Requests);
        }

        #region Test doubles

        private class RecordingNavigation : IMvxNavigationService
        {
            /// <summary>
            /// Navigate answers true without doing anything. Close records each view model it is
            /// given, so tests can check that a form closed itself.
            /// </summary>
            public List<IMvxViewModel> Closed { get; } = new List<IMvxViewModel>();

            public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
                where TViewModel : IMvxViewModel => Task.FromResult(true);

            public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
                where TViewModel : IMvxViewModel<TParameter> => Task.FromResult(true);

            public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
            {
                Closed.Add(viewModel);
                return Task.FromResult(true);
            }
        }

        /// <summary>
        /// AddFor keeps the attachment and returns the same instance. The other methods answer an
        /// empty list, null or true.
        /// </summary>
        private class RecordingNotesManager<T> : IFieldAttachmentsManager<T> where T : class, IEntity
        {
            public List<T> Added { get; } = new List<T>();

            public Task<IList<T>> QueryFor(Guid fieldId) => Task.FromResult<IList<T>>(new List<T>());

            public Task<T> QuerySingleFor(Guid fieldId, Guid attachmentId) => Task.FromResult<T>(null);

            public Task<T> AddFor(Guid fieldId, T attachment)
            {
                Added.Add(attachment);
                return Task.FromResult(attachment);
            }

            public Task<T> EditFor(Guid fieldId, T attachment) => Task.FromResult(attachment);

            public Task<bool> Delete(Guid fieldId, Guid attachmentId) => Task.FromResult(true);
        }

        /// <summary>
        /// Add and edit both answer true, so any message comes from the view model's own checks.
        /// </summary>
        private class RecordingRecordsManager : IFieldRecordsManager
        {
            public List<IFieldRecord> Added { get; } = new List<IFieldRecord>();

            public Task<T> QuerySingleFor<T>(Guid fieldId, Guid attachmentId, FieldRecordType recordType) where T : IFieldRecord => Task.FromResult(default(T));

            public Task<IList<IFieldRecord>> QueryFor(Guid fieldId) => Task.FromResult<IList<IFieldRecord>>(new List<IFieldRecord>());

            public Task<bool> AddFor(Guid fieldId, IFieldRecord attachment)
            {
                Added.Add(attachment);
                return Task.FromResult(true);
            }

            public Task<bool> EditFor(Guid fieldId, IFieldRecord attachment) => Task.FromResult(true);
        }

        private class RecordingExportProvider : IFieldsRecordsExportProvider
        {
            public List<string> Requests { get; } = new List<string>();

            public Task<bool> RequestExport(string emailAddress, ExportFileType exportFileType)
            {
                Requests.Add(emailAddress);
                return Task.FromResult(true);
            }
        }

        /// <summary>
        /// GetValue reads the dictionary. GetValue&lt;T&gt; converts the stored text with
        /// Convert.ChangeType, so "1990" becomes the int 1990. A missing key throws
        /// KeyNotFoundException from the indexer.
        /// </summary>
        private class Config : Dictionary<string, string>, IConfigService
        {
            public string GetValue(string key) => this[key];

            public T GetValue<T>(string key) => (T)Convert.ChangeType(this[key], typeof(T));
        }

        /// <summary>
        /// Fixed English strings, enough for the export view model's constructor.
        /// </summary>
        private class Translations : ITranslationHelperService
        {
            public string MyPositionTranslation => "My position";
            public string MyFieldTranslation => "My field";
            public string SprayTranslation => "Spray";
            public string CanSprayTranslation => "Can spray";
            public string DoNotSprayTranslation => "Do not spray";
            public string AllTranslation => "All";
            public string SalesMaxFieldsEmailSubject => "Fields";
            public string ExportToExcelTranslation => "Excel";
            public string ExportToPdfTranslation => "PDF";
        }

        /// <summary>
        /// Each call appends its method's name without the NotifyUserThat prefix.
        /// </summary>
        private class CostNoteMessages : IFieldCostNoteNotificationService
        {
            private readonly List<string> _Messages;
            public CostNoteMessages(List<string> messages) => _Messages = messages;
            public void NotifyUserThatTitleCannotBeEmpty() => _Messages.Add("TitleCannotBeEmpty");
            public void NotifyUserThatAmountCannotBeEmpty() => _Messages.Add("AmountCannotBeEmpty");
            public void NotifyUserThatAmountIsIncorrect() => _Messages.Add("AmountIsIncorrect");
            public void NotifyUserThatCurrencyCannotBeEmpty() => _Messages.Add("CurrencyCannotBeEmpty");
        }

        private class CropRotationMessages : IFieldCropRotationNoteNotificationService
        {
            private readonly List<string> _Messages;
            public CropRotationMessages(List<string> messages) => _Messages = messages;
            public void NotifyUserThatTitleCanNotBeEmpty() => _Messages.Add("TitleCanNotBeEmpty");
            public void NotifyUserThatYearCanNotBeEmpty() => _Messages.Add("YearCanNotBeEmpty");
            public void NotifyUserThatYearIsIncorrect() => _Messages.Add("YearIsIncorrect");
        }

        private class RecordMessages : ICropProtectionRecordNotificationService
        {
            private readonly List<string> _Messages;
            public RecordMessages(List<string> messages) => _Messages = messages;
            public void NotifyAllFieldsAreRequired() => _Messages.Add("AllFieldsAreRequired");
        }

        private class ExportMessages : IFieldsReportsExportNotificationService
        {
            private readonly List<string> _Messages;
            public ExportMessages(List<string> messages) => _Messages = messages;
            public void NotifyIncorrectEmail() => _Messages.Add("IncorrectEmail");
            /// <summary>
            /// The async notices complete at once, so a command awaiting them is not held up.
            /// </summary>
            public Task NotifyExportRequestSent() { _Messages.Add("ExportRequestSent"); return Task.CompletedTask; }
            public Task NotifyExportRequestError() { _Messages.Add("ExportRequestError"); return Task.CompletedTask; }
        }

        #endregion
    }
}
