/*
 * Decides whether a login may switch the device to a new id, asking the user twice before an
 * existing, different id is replaced.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.Services.Login
{
    public class ReloginHelper : ILoginDependentService
    {
        private readonly IReloginNotificationService _ReloginNotificationService;

        public ReloginHelper(IReloginNotificationService reloginNotificationService)
        {
            _ReloginNotificationService = reloginNotificationService;
        }

        public async Task<bool> TryRelogin(string oldId, string newId)
        {
            if (string.IsNullOrEmpty(newId)) return false;

            // A missing previous id, or the same id differing only in case (for example "AB12" and
            // "ab12"), needs no prompt.
            if (string.IsNullOrEmpty(oldId) || newId.Equals(oldId, StringComparison.CurrentCultureIgnoreCase)) return true;

            if (!await _ReloginNotificationService.AskUserIfHeWantsToRelogin()) return false;
            return await _ReloginNotificationService.AskUserToConfirmThatHeWantsToRelogin();
        }
    }
}
