/*
 * Checks and, if needed, requests location permission through the permissions plugin, returning
 * whether the app may go ahead. When the final status is a refusal, a user notification is awaited
 * before false is returned.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services
{
    public class PermissionService : IPermissionService
    {
        private readonly IPermissions _Permissions;
        private readonly IPermissionNotificationService _NotificationService;

        public PermissionService(IPermissions permissions, IPermissionNotificationService notificationService)
        {
            _Permissions = permissions;
            _NotificationService = notificationService;
        }

        public async Task<bool> RequestLocationAccess()
        {
            return await CheckPermission(Permission.Location, _NotificationService.NotifyUserThatLocationAccessWasNotGranted);
        }

        /// <summary>
        /// Prompts only when the current status is not already Granted; the denial delegate is
        /// awaited only on the failure path.
        /// </summary>
        private async Task<bool> CheckPermission(Permission permission, Func<Task> permissionDeniedNotificationDelegate)
        {
            PermissionStatus permissionStatus = await _Permissions.CheckPermissionStatusAsync(permission);

            if (permissionStatus != PermissionStatus.Granted)
            {
                // ConfigureAwait(true) resumes on the captured context, so the notification
                // delegate runs there afterwards.
                var permissionResult = await _Permissions.RequestPermissionsAsync(permission).ConfigureAwait(true);

                // If the request result has no entry for this permission, the status from the
                // first check is kept.
                if (permissionResult.ContainsKey(permission))
                {
                    permissionStatus = permissionResult[permission];
                }
            }

            // Unknown counts as success: a status of Unknown returns true without a notification,
            // while any other non-granted status, such as Denied, notifies the user and returns
            // false.
            if (permissionStatus != PermissionStatus.Granted && permissionStatus != PermissionStatus.Unknown)
            {
                await permissionDeniedNotificationDelegate();
                return false;
            }

            return true;
        }
    }
}
