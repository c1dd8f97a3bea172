/*
 * Keeps the current OAuth access and refresh tokens in memory. When the account store is enabled,
 * it mirrors them into a Xamarin.Auth account saved under the configured user name and service id.
 * GetTokens loads from the store only while nothing is cached. SetTokens caches, saves and then
 * raises TokensRefreshed, and ClearTokens drops the cache and deletes the stored account. Without
 * the store, tokens last only as long as this object.
 */
using SydeLio.Gateway.OAuthGateway.AccountStore;
using SydeLio.Utils;
using System;
using Xamarin.Auth;

namespace SydeLio.Gateway.OAuthGateway
{
    internal class AuthTokenService : IAuthTokenService
    {
        public event Action<AuthTokens> TokensRefreshed;

        private readonly string _StoreUserName;

        private readonly string _StoreServiceId;

        /// <summary>
        /// These are the keys in the stored account's Properties; nameof makes them equal to the
        /// AuthTokens property names.
        /// </summary>
        private const string ACCESS_TOKEN_KEY = nameof(AuthTokens.AccessToken);
        private const string REFRESH_TOKEN_KEY = nameof(AuthTokens.RefreshToken);

        private readonly ILogWriter _LogWriter;

        private const string TAG = nameof(AuthTokenService);

        private AuthTokens _Tokens;
        private readonly IAuthorizationHelperService _AuthHelper;
        private readonly bool _UseAccountStore;
        private readonly Xamarin.Auth.AccountStore _AccountStore;
        /// <summary>
        /// Starts as an empty account and is replaced whenever the store returns one, so saves
        /// update the existing stored entry.
        /// </summary>
        private Account _Account;

        public AuthTokenService(ILogWriter logWriter, bool useAccountStore, IAuthorizationHelperService authorizationHelperService, string storeUserName, string storeServiceId)
        {
            _LogWriter = logWriter;
            _UseAccountStore = useAccountStore;

            // The store, helper and identifiers are set only here. With the store disabled they
            // stay null, and every store path is guarded by _UseAccountStore.
            if (_UseAccountStore)
            {
                _AccountStore = Xamarin.Auth.AccountStore.Create();
                _Account = new Account();
                _AuthHelper = authorizationHelperService;
                _StoreUserName = storeUserName;
                _StoreServiceId = storeServiceId;
            }
        }

        public AuthTokens GetTokens()
        {
            // A failed load returns null and leaves the cache empty, so each later call asks the
            // store again.
            if (_UseAccountStore && _Tokens == null)
            {
                _Tokens = GetTokensFromAccountStore();
            }

            return _Tokens;
        }

        public void SetTokens(AuthTokens tokens)
        {
            _Tokens = tokens;
            if (_UseAccountStore)
            {
                SaveTokensInAccountStore();
            }

            // The event is raised after the store save, so handlers receive tokens that are
            // already persisted.
            TokensRefreshed?.Invoke(_Tokens);
        }

        public void ClearTokens()
        {
            // The in-memory tokens are cleared even when no stored account exists.
            _Tokens = null;
            if (_UseAccountStore)
            {
                if (_AccountStore != null)
                {
                    var account = _AuthHelper.GetAccountFromStore(_AccountStore, _StoreUserName, _StoreServiceId);
                    if (account == null)
                    {
                        return;
                    }

                    _AccountStore.Delete(account, _StoreServiceId);
                }
            }
        }

        private void SaveTokensInAccountStore()
        {
            var account = _AuthHelper.GetAccountFromStore(_AccountStore, _StoreUserName, _StoreServiceId);
            if (account != null)
            {
                _Account = account;
            }
            // Both keys are overwritten on every save, and Username is set to the configured name
            // before saving.
            _Account.Properties[ACCESS_TOKEN_KEY] = _Tokens.AccessToken;
            _Account.Properties[REFRESH_TOKEN_KEY] = _Tokens.RefreshToken;
            _Account.Username = _StoreUserName;

            _AccountStore.Save(_Account, _StoreServiceId);
        }

        private AuthTokens GetTokensFromAccountStore()
        {
            var account = _AuthHelper.GetAccountFromStore(_AccountStore, _StoreUserName, _StoreServiceId);
            if (account != null)
            {
                _Account = account;
                var accessToken = _Account.Properties[ACCESS_TOKEN_KEY];
                var refreshToken = _Account.Properties[REFRESH_TOKEN_KEY];

                return new AuthTokens()
                {
                    AccessToken = accessToken,
                    RefreshToken = refreshToken
                };
            }

            _LogWriter.WriteLog(TAG, "Something went wrong. No account in store.");
            return null;
        }
    }
}
