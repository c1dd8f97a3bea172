/*
 * Handles registration, e-mail login and logout of the app user against the server gateway. Login
 * sends the e-mail, then loops on a verification PIN until the server accepts it or the user
 * cancels, and the accepted response carries a new installation id. Login and Logout share one
 * sequence of side effects: push unregistration, writing the installation id and e-mail to the
 * configuration repository, clearing the main cache, navigating to FieldsViewModel and publishing
 * LoginStatusChangedMessage. IsLoggedIn reads the stored e-mail, while UserAuthorizationEmail
 * holds an in-memory copy kept in step by the same methods.
 */
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network.Requests.Login;
using MidaDex.Mobile.Core.Network.Requests.User;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.ViewModels;
using SydeLio.Gateway;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using InvalidOperationException = SydeLio.Gateway.Exceptions.InvalidOperationException;

namespace MidaDex.Mobile.Core.Services.Login
{
    public class UserManagementService : IUserManagementService
    {
        private readonly ILogWriter _LogWriter;
        private IGateway _Gateway;
        private readonly IDeviceInfoService _DeviceInfoService;
        private const string TAG = nameof(UserManagementService);
        private readonly ILoginDependentService _LoginDependentService;
        private readonly IConfigurationRepository _ConfigurationRepository;
        private readonly IMvxMessenger _Messenger;
        private readonly IAuthorizationEmailProvider _AuthorizationEmailProvider;
        private readonly IVerificationPinProvider _VerificationPinProvider;
        private readonly IUserManagementNotificationService _UserManagementNotificationService;
        private readonly IMvxNavigationService _NavigationService;
        private readonly IMainManagementService _MainManagementService;
        private readonly IPushNotificationService _PushNotificationService;

        /// <summary>
        /// Read from the stored e-mail on each call, so it follows Login and Logout.
        /// </summary>
        public bool IsLoggedIn => !string.IsNullOrEmpty(_ConfigurationRepository.GetValue<string>(SettingKeys.UserRegistrationSettings.UserAuthorizationEmail));

        /// <summary>
        /// Loaded from the repository once in the constructor, then set by Login and cleared by
        /// Logout; changes to the stored value made by other code are not reflected here.
        /// </summary>
        public string UserAuthorizationEmail { get; private set; }

        public UserManagementService(IGateway gateway, IDeviceInfoService deviceInfoService, ILogWriter logWriter, ILoginDependentService loginDependentService, 
            IConfigurationRepository configurationRepository, IMvxMessenger messenger, IAuthorizationEmailProvider authorizationEmailProvider, 
            IVerificationPinProvider verificationPinProvider, IUserManagementNotificationService userManagementNotificationService, IMvxNavigationService navigationService, 
            IMainManagementService mainManagementService, IPushNotificationService pushNotificationService)
        {
            _LoginDependentService = loginDependentService;
            _ConfigurationRepository = configurationRepository;
            _Messenger = messenger;
            _AuthorizationEmailProvider = authorizationEmailProvider;
            _VerificationPinProvider = verificationPinProvider;
            _UserManagementNotificationService = userManagementNotificationService;
            _NavigationService = navigationService;
            _MainManagementService = mainManagementService;
            _PushNotificationService = pushNotificationService;

            _Gateway = gateway;
            _DeviceInfoService = deviceInfoService;
            _LogWriter = logWriter;

            UserAuthorizationEmail = _ConfigurationRepository.GetValue<string>(SettingKeys.UserRegistrationSettings.UserAuthorizationEmail);
        }

        public async Task<bool> RegisterUser()
        {
            // A stored flag makes this a no-op after the first success, so repeated calls send no
            // request.
            if (_ConfigurationRepository.GetValue<bool>(SettingKeys.UserRegistrationSettings.IsUserRegistered))
            {
                return true;
            }

            // The payload holds the current installation id and the two-letter language of the
            // current culture, for example "de" for de-DE.
            var user = new UserData()
            {
                DeviceId = _DeviceInfoService.GetInstallationId(),
                Language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
            };

            var request = _Gateway.Builder.Create<IAddUserRequest>().With(x => x.SetPayload(user)).Build();
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);
            if (response.IsOk)
            {
                // The flag is only set on an OK response; on failure it stays false, so the next
                // call tries again.
                _ConfigurationRepository.SetValue(SettingKeys.UserRegistrationSettings.IsUserRegistered, true);
                return true;
            }

            response.NotifyUserAboutResponseError();

            _LogWriter.WriteLog(TAG, "Failed to register user");
            return false;
        }

