using Xamarin.Auth;

namespace SydeLio.Gateway.OAuthGateway.AccountStore
{
    public interface IAuthorizationHelperService
    {
        /// <summary>
        /// The service's account with the given user name, or null when there is none.
        /// </summary>
        Account GetAccountFromStore(Xamarin.Auth.AccountStore accountStore, string userName, string serviceId);
    }
}
