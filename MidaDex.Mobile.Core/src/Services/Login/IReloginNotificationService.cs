/*
 * Two awaited yes or no questions: an offer to relogin and its confirmation.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Login
{
    public interface IReloginNotificationService
    {
        Task<bool> AskUserIfHeWantsToRelogin();
        Task<bool> AskUserToConfirmThatHeWantsToRelogin();
    }
}
