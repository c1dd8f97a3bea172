/*
 * Defines the string keys of the configuration dictionary that CrossGateway.ConfigurationBuilder
 * fills and CrossGateway.Initialize reads. Most keys are checked for presence first, so a missing
 * key leaves that setting unchanged.
 */
namespace SydeLio
{
    /// <summary>
    /// Here are some strings used as keys for configuration dictionary.
    /// </summary>
    internal class ConfigurationParameters
    {
        /// <summary>
        /// Initialize casts each value straight to its expected type. A value of any other type
        /// throws InvalidCastException out of Initialize.
        /// </summary>
        public const string UseOAuthGateway = "CrossGateway.ConfigurationParameters.UseOAuthGateway";
        public const string CustomDefaultSerializer = "CrossGateway.ConfigurationParameters.CustomDefaultSerializer";
        public const string CustomLogWriter = "CrossGateway.ConfigurationParameters.CustomLogWriter";
        public const string RegisterDefaultOAuthRequestAndResponse = "CrossGateway.ConfigurationParameters.RegisterDefaultOAuthRequestAndResponse";
        public const string RegisterDefaultOAuthRequestAndResponseAsSingleton = "CrossGateway.ConfigurationParameters.RegisterDefaultOAuthRequestAndResponseAsSingleton";
        /// <summary>
        /// This key is read without a presence check once RegisterDefaultOAuthRequestAndResponse is
        /// true, so it must be present in that case.
        /// </summary>
        public const string AuthorizationRequestEndpoint = "CrossGateway.ConfigurationParameters.AuthorizationRequestEndpoint";
        public const string CustomAuthTokenService = "CrossGateway.ConfigurationParameters.CustomAuthTokenService";
        public const string RegisterDefaultAuthTokenService = "CrossGateway.ConfigurationParameters.RegisterDefaultAuthTokenService";
        public const string OAuthAuthorizationFailedHandler = "CrossGateway.ConfigurationParameters.OAuthAuthorizationFailedHandler";
        public const string UseAccountStore = "CrossGateway.ConfigurationParameters.UseAccountStore";
        /// <summary>
        /// The user name and service id are read without a presence check whenever the
        /// UseAccountStore key exists. All three must be supplied together, as the builder's
        /// UseAccountStore does.
        /// </summary>
        public const string AccountStoreUserName = "CrossGateway.ConfigurationParameters.AccountStoreUserName";
        public const string AccountStoreServiceId = "CrossGateway.ConfigurationParameters.AccountStoreServiceId";
    }
}
