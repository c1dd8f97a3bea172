/*
 * Supplies the email address used for authorization, asynchronously.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IAuthorizationEmailProvider
    {
        Task<string> GetAuthorizationEmail();
    }
}
