/*
 * Holds the process-wide settings and services the gateway shares: log writer, serializer,
 * authorization helper, token service and account-store options. A single lazily created instance
 * is reached through Instance. CrossGateway.Initialize writes into it, and responses, gateways and
 * the token service read from it.
 */
namespace SydeLio
{
    using Gateway.OAuthGateway;
    using Gateway.OAuthGateway.AccountStore;
    using Utils;

    public class ConfigProvider
    {
        // Double check locking
        public static readonly object _SyncRoot = new object();

        private static ConfigProvider _Instance;

        private IAuthTokenService _AuthTokenService;


        public static ConfigProvider Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both saw null from each creating an instance.
                if (null == _Instance)
                {
                    lock (_SyncRoot)
                    {
                        if (null == _Instance)
                        {
                            // create the singleton now
                            _Instance = new ConfigProvider();
                        }
                    }
                }

                return _Instance;
            }
        }

        public ILogWriter LogWriter { get; set; } = new DebugLogWriter();

        public ISerializer Serializer { get; set; } = new JsonSerializer();

        public IAuthorizationHelperService AuthHelperService { get; } = new AuthorizationHelperService();

        private ConfigProvider()
        {
        }

        public System.Action OAuthAuthorizationFailedHandler { get; set; }

        public IAuthTokenService AuthTokenService
        {
            get
            {
                if (_AuthTokenService == null)
                {
                    // The service is built on first read from the current LogWriter and
                    // account-store properties, then cached. Those properties must therefore be
                    // set before the first read, because later changes do not reach an existing
                    // service.
                    _AuthTokenService = new AuthTokenService(LogWriter, UseAccountStore, AuthHelperService, AccountStoreUserName, AccountStoreServiceId);
                }

                return _AuthTokenService;
            }
            set
            {
                _AuthTokenService = value;
            }
        }

        public bool UseAccountStore { get; set; }

        public string AccountStoreUserName { get; set; }

        public string AccountStoreServiceId { get; set; }

        public string AuthTokensEndpoint { get; set; }
    }
}
