/*
 * Configures the library from a key/value dictionary and hands out one shared HTTP gateway.
 * Initialize stores the service locator, copies serializer, logger, failure handler and
 * account-store settings into ConfigProvider.Instance, and registers OAuth request, response and
 * token-service types in the locator. CurrentHttpGateway refuses to work until a locator is
 * stored, then builds the gateway once, choosing the OAuth or plain variant from the flag
 * Initialize set. ConfigurationBuilder assembles the dictionary Initialize expects through chained
 * calls.
 */
namespace SydeLio
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Threading;
    using Creational;
    using Gateway;
    using Gateway.OAuthGateway;
    using Gateway.OAuthGateway.Requests;
    using Gateway.OAuthGateway.Responses;
    using Utils;

    /// <summary>
    /// Configures and provides the HTTP gateway.
    /// </summary>
    public static class CrossGateway
    {
        /// <summary>
        /// This flag is read only when the lazy gateway is first built. Changing it through a later
        /// Initialize call does not affect a gateway that already exists.
        /// </summary>
        private static bool _UseOAuthGateway = false;

        /// <summary>
        /// PublicationOnly lets racing threads each run CreateHttpGateway, but only the first
        /// result is published. A factory exception is not cached, so the next access retries.
        /// </summary>
        private static Lazy<IGateway> LazyGateway = new Lazy<IGateway>(() => CreateHttpGateway(), LazyThreadSafetyMode.PublicationOnly);

        private static IServiceLocator _ServiceLocator = null;

        /// <summary>
        /// Initialize can be called repeatedly. The locator is replaced each time, while settings
        /// absent from the new dictionary keep their earlier values in ConfigProvider.
        /// </summary>
        public static void Initialize(IServiceLocator serviceLocator, IDictionary<string, object> configuration = null)
        {
            _ServiceLocator = serviceLocator;

            // With no dictionary only the locator is stored, and ConfigProvider keeps its
            // defaults: the no-op log writer and the JSON serializer.
            if (null == configuration) return;

            if (configuration.ContainsKey(ConfigurationParameters.CustomDefaultSerializer))
            {
                ConfigProvider.Instance.Serializer = (ISerializer)configuration[ConfigurationParameters.CustomDefaultSerializer];
            }

            if (configuration.ContainsKey(ConfigurationParameters.CustomLogWriter))
            {
                ConfigProvider.Instance.LogWriter = (ILogWriter)configuration[ConfigurationParameters.CustomLogWriter];
            }

            if (configuration.ContainsKey(ConfigurationParameters.UseOAuthGateway))
            {
                _UseOAuthGateway = (bool)configuration[ConfigurationParameters.UseOAuthGateway];
            }

            if (configuration.ContainsKey(ConfigurationParameters.RegisterDefaultOAuthRequestAndResponse) && (bool)configuration[ConfigurationParameters.RegisterDefaultOAuthRequestAndResponse])
            {
                // The endpoint is read without a presence check. The builder always writes it
                // together with the flag, but a hand-made dictionary that lacks it throws
                // KeyNotFoundException here.
                ConfigProvider.Instance.AuthTokensEndpoint = (string)configuration[ConfigurationParameters.AuthorizationRequestEndpoint];

                // When the AsSingleton flag is true, Register is used; when it is false or absent,
                // RegisterType is used.
                if (configuration.ContainsKey(ConfigurationParameters.RegisterDefaultOAuthRequestAndResponseAsSingleton) && (bool)configuration[ConfigurationParameters.RegisterDefaultOAuthRequestAndResponseAsSingleton])
                {
                    _ServiceLocator.Register<IGetAuthTokensRequest, GetAuthTokensHttpRequest>();
                    _ServiceLocator.Register<IGetAuthTokensResponse, GetAuthTokensHttpResponse>();
                }
                else
                {
                    _ServiceLocator.RegisterType<IGetAuthTokensRequest, GetAuthTokensHttpRequest>();
                    _ServiceLocator.RegisterType<IGetAuthTokensResponse, GetAuthTokensHttpResponse>();
                }
            }

            if (configuration.ContainsKey(ConfigurationParameters.OAuthAuthorizationFailedHandler))
            {
                ConfigProvider.Instance.OAuthAuthorizationFailedHandler = (Action)configuration[ConfigurationParameters.OAuthAuthorizationFailedHandler];
            }

            // The presence of the key, not its value, enters this block. The identifiers are then
            // copied even if the flag is false.
            if (configuration.ContainsKey(ConfigurationParameters.UseAccountStore))
            {
                ConfigProvider.Instance.AccountStoreUserName = (string)configuration[ConfigurationParameters.AccountStoreUserName];
                ConfigProvider.Instance.AccountStoreServiceId = (string)configuration[ConfigurationParameters.AccountStoreServiceId];
                ConfigProvider.Instance.UseAccountStore = (bool)configuration[ConfigurationParameters.UseAccountStore];
            }

            // A custom service replaces the one in ConfigProvider, and the else branch then skips
            // the default locator registration.
            if (configuration.ContainsKey(ConfigurationParameters.CustomAuthTokenService))
            {
                ConfigProvider.Instance.AuthTokenService = (IAuthTokenService)configuration[ConfigurationParameters.CustomAuthTokenService];
            }
            else if (configuration.ContainsKey(ConfigurationParameters.RegisterDefaultAuthTokenService) && (bool)configuration[ConfigurationParameters.RegisterDefaultAuthTokenService])
            {
                // The factory reads ConfigProvider at resolution time. The first resolution builds
                // the default service from the account-store settings copied above, and later
                // resolutions get that same cached instance unless the setter replaced it.
                _ServiceLocator.Register<IAuthTokenService>(() => ConfigProvider.Instance.AuthTokenService);
            }
        }

        public static IGateway CurrentHttpGateway
        {
            get
            {
                // This check comes before the lazy value is touched, so a missing Initialize never
                // runs the factory.
                if (_ServiceLocator == null)
                    throw MissingInitializationException();

                var gateway = LazyGateway.Value;
                if (gateway == null)
                    throw NotImplementedInReferenceAssembly();

                return gateway;
            }
        }

        private static IGateway CreateHttpGateway()
        {
            if (_UseOAuthGateway)
            {
                // The plain HttpGateway checks the connectivity object before every request and
                // returns NotConnectedException instead of sending.
                return new OAuthHttpGateway(_ServiceLocator, Plugin.Connectivity.CrossConnectivity.Current);
            }

            return new HttpGateway(_ServiceLocator, Plugin.Connectivity.CrossConnectivity.Current);
        }


        internal static Exception NotImplementedInReferenceAssembly()
        {
            return
                new NotImplementedException(
                    "This functionality is not implemented in the portable version of this assembly.  You should reference the Xam.Plugins.Vibrate NuGet package from your main application project in order to reference the platform-specific implementation.");
        }

        /// <summary>
        /// The exception is returned rather than thrown, so the caller's throw statement marks
        /// where the failure happens.
        /// </summary>
        internal static Exception MissingInitializationException()
        {
            return
                new ArgumentNullException("_ServiceLocator", "Missing initialization. Please call CrossGateway.Initialize() before you will use Gateway or Builder.");
        }

        public class ConfigurationBuilder
        {
            /// <summary>
            /// Collects entries until Build. Each setter overwrites any earlier value for the same
            /// key, so the last call wins.
            /// </summary>
            private IDictionary<string, object> _Configuration = new Dictionary<string, object>();

            public ConfigurationBuilder UseOAuthGateway(bool useOAuthGateway)
            {
                _Configuration[ConfigurationParameters.UseOAuthGateway] = useOAuthGateway;
                return this;
            }

            public ConfigurationBuilder UseCustomDefaultSerializer(ISerializer customDefaultSerializer)
            {
                _Configuration[ConfigurationParameters.CustomDefaultSerializer] = customDefaultSerializer;
                return this;
            }

            public ConfigurationBuilder UseCustomLogWriter(ILogWriter customLogWriter)
            {
                _Configuration[ConfigurationParameters.CustomLogWriter] = customLogWriter;
                return this;
            }

            /// <summary>
            /// All three keys are written even when registration is false. asSingleton defaults to
            /// true, which selects Register in Initialize.
            /// </summary>
            public ConfigurationBuilder UseRegisterDefaultOAuthRequestAndResponse(bool registerDefaultOAuthRequestAndResponse, string authorizationEndpoint, bool asSingleton = true)
            {
                _Configuration[ConfigurationParameters.RegisterDefaultOAuthRequestAndResponse] = registerDefaultOAuthRequestAndResponse;
                _Configuration[ConfigurationParameters.RegisterDefaultOAuthRequestAndResponseAsSingleton] = asSingleton;
                _Configuration[ConfigurationParameters.AuthorizationRequestEndpoint] = authorizationEndpoint;
                return this;
            }

            public ConfigurationBuilder UseCustomAuthTokenService(IAuthTokenService customAuthTokenService)
            {
                _Configuration[ConfigurationParameters.CustomAuthTokenService] = customAuthTokenService;
                return this;
            }

            /// <summary>
            /// This setting only has an effect in Initialize when no custom token service was also
            /// supplied.
            /// </summary>
            public ConfigurationBuilder UseRegisterDefaultAuthTokenService(bool registerInServiceLocator = true)
            {
                _Configuration[ConfigurationParameters.RegisterDefaultAuthTokenService] = registerInServiceLocator;
                return this;
            }

            public ConfigurationBuilder UseOAuthAuthorizationFailedHandler(Action oauthAuthorizationFailedHandler)
            {
                _Configuration[ConfigurationParameters.OAuthAuthorizationFailedHandler] = oauthAuthorizationFailedHandler;
                return this;
            }

            public ConfigurationBuilder UseAccountStore(bool useAccountStore, string accountStoreUserName, string accountStoreServiceId)
            {
                _Configuration[ConfigurationParameters.UseAccountStore] = useAccountStore;
                _Configuration[ConfigurationParameters.AccountStoreUserName] = accountStoreUserName;
                _Configuration[ConfigurationParameters.AccountStoreServiceId] = accountStoreServiceId;
                return this;
            }

            public IDictionary<string, object> Build()
            {
                var configuration = _Configuration;
                // Swapping in a fresh dictionary gives the caller sole ownership of the built one,
                // so later builder calls start empty and cannot alter it.
                _Configuration = new Dictionary<string, object>();
                return configuration;
            }
        }
    }
}
