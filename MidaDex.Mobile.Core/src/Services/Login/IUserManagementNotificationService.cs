/*
 * Login notifications: three async notices about the verification code, plus an awaited yes or no
 * question about logging out.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Login
{
    public interface IUserManagementNotificationService
    {
        Task NotifyUserThatVerificationCodeWasSent();
        Task NotifyUserThatVerificationIsEmpty();
        Task NotifyUserThatVerificationCodeIsIncorrect();
        Task<bool> AskUserIfHeWantsToLogOut();
    }
}
