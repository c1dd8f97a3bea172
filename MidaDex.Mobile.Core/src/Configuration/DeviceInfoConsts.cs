/*
 * Holds one key name, "DeviceInfoConsts.PlatformAndroid", built from class and member names.
 */
namespace MidaDex.Mobile.Core.Configuration
{
    public class DeviceInfoConsts
    {
        private const string Prefix = nameof(DeviceInfoConsts) + ".";

        public const string PlatformAndroid = Prefix + nameof(PlatformAndroid);
    }
}
