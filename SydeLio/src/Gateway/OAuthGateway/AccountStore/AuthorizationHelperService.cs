/*
 * Finds a service's stored account by exact user name match, returning the first match or null
 * when none matches.
 */
using System.Linq;
using Xamarin.Auth;

namespace SydeLio.Gateway.OAuthGateway.AccountStore
{
    public class AuthorizationHelperService : IAuthorizationHelperService
    {
        public Account GetAccountFromStore(Xamarin.Auth.AccountStore accountStore, string userName, string serviceId)
        {
            return accountStore.FindAccountsForService(serviceId).FirstOrDefault(a => a.Username == userName);
        }
    }
}
