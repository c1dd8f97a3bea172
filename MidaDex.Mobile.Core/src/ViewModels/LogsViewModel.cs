/*
 * Backs a logs screen that switches writing logs to a file on and off and emails the current log
 * file as an attachment. The constructor seeds the switch from the file log writer's own enabled
 * state. The overridden RaisePropertyChanged pushes later switch changes back to the writer, but
 * only after Start has set the initialized flag. Turning saving on resets the log file before
 * enabling the writer. The send command takes the email's recipient and subject from
 * configuration.
 */
using CrossFileLogWriter;

using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using Plugin.Messaging;

using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class LogsViewModel : MvxViewModel
    {
        private readonly IFileLogWriter _FileLogWriter;
        private readonly IConfigService _ConfigService;
        private bool _IsSavingLogsToFileEnabled;
        /// <summary>
        /// Stays false until Start runs, so RaisePropertyChanged ignores switch changes made during
        /// construction.
        /// </summary>
        private bool _IsInitialized;
        private string _CacheSize;
        private bool _IsBackupSectionVisible;
        private readonly IMessaging _Messaging;

        public string VersionNumber { get; }

        public bool IsSavingLogsToFileEnabled
        {
            get => _IsSavingLogsToFileEnabled;
            set
            {
                if (_IsSavingLogsToFileEnabled == value)
                    return;

                _IsSavingLogsToFileEnabled = value;
                RaisePropertyChanged(() => IsSavingLogsToFileEnabled);
            }
        }

        public ICommand SendLogsCommand
        {
            get => _SendLogsCommand;
            set
            {
                if (Equals(_SendLogsCommand, value))
                    return;

                _SendLogsCommand = value;
                RaisePropertyChanged(() => SendLogsCommand);
            }
        }

        public LogsViewModel(IFileLogWriter fileLogWriter, IConfigService configService, IMessaging messaging, IApplicationVersionProvider applicationVersionProvider)
        {
            _FileLogWriter = fileLogWriter;
            _ConfigService = configService;
            _Messaging = messaging;
            SendLogsCommand = new MvxCommand(SendLogsCommandHandler);
            // This raises a change notification, but _IsInitialized is still false here, so the
            // writer is neither reset nor reassigned by this seeding step.
            IsSavingLogsToFileEnabled = fileLogWriter.IsEnabled;

            VersionNumber = applicationVersionProvider.GetAppVersion();
        }

        /// <summary>
        /// Every property change on this view model passes through here; only
        /// IsSavingLogsToFileEnabled changes after Start reach the file log writer.
        /// </summary>
        public override async Task RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            await base.RaisePropertyChanged(e);

            if (!_IsInitialized)
                return;

            if (e.PropertyName == nameof(IsSavingLogsToFileEnabled))
            {
                // The log file is reset before the writer is enabled. Turning saving off only sets
                // IsEnabled to false and does not reset the file.
                if (IsSavingLogsToFileEnabled)
                {
                    // Create log file
                    _FileLogWriter.ResetLogFile();
                }
                _FileLogWriter.IsEnabled = IsSavingLogsToFileEnabled;
            }
        }

        public override void Start()
        {
            base.Start();
            _IsInitialized = true;
        }

        private ICommand _SendLogsCommand;

        private void SendLogsCommandHandler()
        {
            // Does nothing when the device cannot send email or attachments, or when the writer
            // returns no path or a path to a file that does not exist.
            if (_Messaging.EmailMessenger.CanSendEmail && _Messaging.EmailMessenger.CanSendEmailAttachments)
            {
                var path = _FileLogWriter.GetLogFilePath();
                if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                    return;

                var message = new EmailMessageBuilder()
                    .To(_ConfigService.GetValue(ConfigConsts.LogsReportEmail))
                    .Subject(_ConfigService.GetValue(ConfigConsts.LogsReportEmailSubject))
                    .WithAttachment(path, "text/plain")
                    .Build();

                _Messaging.EmailMessenger.SendEmail(message);
            }
        }
    }
}
