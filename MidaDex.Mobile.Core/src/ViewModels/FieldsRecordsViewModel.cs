/*
 * Shows a summary of records across all fields, loaded from the records manager when the page
 * initializes and again on a refresh command, and offers a command that opens the export page.
 * RefreshSummary is the one method that queries the manager and replaces Summary. The refresh
 * command wraps it with the IsRefreshing flag, while the first load in Initialize calls it
 * directly without setting that flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.ViewModels.FieldRecords;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class FieldsRecordsViewModel : ViewModelBaseWithAds
    {
        private readonly IFieldsRecordsManager _fieldsRecordsManager;

        private IList<FieldsRecordsList> _summary;
        /// <summary>
        /// Replaced as a whole on each query rather than edited in place.
        /// </summary>
        public IList<FieldsRecordsList> Summary
        {
            get => _summary;
            set
            {
                if (Equals(_summary, value))
                {
                    return;
                }
                _summary = value;
                RaisePropertyChanged(() => Summary);
            }
        }

        private bool _isRefreshing;
        /// <summary>
        /// True only while the refresh command runs; the initial load in Initialize leaves it
        /// false.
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

        private IEdgeAsyncCommand _refreshSummaryCommand;
        public IEdgeAsyncCommand RefreshSummaryCommand
        {
            get => _refreshSummaryCommand;
            set
            {
                if (Equals(_refreshSummaryCommand, value))
                {
                    return;
                }
                _refreshSummaryCommand = value;
                RaisePropertyChanged(() => RefreshSummaryCommand);
            }
        }
        private IEdgeAsyncCommand _exportSummaryCommand;
        public IEdgeAsyncCommand ExportSummaryCommand
        {
            get => _exportSummaryCommand;
            set
            {
                if (Equals(_exportSummaryCommand, value))
                {
                    return;
                }
                _exportSummaryCommand = value;
                RaisePropertyChanged(() => ExportSummaryCommand);
            }
        }

        public FieldsRecordsViewModel(IFieldsRecordsManager fieldsRecordsManager)
        {
            _fieldsRecordsManager = fieldsRecordsManager;
            // Both commands are created in the constructor so they exist before Initialize
            // finishes loading the summary.
            RefreshSummaryCommand = new EdgeAsyncCommand(RefreshSummaryCommandHandler);
            ExportSummaryCommand = new EdgeAsyncCommand(ExportSummaryCommandHandler);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await RefreshSummary();
        }

        private async Task ExportSummaryCommandHandler()
        {
            // Opens the export page without passing any parameters.
            await NavigationService.Navigate<FieldsRecordsExportViewModel>();
        }

        private async Task RefreshSummaryCommandHandler()
        {
            // Reset even when the query throws, so the indicator does not stay on.
            IsRefreshing = true;
            try
            {
                await RefreshSummary();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task RefreshSummary()
        {
            // The only call to the manager's Query; both Initialize and the refresh command go
            // through this method.
            Summary = await _fieldsRecordsManager.Query();
        }
    }
}