        public async Task Login()
        {
            var authorizationEmail = await _AuthorizationEmailProvider.GetAuthorizationEmail();

            // A null or empty e-mail ends login before any request is sent or any state changes.
            if (string.IsNullOrEmpty(authorizationEmail)) return;

            // Captured before verification so TryRelogin can compare the id in use with the one
            // the server returns.
            var oldId = _DeviceInfoService.GetInstallationId();

            // If the server rejects the e-mail, the user has already been notified inside
            // SendUserEmailToServer, and login stops before a PIN is asked for.
            if (!await SendUserEmailToServer(authorizationEmail)) return;

            await _UserManagementNotificationService.NotifyUserThatVerificationCodeWasSent();
            (var verificationPin, var isCanceled) = await _VerificationPinProvider.GetVerificationCodeAsync();

            // Cancellation is checked at the top of each pass, so a cancel returned by a re-prompt
            // exits on the next iteration without sending that PIN. An empty or rejected PIN gives
            // (false, null) and leads to a new prompt.
            var (verificationResult, newId) = (false, (string?)null);
            while (!verificationResult)
            {
                if (isCanceled) return;

                (verificationResult, newId) = await VerifyEmailWithCode(verificationPin, authorizationEmail);

                if (!verificationResult)
                {
                    (verificationPin, isCanceled) = await _VerificationPinProvider.GetVerificationCodeAsync();
                }
            }

            // An implementation such as ReloginHelper returns true without asking when there is no
            // old id or both ids match, and otherwise asks the user; a refusal leaves the previous
            // login untouched.
            if (await _LoginDependentService.TryRelogin(oldId, newId!))
            {
                // Push unregistration runs while the previous installation id and e-mail are still
                // stored, before both are overwritten below.
                await _PushNotificationService.Unregister();

                _ConfigurationRepository.SetValue(SettingKeys.DeviceInfoSettings.InstallationId, newId!);
                _ConfigurationRepository.SetValue(SettingKeys.UserRegistrationSettings.UserAuthorizationEmail, authorizationEmail);
                UserAuthorizationEmail = authorizationEmail;
                _MainManagementService.ClearCache();

                await _NavigationService.Navigate<FieldsViewModel>();
                _Messenger.Publish(new LoginStatusChangedMessage(this, true));
            }
        }

        public async Task Logout()
        {
            // Declining the prompt leaves the login, the push registration and the cache as they
            // are.
            var ok = await _UserManagementNotificationService.AskUserIfHeWantsToLogOut();
            if (!ok) return;

            await _PushNotificationService.Unregister();

            // Copies the stored original installation id back into the active installation id,
            // undoing the replacement made by Login.
            var originalInstallationId = _ConfigurationRepository.GetValue<string>(SettingKeys.DeviceInfoSettings.OriginalInstallationId);
            _ConfigurationRepository.SetValue(SettingKeys.DeviceInfoSettings.InstallationId, originalInstallationId);
            _ConfigurationRepository.SetValue<string>(SettingKeys.UserRegistrationSettings.UserAuthorizationEmail, null);
            UserAuthorizationEmail = null;
            _MainManagementService.ClearCache();

            await _NavigationService.Navigate<FieldsViewModel>();
            _Messenger.Publish(new LoginStatusChangedMessage(this, false));
        }

        /// <summary>
        /// Returns (true, the response body) on an OK response and (false, null) otherwise,
        /// notifying the user in each failure case before returning.
        /// </summary>
        private async Task<(bool,string?)> VerifyEmailWithCode(string? verificationPin, string email)
        {
            // An empty PIN is rejected here, so no request is sent for it.
            if (string.IsNullOrEmpty(verificationPin))
            {
                await _UserManagementNotificationService.NotifyUserThatVerificationIsEmpty();
                return (false, null);
            }
            // If everything is ok, new device id will be sent.
            var request = _Gateway.Builder.Create<IVerifyEmailRequest>().With(x => x.Email = email).And(x => x.VerificationPin = verificationPin).Build();
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);
            if (response.IsOk)
            {
                return (true,response.Result);
            }

            // The status code can only be read from an HttpResponseMessage; any other protocol
            // response gets the generic error notification.
            if (response.ProtocolResponse is not HttpResponseMessage message)
            {
                _LogWriter.WriteLog(TAG, "Something went wrong! Protocol response has to be HttpResponseMessage!");
                await response.NotifyUserAboutResponseErrorAsync();
                return (false, null);
            }

            // A 403 Forbidden status is treated as a wrong PIN and gets its own message; every
            // other status gets the generic response error.
            if (message.StatusCode == HttpStatusCode.Forbidden)
            {
                // Incorrect verification code.
                await _UserManagementNotificationService.NotifyUserThatVerificationCodeIsIncorrect();
            }
            else
            {
                await response.NotifyUserAboutResponseErrorAsync();
            }

            return (false, null);
        }

        /// <summary>
        /// Posts the e-mail through ISendEmailRequest, after which Login tells the user a
        /// verification code was sent. Returns true only on an OK response; otherwise the user is
        /// notified and false is returned.
        /// </summary>
        private async Task<bool> SendUserEmailToServer(string email)
        {
            var request = _Gateway.Builder.Create<ISendEmailRequest>().With(x => x.Email = email).Build();
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);
            if (!response.IsOk)
            {
                await response.NotifyUserAboutResponseErrorAsync();
                return false;
            }

            return true;
        }
    }
}
