/*
 * Handles the moment a user reaches the field limit and offers follow-up actions. The dialog
 * depends on pro status. Free users are asked whether to open the page offering more fields. Pro
 * users are asked whether to call or email sales. The sales phone number and email address come
 * from configuration. The call and email actions are public, so they can also be used on their
 * own. Each dialog outcome is logged under this class's tag.
 */
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using Plugin.Messaging;
using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.Services
{
    /// <summary>
    /// Communication helper for <see cref="ISupportCommunicationHelperService"/> interface implementation methods which handles reaching the maximum number of fields.
    /// </summary>
    public class SupportCommunicationHelperService : ISupportCommunicationHelperService
    {
        private const string TAG = nameof(SupportCommunicationHelperService);

        private readonly IFieldsManagementNotificationService _NotificationService;
        private readonly ILogWriter _LogWriter;
        private readonly IMessaging _Messaging;
        private readonly IConfigService _ConfigService;
        private readonly IPhoneCallerService _PhoneCallerService;
        private readonly ITranslationHelperService _TranslationHelperService;
        private readonly IProVersionHelperService _ProVersionHelperService;
        private readonly IMvxNavigationService _NavigationService;

        public SupportCommunicationHelperService(
            IFieldsManagementNotificationService notificationService,
            ILogWriter logWriter,
            IMessaging messaging,
            IConfigService configService,
            IPhoneCallerService phoneCallerService,
            ITranslationHelperService translationHelperService,
            IProVersionHelperService proVersionHelperService,
            IMvxNavigationService navigationService)
        {
            _NotificationService = notificationService;
            _LogWriter = logWriter;
            _Messaging = messaging;
            _ConfigService = configService;
            _PhoneCallerService = phoneCallerService;
            _TranslationHelperService = translationHelperService;
            _ProVersionHelperService = proVersionHelperService;
            _NavigationService = navigationService;
        }

        /// <summary>
        /// The returned flag reports whether the situation was dealt with. The free path always
        /// returns true. The pro path returns false only for a dialog result it does not match.
        /// </summary>
        public async Task<bool> HandleMaxFieldsReached()
        {
            if(_ProVersionHelperService.IsProVersion())
                return await HandleMaxFieldsReachedForProVersion();
            else
                return await HandleMaxFieldsReachedForFreeVersion();
        }

        private async Task<bool> HandleMaxFieldsReachedForFreeVersion()
        {
            // True means the user agreed to see more fields. Navigation happens only then, and it
            // is awaited before returning.
            var result = await _NotificationService.TooManyFieldsAskUserIfHeWantsMoveToMoreFieldsPage();

            if (result)
            {
                _LogWriter.WriteLog(TAG, "Failed to add Field. To many fields. User choose to display MoreFieldsPage.");
                await _NavigationService.NavigateAsync<MoreFieldsViewModel>();
            }
            else
                _LogWriter.WriteLog(TAG, "Failed to add Field. To many fields. User canceled message box. Result: ", result.ToString());

            return true;
        }

        private async Task<bool> HandleMaxFieldsReachedForProVersion()
        {
            // The pro dialog can end in Cancel, Unknown, Call, SendEmail or another value. Each
            // matched branch logs first and then acts.
            var result = await _NotificationService.TooManyFieldsAskUserIfHeWantsToContactUs();

            // Cancel and Unknown both count as handled, so the caller does not retry.
            if (result == ContactUsQuestionResult.Cancel || result == ContactUsQuestionResult.Unknown)
            {
                _LogWriter.WriteLog(TAG, "Failed to add Field. To many fields. User canceled message box. Result: ", result.ToString());
                return true;
            }

            // CallSales and SendEmail run synchronously, and the method returns true as soon as
            // each call returns.
            if (result == ContactUsQuestionResult.Call)
            {
                _LogWriter.WriteLog(TAG, "Failed to add Field. To many fields. User choose to call us.");
                CallSales();
                return true;
            }

            if (result == ContactUsQuestionResult.SendEmail)
            {
                _LogWriter.WriteLog(TAG, "Failed to add Field. To many fields. User choose to send us email.");
                SendEmail();
                return true;
            }

            // Reached only for a ContactUsQuestionResult other than Cancel, Unknown, Call or
            // SendEmail.
            return false;
        }

        /// <summary>
        /// Dials the number stored under ConfigConsts.SalesPhoneNumber. No dialog and no logging
        /// happen here.
        /// </summary>
        public void CallSales()
        {
            _PhoneCallerService.CallPhone(_ConfigService.GetValue(ConfigConsts.SalesPhoneNumber));
        }

        /// <summary>
        /// If the device cannot send email, nothing happens and the user is not told. Any exception
        /// from building or sending the message is logged and swallowed, so callers never see a
        /// failure.
        /// </summary>
        public void SendEmail()
        {
            try
            {
                if (_Messaging.EmailMessenger.CanSendEmail)
                {
                    // The message sets only a recipient from configuration and a translated
                    // subject; no body is set.
                    var emailMessage = new EmailMessageBuilder()
                        .To(_ConfigService.GetValue(ConfigConsts.SalesEmail))
                        .Subject(_TranslationHelperService.SalesMaxFieldsEmailSubject)
                        .Build();
                    _Messaging.EmailMessenger.SendEmail(emailMessage);
                }
            }
            catch (Exception e)
            {
                _LogWriter.LogException(TAG, "Exception while sending email.", e);
            }
        }
    }
}
