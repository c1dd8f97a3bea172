// Stand-in for the Plugin.Permissions package: run-time permissions. The device program sets the
// answer the user gives to a request (granted by default); the status is kept per permission.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Location
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    using Plugin.Permissions.Abstractions;

    /// <summary>
    /// Permissions of the stand-in device: a permission is denied until requested; a request is
    /// answered with Answer, which is then kept.
    /// </summary>
    public class DevicePermissions : IPermissions
    {
        private readonly Dictionary<Permission, PermissionStatus> _Statuses = new Dictionary<Permission, PermissionStatus>();

        /// <summary>
        /// What the user answers to a permission request.
        /// </summary>
        public PermissionStatus Answer { get; set; } = PermissionStatus.Granted;

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            lock (_Statuses)
            {
                return Task.FromResult(_Statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Denied);
            }
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            lock (_Statuses)
            {
                foreach (var permission in permissions)
                {
                    _Statuses[permission] = Answer;
                }

                return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => _Statuses[p]));
            }
        }
    }

    public static class CrossPermissions
    {
        public static IPermissions Current { get; set; } = new DevicePermissions();
    }
}
